/*
 * Holds the output settings: file basename and appending, frame count, IQ format, test points and
 * gain. It also holds serial number, port, RF channel and level for a first output, and serial
 * number, port and level for a second. The output-kind flags are derived from the IQ format alone.
 * The class supports exact comparison, deep copy and conversion to and from the serializer's IQ
 * output element, in which the second-output fields are optional on input.
 */
using Atsc3Utils;
using Atsc3Serializer;

namespace Atsc3Config
{
	public class TOutputPars
	{
		private string m_Basename;
		private bool m_AppendFiles;
		private int m_NumFrames;
		private tIqFormat m_IqFormat;
		/// <summary>
		/// op_Assign and FromXmlParams each give this object its own array. The TestPoints setter,
		/// however, stores the caller's array as given.
		/// </summary>
		private int[] m_TestPoints;
		private double m_Gain;
		private long m_OutpSerial;
		private int m_OutpPort;
		private double m_OutpRfChannel;
		private double m_OutpRfLevel;
		private long m_OutpSerialChan2;
		private int m_OutpPortChan2;
		private double m_OutpRfLevelChan2;

		public string Basename{
			get { return m_Basename; }
			set { m_Basename = value; }
		}
		public bool AppendFiles{
			get { return m_AppendFiles; }
			set { m_AppendFiles = value; }
		}
		public int NumFrames{
			get { return m_NumFrames; }
			set { m_NumFrames = value; }
		}
		public tIqFormat IqFormat{
			get { return m_IqFormat; }
			set { m_IqFormat = value; }
		}
		public int[] TestPoints{
			get { return m_TestPoints; }
			set { m_TestPoints = value; }
		}
		public double Gain{
			get { return m_Gain; }
			set { m_Gain = value; }
		}
		public long OutpSerial{
			get { return m_OutpSerial; }
			set { m_OutpSerial = value; }
		}
		public int OutpPort{
			get { return m_OutpPort; }
			set { m_OutpPort = value; }
		}
		public double OutpRfChannel{
			get { return m_OutpRfChannel; }
			set { m_OutpRfChannel = value; }
		}
		public double OutpRfLevel{
			get { return m_OutpRfLevel; }
			set { m_OutpRfLevel = value; }
		}
		public long OutpSerialChan2{
			get { return m_OutpSerialChan2; }
			set { m_OutpSerialChan2 = value; }
		}
		public int OutpPortChan2{
			get { return m_OutpPortChan2; }
			set { m_OutpPortChan2 = value; }
		}
		public double OutpRfLevelChan2{
			get { return m_OutpRfLevelChan2; }
			set { m_OutpRfLevelChan2 = value; }
		}
		/// <summary>
		/// All three flags depend only on m_IqFormat, so setting IqFormat changes them together.
		/// </summary>
		public bool IsRfOut{ get { return m_IqFormat == tIqFormat.IQ_OUTPUT_RF; } }
		public bool IsAsiOut{ get { return m_IqFormat == tIqFormat.IQ_OUTPUT_ASI_188; } }
		// Output to a modulator card (RF or ASI) rather than to files.
		public bool IsHwOut{ get { return IsRfOut || IsAsiOut; } }

		public bool Equals(TOutputPars config)
		{
			// Basename
			if (m_Basename != config.m_Basename)
				return false;

			// Append files
			if (m_AppendFiles != config.m_AppendFiles)
				return false;

			// Num Frames
			if (m_NumFrames != config.m_NumFrames)
				return false;

			// IQ Format
			if (m_IqFormat != config.m_IqFormat)
				return false;

			// Test points
			// Both arrays must be non-null here. The constructor and FromXmlParams always set one,
			// possibly empty.
			if (m_TestPoints.Length != config.m_TestPoints.Length)
			{
				return false;
			}
		    // Test points are compared in order, so [1, 2] and [2, 1] are unequal.
		    for (int i = 0; i < m_TestPoints.Length; i++)
			{
				if (m_TestPoints[i] != config.m_TestPoints[i])
				{
					return false;
				}
			}

			// Gain
			if (m_Gain != config.m_Gain)
				return false;

			// Serial Num
			if (m_OutpSerial != config.m_OutpSerial)
				return false;

			// Port
			if (m_OutpPort != config.m_OutpPort)
				return false;

			// RF Channel
			if (m_OutpRfChannel != config.m_OutpRfChannel)
				return false;

			// RF Level
			if (m_OutpRfLevel != config.m_OutpRfLevel)
				return false;
			
			// Serial Number Channel 2
			if (m_OutpSerialChan2!= config.m_OutpSerialChan2)
				return false;

			// Output Port Channe 2
			if (m_OutpPortChan2 != config.m_OutpPortChan2)
				return false;

			// RF Level Channel 2
			if (m_OutpRfLevelChan2 != config.m_OutpRfLevelChan2)
				return false;
		
			// Everything checks out:
			return true;
		}

		public TOutputPars()
		{
			m_Basename = "";
			m_AppendFiles = false;
			m_NumFrames = 1;
			m_IqFormat = tIqFormat.IQ_OUTPUT_RF;
			m_TestPoints = new int[0];
			m_Gain = 5000.0;
			m_OutpSerial = -1;
			m_OutpPort = -1;
			m_OutpRfChannel = 474.0;
			m_OutpRfLevel = -27.0;
			m_OutpSerialChan2 = -1;
			m_OutpPortChan2 = -1;
			// The second output's level starts equal to the first output's level of -27.0.
			m_OutpRfLevelChan2 = m_OutpRfLevel;
		}
		//
		// Clone operator:
		//
		public TOutputPars op_Assign(TOutputPars iqOut)
		{
			// Protect gainst self
			if (this == iqOut) {
				return this;
			}

			m_Basename = iqOut.m_Basename;
			m_AppendFiles = iqOut.m_AppendFiles;
			m_NumFrames = iqOut.m_NumFrames;
			m_IqFormat = iqOut.m_IqFormat;
			// Cloning the array keeps later edits to one object's test points from showing in the
			// other.
			m_TestPoints = (int[])iqOut.m_TestPoints.Clone();
			m_Gain = iqOut.m_Gain;
			m_OutpSerial = iqOut.m_OutpSerial;
			m_OutpPort = iqOut.m_OutpPort;
			m_OutpRfChannel = iqOut.m_OutpRfChannel;
			m_OutpRfLevel = iqOut.m_OutpRfLevel;
			m_OutpSerialChan2 = iqOut.m_OutpSerialChan2;
			m_OutpPortChan2 = iqOut.m_OutpPortChan2;
			m_OutpRfLevelChan2 = iqOut.m_OutpRfLevelChan2;

			return this;
		}

		//
		// Serializer functions:
		//

		public void FromXmlParams(ModulationParametersIqOutput extIqOut)
		{
			// A missing basename is read as an empty string. ToXmlParams in turn leaves basename
			// unset when it is empty, so an empty basename round-trips through an absent value.
			m_Basename = "";
			if (extIqOut.basename != null)
				m_Basename = extIqOut.basename;
			m_AppendFiles = extIqOut.append_files;
			m_IqFormat = extIqOut.iq_format;

			// A new array sized to the element's count is built on each read, so no test points
			// from before survive.
			m_TestPoints = new int[extIqOut.TestPoint.Count];
			for(int i=0; i<extIqOut.TestPoint.Count; i++)
			{
				m_TestPoints[i] = extIqOut.TestPoint[i].test_point;
			}

			m_NumFrames = extIqOut.num_frames;
			m_Gain = extIqOut.gain;
			m_OutpSerial = extIqOut.outp_serial;
			m_OutpPort = extIqOut.outp_port;
			m_OutpRfChannel = extIqOut.outp_rf_channel;
			m_OutpRfLevel = extIqOut.outp_rf_level;

			// Each second-output field falls back when absent: -1 for serial and port, as in the
			// constructor, and -27.0 for level. Unlike the constructor, this level fallback is
			// fixed and does not follow the first output's level.
			if (extIqOut.outp_serial_ch2Specified == true)
				m_OutpSerialChan2 = extIqOut.outp_serial_ch2;
			else
				m_OutpSerialChan2 = -1;

			if (extIqOut.outp_port_ch2Specified == true)
				m_OutpPortChan2 = extIqOut.outp_port_ch2;
			else
				m_OutpPortChan2 = -1;

			if (extIqOut.outp_rf_level_ch2Specified == true)
				m_OutpRfLevelChan2 = extIqOut.outp_rf_level_ch2;
			else
				m_OutpRfLevelChan2 = -27.0;
		}

		public ModulationParametersIqOutput ToXmlParams()
		{
			ModulationParametersIqOutput extIqOut = new ModulationParametersIqOutput();
			// An empty basename is not written, which pairs with FromXmlParams turning a missing
			// one back into an empty string.
			if (m_Basename != "")
				extIqOut.basename = m_Basename;
			extIqOut.append_files = m_AppendFiles;
			extIqOut.iq_format = m_IqFormat;
			// Writes one TestPoint element per array entry, keeping array order, so a read
			// restores the same sequence.
			for(int i=0; i<m_TestPoints.Length; i++)
			{
				ModulationParametersIqOutputTestPoint testPt = new ModulationParametersIqOutputTestPoint();
				testPt.test_point = m_TestPoints[i];
				extIqOut.TestPoint.Add(testPt);
			}
			extIqOut.num_frames = m_NumFrames;
			extIqOut.gain = m_Gain;
			extIqOut.outp_serial = m_OutpSerial;
			extIqOut.outp_port = m_OutpPort;
			extIqOut.outp_rf_channel = m_OutpRfChannel;
			extIqOut.outp_rf_level = m_OutpRfLevel;
			extIqOut.outp_serial_ch2 = m_OutpSerialChan2;
			extIqOut.outp_port_ch2 = m_OutpPortChan2;
			extIqOut.outp_rf_level_ch2 = m_OutpRfLevelChan2;
			return extIqOut;
		}
	}
}
