namespace Atsc3Utils
{
	/// <summary>
	/// One UDP flow found in a capture file: its destination and its source.
	/// </summary>
	public class MulticastPars
	{
		public byte[] m_DstAddress;
		public int m_DstPort;
		public byte[] m_SrcAddress;
		public int m_SrcPort;
	}
}
