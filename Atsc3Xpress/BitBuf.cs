using System;

namespace Atsc3Xpress
{
	/// <summary>
	/// Buffer that is written bit by bit, most significant bit first.
	/// </summary>
	public class BitBuf
	{
		private int bitPos;
		private byte[] buffer;

		// Write up to 24 bits at the current bit position
		public void PutBits( uint bits, int numBits )
		{
			if ( numBits > 24 )
			{
				throw new ArgumentException();
			}
			// bits must fit in numBits, e.g. numBits 3 allows 0..7.
			if ( ( ~( ( 1 << numBits ) - 1 ) & (int) bits ) != 0 )
			{
				throw new ArgumentException( "Invalid bit value" );
			}

			int byteIndex = bitPos / 8;
			// Four bytes are always read and written, so the buffer needs three bytes of room past
			// the current byte.
			if ( byteIndex + 4 > buffer.Length )
			{
				throw new ArgumentException( "Buffer too small" );
			}

			uint word = ( (uint) buffer[byteIndex] << 24 ) | ( (uint) buffer[byteIndex + 1] << 16 ) | ( (uint) buffer[byteIndex + 2] << 8 ) | buffer[byteIndex + 3];
			// Bits are ORed in, so the target bits must still be zero; e.g. bitPos 5 and numBits 3
			// shift the value left by 24 to fill bits 5..7 of the byte.
			word |= bits << ( 32 - ( bitPos & 7 ) - numBits );

			buffer[byteIndex] = (byte) ( word >> 24 );
			buffer[byteIndex + 1] = (byte) ( word >> 16 );
			buffer[byteIndex + 2] = (byte) ( word >> 8 );
			buffer[byteIndex + 3] = (byte) word;

			bitPos += numBits;
		}
	}
}
