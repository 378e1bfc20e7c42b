using System;

namespace Atsc3Utils
{
    /// <summary>
    /// PTP (TAI) time helpers.
    /// </summary>
    public class PtpUtils
    {
        // The days from which UTC was one more second behind TAI.
        private static readonly DateTime[] LeapSeconds = {
            new DateTime(1972, 7, 1), new DateTime(1973, 1, 1), new DateTime(1974, 1, 1), new DateTime(1975, 1, 1),
            new DateTime(1976, 1, 1), new DateTime(1977, 1, 1), new DateTime(1978, 1, 1), new DateTime(1979, 1, 1),
            new DateTime(1980, 1, 1), new DateTime(1981, 7, 1), new DateTime(1982, 7, 1), new DateTime(1983, 7, 1),
            new DateTime(1985, 7, 1), new DateTime(1988, 1, 1), new DateTime(1990, 1, 1), new DateTime(1991, 1, 1),
            new DateTime(1992, 7, 1), new DateTime(1993, 7, 1), new DateTime(1994, 7, 1), new DateTime(1996, 1, 1),
            new DateTime(1997, 7, 1), new DateTime(1999, 1, 1), new DateTime(2006, 1, 1), new DateTime(2009, 1, 1),
            new DateTime(2012, 7, 1), new DateTime(2015, 7, 1), new DateTime(2017, 1, 1) };

        // TAI minus UTC now, in seconds: 10 in 1972 plus each leap second since.
        public static int NumLeapSeconds
        {
            get { return 10 + Array.FindAll(LeapSeconds, d => d <= DateTime.UtcNow).Length; }
        }
    }
}
