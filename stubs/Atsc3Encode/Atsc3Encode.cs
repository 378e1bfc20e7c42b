// Stand-in for the native ATSC 3.0 encoder and licence layer of the program (the members of
// Module1 that the main window calls; Module1.cs itself is a native import table that cannot load
// in C#). The modulator is not rebuilt: generation steps through the frames, or runs until it is
// cancelled, and writes no samples. Licences are always refused. See README.md.
using System;
using System.ComponentModel;
using System.Threading;
using Atsc3Config;

// The native encoder object; only its address is handed around.
internal struct Atsc3Encode
{
}

internal partial class Module1
{
    private static TOutputPars s_OutputPars;
    private static TAtsc3Pars s_Atsc3Pars;
    private static TChanModParams[] s_ChanModPars = new TChanModParams[2];
    private static double s_RfFreqHz;
    private static double[] s_RfLevel = new double[2];

    // The encoder when the program is licensed; without a licence (always, here) IntPtr.Zero: demo.
    public static IntPtr CheckAtsc3XpressLicense()
    {
        return IntPtr.Zero;
    }

    // The channel-modelling licence; always refused here.
    public static bool IsCmLicensed()
    {
        return false;
    }

    // Keeps the settings of the next generation.
    public static void Atsc3XpressInit(IntPtr encoder, TOutputPars outputPars, TAtsc3Pars pars, TChanModParams chanModPars, TChanModParams chanMod2Pars)
    {
        s_OutputPars = new TOutputPars().op_Assign(outputPars);
        s_Atsc3Pars = new TAtsc3Pars().op_Assign(pars);
        s_ChanModPars[0] = new TChanModParams().op_Assign(chanModPars);
        s_ChanModPars[1] = new TChanModParams().op_Assign(chanMod2Pars);
        s_RfFreqHz = outputPars.OutpRfChannel * 1000000;
        s_RfLevel[0] = outputPars.OutpRfLevel;
        s_RfLevel[1] = outputPars.OutpRfLevelChan2;
    }

    /// <summary>
    /// Runs the generation on the worker: for a file format it steps through the frames the
    /// output settings ask for, reporting the percentage; for RF or ASI it runs until cancelled.
    /// Every progress report carries hasErrors (a bool). Returns an Atsc3EncodeResult.
    /// </summary>
    public static object Atsc3XpressMainLoop(IntPtr encoder, BackgroundWorker worker, DoWorkEventArgs e)
    {
        Atsc3EncodeResult result = new Atsc3EncodeResult();
        TOutputPars outputPars = s_OutputPars;
        DateTime start = DateTime.Now;

        if (!outputPars.IsHwOut)
        {
            int frame = 0;
            int reported = -1;
            while (frame < outputPars.NumFrames && !worker.CancellationPending)
            {
                Thread.Sleep(10);
                frame++;
                int percent = (int)(100L * frame / outputPars.NumFrames);
                if (percent != reported)
                {
                    worker.ReportProgress(percent, false);
                    reported = percent;
                }
            }
            result.Status = frame == outputPars.NumFrames ? Atsc3EncodeResult.EncodeStatus.Ok : Atsc3EncodeResult.EncodeStatus.Info;
            result.Message = string.Format("Demo: {0} of {1} frames ({2}) for {3}, no samples written",
                frame, outputPars.NumFrames, outputPars.IqFormat, outputPars.Basename);
        }
        else
        {
            while (!worker.CancellationPending)
                Thread.Sleep(20);
            result.Status = Atsc3EncodeResult.EncodeStatus.Info;
            result.Message = string.Format("Demo: {0} output of adapter {1} port {2} at {3:0.000} MHz, {4:0.0} dBm (channel 2: {5:0.0} dBm) stopped after {6:0} s, no samples sent",
                outputPars.IsRfOut ? "RF" : "ASI", outputPars.OutpSerial, outputPars.OutpPort, s_RfFreqHz / 1000000,
                s_RfLevel[0], s_RfLevel[1], (DateTime.Now - start).TotalSeconds);
        }
        return result;
    }

    // A new channel model of channel 1 or 2 while generating.
    public static unsafe void zm(Atsc3Encode* encoder, int channel, TChanModParams chanModPars)
    {
        s_ChanModPars[channel - 1] = new TChanModParams().op_Assign(chanModPars);
    }

    // A new RF frequency (Hz) while generating.
    public static unsafe void zn(Atsc3Encode* encoder, double freqHz)
    {
        s_RfFreqHz = freqHz;
    }

    // A new output level (dBm) of channel 1 or 2 while generating.
    public static unsafe void zo(Atsc3Encode* encoder, int channel, double level)
    {
        s_RfLevel[channel - 1] = level;
    }

    // Releases what the encoder holds.
    public static unsafe void Atsc3Encode_Unload(Atsc3Encode* encoder)
    {
        s_OutputPars = null;
        s_Atsc3Pars = null;
        s_ChanModPars = new TChanModParams[2];
    }

    public static unsafe void delete(void* p0, uint p1)
    {
    }
}

namespace Atsc3Utils
{
    internal class Module1
    {
        // The IQ output licence; always refused here.
        public static bool IsIqLicensed()
        {
            return false;
        }
    }
}
