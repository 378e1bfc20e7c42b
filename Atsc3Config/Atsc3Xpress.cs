/*
 * Converts Atsc3 modulator parameter sets between managed objects and the driver's native
 * structures, parses the program's command-line options, and asks the user for files through the
 * standard dialogs. The converters nest in both directions: the top-level set calls the subframe
 * converter once per subframe, and that calls the PLP converter once per PLP. Writing to the
 * driver first sizes each native list with Resize and then fills its elements through the
 * first-element pointer. Reading counts a native list's elements from its first and last pointers.
 * Command-line settings live in static fields that ParseStartUpParams resets and fills, and other
 * code reads them through properties.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Windows.Forms;
using LidorSystems.IntegralUI.Glyphs;
using LidorSystems.IntegralUI;
using LidorSystems.IntegralUI.Configuration;
using LidorSystems.IntegralUI.Lists;
using System.Runtime.InteropServices;
using System.Security;
using System.Runtime.ConstrainedExecution;

/// <summary>
/// Bundles a 64-bit serial number and a port number into one value.
/// </summary>
internal struct PortId {

        public long Serial;

        public int Port;

        public PortId(long serial, int port) {
            Serial = serial;
            Port = port;
        }

}

namespace Atsc3Config {
    /// <summary>
    /// Static, stateless helpers. Each one copies field by field between a managed parameter object
    /// and a native driver structure that the caller supplies by pointer. The pointer must refer to
    /// a live structure, because nothing here allocates or checks it.
    /// </summary>
    public class Convert2DtPars {

        /// <summary>
        /// Copies one PLP into the native structure. Enum fields are stored as their underlying int
        /// values, and the numeric and flag fields are copied unchanged.
        /// </summary>
        public static unsafe void TAtsc3PlpParsToDtapi(TAtsc3PlpPars plpPars, Dtapi.DtAtsc3PlpPars* uA3Pars) {
            uA3Pars->m_Id = plpPars.m_Id;
            uA3Pars->m_LlsFlag = plpPars.m_LlsFlag;
            uA3Pars->m_Layer = (int)plpPars.m_Layer;
            uA3Pars->m_Modulation = (int)plpPars.m_Modulation;
            uA3Pars->m_CodeRate = (int)plpPars.m_CodeRate;
            uA3Pars->m_FecCodeLength = (int)plpPars.m_FecCodeLength;
            uA3Pars->m_FecOuterCode = (int)plpPars.m_FecOuterCode;
            uA3Pars->m_LdmInjectLevel = plpPars.m_LdmInjectLevel;

            uA3Pars->m_PlpMimo = plpPars.m_PlpMimo;
            uA3Pars->m_PlpMimoStreamCombining = plpPars.m_PlpMimoStreamCombining;
            uA3Pars->m_PlpMimoIqInterleaving = plpPars.m_PlpMimoIqInterleaving;
            uA3Pars->m_PlpMimoPhaseHopping = plpPars.m_PlpMimoPhaseHopping;

            // The native MIMO map is always written as zero, with no value taken from plpPars.
            // TAtsc3PlpParsFromDtapi does not read it back, so it does not round-trip.
            uA3Pars->m_PlpMimoMap = 0;



            uA3Pars->m_PlpType = (int)plpPars.m_PlpType;
            uA3Pars->m_NumSubslices = plpPars.m_NumSubslices;
            uA3Pars->m_SubsliceInterval = plpPars.m_SubsliceInterval;
            uA3Pars->m_TiMode = (int)plpPars.m_TiMode;
            uA3Pars->m_CtiDepth = (int)plpPars.m_CtiDepth;
            uA3Pars->m_TiExtInterleaving = plpPars.m_TiExtInterleaving;
            uA3Pars->m_HtiInterSubframe = plpPars.m_HtiInterSubframe;
            uA3Pars->m_HtiNumTiBlocks = plpPars.m_HtiNumTiBlocks;
            uA3Pars->m_HtiNumFecBlocksMax = plpPars.m_HtiNumFecBlocksMax;
            uA3Pars->m_HtiCellInterleaver = plpPars.m_HtiCellInterleaver;
            uA3Pars->m_CoreLayerPlpId = plpPars.m_CoreLayerPlpId;
            uA3Pars->m_HtiNumFecBlocks = plpPars.m_HtiNumFecBlocks;
            uA3Pars->m_PlpSize = plpPars.m_PlpSize;
            uA3Pars->m_PlpStart = plpPars.m_PlpStart;

        }

        /// <summary>
        /// The reverse of TAtsc3PlpParsToDtapi: it casts the native ints back to the managed enum
        /// types. A number with no matching enum member still casts without error and is stored as
        /// it is.
        /// </summary>
        public static unsafe void TAtsc3PlpParsFromDtapi(TAtsc3PlpPars plpPars, Dtapi.DtAtsc3PlpPars* uA3Pars) {
            plpPars.m_Id = uA3Pars->m_Id;
            plpPars.m_LlsFlag = uA3Pars->m_LlsFlag;
            plpPars.m_Layer = (tPlpLayer)uA3Pars->m_Layer;
            plpPars.m_Modulation = (tPlpModulation)uA3Pars->m_Modulation;
            plpPars.m_CodeRate = (tPlpCodeRate)uA3Pars->m_CodeRate;
            plpPars.m_FecCodeLength = (tFecCodeLength)uA3Pars->m_FecCodeLength;
            plpPars.m_FecOuterCode = (tFecOuterCode)uA3Pars->m_FecOuterCode;
            plpPars.m_LdmInjectLevel = uA3Pars->m_LdmInjectLevel;


            plpPars.m_PlpMimo = uA3Pars->m_PlpMimo;

            plpPars.m_PlpMimoStreamCombining = uA3Pars->m_PlpMimoStreamCombining;
            plpPars.m_PlpMimoIqInterleaving = uA3Pars->m_PlpMimoIqInterleaving;
            plpPars.m_PlpMimoPhaseHopping = uA3Pars->m_PlpMimoPhaseHopping;


            plpPars.m_PlpType = (tPlpType)uA3Pars->m_PlpType;
            plpPars.m_NumSubslices = uA3Pars->m_NumSubslices;
            plpPars.m_SubsliceInterval = uA3Pars->m_SubsliceInterval;
            plpPars.m_TiMode = (tTiMode)uA3Pars->m_TiMode;
            plpPars.m_CtiDepth = (tCtiDepth)uA3Pars->m_CtiDepth;
            plpPars.m_TiExtInterleaving = uA3Pars->m_TiExtInterleaving;
            plpPars.m_HtiInterSubframe = uA3Pars->m_HtiInterSubframe;
            plpPars.m_HtiNumTiBlocks = uA3Pars->m_HtiNumTiBlocks;
            plpPars.m_HtiNumFecBlocksMax = uA3Pars->m_HtiNumFecBlocksMax;
            plpPars.m_HtiCellInterleaver = uA3Pars->m_HtiCellInterleaver;
            plpPars.m_CoreLayerPlpId = uA3Pars->m_CoreLayerPlpId;
            plpPars.m_HtiNumFecBlocks = uA3Pars->m_HtiNumFecBlocks;
            plpPars.m_PlpSize = uA3Pars->m_PlpSize;
            plpPars.m_PlpStart = uA3Pars->m_PlpStart;
        }

        /// <summary>
        /// Rebuilds the managed subframe from the native one. It folds the two native MIMO flags
        /// into one mode and rebuilds the PLP list from the native vector.
        /// </summary>
        public static unsafe void TAtsc3SubframeParsFromDtapi(TAtsc3SubframePars sfPars, Dtapi.DtAtsc3SubframePars* uA3Pars) {
            // Maps the pair (Mimo, MimoCrossPol) to a mode: (true, false) gives Walsh, (false,
            // true) gives Miso, and (true, true) and (false, false) both give MimoOff. This
            // mirrors TAtsc3SubframeParsToDtapi, which writes only those first two pairs or
            // (false, false).
            if (uA3Pars->m_Mimo != false) {
                if (uA3Pars->m_MimoCrossPol == false)
                    sfPars.m_MimoMode = tMimoMode.mm_MimoWalsh;
                else
                    sfPars.m_MimoMode = tMimoMode.mm_MimoOff;
            }
            else {
                if (uA3Pars->m_MimoCrossPol != false)
                    sfPars.m_MimoMode = tMimoMode.mm_Miso;
                else
                    sfPars.m_MimoMode = tMimoMode.mm_MimoOff;
            }


            sfPars.m_Miso = (tMiso)uA3Pars->m_Miso;
            sfPars.m_MisoNumTx = uA3Pars->m_MisoNumTx;
            sfPars.m_MisoTxIndex = uA3Pars->m_MisoTxIndex;
            sfPars.m_MisoTxIndexChan2 = uA3Pars->m_MisoTxIndexChan2;
            sfPars.m_FftSize = (tFftSize)uA3Pars->m_FftSize;
            sfPars.m_ReducedCarriers = uA3Pars->m_ReducedCarriers;
            sfPars.m_GuardInterval = (tGuardItv)uA3Pars->m_GuardInterval;
            sfPars.m_PilotPattern = (tPilotPattern)uA3Pars->m_PilotPattern;
            sfPars.m_PilotBoost = uA3Pars->m_PilotBoost;
            sfPars.m_SbsFirst = uA3Pars->m_SbsFirst;
            sfPars.m_SbsLast = uA3Pars->m_SbsLast;
            sfPars.m_NumOfdmSymbols = uA3Pars->m_NumOfdmSymbols;
            sfPars.m_FreqInterleaver = uA3Pars->m_FreqInterleaver;
            // The PLP list is replaced with a new list, so any PLPs the object held before are
            // dropped rather than merged.
            sfPars.m_Plps = new List<TAtsc3PlpPars>();
            int plpIdx = 0;
            // Pointer subtraction on typed pointers yields an element count, not a byte count. So
            // _Mylast minus _Myfirst is the number of PLPs in the native vector; for example,
            // three structs apart gives 3.
            Dtapi.DtAtsc3PlpPars* plps = uA3Pars->m_Plps._Myfirst;
            int numPlps = (int)(uA3Pars->m_Plps._Mylast - plps);

            // With an empty native vector the do-while is skipped entirely, which leaves m_Plps as
            // an empty list.
            if (0 < numPlps) {
                do {
                    // Each PLP gets its own new object before it is filled, so no two list entries
                    // share one instance.
                    TAtsc3PlpPars plp = new TAtsc3PlpPars(0);


                    TAtsc3PlpParsFromDtapi(plp, plps + plpIdx);
                    sfPars.m_Plps.Add(plp);


                    plpIdx++;
                }
                while (plpIdx < numPlps);
            }
        }

        /// <summary>
        /// Fills a driver subframe the caller owns, the reverse of TAtsc3SubframeParsFromDtapi; its
        /// PLP list is allocated anew.
        /// </summary>
        public static unsafe void TAtsc3SubframeParsToDtapi(TAtsc3SubframePars sfPars, Dtapi.DtAtsc3SubframePars* uA3Pars) {
            // Only two modes set a flag: Walsh sets just m_Mimo, and Miso sets just
            // m_MimoCrossPol. MimoOff, or any other mode, leaves both false.
            uA3Pars->m_Mimo = (sfPars.m_MimoMode == tMimoMode.mm_MimoWalsh);
            uA3Pars->m_MimoCrossPol = (sfPars.m_MimoMode == tMimoMode.mm_Miso);
            uA3Pars->m_Miso = (int)sfPars.m_Miso;
            uA3Pars->m_MisoNumTx = sfPars.m_MisoNumTx;
            uA3Pars->m_MisoTxIndex = sfPars.m_MisoTxIndex;
            uA3Pars->m_MisoTxIndexChan2 = sfPars.m_MisoTxIndexChan2;
            uA3Pars->m_FftSize = (int)sfPars.m_FftSize;
            uA3Pars->m_ReducedCarriers = sfPars.m_ReducedCarriers;
            uA3Pars->m_GuardInterval = (int)sfPars.m_GuardInterval;
            uA3Pars->m_PilotPattern = (int)sfPars.m_PilotPattern;
            uA3Pars->m_PilotBoost = sfPars.m_PilotBoost;
            uA3Pars->m_SbsFirst = sfPars.m_SbsFirst;
            uA3Pars->m_SbsLast = sfPars.m_SbsLast;
            uA3Pars->m_NumOfdmSymbols = sfPars.m_NumOfdmSymbols;
            uA3Pars->m_FreqInterleaver = sfPars.m_FreqInterleaver;
            // Resize has to run before the loop, because the loop writes through _Myfirst +
            // plpIdx. Without it, the native buffer could be shorter than Count and the writes
            // would land outside it.
            uA3Pars->m_Plps.Resize(sfPars.m_Plps.Count);
            for (int plpIdx = 0; plpIdx < sfPars.m_Plps.Count; plpIdx++)
                TAtsc3PlpParsToDtapi(sfPars.m_Plps[plpIdx], uA3Pars->m_Plps._Myfirst + plpIdx);
        }

        /// <summary>
        /// Fills a driver parameter set the caller owns, the reverse of TAtsc3ParsFromDtapi; its
        /// lists are allocated anew and the caller frees them with Free.
        /// </summary>
        public static unsafe void TAtsc3ParsToDtapi(TAtsc3Pars a3Pars, Dtapi.DtAtsc3Pars* uA3Pars) {
            // Top-level fields are copied first, and enums are stored as ints. The subframes
            // follow, each one carrying its PLPs through the nested converters.
            uA3Pars->m_Bandwidth = (int)a3Pars.m_Bandwidth;
            uA3Pars->m_MinorVersion = a3Pars.m_MinorVersion;
            uA3Pars->m_EasWakeup = a3Pars.m_EasWakeup;
            uA3Pars->m_PreambleFftSize = (int)a3Pars.m_PreambleFftSize;
            uA3Pars->m_PreambleGuardInterval = (int)a3Pars.m_PreambleGuardInterval;
            uA3Pars->m_PreamblePilotDx = (int)a3Pars.m_PreamblePilotDx;
            uA3Pars->m_PreambleReducedCarriers = a3Pars.m_PreambleReducedCarriers;
            uA3Pars->m_L1BasicFecMode = a3Pars.m_L1BasicFecMode;
            uA3Pars->m_L1DetailVersion = a3Pars.m_L1DetailVersion;
            uA3Pars->m_L1DetailFecMode = a3Pars.m_L1DetailFecMode;
            uA3Pars->m_L1DetailAddParity = a3Pars.m_L1DetailAddParity;
            uA3Pars->m_L1DetailBsid = a3Pars.m_L1DetailBsid;
            uA3Pars->m_L1BasicVersion = a3Pars.m_L1BasicVersion;
            uA3Pars->m_TxIdInjectLevelCode = (int)a3Pars.m_TxIdInjectLevelCode;
            uA3Pars->m_TxIdAddress = a3Pars.m_TxIdAddress;
            uA3Pars->m_TxIdInjectLevelCodeChan2 = (int)a3Pars.m_TxIdInjectLevelCodeChan2;
            uA3Pars->m_TxIdAddressChan2 = a3Pars.m_TxIdAddressChan2;
            uA3Pars->m_TimeInfoFlag = (int)a3Pars.m_TimeInfoFlag;
            uA3Pars->m_MimoPilot = (int)a3Pars.m_MimoPilot;
            uA3Pars->m_SisoOutput = (int)a3Pars.m_SisoOutput;
            uA3Pars->m_LlsFlag = a3Pars.m_LlsFlag;
            uA3Pars->m_Papr = (int)a3Pars.m_Papr;
            uA3Pars->m_FrameLengthMode = (int)a3Pars.m_FrameLengthMode;
            uA3Pars->m_FrameLength = a3Pars.m_FrameLength;
            // Sizes the native subframe vector to match the managed list before any element is
            // written through its first pointer. That same order is required in the subframe
            // converter.
            uA3Pars->m_Subframes.Resize(a3Pars.m_Subframes.Count);
            for (int sfIdx = 0; sfIdx < a3Pars.m_Subframes.Count; sfIdx++)
                TAtsc3SubframeParsToDtapi(a3Pars.m_Subframes[sfIdx], uA3Pars->m_Subframes._Myfirst + sfIdx);
        }

        /// <summary>
        /// Init runs first, so any managed field not copied below keeps its initialised value
        /// instead of whatever the object held before.
        /// </summary>
        public static unsafe void TAtsc3ParsFromDtapi(TAtsc3Pars a3Pars, Dtapi.DtAtsc3Pars* uA3Pars) {
            a3Pars.Init();
            a3Pars.m_Bandwidth = (tBandwidth)uA3Pars->m_Bandwidth;
            a3Pars.m_MinorVersion = uA3Pars->m_MinorVersion;
            a3Pars.m_EasWakeup = uA3Pars->m_EasWakeup;
            a3Pars.m_PreambleFftSize = (tFftSize)uA3Pars->m_PreambleFftSize;
            a3Pars.m_PreambleGuardInterval = (tGuardItv)uA3Pars->m_PreambleGuardInterval;
            a3Pars.m_PreamblePilotDx = (tPilotDx)uA3Pars->m_PreamblePilotDx;
            a3Pars.m_PreambleReducedCarriers = uA3Pars->m_PreambleReducedCarriers;
            a3Pars.m_L1BasicFecMode = uA3Pars->m_L1BasicFecMode;
            a3Pars.m_L1DetailVersion = uA3Pars->m_L1DetailVersion;
            a3Pars.m_L1DetailFecMode = uA3Pars->m_L1DetailFecMode;
            a3Pars.m_L1DetailAddParity = uA3Pars->m_L1DetailAddParity;
            a3Pars.m_L1DetailBsid = uA3Pars->m_L1DetailBsid;
            a3Pars.m_L1BasicVersion = uA3Pars->m_L1BasicVersion;
            a3Pars.m_TxIdInjectLevelCode = (tTxIdLvl)uA3Pars->m_TxIdInjectLevelCode;
            a3Pars.m_TxIdAddress = uA3Pars->m_TxIdAddress;
            a3Pars.m_TxIdInjectLevelCodeChan2 = (tTxIdLvl)uA3Pars->m_TxIdInjectLevelCodeChan2;
            a3Pars.m_TxIdAddressChan2 = uA3Pars->m_TxIdAddressChan2;
            a3Pars.m_TimeInfoFlag = (tTimeInfoFlag)uA3Pars->m_TimeInfoFlag;
            a3Pars.m_MimoPilot = (tMimoPilot)uA3Pars->m_MimoPilot;
            a3Pars.m_SisoOutput = (tSisoOutputMode)uA3Pars->m_SisoOutput;
            a3Pars.m_LlsFlag = uA3Pars->m_LlsFlag;
            a3Pars.m_Papr = (tPapr)uA3Pars->m_Papr;
            a3Pars.m_FrameLengthMode = (tFrameLengthMode)uA3Pars->m_FrameLengthMode;
            a3Pars.m_FrameLength = uA3Pars->m_FrameLength;
            // As with PLPs, a new list replaces the old subframes. An empty native vector yields
            // an empty list.
            a3Pars.m_Subframes = new List<TAtsc3SubframePars>();
            int sfIdx = 0;
            Dtapi.DtAtsc3SubframePars* subframes = uA3Pars->m_Subframes._Myfirst;
            // The subframe count comes from pointer subtraction on the native vector; for example,
            // first and last pointers two elements apart give 2 subframes.
            int numSubframes = (int)(uA3Pars->m_Subframes._Mylast - subframes);

            if (0 < numSubframes) {
                do {
                    TAtsc3SubframePars subframe = new TAtsc3SubframePars();


                    TAtsc3SubframeParsFromDtapi(subframe, subframes + sfIdx);
                    a3Pars.m_Subframes.Add(subframe);


                    sfIdx++;
                }
                while (sfIdx < numSubframes);
            }
        }
    }
}
namespace Atsc3Xpress {

    /// <summary>
    /// Holds the command-line settings in static fields, so the whole process shares one set. The
    /// values are only meaningful after ParseStartUpParams has run.
    /// </summary>
    public class StartupParams {

        private static bool _m_ExitOnStop;

        private static string _m_ConfigFile;

        private static string _m_ConvertToXmlFile;

        private static string _m_ConvertFromXmlFile;

        private static bool _m_StopGeneration;

        private static bool _m_HideGui;

        public static bool ExitOnStop {
            get {
                return _m_ExitOnStop;
            }
            set {
                _m_ExitOnStop = value;
            }
        }

        public static string ConfigFile {
            get {
                return _m_ConfigFile;
            }
            set {
                _m_ConfigFile = value;
            }
        }

        public static string ConvertToXmlFile {
            get {
                return _m_ConvertToXmlFile;
            }
            set {
                _m_ConvertToXmlFile = value;
            }
        }

        public static string ConvertFromXmlFile {
            get {
                return _m_ConvertFromXmlFile;
            }
            set {
                _m_ConvertFromXmlFile = value;
            }
        }

        public static bool StopGeneration {
            get {
                return _m_StopGeneration;
            }
            set {
                _m_StopGeneration = value;
            }
        }

        public static bool HideGui {
            get {
                return _m_HideGui;
            }
            set {
                _m_HideGui = value;
            }
        }

        /// <summary>
        /// Returns true when the program should go on with the parsed settings. It returns false
        /// after showing help or an error. Null or empty args return true with every setting at its
        /// default.
        /// </summary>
        public static bool ParseStartUpParams(string[] args) {
            // Resets all settings first, so a second call never inherits values from an earlier
            // one.
            _m_ConfigFile = "";
            _m_ConvertToXmlFile = "";
            _m_ConvertFromXmlFile = "";
            _m_StopGeneration = false;
            _m_ExitOnStop = false;
            _m_HideGui = false;
            if (args != null && args.Length != 0) {

                try {
                    int argIdx = 0;


                    // Scans left to right. Options that take a file name consume the next argument
                    // as well. If the same kind of option appears twice, the later one overwrites
                    // the earlier.
                    while (true) {
                        if (argIdx >= args.Length) {


                            break;
                        }
                        // Help stops parsing at once and returns false. Arguments after it are
                        // ignored, but settings parsed before it stay set.
                        if (args[argIdx] == "h" || args[argIdx] == "-h" || args[argIdx] == "?" || args[argIdx] == "-?") {


                            ShowUsage(false, "");
                            return false;
                        }

                        // -f and -cfs both set the same config file and differ only in ExitOnStop.
                        // For example, "-f a -cfs b" ends with ConfigFile b and ExitOnStop false.
                        if (args[argIdx] == "-f") {
                            argIdx++;
                            // A name-taking option as the last argument throws. The catch below
                            // then shows the message with the usage text and returns false.
                            if (argIdx >= args.Length)
                                throw new ApplicationException("Filename is missing.");


                            _m_ConfigFile = args[argIdx];
                            _m_ExitOnStop = true;
                        }
                        else if (args[argIdx] == "-cfs") {
                            argIdx++;
                            if (argIdx >= args.Length)
                                throw new ApplicationException("Filename is missing.");


                            _m_ConfigFile = args[argIdx];

                            _m_ExitOnStop = false;
                        }
                        else if (args[argIdx] == "-cfx") {
                            argIdx++;
                            if (argIdx >= args.Length)
                                throw new ApplicationException("Filename is missing.");


                            _m_ConvertFromXmlFile = args[argIdx];
                        }
                        else if (args[argIdx] == "-cfa") {
                            argIdx++;
                            if (argIdx >= args.Length)
                                throw new ApplicationException("Filename is missing.");


                            _m_ConvertToXmlFile = args[argIdx];
                        } else if (args[argIdx] == "-nogui")
                            _m_HideGui = true;
                           else {
                               if (!(args[argIdx] == "-stop"))
                                   throw new ApplicationException("Unsupported commandline argument.");
                               _m_StopGeneration = true;
                           }

                        // Moves past the option itself. For name-taking options the index was
                        // already advanced once, so that pair consumes two entries; for example,
                        // {"-cfa","x","-nogui"} takes steps 0→2→3.
                        argIdx++;
                    }
                    return true;
                } catch (Exception ex) {
                    // Any failure, including the ApplicationExceptions above, ends parsing.
                    // Settings read before the bad argument stay in the static fields.
                    ShowUsage(true, ex.Message);
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Puts the message above the usage text. When message is empty, the text starts with a
        /// blank line.
        /// </summary>
        private static void ShowUsage(bool error, string message) {
            string text = message + "\nUsage:\n";

            text = text + "  Atsc3Xpress [-f config_file] | [-cfs config_file] | [-stop] | [-cfa config_file] | [-cfx xml_file]\n";

            text = text + "  \n";
            text = text + "  -f config_file        Starts signal generation using the configuration file.\n";
            text = text + "  -cfs config_file      Starts signal generation and keeps the window open when it stops.\n";
            text = text + "  -stop                 Stops signal generation.\n";
            text = text + "  -cfa config_file      Converts the configuration file to driver XML (config_file.dtapi.xml).\n";
            text = text + "  -cfx xml_file         Converts driver XML to a configuration file (xml_file.xa3).\n";
            text = text + "  -nogui                Hides the Atsc3Xpress application window.";

            // Errors get the hand (stop) icon and the "Error" caption; plain help gets the
            // information icon.
            if (error != false)
                MessageBox.Show(text, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            else
                MessageBox.Show(text, "Usage", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
    }
}
namespace NSFileDialog {

    /// <summary>
    /// Remembers the last chosen file per instance, so later browses from the same object start
    /// where the previous one ended.
    /// </summary>
    public class CGenFileDialog {

        /// <summary>
        /// Empty until the first dialog closes with OK.
        /// </summary>
        private string m_LastFilename;
        public CGenFileDialog() {
            m_LastFilename = "";
        }

        /// <summary>
        /// Asks for a file: an open dialog when open is set, else a save dialog, starting at the
        /// last file chosen (at first in the current directory). Returns the file name, or ""
        /// when the user cancels.
        /// </summary>
        public string Browse(string filter, bool open) {
            using (FileDialog dialog = open ? (FileDialog)new OpenFileDialog() : new SaveFileDialog()) {
                dialog.Filter = filter;
                // The current directory is only the starting default. Once a file has been chosen,
                // its folder and name replace this.
                dialog.InitialDirectory = System.IO.Directory.GetCurrentDirectory();
                if (m_LastFilename != "") {
                    dialog.InitialDirectory = System.IO.Path.GetDirectoryName(m_LastFilename);
                    dialog.FileName = System.IO.Path.GetFileName(m_LastFilename);
                }
                if (dialog.ShowDialog() != DialogResult.OK)
                    return "";
                // Updated only on OK, so cancelling keeps the previous file as the next starting
                // point.
                m_LastFilename = dialog.FileName;
                return m_LastFilename;
            }
        }
    }
}
