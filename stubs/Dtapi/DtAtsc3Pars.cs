// Stand-in for the modulator card's driver API (namespace Dtapi), which no registry serves: the
// ATSC 3.0 parameter set as unmanaged structs, with the calls the program makes on it (fill and
// free its lists, check it, compute its frame figures, write it as XML text and read it back).
// See README.md.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Xml;

namespace Dtapi
{
    public unsafe struct DtAtsc3PlpParsVector
    {
        public DtAtsc3PlpPars* _Myfirst;
        public DtAtsc3PlpPars* _Mylast;
        public DtAtsc3PlpPars* _Myend;

        public int Count { get { return (int)(_Mylast - _Myfirst); } }

        // Makes room for count elements, all zero; frees what was there.
        public void Resize(int count)
        {
            Free();
            _Myfirst = (DtAtsc3PlpPars*)Alloc(count * sizeof(DtAtsc3PlpPars));
            _Mylast = _Myend = _Myfirst + count;
        }

        public void Free()
        {
            if (_Myfirst != null)
                Marshal.FreeHGlobal((IntPtr)_Myfirst);
            _Myfirst = _Mylast = _Myend = null;
        }

        internal static void* Alloc(int bytes)
        {
            byte* p = (byte*)Marshal.AllocHGlobal(Math.Max(1, bytes));
            for (int i = 0; i < bytes; i++)
                p[i] = 0;
            return p;
        }
    }

    public unsafe struct DtAtsc3SubframeParsVector
    {
        public DtAtsc3SubframePars* _Myfirst;
        public DtAtsc3SubframePars* _Mylast;
        public DtAtsc3SubframePars* _Myend;

        public int Count { get { return (int)(_Mylast - _Myfirst); } }

        // Makes room for count subframes, all zero; frees what was there, with their PLPs.
        public void Resize(int count)
        {
            Free();
            _Myfirst = (DtAtsc3SubframePars*)DtAtsc3PlpParsVector.Alloc(count * sizeof(DtAtsc3SubframePars));
            _Mylast = _Myend = _Myfirst + count;
        }

        public void Free()
        {
            for (int i = 0; i < Count; i++)
                _Myfirst[i].m_Plps.Free();
            if (_Myfirst != null)
                Marshal.FreeHGlobal((IntPtr)_Myfirst);
            _Myfirst = _Mylast = _Myend = null;
        }
    }

    // Enumerations are held as their integer codes, in the order the settings list them.
    public struct DtAtsc3PlpPars
    {
        public int m_Id;
        public bool m_LlsFlag;
        public int m_Layer;
        public int m_Modulation;
        public int m_CodeRate;
        public int m_FecCodeLength;
        public int m_FecOuterCode;
        public int m_LdmInjectLevel;
        public bool m_PlpMimo;
        public bool m_PlpMimoStreamCombining;
        public bool m_PlpMimoIqInterleaving;
        public bool m_PlpMimoPhaseHopping;
        public int m_PlpMimoMap;
        public int m_PlpType;
        public int m_NumSubslices;
        public int m_SubsliceInterval;
        public int m_TiMode;
        public int m_CtiDepth;
        public bool m_TiExtInterleaving;
        public bool m_HtiInterSubframe;
        public int m_HtiNumTiBlocks;
        public int m_HtiNumFecBlocksMax;
        public bool m_HtiCellInterleaver;
        public int m_CoreLayerPlpId;
        public int m_HtiNumFecBlocks;
        public int m_PlpSize;
        public int m_PlpStart;
    }

    public struct DtAtsc3SubframePars
    {
        public bool m_Mimo;
        public bool m_MimoCrossPol;
        public int m_Miso;
        public int m_MisoNumTx;
        public int m_MisoTxIndex;
        public int m_MisoTxIndexChan2;
        public int m_FftSize;
        public int m_ReducedCarriers;
        public int m_GuardInterval;
        public int m_PilotPattern;
        public int m_PilotBoost;
        public bool m_SbsFirst;
        public bool m_SbsLast;
        public int m_NumOfdmSymbols;
        public bool m_FreqInterleaver;
        public DtAtsc3PlpParsVector m_Plps;
    }

    public struct DtAtsc3Pars
    {
        public int m_Bandwidth;
        public int m_MinorVersion;
        public int m_EasWakeup;
        public int m_PreambleFftSize;
        public int m_PreambleGuardInterval;
        public int m_PreamblePilotDx;
        public int m_PreambleReducedCarriers;
        public int m_L1BasicFecMode;
        public int m_L1DetailVersion;
        public int m_L1DetailFecMode;
        public int m_L1DetailAddParity;
        public int m_L1DetailBsid;
        public int m_L1BasicVersion;
        public int m_TxIdInjectLevelCode;
        public int m_TxIdAddress;
        public int m_TxIdInjectLevelCodeChan2;
        public int m_TxIdAddressChan2;
        public int m_TimeInfoFlag;
        public int m_MimoPilot;
        public int m_SisoOutput;
        public bool m_LlsFlag;
        public int m_Papr;
        public int m_FrameLengthMode;
        public int m_FrameLength;
        public DtAtsc3SubframeParsVector m_Subframes;

        public void Free()
        {
            m_Subframes.Free();
        }

        /// <summary>
        /// Checks the set against the ranges of each field, at least one subframe and one PLP in
        /// each, unique PLP IDs and enhanced-layer PLPs whose core PLP ID names a core-layer PLP of
        /// their subframe. On the first fault: false, the field's name and its subframe and PLP
        /// index (-1 where none applies).
        /// </summary>
        public unsafe bool CheckValidity(out string parName, out int subframeIdx, out int plpIdx)
        {
            parName = null;
            subframeIdx = -1;
            plpIdx = -1;
            if (!(In(ref parName, "m_Bandwidth", m_Bandwidth, 0, 2) && In(ref parName, "m_MinorVersion", m_MinorVersion, 0, 7)
                && In(ref parName, "m_EasWakeup", m_EasWakeup, 0, 3) && In(ref parName, "m_Papr", m_Papr, 0, 3)
                && In(ref parName, "m_TxIdInjectLevelCode", m_TxIdInjectLevelCode, 0, 10) && In(ref parName, "m_TxIdAddress", m_TxIdAddress, 0, 8191)
                && In(ref parName, "m_TxIdInjectLevelCodeChan2", m_TxIdInjectLevelCodeChan2, 0, 10)
                && In(ref parName, "m_TxIdAddressChan2", m_TxIdAddressChan2, 0, 8191) && In(ref parName, "m_MimoPilot", m_MimoPilot, 0, 1)
                && In(ref parName, "m_SisoOutput", m_SisoOutput, 0, 1) && In(ref parName, "m_PreambleFftSize", m_PreambleFftSize, 0, 2)
                && In(ref parName, "m_PreambleGuardInterval", m_PreambleGuardInterval, 0, 11)
                && In(ref parName, "m_PreamblePilotDx", m_PreamblePilotDx, 0, 7)
                && In(ref parName, "m_PreambleReducedCarriers", m_PreambleReducedCarriers, 0, 4)
                && In(ref parName, "m_L1BasicFecMode", m_L1BasicFecMode, 0, 6) && In(ref parName, "m_L1BasicVersion", m_L1BasicVersion, 0, 7)
                && In(ref parName, "m_L1DetailVersion", m_L1DetailVersion, 0, 7) && In(ref parName, "m_L1DetailFecMode", m_L1DetailFecMode, 0, 6)
                && In(ref parName, "m_L1DetailAddParity", m_L1DetailAddParity, 0, 2) && In(ref parName, "m_BsId", m_L1DetailBsid, 0, 65535)
                && In(ref parName, "m_TimeInfoFlag", m_TimeInfoFlag, 0, 3) && In(ref parName, "m_FrameLengthMode", m_FrameLengthMode, 0, 1)
                && (m_FrameLengthMode != 0 || In(ref parName, "m_FrameLength", m_FrameLength, 10, 1000))
                && In(ref parName, "m_Subframes", m_Subframes.Count, 1, 256)))
                return false;

            List<int> ids = new List<int>();
            for (subframeIdx = 0; subframeIdx < m_Subframes.Count; subframeIdx++)
            {
                DtAtsc3SubframePars* sf = m_Subframes._Myfirst + subframeIdx;
                bool miso = sf->m_Miso != 0;
                if (!(In(ref parName, "m_FftSize", sf->m_FftSize, 0, 2) && In(ref parName, "m_ReducedCarriers", sf->m_ReducedCarriers, 0, 4)
                    && In(ref parName, "m_GuardInterval", sf->m_GuardInterval, 0, 11) && In(ref parName, "m_PilotPattern", sf->m_PilotPattern, 0, 15)
                    && In(ref parName, "m_PilotBoost", sf->m_PilotBoost, 0, 4) && In(ref parName, "m_NumOfdmSymbols", sf->m_NumOfdmSymbols, 1, 2048)
                    && In(ref parName, "m_Miso", sf->m_Miso, 0, 2)
                    && (!miso || In(ref parName, "m_MisoNumTx", sf->m_MisoNumTx, 2, 4))
                    && (!miso || In(ref parName, "m_MisoTxIndex", sf->m_MisoTxIndex, 0, sf->m_MisoNumTx - 1))
                    && (!miso || !(sf->m_Mimo || sf->m_MimoCrossPol) || In(ref parName, "m_MisoTxIndexChan2", sf->m_MisoTxIndexChan2, 0, sf->m_MisoNumTx - 1))
                    && In(ref parName, "m_Plps", sf->m_Plps.Count, 1, 64)))
                    return false;

                for (plpIdx = 0; plpIdx < sf->m_Plps.Count; plpIdx++)
                {
                    DtAtsc3PlpPars* plp = sf->m_Plps._Myfirst + plpIdx;
                    bool core = plp->m_Layer == 0;
                    bool dispersed = core && plp->m_PlpType == 1;
                    int tiMode = core ? plp->m_TiMode : 0;
                    if (!(In(ref parName, "m_Id", plp->m_Id, 0, 63) && In(ref parName, "m_Id", ids.Contains(plp->m_Id) ? 1 : 0, 0, 0)
                        && In(ref parName, "m_Modulation", plp->m_Modulation, 0, 5) && In(ref parName, "m_CodeRate", plp->m_CodeRate, 0, 11)
                        && In(ref parName, "m_FecCodeLength", plp->m_FecCodeLength, 0, 1) && In(ref parName, "m_FecOuterCode", plp->m_FecOuterCode, 0, 2)
                        && In(ref parName, "m_Layer", plp->m_Layer, 0, 1)
                        && (core || In(ref parName, "m_LdmInjectLevel", plp->m_LdmInjectLevel, 0, 30))
                        && (core || In(ref parName, "m_CoreLayerPlpId", IsCorePlp(sf, plp->m_CoreLayerPlpId) ? 1 : 0, 1, 1))
                        && (!core || In(ref parName, "m_PlpType", plp->m_PlpType, 0, 1))
                        && (!dispersed || In(ref parName, "m_NumSubslices", plp->m_NumSubslices, 1, 16384))
                        && (!dispersed || In(ref parName, "m_SubsliceInterval", plp->m_SubsliceInterval, 1, 16777215))
                        && In(ref parName, "m_TiMode", tiMode, 0, 2)
                        && (tiMode != 1 || In(ref parName, "m_CtiDepth", plp->m_CtiDepth, 1, 4))
                        && (tiMode != 2 || In(ref parName, "m_HtiNumTiBlocks", plp->m_HtiNumTiBlocks, 1, 16))
                        && (tiMode != 2 || In(ref parName, "m_HtiNumFecBlocksMax", plp->m_HtiNumFecBlocksMax, 1, 4096))
                        && (tiMode != 2 || In(ref parName, "m_HtiNumFecBlocks", plp->m_HtiNumFecBlocks, 1, plp->m_HtiNumFecBlocksMax))
                        && In(ref parName, "m_PlpSize", plp->m_PlpSize, -1, 16777215) && In(ref parName, "m_PlpStart", plp->m_PlpStart, -1, 16777215)))
                        return false;
                    ids.Add(plp->m_Id);
                }
                plpIdx = -1;
            }
            subframeIdx = -1;
            return true;
        }

        private static bool In(ref string parName, string name, int value, int min, int max)
        {
            if (value >= min && value <= max)
                return true;
            parName = name;
            return false;
        }

        private static unsafe bool IsCorePlp(DtAtsc3SubframePars* sf, int id)
        {
            for (int i = 0; i < sf->m_Plps.Count; i++)
            {
                if (sf->m_Plps._Myfirst[i].m_Id == id && sf->m_Plps._Myfirst[i].m_Layer == 0)
                    return true;
            }
            return false;
        }

        // FFT sizes, guard intervals (samples), pilot Dx (preamble and scattered pilots), carriers.
        private static readonly int[] FftSizes = { 8192, 16384, 32768 };
        private static readonly int[] GuardSamples = { 192, 384, 512, 768, 1024, 1536, 2048, 2432, 3072, 3648, 4096, 4864 };
        private static readonly int[] PreambleDx = { 3, 4, 6, 8, 12, 16, 24, 32 };
        private static readonly int[] MaxCarriers = { 6913, 13825, 27649 };
        private static readonly int[] BitsPerCell = { 2, 4, 6, 8, 10, 12 };
        private static readonly int[] CtiRows = { 512, 724, 887, 1024 };

        private static int NumCarriers(int fft, int reduction)
        {
            return MaxCarriers[fft] - reduction * 96 * (FftSizes[fft] / 8192);
        }

        /// <summary>
        /// The frame figures, worked out plainly from the settings: symbol durations from the FFT
        /// size, guard interval and sample rate; cells from the FFT size, carrier reduction and
        /// pilot spacing; a PLP's bitrate from its cells, modulation and code rate. A frame is the
        /// 2 ms bootstrap, the preamble and the subframes, or the frame length when the frame is
        /// time aligned. Call it on a valid set.
        /// </summary>
        public unsafe void RetrieveParamInfo(int sampleRate, out DtAtsc3ParamInfo info)
        {
            info = new DtAtsc3ParamInfo();
            double fs = sampleRate;

            // Preamble: L1-Basic (200 bits) and L1-Detail at QPSK and rate 3/15.
            int numPlps = 0;
            for (int i = 0; i < m_Subframes.Count; i++)
                numPlps += m_Subframes._Myfirst[i].m_Plps.Count;
            // The L1-Basic cell count leaves m_L1BasicFecMode out, so every mode gives 200·15/3/2
            // = 500 cells. In ATSC 3.0, the L1-Basic protection mode picks the modulation and
            // coding, so the count changes with the mode.
            info.m_L1BasicCells = 200 * 15 / 3 / 2;
            // m_L1DetailFecMode and m_L1DetailAddParity play no part here. The L1-Detail payload
            // is taken as 70 bits plus 30 a subframe and 60 a PLP. In ATSC 3.0, the L1-Detail mode
            // sets the modulation and coding, and the payload follows the fields it carries. With
            // one subframe and two PLPs, the stub gives (70 + 30 + 120)·15/3/2 = 550 cells.
            info.m_L1DetailCells = (70 + 30 * m_Subframes.Count + 60 * numPlps) * 15 / 3 / 2;
            int preambleCarriers = NumCarriers(m_PreambleFftSize, m_PreambleReducedCarriers);
            info.m_PreambleCellsPerSymbol = preambleCarriers - preambleCarriers / PreambleDx[m_PreamblePilotDx];
            int l1Cells = info.m_L1BasicCells + info.m_L1DetailCells;
            info.m_PreambleNumSymbols = Math.Max(1, (l1Cells + info.m_PreambleCellsPerSymbol - 1) / info.m_PreambleCellsPerSymbol);
            info.m_PreamblePlpCells = info.m_PreambleNumSymbols * info.m_PreambleCellsPerSymbol - l1Cells;
            info.m_PreambleDurationMs = info.m_PreambleNumSymbols * (FftSizes[m_PreambleFftSize] + GuardSamples[m_PreambleGuardInterval]) * 1000.0 / fs;
            info.m_FrameDurationMs = 2.0 + info.m_PreambleDurationMs;

            for (int s = 0; s < m_Subframes.Count; s++)
            {
                DtAtsc3SubframePars* sf = m_Subframes._Myfirst + s;
                DtAtsc3SubframeInfo sfInfo = new DtAtsc3SubframeInfo();
                int carriers = NumCarriers(sf->m_FftSize, sf->m_ReducedCarriers);
                int dx = PreambleDx[sf->m_PilotPattern / 2];
                int dy = sf->m_PilotPattern % 2 == 0 ? 2 : 4;
                // Only the scattered pilots are taken out of a data symbol. ATSC 3.0 data symbols
                // also carry continual pilots, so the real cell count is lower. For an 8K FFT with
                // no carrier reduction and pattern 0 (Dx 3, Dy 2), the stub gives 6913 − 6913/6 =
                // 5761 cells.
                sfInfo.m_CellsInDataSymbol = carriers - carriers / (dx * dy);
                sfInfo.m_CellsInSbs = carriers - carriers / dx;
                int numSbs = Math.Min(sf->m_NumOfdmSymbols, (sf->m_SbsFirst ? 1 : 0) + (sf->m_SbsLast ? 1 : 0));
                sfInfo.m_NumDataCells = (long)(sf->m_NumOfdmSymbols - numSbs) * sfInfo.m_CellsInDataSymbol + (long)numSbs * sfInfo.m_CellsInSbs;
                sfInfo.m_DurationMs = sf->m_NumOfdmSymbols * (FftSizes[sf->m_FftSize] + GuardSamples[sf->m_GuardInterval]) * 1000.0 / fs;
                info.m_FrameDurationMs += sfInfo.m_DurationMs;

                // Core PLPs share the subframe's cells: fixed sizes first, Auto ones split the rest.
                long fixedCells = 0;
                int autoPlps = 0;
                for (int p = 0; p < sf->m_Plps.Count; p++)
                {
                    if (sf->m_Plps._Myfirst[p].m_Layer == 0 && sf->m_Plps._Myfirst[p].m_PlpSize >= 0)
                        fixedCells += sf->m_Plps._Myfirst[p].m_PlpSize;
                    else if (sf->m_Plps._Myfirst[p].m_Layer == 0)
                        autoPlps++;
                }
                long autoCells = autoPlps > 0 ? Math.Max(0, sfInfo.m_NumDataCells - fixedCells) / autoPlps : 0;
                long start = 0;
                for (int p = 0; p < sf->m_Plps.Count; p++)
                {
                    DtAtsc3PlpPars* plp = sf->m_Plps._Myfirst + p;
                    DtAtsc3PlpInfo plpInfo = new DtAtsc3PlpInfo();
                    plpInfo.m_Id = plp->m_Id;
                    plpInfo.m_NumCells = plp->m_PlpSize >= 0 ? plp->m_PlpSize : (plp->m_Layer == 0 ? autoCells : CoreCells(sf, plp->m_CoreLayerPlpId, sfInfo));
                    plpInfo.m_StartCell = plp->m_PlpStart >= 0 ? plp->m_PlpStart : start;
                    if (plp->m_Layer == 0)
                        start = plpInfo.m_StartCell + plpInfo.m_NumCells;
                    plpInfo.m_FecBlockSize = plp->m_FecCodeLength == 0 ? 16200 : 64800;
                    // The PLP's bits are its cells times bits per cell times (m_CodeRate + 2)/15.
                    // Nothing is set aside for the outer code chosen by m_FecOuterCode or for
                    // packet headers. In ATSC 3.0, the BCH or CRC parity and the baseband packet
                    // headers take part of those bits. For example, 1000 cells of 64QAM (index 2,
                    // 6 bits) at index 8 (10/15) give 1000·6·10/15 = 4000 bits here.
                    plpInfo.m_BitsPerFrame = plpInfo.m_NumCells * BitsPerCell[plp->m_Modulation] * (plp->m_CodeRate + 2) / 15;
                    plpInfo.m_FecBlocksPerFrame = (double)plpInfo.m_NumCells * BitsPerCell[plp->m_Modulation] / plpInfo.m_FecBlockSize;
                    int ctiRows = plp->m_TiMode == 1 ? CtiRows[plp->m_CtiDepth - 1] : 0;
                    plpInfo.m_NumTiCells = plp->m_TiMode == 1 ? (long)ctiRows * (ctiRows - 1) / 2
                        : plp->m_TiMode == 2 ? plpInfo.m_NumCells / Math.Max(1, plp->m_HtiNumTiBlocks) : plpInfo.m_NumCells;
                    sfInfo.m_Plps.Add(plpInfo);
                }
                sfInfo.m_NumDummyCells = Math.Max(0, sfInfo.m_NumDataCells - start);
                info.m_Subframes.Add(sfInfo);
            }

            // A time-aligned frame lasts the frame length it is given (in 5 ms units).
            if (m_FrameLengthMode == 0)
                info.m_FrameDurationMs = m_FrameLength * 5.0;
        }

        private static unsafe long CoreCells(DtAtsc3SubframePars* sf, int coreId, DtAtsc3SubframeInfo sfInfo)
        {
            foreach (DtAtsc3PlpInfo plp in sfInfo.m_Plps)
            {
                if (plp.m_Id == coreId)
                    return plp.m_NumCells;
            }
            return 0;
        }

        /// <summary>The set as XML text: each field an attribute, each subframe and PLP an element.</summary>
        public unsafe string ToXml()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("DtAtsc3Pars");
            doc.AppendChild(root);
            WriteFields(root, this);
            for (int s = 0; s < m_Subframes.Count; s++)
            {
                XmlElement sf = doc.CreateElement("DtAtsc3SubframePars");
                root.AppendChild(sf);
                WriteFields(sf, m_Subframes._Myfirst[s]);
                for (int p = 0; p < m_Subframes._Myfirst[s].m_Plps.Count; p++)
                {
                    XmlElement plp = doc.CreateElement("DtAtsc3PlpPars");
                    sf.AppendChild(plp);
                    WriteFields(plp, m_Subframes._Myfirst[s].m_Plps._Myfirst[p]);
                }
            }
            return doc.OuterXml;
        }

        /// <summary>Reads a set that ToXml wrote; the lists are allocated anew. Another root is refused.</summary>
        public unsafe void FromXml(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            XmlElement root = doc.DocumentElement;
            if (root.Name != "DtAtsc3Pars")
                throw new XmlException("Not a DtAtsc3Pars document: the root element is <" + root.Name + ">");
            Free();
            this = ReadFields<DtAtsc3Pars>(root);
            XmlNodeList subframes = root.SelectNodes("DtAtsc3SubframePars");
            m_Subframes.Resize(subframes.Count);
            for (int s = 0; s < subframes.Count; s++)
            {
                m_Subframes._Myfirst[s] = ReadFields<DtAtsc3SubframePars>((XmlElement)subframes[s]);
                XmlNodeList plps = subframes[s].SelectNodes("DtAtsc3PlpPars");
                m_Subframes._Myfirst[s].m_Plps.Resize(plps.Count);
                for (int p = 0; p < plps.Count; p++)
                    m_Subframes._Myfirst[s].m_Plps._Myfirst[p] = ReadFields<DtAtsc3PlpPars>((XmlElement)plps[p]);
            }
        }

        private static void WriteFields(XmlElement element, object pars)
        {
            foreach (FieldInfo field in pars.GetType().GetFields())
            {
                if (field.FieldType == typeof(int) || field.FieldType == typeof(bool))
                    element.SetAttribute(field.Name, Convert.ToString(field.GetValue(pars), CultureInfo.InvariantCulture));
            }
        }

        private static T ReadFields<T>(XmlElement element) where T : struct
        {
            object pars = new T();
            foreach (FieldInfo field in typeof(T).GetFields())
            {
                if (element.HasAttribute(field.Name))
                    field.SetValue(pars, Convert.ChangeType(element.GetAttribute(field.Name), field.FieldType, CultureInfo.InvariantCulture));
            }
            return (T)pars;
        }
    }

    // The frame figures of a parameter set.
    public class DtAtsc3ParamInfo
    {
        public double m_FrameDurationMs;
        public double m_PreambleDurationMs;
        public int m_PreambleNumSymbols;
        public int m_PreambleCellsPerSymbol;
        public int m_L1BasicCells;
        public int m_L1DetailCells;
        public int m_PreamblePlpCells;
        public List<DtAtsc3SubframeInfo> m_Subframes = new List<DtAtsc3SubframeInfo>();
    }

    public class DtAtsc3SubframeInfo
    {
        public double m_DurationMs;
        public int m_CellsInDataSymbol;
        public int m_CellsInSbs;
        public long m_NumDataCells;
        public long m_NumDummyCells;
        public List<DtAtsc3PlpInfo> m_Plps = new List<DtAtsc3PlpInfo>();
    }

    public class DtAtsc3PlpInfo
    {
        public int m_Id;
        public long m_NumCells;
        public long m_StartCell;
        public int m_FecBlockSize;
        public long m_BitsPerFrame;
        public double m_FecBlocksPerFrame;
        public long m_NumTiCells;
    }
}
