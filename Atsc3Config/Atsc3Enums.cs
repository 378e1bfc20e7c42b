#pragma warning disable 1591

// The simple types of the settings schema. A member's name is its text in the XML file; where the
// code spells one meaning in two ways, the second name is an alias of the first (same value) and
// the file keeps the first. Values follow the order of the lists the GUI offers, and the "none" or
// "off" member is 0.
namespace Atsc3Config {

    public enum tBandwidth { B6MHZ, B7MHZ, B8MHZ }

    public enum tPapr { PAPR_NONE, PAPR_ACE, PAPR_TR, PAPR_ACE_TR }

    public enum tTxIdLvl {
        TXID_LVL_OFF, TXID_LVL_45DB, TXID_LVL_42DB, TXID_LVL_39DB, TXID_LVL_36DB, TXID_LVL_33DB,
        TXID_LVL_30DB, TXID_LVL_27DB, TXID_LVL_24DB, TXID_LVL_21DB, TXID_LVL_18DB
    }

    public enum tMimoPilot { MIMO_PILOT_WALSH_H, MIMO_PILOT_NULL }

    public enum tSisoOutputMode { SISO_OUTPUT_MODE_BOTH, SISO_OUTPUT_MODE_FIRST }

    public enum tFftSize { Mode8K, Mode16K, Mode32K }

    // Option3_384 is the second guard interval (GI2, 384 samples); the name stays as the callers
    // and the files spell it.
    public enum tGuardItv {
        Option1_192, Option3_384, Option3_512, Option4_768, Option5_1024, Option6_1536,
        Option7_2048, Option8_2432, Option9_3072, Option10_3648, Option11_4096, Option12_4864
    }

    public enum tPilotDx { DX_3, DX_4, DX_6, DX_8, DX_12, DX_16, DX_24, DX_32 }

    public enum tPilotPattern {
        SP3_2, SP3_4, SP4_2, SP4_4, SP6_2, SP6_4, SP8_2, SP8_4,
        SP12_2, SP12_4, SP16_2, SP16_4, SP24_2, SP24_4, SP32_2, SP32_4
    }

    public enum tTimeInfoFlag { TIME_INFO_OFF, TIME_INFO_MS, TIME_INFO_US, TIME_INFO_NS }

    public enum tTimeInfoMode {
        TIME_INFO_MODE_OFF,
        TIME_INFO_MODE_INIT_START_TIME_AND_FRAME_COUNTER_CONTINUOUS,
        TIME_INFO_MODE_INIT_START_TIME_AND_FRAME_COUNTER_WRAP
    }

    public enum tFrameLengthMode { FRAME_LENGTH_MODE_INIT, FRAME_LENGTH_MODE_SYMBOL_ALIGNED }

    public enum tLmtGenMode { LMT_GENMODE_AUTO, LMT_GENMODE_MANUAL }

    public enum tIqFormat { IQ_OUTPUT_RF, IQ_OUTPUT_ASI_188, IQ_DISK_DATA_F32_CPX_COMPR, IQ_DISK_DATA_F64_CPX_COMPR }

    // CM_TYPE_RAYLEIGH is the default path type of the settings; RAYLEIGH_JAKES names it in the grid.
    public enum tCmType { CONSTANT_DELAY, CONSTANT_DOPPLER, CM_TYPE_RAYLEIGH, RAYLEIGH_JAKES = CM_TYPE_RAYLEIGH, RAYLEIGH_GAUSSIAN }

    public enum tMiso { None, UP64, UP256 }

    // mm_* are the names the driver conversion uses: MIMO alone is Walsh MIMO, cross-polar alone
    // is the mixed subframe.
    public enum tMimoMode {
        NO_MIMO, MIXED, MIMO,
        eTx1 = NO_MIMO, eMix = MIXED,
        mm_MimoOff = NO_MIMO, mm_Miso = MIXED, mm_MimoWalsh = MIMO
    }

    public enum tPlpModulation { QPSK, QAM16, QAM64, QAM256, QAM1K, QAM4K }

    public enum tPlpCodeRate {
        CODE_2_15, CODE_3_15, CODE_4_15, CODE_5_15, CODE_6_15, CODE_7_15,
        CODE_8_15, CODE_9_15, CODE_10_15, CODE_11_15, CODE_12_15, CODE_13_15
    }

    public enum tFecCodeLength { FEC_CODELENGTH_16K, FEC_CODELENGTH_64K }

    public enum tFecOuterCode { BCH, CRC, FEC_OUTER_NONE }

    public enum tPlpLayer { eCoreLayer, eEnhancedLayer }

    public enum tPlpType { eNonDispersed, eDispersed }

    public enum tTiMode {
        NONE, CTI, HTI,
        eNoMode = NONE, eConvolutional = CTI, eHybridTimeFreq = HTI
    }

    // eNone is what a PLP without convolutional interleaving reports.
    public enum tCtiDepth { eNone, CTI_DEPTH_512, CTI_DEPTH_724, CTI_DEPTH_887, CTI_DEPTH_1024 }
}

#pragma warning restore 1591
