/*
 * Holds one PLP's coding, layering, interleaving, placement and MIMO settings plus its data
 * source, and converts them to and from ModulationParametersAtsc3SubframePlp. The constructor
 * calls SetDefault with the PLP id, so every field starts defined. op_Assign copies every field
 * and the source; Equals compares every field and then the sources; ToXmlParams and FromXmlParams
 * map each field to its XML attribute. FromXmlParams overwrites all fields and the source, so no
 * value held before it runs survives.
 */
namespace Atsc3Config
{
	/// <summary>
	/// The settings of one PLP. A new PLP is a core-layer 64-QAM PLP without time interleaving, fed
	/// with PRBS data; the settings that do not apply to it hold the neutral values the grid reports
	/// for them. -1 in m_PlpSize and m_PlpStart means Auto.
	/// </summary>
	public class TAtsc3PlpPars
	{
		public int m_Id;
		public tPlpModulation m_Modulation;
		public tPlpCodeRate m_CodeRate;
		public tFecCodeLength m_FecCodeLength;
		public tFecOuterCode m_FecOuterCode;
		public bool m_LlsFlag;
		public tPlpLayer m_Layer;
		public int m_LdmInjectLevel;
		public tPlpType m_PlpType;
		public int m_NumSubslices;
		public int m_SubsliceInterval;
		public tTiMode m_TiMode;
		public tCtiDepth m_CtiDepth;
		public bool m_TiExtInterleaving;
		public bool m_HtiInterSubframe;
		public int m_HtiNumTiBlocks;
		public int m_HtiNumFecBlocksMax;
		public bool m_HtiCellInterleaver;
		public int m_CoreLayerPlpId;
		public int m_HtiNumFecBlocks;
		public int m_PlpSize;
		public int m_PlpStart;
		public bool m_PlpMimo;
		public bool m_PlpMimoStreamCombining;
		public bool m_PlpMimoIqInterleaving;
		public bool m_PlpMimoPhaseHopping;

		/// <summary>
		/// Can be null, since FromXmlParams stores null when the XML has no Source element; every
		/// method here that reads it checks for null first.
		/// </summary>
		private TPlpSource m_PlpSource;
		public TPlpSource PlpSource
		{
			get { return m_PlpSource; }
			set { m_PlpSource = value; }
		}

		public TAtsc3PlpPars(int id)
		{
			SetDefault(id);
		}

		/// <summary>
		/// Also resets an existing PLP: m_Id takes the given id, and every other setting goes back
		/// to the values below.
		/// </summary>
		public void SetDefault(int id)
		{
			m_Id = id;
			m_Modulation = tPlpModulation.QAM64;
			m_CodeRate = tPlpCodeRate.CODE_8_15;
			m_FecCodeLength = tFecCodeLength.FEC_CODELENGTH_64K;
			m_FecOuterCode = tFecOuterCode.BCH;
			m_LlsFlag = false;
			m_Layer = tPlpLayer.eCoreLayer;
			m_LdmInjectLevel = 0;
			m_PlpType = tPlpType.eNonDispersed;
			m_NumSubslices = 0;
			m_SubsliceInterval = 0;
			m_TiMode = tTiMode.NONE;
			m_CtiDepth = tCtiDepth.eNone;
			m_TiExtInterleaving = false;
			m_HtiInterSubframe = false;
			m_HtiNumTiBlocks = 0;
			m_HtiNumFecBlocksMax = 0;
			m_HtiCellInterleaver = false;
			m_CoreLayerPlpId = 0;
			m_HtiNumFecBlocks = 0;
			m_PlpSize = -1;
			m_PlpStart = -1;
			m_PlpMimo = false;
			m_PlpMimoStreamCombining = false;
			m_PlpMimoIqInterleaving = false;
			m_PlpMimoPhaseHopping = false;
			// A new source is made on each call, so PLPs set to their defaults do not share one
			// source object.
			m_PlpSource = new TPlpInPrbs(50000000, 1200);
		}

		public bool Equals(TAtsc3PlpPars config)
		{
			// config must not be null. Any single differing field returns false before the sources
			// are looked at.
			if (m_Id != config.m_Id || m_Modulation != config.m_Modulation || m_CodeRate != config.m_CodeRate
				|| m_FecCodeLength != config.m_FecCodeLength || m_FecOuterCode != config.m_FecOuterCode
				|| m_LlsFlag != config.m_LlsFlag || m_Layer != config.m_Layer || m_LdmInjectLevel != config.m_LdmInjectLevel
				|| m_PlpType != config.m_PlpType || m_NumSubslices != config.m_NumSubslices
				|| m_SubsliceInterval != config.m_SubsliceInterval || m_TiMode != config.m_TiMode
				|| m_CtiDepth != config.m_CtiDepth || m_TiExtInterleaving != config.m_TiExtInterleaving
				|| m_HtiInterSubframe != config.m_HtiInterSubframe || m_HtiNumTiBlocks != config.m_HtiNumTiBlocks
				|| m_HtiNumFecBlocksMax != config.m_HtiNumFecBlocksMax || m_HtiCellInterleaver != config.m_HtiCellInterleaver
				|| m_CoreLayerPlpId != config.m_CoreLayerPlpId || m_HtiNumFecBlocks != config.m_HtiNumFecBlocks
				|| m_PlpSize != config.m_PlpSize || m_PlpStart != config.m_PlpStart || m_PlpMimo != config.m_PlpMimo
				|| m_PlpMimoStreamCombining != config.m_PlpMimoStreamCombining
				|| m_PlpMimoIqInterleaving != config.m_PlpMimoIqInterleaving
				|| m_PlpMimoPhaseHopping != config.m_PlpMimoPhaseHopping)
				return false;

			// Two missing sources are equal; one missing source is a difference.
			if (m_PlpSource == null || config.m_PlpSource == null)
				return m_PlpSource == config.m_PlpSource;
			// Both sources are present here, so the call has a non-null receiver.
			return m_PlpSource.Equals(config.m_PlpSource);
		}

		//
		// Clone operator: the source is copied through MyClone.
		//
		public TAtsc3PlpPars op_Assign(TAtsc3PlpPars plp)
		{
			// Returning early on self-assignment keeps the PLP's own source instead of swapping it
			// for a clone of itself.
			if (this == plp)
				return this;

			m_Id = plp.m_Id;
			m_Modulation = plp.m_Modulation;
			m_CodeRate = plp.m_CodeRate;
			m_FecCodeLength = plp.m_FecCodeLength;
			m_FecOuterCode = plp.m_FecOuterCode;
			m_LlsFlag = plp.m_LlsFlag;
			m_Layer = plp.m_Layer;
			m_LdmInjectLevel = plp.m_LdmInjectLevel;
			m_PlpType = plp.m_PlpType;
			m_NumSubslices = plp.m_NumSubslices;
			m_SubsliceInterval = plp.m_SubsliceInterval;
			m_TiMode = plp.m_TiMode;
			m_CtiDepth = plp.m_CtiDepth;
			m_TiExtInterleaving = plp.m_TiExtInterleaving;
			m_HtiInterSubframe = plp.m_HtiInterSubframe;
			m_HtiNumTiBlocks = plp.m_HtiNumTiBlocks;
			m_HtiNumFecBlocksMax = plp.m_HtiNumFecBlocksMax;
			m_HtiCellInterleaver = plp.m_HtiCellInterleaver;
			m_CoreLayerPlpId = plp.m_CoreLayerPlpId;
			m_HtiNumFecBlocks = plp.m_HtiNumFecBlocks;
			m_PlpSize = plp.m_PlpSize;
			m_PlpStart = plp.m_PlpStart;
			m_PlpMimo = plp.m_PlpMimo;
			m_PlpMimoStreamCombining = plp.m_PlpMimoStreamCombining;
			m_PlpMimoIqInterleaving = plp.m_PlpMimoIqInterleaving;
			m_PlpMimoPhaseHopping = plp.m_PlpMimoPhaseHopping;
			// A null source stays null, so the copy keeps the present-or-absent state that Equals
			// compares.
			m_PlpSource = plp.m_PlpSource != null ? plp.m_PlpSource.MyClone() : null;

			return this;
		}

		//
		// Serializer functions:
		//

		public ModulationParametersAtsc3SubframePlp ToXmlParams()
		{
			ModulationParametersAtsc3SubframePlp extPlp = new ModulationParametersAtsc3SubframePlp();

			// No Source element is written for a null source. FromXmlParams turns that absence
			// back into null, so a PLP without a source keeps that state through a round trip.
			if (m_PlpSource != null)
				extPlp.Source = m_PlpSource.ToXmlParams();
			// Some XML names differ from the field names, such as plp_id for m_Id and
			// ldm_injection_level for m_LdmInjectLevel; FromXmlParams mirrors this mapping one to
			// one.
			extPlp.plp_id = m_Id;
			extPlp.modulation = m_Modulation;
			extPlp.code_rate = m_CodeRate;
			extPlp.lls_flag = m_LlsFlag;
			extPlp.layer = m_Layer;
			extPlp.fec_code_length = m_FecCodeLength;
			extPlp.fec_outer_code = m_FecOuterCode;
			extPlp.ldm_injection_level = m_LdmInjectLevel;
			extPlp.plp_type = m_PlpType;
			extPlp.num_subslices = m_NumSubslices;
			extPlp.subslice_interval = m_SubsliceInterval;
			extPlp.ti_mode = m_TiMode;
			extPlp.cti_depth = m_CtiDepth;
			extPlp.ti_ext_interleaving = m_TiExtInterleaving;
			extPlp.hti_inter_subframe = m_HtiInterSubframe;
			extPlp.hti_num_ti_blocks = m_HtiNumTiBlocks;
			extPlp.hti_num_fec_blocks_max = m_HtiNumFecBlocksMax;
			extPlp.hti_cell_interleaver = m_HtiCellInterleaver;
			extPlp.core_layer_plp_id = m_CoreLayerPlpId;
			extPlp.hti_num_fec_blocks = m_HtiNumFecBlocks;
			extPlp.plp_size = m_PlpSize;
			extPlp.plp_start = m_PlpStart;
			extPlp.mimo = m_PlpMimo;
			extPlp.mimo_stream_combining = m_PlpMimoStreamCombining;
			extPlp.mimo_iq_interleaving = m_PlpMimoIqInterleaving;
			extPlp.mimo_phase_hopping = m_PlpMimoPhaseHopping;

			return extPlp;
		}

		// The MIMO flags are optional in the XML; when one is absent the PLP does not use it.
		public void FromXmlParams(ModulationParametersAtsc3SubframePlp extPlp)
		{
			// A PLP read without a Source element gets no source at all, not the PRBS default that
			// SetDefault supplies.
			m_PlpSource = extPlp._Source != null ? TPlpSource.CreateFromXmlParams(extPlp._Source) : null;
			m_Id = extPlp.plp_id;
			m_Modulation = extPlp.modulation;
			m_CodeRate = extPlp.code_rate;
			m_LlsFlag = extPlp.lls_flag;
			m_Layer = extPlp.layer;
			m_FecCodeLength = extPlp.fec_code_length;
			m_FecOuterCode = extPlp.fec_outer_code;
			m_LdmInjectLevel = extPlp.ldm_injection_level;
			m_PlpType = extPlp.plp_type;
			m_NumSubslices = extPlp.num_subslices;
			m_SubsliceInterval = extPlp.subslice_interval;
			m_TiMode = extPlp.ti_mode;
			m_CtiDepth = extPlp.cti_depth;
			m_TiExtInterleaving = extPlp.ti_ext_interleaving;
			m_HtiInterSubframe = extPlp.hti_inter_subframe;
			m_HtiNumTiBlocks = extPlp.hti_num_ti_blocks;
			m_HtiNumFecBlocksMax = extPlp.hti_num_fec_blocks_max;
			m_HtiCellInterleaver = extPlp.hti_cell_interleaver;
			m_CoreLayerPlpId = extPlp.core_layer_plp_id;
			m_HtiNumFecBlocks = extPlp.hti_num_fec_blocks;
			m_PlpSize = extPlp.plp_size;
			m_PlpStart = extPlp.plp_start;
			// For example, a file with no mimo attribute leaves mimoSpecified false, so m_PlpMimo
			// becomes false whatever the mimo property holds.
			m_PlpMimo = extPlp.mimoSpecified && extPlp.mimo;
			m_PlpMimoStreamCombining = extPlp.mimo_stream_combiningSpecified && extPlp.mimo_stream_combining;
			m_PlpMimoIqInterleaving = extPlp.mimo_iq_interleavingSpecified && extPlp.mimo_iq_interleaving;
			m_PlpMimoPhaseHopping = extPlp.mimo_phase_hoppingSpecified && extPlp.mimo_phase_hopping;
		}
	}
}
