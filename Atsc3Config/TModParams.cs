/*
 * Gathers four settings objects (the ATSC 3.0 frame settings, the output settings and two channel
 * models) behind one equality test, one deep copy and one mapping to and from the root XML type
 * ModulationParameters. Each operation hands off to the same method of every part. op_Assign and
 * FromXmlParams replace the parts with new objects rather than editing them, so part objects
 * fetched earlier through the properties keep their old values.
 */
namespace Atsc3Config
{
	/// <summary>
	/// Everything a settings file holds: the ATSC 3.0 frame settings, the output settings and the
	/// channel models of channel 1 and of MIMO channel 2.
	/// </summary>
	public class TModParams
	{
		private TAtsc3Pars m_Atsc3Params;
		private TOutputPars m_OutputPars;
		private TChanModParams m_ChanModParams0;
		private TChanModParams m_ChanModParams1;

		public TAtsc3Pars Atsc3Params
		{
			get { return m_Atsc3Params; }
			set { m_Atsc3Params = value; }
		}
		public TOutputPars OutputPars
		{
			get { return m_OutputPars; }
			set { m_OutputPars = value; }
		}
		public TChanModParams ChanModParams0
		{
			get { return m_ChanModParams0; }
			set { m_ChanModParams0 = value; }
		}
		public TChanModParams ChanModParams1
		{
			get { return m_ChanModParams1; }
			set { m_ChanModParams1 = value; }
		}

		public TModParams()
		{
			m_Atsc3Params = new TAtsc3Pars();
			m_OutputPars = new TOutputPars();
			m_ChanModParams0 = new TChanModParams();
			m_ChanModParams1 = new TChanModParams();
		}

		public bool Equals(TModParams config)
		{
			return m_Atsc3Params.Equals(config.m_Atsc3Params) && m_OutputPars.Equals(config.m_OutputPars)
				&& m_ChanModParams0.Equals(config.m_ChanModParams0) && m_ChanModParams1.Equals(config.m_ChanModParams1);
		}

		public TModParams op_Assign(TModParams config)
		{
			if (this == config)
				return this;

			m_Atsc3Params = new TAtsc3Pars().op_Assign(config.m_Atsc3Params);
			m_OutputPars = new TOutputPars().op_Assign(config.m_OutputPars);
			m_ChanModParams0 = new TChanModParams().op_Assign(config.m_ChanModParams0);
			m_ChanModParams1 = new TChanModParams().op_Assign(config.m_ChanModParams1);
			return this;
		}

		//
		// Serializer functions:
		//

		public ModulationParameters ToXmlParams()
		{
			ModulationParameters extPars = new ModulationParameters();
			extPars.IqOutput = m_OutputPars.ToXmlParams();
			// The two channel models are written as a two-element array with channel 1 first;
			// FromXmlParams reads them back by that position.
			extPars.ChannelModelling = new ModulationParametersChannelModelling[] {
				m_ChanModParams0.ToXmlParams(), m_ChanModParams1.ToXmlParams() };
			extPars.Atsc3 = m_Atsc3Params.ToXmlParams();
			return extPars;
		}

		// A channel model missing from the file is the default one.
		public void FromXmlParams(ModulationParameters extPars)
		{
			m_OutputPars = new TOutputPars();
			m_OutputPars.FromXmlParams(extPars.IqOutput);
			m_ChanModParams0 = new TChanModParams();
			m_ChanModParams1 = new TChanModParams();
			// Each channel model is read only when the array exists and is long enough. For
			// example, a file with one ChannelModelling entry fills channel 1 and leaves channel 2
			// at its constructor defaults.
			if (extPars.ChannelModelling != null && extPars.ChannelModelling.Length > 0)
				m_ChanModParams0.FromXmlParams(extPars.ChannelModelling[0]);
			if (extPars.ChannelModelling != null && extPars.ChannelModelling.Length > 1)
				m_ChanModParams1.FromXmlParams(extPars.ChannelModelling[1]);
			m_Atsc3Params = new TAtsc3Pars();
			m_Atsc3Params.FromXmlParams(extPars.Atsc3);
		}
	}
}
