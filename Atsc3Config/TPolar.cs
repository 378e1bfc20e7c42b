namespace Atsc3Config
{
	/// <summary>
	/// A complex coefficient in polar form. It is a value type, so copying a matrix of them copies
	/// the coefficients.
	/// </summary>
	public struct TPolar
	{
		public double Amp;
		public double Phase;

		public TPolar(double amp, double phase)
		{
			Amp = amp;
			Phase = phase;
		}

		public bool Equals(TPolar config)
		{
			return Amp == config.Amp && Phase == config.Phase;
		}
	}
}
