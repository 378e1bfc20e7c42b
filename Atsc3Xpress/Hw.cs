using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Xml;
using Atsc3Config;
using Atsc3Utilities;
using Atsc3Xpress;

namespace Atsc3Xpress
{
	/// <summary>
	/// C# wrapper class for the API functions that are related to hardware
	/// </summary>
	public class Hw
	{
		#region Managed constants

		static private Dtapi.DtMemFileDesc[] memFileDescriptions =
			{
				
				new Dtapi.DtMemFileDesc(false, Dtapi.DT_MEM_FILE_FIRMWARE, 0, "Dektec Standard firmware"),
				new Dtapi.DtMemFileDesc(false, Dtapi.DT_MEM_FILE_FPGA_FIRMWARE, 0, "FPGA firmware"),
			};

		#endregion

		// Hardware menu 
		public const string seeDektecSupportStr = "(see the Dektec help for more info about this card)";
		public const string seeCardspecificHelp = "(see the next page for an explanation of card specific statistics)";

		public const uint DEVICE_AVAILABLE = 0x7;

        public static Dtapi.DtMemFileDesc[] MemFileDescriptions
		{
			get { return memFileDescriptions; }
		}

		#region Functions used by Hardware info and DVB-STPP options dialogs
 
		// Formats a TIME_FRACTION into a time string that only contains the time without date (like 00:59:59:999999 )
		static public string FormatTimeFraction( TimeFraction timeFrac, bool showYears )
		{
			string retVal;
	
			// Whole seconds are split by integer division; hours wrap at 24, so days and years
			// only show when showYears is set.
			int hours = (int) ((timeFrac.TimeStamp / 3600) % 24);
			int minutes = (int) (( timeFrac.TimeStamp / 60 ) % 60);
			int seconds = (int) (timeFrac.TimeStamp % 60);
			// TimeFine goes straight into the six-digit field; a value of 1000000 or more widens
			// the string rather than carrying into seconds.
			int fractions = (int) timeFrac.TimeFine;
	
			if ( showYears )
			{
				// Uses a fixed 365-day year (31536000 s) with no leap days, so e.g. TimeStamp
				// 31622400 gives "01/001 00:00:00.000000".
				int days = (int) (( timeFrac.TimeStamp / 86400 ) % 365);
				int years = (int) (( timeFrac.TimeStamp / 31536000 ));

				retVal = years.ToString().PadLeft( 2, '0') + "/" + days.ToString().PadLeft( 3, '0') + " " + hours.ToString().PadLeft( 2, '0') + ":" + minutes.ToString().PadLeft( 2, '0') + ":" + seconds.ToString().PadLeft( 2, '0') + "." + fractions.ToString().PadLeft( 6, '0');
			}
			else
			{
				retVal = hours.ToString().PadLeft( 2, '0') + ":" + minutes.ToString().PadLeft( 2, '0') + ":" + seconds.ToString().PadLeft( 2, '0') + "." + fractions.ToString().PadLeft( 6, '0');
			}

			return retVal;
		}

        #endregion Functions used by Hardware info and DVB-STPP options dialogs

        // Return the channel name strings used in the multicast configuration tab
        public static string[] GetChannelNameStrings()
        {
            string[] channelStrings;
            // The channel count follows the modulator type and license: 8-channel license gives
            // PlpControl.MaxPLPs entries, otherwise 4; single PLP gives 2 or 1; any other type
            // gets the two priority names.
            if (Modulator.ModulatorType == LicenseMac.MaxValue)
            {
                // max numbers of channels depend upon the availability of a '-MOD8' license
                if (Atsc3Utils.AtscCommon.Has8ChannelLicense())
                {
                    channelStrings = new string[PlpControl.MaxPLPs];
                    for (int i = 0; i < PlpControl.MaxPLPs; i++)
                    {
                        channelStrings[i] = "Channel " + i;
                    }
                }
                else
                {
                    channelStrings = new string[4];
                    for (int i = 0; i < 4; i++)
                    {
                        channelStrings[i] = "Channel " + i;
                    }
                }
            }
            else if (Modulator.ModulatorType == LicenseMac.SinglePLP)
            {
                // Number of channel strings depends on applied license
				if (Atsc3Utils.AtscCommon.Has2ChannelLicense())
				{
                    channelStrings = new string[2];
                    for (int i = 0; i < 2; i++)
                    {
                        channelStrings[i] = "Channel " + i;
                    }
                }
                else
                {
                    channelStrings = new string[1];
                    channelStrings[0] = "Channel 0";
                }
            }
            else
            {
                string[] dvbStrings = { "High Priority", "Low Priority"};
                return dvbStrings;
            }

            return channelStrings;
        }

        // Find the license string belonging to one of the number of channel #defines
        public static string FindMaxChannelLicenseString(int maxChannels)
        {
            int licenseIndex = 0;

            // Only 1, 2, 4 and 8 map to a LICENSE entry index (0 to 3); any other count, or any
            // failed XML step, yields an empty string.
            switch (maxChannels)
            {
                case 1:
                    licenseIndex = 0;
                    break;
                case 2:
                    licenseIndex = 1;
                    break;
                case 4:
                    licenseIndex = 2;
                    break;
                case 8:
                    licenseIndex = 3;
                    break;
                default:
                    return "";
            }

            Xml deviceInfo = new Xml();
            string retVal;
            if (!deviceInfo.ParseString(Modulator.ModulatorInfo, ""))
            {
                return "";
            }

            if (deviceInfo.EnterBranch("HW_DESCRIPTION") == false)
            {
                return "";
            }
            if (deviceInfo.EnterBranch("ADDITIONAL_INFORMATION") == false)
            {
                return "";
            }

            if (!deviceInfo.GetValue("LICENSE[" + licenseIndex + "]@NAME", out retVal, ""))
            {
                return "";
            }

            return retVal;
        }

		// Find available network devices to use for the Atsc3 generator control and generation
		public static string[] FindAvailableNetworkBindings()
		{
			// Each binding is "interfaceName#a.b.c.d"; IPv6 addresses are skipped, and an
			// interface can add several entries (unicast, gateway, multicast).
			NetworkInterface[] networkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
            List<string> tempBindingsList = new List<string>();

			// Loop through all network interfaces
			for (int ifIndex=0; ifIndex < networkInterfaces.Length; ifIndex++)
			{
                IPInterfaceProperties ipProps = networkInterfaces[ifIndex].GetIPProperties();

				// Atsc3 generation can be controlled via all ipv4 addresses of all network devices
				UnicastIPAddressInformationCollection uniCol = ipProps.UnicastAddresses;
				foreach (UnicastIPAddressInformation uni in uniCol)
				{
					if (uni.Address.AddressFamily == AddressFamily.InterNetwork)
					{
						tempBindingsList.Add(networkInterfaces[ifIndex].Name+"#"+uni.Address.ToString());
					}
				}

                // And via the gateways of the network devices
                GatewayIPAddressInformationCollection gatewayIPAddressInformationCollection = ipProps.GatewayAddresses;
                foreach (GatewayIPAddressInformation gatewayIPAddressInfo in gatewayIPAddressInformationCollection)
                {
                    if (gatewayIPAddressInfo.Address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        tempBindingsList.Add(networkInterfaces[ifIndex].Name + "#" + gatewayIPAddressInfo.Address.ToString());
                    }
                }

                // or via the multicast addresses of the network devices
                MulticastIPAddressInformationCollection multicastIPAddressInformationCollection = ipProps.MulticastAddresses;
                foreach (MulticastIPAddressInformation multicastIPAddressInfo in multicastIPAddressInformationCollection)
                {
                    if (multicastIPAddressInfo.Address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        tempBindingsList.Add(networkInterfaces[ifIndex].Name + "#" + multicastIPAddressInfo.Address.ToString());
                    }
                }
			}

            // Returns null, not an empty array, when no IPv4 binding is found, so callers must
            // check for null.
            string[] bindingsArr = null;
            if (tempBindingsList.Count >= 1)
            {
                bindingsArr = tempBindingsList.ToArray();
            }

			return bindingsArr;
		}


        // ********************************************************************
        // Helper functions for creation and management of the multicast
        // configuration list in the modulator sessions
        // ********************************************************************

        // Adapt standard .Net Configuration xml into a project configuration xml
        public static bool ConvertToProjectXml( Xml projectInfo, bool UseClockLock, string[] selectedChannelsArr )
        {
            string baseName = "";

            if ( !projectInfo.SetValue( "HW_DESCRIPTION[@NAME]", Modulator.ModulatorName, "" ) )
            {
                return false;
            }

            // and save booleans
            if( !projectInfo.SetValue( "HW_DESCRIPTION/CLOCK_SETTINGS.[@USE_INTERNAL]", ( UseClockLock ) ? "0":"1", "" ) )
            {
                return false;
            }

            // then save channels configuration
            int channelIndex = 0;

            int streamPlpNum = 0;
            for( int i = 0; i < selectedChannelsArr.Length; i++ )
            {
                // Each entry is split on '@' and '#'; only the first part is used, to read the PLP
                // number.
                string[] bsPlpMap = selectedChannelsArr[i].Split("@#".ToCharArray());
                int plpNum = Atsc3Common.GetPlpNumFromString(bsPlpMap[0]);
                // The session name always carries the first entry's PLP number, so all sessions
                // share it and differ only by INDEX.
                if (i == 0)
                {
                    streamPlpNum = plpNum;
                }
                baseName = "MODULATOR_SESSION[@SIMPLE PLP NUMBER=" + streamPlpNum +" @INDEX="+i+"]/";
                
                // First the IP network specific stuff
                if( !projectInfo.SetValue( baseName + "UDP_TS_SETTINGS.[@SERVER_ADDRESS]", "224.0.0." + (channelIndex + 1)+":"+(50000 + plpNum), "" ) )
                {
                    return false;
                }
                if( !projectInfo.SetValue( baseName + "SOCKET_SETTINGS[@BUFFER_LENGTH]", "2", "" ) )
                {
                    return false;
                }
				if (!projectInfo.SetValue("INIT_ATSC3_SETTINGS/" + baseName + "ATSC3_SETTINGS[@PMT_PID_START]", Atsc3Utils.AtscCommon.BasePmtPidVal.ToString(), ""))
                {
                    return false;
                }
				if (!projectInfo.SetValue("INIT_ATSC3_SETTINGS/" + baseName + "ATSC3_SETTINGS[@PCR_PID_START]", Atsc3Utils.AtscCommon.BasePcrPidVal.ToString(), ""))
                {
                    return false;
                }

                channelIndex++;
            }
            return true;
        }

        // Extract the modulation settings from the xml into the array above
        public static bool GetModulationParamFromProjectXml( Xml inXml, uint lMcIndex, ref Dtapi.DtAtsc3ModCfg VsbModCfg )
        {
            // The session index selects the MODULATOR_SESSION element; the first missing attribute
            // stops the read and returns false, leaving later fields as they were.
            string lBaseName = "MODULATOR_SESSION[" + lMcIndex + "]/MODULATION_SETTINGS/";

            if ( !inXml.GetValue( lBaseName + "[@BASE_PRESET]", out VsbModCfg.m_BasePreset, 0 ) )
            {
                return false;
            }
            if ( !inXml.GetValue( lBaseName + "[@BW]", out VsbModCfg.m_Bw, 0 ) )
            {
                return false;
            }
            if ( !inXml.GetValue( lBaseName + "[@GUARDINTVL]", out VsbModCfg.m_GuardIntvl, 0 ) )
            {
                return false;
            }
            if ( !inXml.GetValue( lBaseName + "[@PILOTPATTERN]", out VsbModCfg.m_PilotPattern, 0 ) )
            {
                return false;
            }
			if (!inXml.GetValue(lBaseName + "[@TRAFFIC_MODE]", out VsbModCfg.m_TrafficMode, 0))
			{
				return false;
			}

            // Successfully found all modulation parameters
            return true;
        }
		// Extract the modulation settings from the xml into the array above
		public static bool GetModulationParamFromProjectXml(Xml inXml, uint lMcIndex, ref Dtapi.DtAtsc3SvcCfg svcCfg)
		{
			string lBaseName = "MODULATOR_SESSION[" + lMcIndex + "]/ATSC3_SETTINGS/";
			
			if (!inXml.GetValue(lBaseName + "[@PMT_PID_START]", out svcCfg.m_PmtPid, 0))
			{
				return false;
			}
			if (!inXml.GetValue(lBaseName + "[@PCR_PID_START]", out svcCfg.m_PcrPid, 0))
			{
				return false;
			}

			// Successfully found all modulation parameters
			return true;
		}

        // Extract a xml structure for DtChannelSettings from the IP address on an entry
        public static bool GetDtIpStructureFromProjectXML(Xml inXml, uint lMcIndex, ref Dtapi.DtTsOverIpModCfg tsOverIpCfg)
        {
            string lBaseName = "MODULATOR_SESSION[" + lMcIndex + "]/";

            // lBaseName is reused to hold the "address:port" string read from SERVER_ADDRESS.
            if (!inXml.GetValue(lBaseName + "UDP_TS_SETTINGS[@SERVER_ADDRESS]", out lBaseName, ""))
            {
                return false;
            }

            // Get MAC address of multicast address
            byte[] pMacAddress = GetMacAddressFromMulticastAddr(ref lBaseName);

            // Get byte values
            byte[] pIpAddress = GetIpAddressValues(ref lBaseName);

            if ((pMacAddress == null) || (pIpAddress == null))
            {
                return false;
            }

            tsOverIpCfg.m_CoreType = Dtapi.DtAtsc3AdaptationType.DtIpPars;
            
            // Atsc3 port numbers are always between 50000 and 51000 (ATSC-A177 Doc)
            // The last three digits always signal the plp number.
            // Port number could have been completely overwritten when manual gateways were used.
            // Correct this situation here
            if ( ( Convert.ToUInt16( lBaseName.Substring(18) ) < 50000 ) || ( Convert.ToUInt16( lBaseName.Substring(18) ) > 51099 ) )
            {
                // A port outside 50000..51099 is rebuilt from the session index, e.g. index 7
                // gives port 50007 and index 42 gives 50042; index 100 or more fails.
                if (lMcIndex < 10)
                {
                    lBaseName = lBaseName.Substring(0, 18) + "5000" + (int)lMcIndex;
                }
                else if (lMcIndex < 100)
                {
                    lBaseName = lBaseName.Substring(0, 18) + "500" + (int)lMcIndex;
                }
                else
                {
                    return false;
                }
            }

            // Convert.ToByte throws for an index above 255.
            tsOverIpCfg.m_AdaptationPars.m_DtIpPars.m_Dpid = Convert.ToByte( lMcIndex );
            tsOverIpCfg.m_AdaptationPars.m_DtIpPars.m_DstUdpPort = Convert.ToUInt16( lBaseName.Substring(18) );
            tsOverIpCfg.m_AdaptationPars.m_DtIpPars.m_SrcUdpPort = Convert.ToUInt16( lBaseName.Substring(18) );
           	for (int macAddIdx=0; macAddIdx < 6; macAddIdx++ )
		    {
		      tsOverIpCfg.m_AdaptationPars.m_DtIpPars.m_MacAddr[macAddIdx] = pMacAddress[macAddIdx];
		    }
		              
            for ( int ipIdx=0; ipIdx < 4; ipIdx++ )
            {
                tsOverIpCfg.m_AdaptationPars.m_DtIpPars.m_DstIpAddress[ipIdx] = pIpAddress[ipIdx];
                tsOverIpCfg.m_AdaptationPars.m_DtIpPars.m_SrcIpAddress[ipIdx] = 0;
            }

            return true;
        }

        // Get the MAC address from a valid multicast address
        public static byte[] GetMacAddressFromMulticastAddr( ref string inIpAddress )
        {
            // Get byte values
            byte[] valArr = GetIpAddressValues(ref inIpAddress);

            if (valArr == null)
            {
                return null;
            }

            byte[] macAddr = { 0x1, 0x0, 0x5e, 0, 0, 0 };

            // See RFC1112, the mac address is 01-00-5E followed by the lower 23 bits of the IP address
            macAddr[3] = (byte)(valArr[1] & 0x7F);
            macAddr[4] = valArr[2];
            macAddr[5] = valArr[3];

            return macAddr;
        }

        // ********************************************************************
        // General helper functions
        // ********************************************************************
        public static void ExtractInit( ref byte[] buf, int offsetVal )
        {
            // Needs an unsafe build; buf must hold at least offsetVal + 12 bytes, the stamped
            // region that is read and written here.
            unsafe
            {
                fixed ( byte* pBuf = buf )
                {
                    byte* pInBuf = pBuf;
                    pInBuf += offsetVal;
                    DtapiTest.Helpers.StampRandomBuffer( pInBuf, 12 );

                    *( (int*) ( pInBuf + 6 ) ) = 0;
                    *( pInBuf + 6 ) ^= (byte) DtapiTest.Helpers.SwapBytes( *( (uint*) pInBuf ) );
                    *( (short*) ( pInBuf + 10 ) ) = 0;
                    *( pInBuf + 10 ) ^= (byte) DtapiTest.Helpers.SwapBytes( *( (uint*) ( pInBuf + 4 ) ) );

                    *( pInBuf + 6 ) = (byte) ( ( *( pInBuf + 6 ) < 16 ) ? ( *( pInBuf + 6 ) + 16 ) : ( *( pInBuf + 6 ) ) );
                    *( pInBuf + 10 ) = (byte) ( ( *( pInBuf + 10 ) < 16 ) ? ( *( pInBuf + 10 ) + 16 ) : ( *( pInBuf + 10 ) ) );
                }
            }
        }

    }

}
