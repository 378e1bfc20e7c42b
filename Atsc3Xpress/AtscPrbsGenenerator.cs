namespace Atsc3Xpress
{
	/// <summary>
	/// Pseudo random bit sequence generator for the PLP payload.
	/// </summary>
	public class AtscPrbsGenenerator
	{
		// Feedback taps of the x^23 + x^5 + 1 sequence
		private const uint PrbsPolynomial = 0x800021;

		private byte[] packetBuffer;
		private short plpNum;
		private int bitrate;
		private int packetLength;
		private int bufferLength;
		private uint prbsState;
		private ushort[] prbsTable = new ushort[256];

		public void Init( int plpNum, int packetLength, int bitrate )
		{
			this.plpNum = (short) plpNum;
			this.packetLength = packetLength;
			this.bitrate = bitrate;
			// The buffer holds 30 bytes beyond the payload length.
			bufferLength = packetLength + 30;
			packetBuffer = new byte[bufferLength];
			BuildTable();
			// The seed is the inverted PLP number masked to 23 bits, so each PLP starts the
			// sequence at a different state, and PLP 0 gives all ones.
			prbsState = GetInitialState( (uint) ( ~plpNum & 0x7FFFFF ) );
		}

		// Build the table that advances the sequence by eight bits at once
		private void BuildTable()
		{
			for ( int index = 0; index < 256; index++ )
			{
				// Each table entry is the remainder of an index byte placed above bit 23, reduced
				// by the polynomial one bit at a time from bit 30 down.
				uint value = (uint) ( index << 23 );
				for ( int bit = 30; bit >= 23; bit-- )
				{
					if ( ( value & ( 1u << bit ) ) != 0 )
					{
						value ^= PrbsPolynomial << ( bit - 23 );
					}
				}
				prbsTable[index] = (ushort) value;
			}
		}

		// Derive the start state of the sequence from a seed
		private uint GetInitialState( uint seed )
		{
			uint state = seed;
			for ( int i = 23; i > 0; i-- )
			{
				// Each of the 23 steps shifts in the XOR of bits 17 and 22 of the state.
				state = ( ( ( state >> 5 ) ^ state ) >> 17 & 1 ) | ( ( state & 0x3FFFFF ) << 1 );
			}

			uint result = 0;
			for ( int tap = 0; tap <= 23; tap++ )
			{
				result >>= 1;
				if ( ( ( PrbsPolynomial >> tap ) & 1 ) != 0 )
				{
					result ^= state;
				}
			}
			return result;
		}
	}
}
