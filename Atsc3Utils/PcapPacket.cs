namespace Atsc3Utils
{
	/// <summary>
	/// One record of a capture file: the captured bytes (from the link-layer header on), and
	/// whether the reader went back to the start of the file to read it.
	/// </summary>
	public class PcapPacket
	{
		public bool Restarted { get; set; }
		public byte[] Data { get; set; }
	}
}
