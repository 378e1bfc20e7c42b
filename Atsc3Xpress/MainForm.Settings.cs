/*
 * Links the form's ATSC 3.0, output and channel-fading controls to the parameter objects
 * TAtsc3Pars, TOutputPars and TModParams, and loads, saves and resets whole configurations. Each
 * value-changed handler rebuilds the full set from the controls with GetCurrentAtsc3Settings and
 * writes the new e.Value into it itself. It then passes the set and GetOutputSettings to
 * ValidateSettings, which runs the driver check and refreshes the status strip, the Generate
 * enable state and the frame figures. Loading and default setup run the other way: they fill the
 * controls, validate once, then record m_RefConfig as the baseline that ConfigHasChanged compares
 * against. StopAtsc3Generation cancels a running generator through two named system semaphores.
 */
using System;
using System.Drawing;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;

using Atsc3Utils;
using Atsc3Config;
using LidorSystems.IntegralUI;
using Atsc3Controls;
using Atsc3Serializer;

namespace Atsc3Xpress
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Opaque colour built on each read from the RGB triple 255, 255, 230; Color is a value
        /// type, so every caller gets its own copy.
        /// </summary>
        protected static System.Drawing.Color ReadOnlyBackGroundColor
        {
            get 
            {
                return System.Drawing.Color.FromArgb(255, 255, 230);
            }
        }


        /// <summary>
        /// Opaque colour built on each read from the RGB triple 230, 245, 255.
        /// </summary>
        protected static System.Drawing.Color ControlBackGroundColor
        {
            get 
            {
                return System.Drawing.Color.FromArgb(230, 245, 255);
            }
        }


        
        /// <summary>
        /// Frame duration in microseconds, written only by ValidateSettings from the driver's frame
        /// info; it is 0 whenever the last checked parameter set was invalid.
        /// </summary>
        private long UsPerFrame;
        /// <summary>
        /// Samples in one frame at the sample rate that belongs to the selected bandwidth, written
        /// together with UsPerFrame and likewise 0 for an invalid set.
        /// </summary>
        private long SamplesPerFrame;



        // value change event handlers: called after user selects a config parameter
        // --------------------------------------------------------------------------

        
        // bandwidth has been changed
        private void OnBandwidthChanged(object sender, Atsc3Controls.ValueChangedEventArgs e)
        {
            // The whole set is rebuilt, subframes and signaling included, so the check sees the
            // new bandwidth combined with every other current setting.
            TAtsc3Pars pars = GetCurrentAtsc3Settings();

            // The new value is taken from e.Value rather than read back from the combo box, so the
            // check uses it before e.Accepted hands it to the control.
            pars.m_Bandwidth = (Atsc3Config.tBandwidth)e.Value;
            ValidateSettings(pars, GetOutputSettings());
            
            // Accepting even an invalid combination lets the user pass through invalid
            // intermediate states; ValidateSettings has already shown the fault and disabled
            // Generate.
            e.Accepted = true;  // always accept
        }


        // bootstrap minor version has been changed
        private void OnBsVersionChanged(object sender, Atsc3Controls.ValueChangedEventArgs e)
        {
            TAtsc3Pars pars = GetCurrentAtsc3Settings();

            // The field is a plain int, so e.Value must box an int; any other boxed type makes
            // this unboxing cast throw InvalidCastException.
            pars.m_MinorVersion = (int)e.Value;
            ValidateSettings(pars, GetOutputSettings());

            e.Accepted = true;  // always accept
        }


        // EAS setting has been changed
        private void OnEasChanged(object sender, Atsc3Controls.ValueChangedEventArgs e)
        {
            TAtsc3Pars pars = GetCurrentAtsc3Settings();

            // Stored as int like the minor version, so the same unboxing rule applies.
            pars.m_EasWakeup = (int)e.Value;
            ValidateSettings(pars, GetOutputSettings());

            e.Accepted = true;  // always accept
        }


        // Papr code has been changed
        private void OnPaprChanged(object sender, Atsc3Controls.ValueChangedEventArgs e)
        {
            TAtsc3Pars pars = GetCurrentAtsc3Settings();

            // Unboxing to an enum works when e.Value boxes that enum or its underlying integer
            // type; the combo list supplies tPapr values.
            pars.m_Papr = (tPapr)e.Value;
            ValidateSettings(pars, GetOutputSettings());

            e.Accepted = true;  // always accept
        }


        // TxId inject level code has been changed 
        private void OnTxIdLvlChanged(object sender, Atsc3Controls.ValueChangedEventArgs e)
        {
            TAtsc3Pars pars = GetCurrentAtsc3Settings();

            // Channel 1 inject level; the channel 2 code has its own handler and field.
            pars.m_TxIdInjectLevelCode = (tTxIdLvl)e.Value;
            ValidateSettings(pars, GetOutputSettings());

            e.Accepted = true;  // always accept
        }


        // TxId Address has been changed
        // If this is a number from 0-8191 then accept it.
        // Otherwise reject it (doesn't update the display).
        private void OnTxIdAddrChanged(object sender, Atsc3Controls.ValueChangedEventArgs e)
        {
            int MinValue = 0;
            int MaxValue = 8191;

            // The value arrives as a boxed decimal; decimal.ToInt32 truncates toward zero, so 12.7
            // becomes 12 before the range test, and a value beyond the int range throws
            // OverflowException.
            int value = decimal.ToInt32((decimal)e.Value);

            // For example 8191 is stored and checked, while 8192 or -1 leaves e.Accepted false; no
            // validation runs then, so the status strip keeps its previous result.
            if (value >= MinValue && value <= MaxValue)
            {
                TAtsc3Pars pars = GetCurrentAtsc3Settings();

                pars.m_TxIdAddress = value;
                ValidateSettings(pars, GetOutputSettings());

                e.Accepted = true;
            }
        }


        // TxId Inject Level Code for channel 2 has been changed
        private void OnTxIdLvlCh2Changed(object sender, Atsc3Controls.ValueChangedEventArgs e)
        {
            TAtsc3Pars pars = GetCurrentAtsc3Settings();

            // Same pattern as channel 1; EnableMimoControls enables this combo box only in MIMO
            // mode, yet the handler validates whenever it fires.
            pars.m_TxIdInjectLevelCodeChan2 = (tTxIdLvl)e.Value;
            ValidateSettings(pars, GetOutputSettings());

            e.Accepted = true;  // always accept
        }


        // TxId Address for channel 2 has been changed
        // If this is a number from 0-8191 then accept it.
        // Otherwise reject it (doesn't update the display).
        private void OnTxIdAddrCh2Changed(object sender, Atsc3Controls.ValueChangedEventArgs e)
        {
            int MinValue = 0;
            int MaxValue = 8191;

            // Same truncation and 0 to 8191 range as the channel 1 address.
            int value = decimal.ToInt32((decimal)e.Value);

            if (value >= MinValue && value <= MaxValue)
            {
                TAtsc3Pars pars = GetCurrentAtsc3Settings();

                pars.m_TxIdAddressChan2 = value;
                ValidateSettings(pars, GetOutputSettings());

                e.Accepted = true;
            }
        }


        // MIMO Pilot has been changed
        private void OnMimoPilotChanged(object sender, Atsc3Controls.ValueChangedEventArgs e)
        {
            TAtsc3Pars pars = GetCurrentAtsc3Settings();
        
            // In SISO mode the list holds the same enum values with placeholder labels, so this
            // cast still yields a valid tMimoPilot.
            pars.m_MimoPilot = (tMimoPilot)e.Value;
            ValidateSettings(pars, GetOutputSettings());

            e.Accepted = true;  // always accept
        }


        // SISO Output has been changed
        private void OnSisoOutputChanged(object sender, Atsc3Controls.ValueChangedEventArgs e)
        {
            TAtsc3Pars pars = GetCurrentAtsc3Settings();

            // Like the pilot list, the SISO output list keeps its enum values in both modes and
            // only its labels change.
            pars.m_SisoOutput = (tSisoOutputMode)e.Value;
            ValidateSettings(pars, GetOutputSettings());

            e.Accepted = true;  // always accept
        }
        

        // Preamble FFT size has been changed
        private void OnFftSizeChanged(object sender, Atsc3Controls.ValueChangedEventArgs e)
        {
            TAtsc3Pars pars = GetCurrentAtsc3Settings();

            // Preamble FFT size feeds the frame timing, so the frame figures refreshed by
            // ValidateSettings can change here.
            pars.m_PreambleFftSize = (tFftSize)e.Value;
            ValidateSettings(pars, GetOutputSettings());

            e.Accepted = true;  // always accept
        }


        // Preamble Carrier reduction has been changed
        // If this is a number from 0 - 4 then accept it.
        // Otherwise reject it (doesn't update the display).
        private void OnCRedChanged(object sender, Atsc3Controls.ValueChangedEventArgs e)
        {
            int MinValue = 0;
            int MaxValue = 4;

            // Same truncation as the address handlers; with the 0 to 4 range, 4 is accepted and 5
            // is rejected.
            int value = decimal.ToInt32((decimal)e.Value);

            if (value >= MinValue && value <= MaxValue)
            {
                TAtsc3Pars pars = GetCurrentAtsc3Settings();

                pars.m_PreambleReducedCarriers = value;
                ValidateSettings(pars, GetOutputSettings());

                e.Accepted = true;
            }
        }


        // Preamble Guard Interval has been changed
        private void OnGuardItvChanged(object sender, Atsc3Controls.ValueChangedEventArgs e)
        {
            TAtsc3Pars pars = GetCurrentAtsc3Settings();

            // Guard interval enum from the combo list; the check judges it together with the FFT
            // size and pilot pattern.
            pars.m_PreambleGuardInterval = (tGuardItv)e.Value;
            ValidateSettings(pars, GetOutputSettings());

            e.Accepted = true;  // always accept
        }


        // Preamble Pilot Pattern has been changed
        private void OnPilotDxChanged(object sender, Atsc3Controls.ValueChangedEventArgs e)
        {
            TAtsc3Pars pars = GetCurrentAtsc3Settings();

            // Pilot pattern enum from the combo list, stored like the other preamble fields.
            pars.m_PreamblePilotDx = (tPilotDx)e.Value;
            ValidateSettings(pars, GetOutputSettings());

            e.Accepted = true;  // always accept
        }


        // L1-Basic FEC Mode has been changed
        private void OnL1bFecChanged(object sender, Atsc3Controls.ValueChangedEventArgs e)
        {
            TAtsc3Pars pars = GetCurrentAtsc3Settings();

            // L1-Basic FEC mode is kept as a plain int, so e.Value must box an int.
            pars.m_L1BasicFecMode = (int)e.Value;
            ValidateSettings(pars, GetOutputSettings());

            e.Accepted = true;  // always accept
        }


        // L1-Basic Version has been changed
        private void OnL1bVersionChanged(object sender, Atsc3Controls.ValueChangedEventArgs e)
        {
            TAtsc3Pars pars = GetCurrentAtsc3Settings();

            // Also a plain int; the same unboxing rule applies.
            pars.m_L1BasicVersion = (int)e.Value;
            ValidateSettings(pars, GetOutputSettings());

            e.Accepted = true;  // always accept
        }


        // L1-Detail Version has been changed
        private void OnL1dVersionChanged(object sender, Atsc3Controls.ValueChangedEventArgs e)
        {
            TAtsc3Pars pars = GetCurrentAtsc3Settings();

            pars.m_L1DetailVersion= (int)e.Value;
            ValidateSettings(pars, GetOutputSettings());

            // BSID is editable only from L1-Detail version 1 up; at version 0 the control is
            // greyed, but GetAtsc3Settings still reads its value into the set.
            bool enable = pars.m_L1DetailVersion > 0;
            udL1DetailBsid.Enabled = enable;

            e.Accepted = true;  // always accept
        }


        // L1-Detail FEC Mode has been changed
        private void OnL1dFecChanged(object sender, Atsc3Controls.ValueChangedEventArgs e)
        {
            TAtsc3Pars pars = GetCurrentAtsc3Settings();

            pars.m_L1DetailFecMode = (int)e.Value;
            ValidateSettings(pars, GetOutputSettings());

            e.Accepted = true;  // always accept
        }


        // L1-Detail Addl Par has been changed
        private void OnL1dAddParChanged(object sender, Atsc3Controls.ValueChangedEventArgs e)
        {
            TAtsc3Pars pars = GetCurrentAtsc3Settings();

            // Additional parity is stored as an int, as with the FEC modes.
            pars.m_L1DetailAddParity = (int)e.Value;
            ValidateSettings(pars, GetOutputSettings());

            e.Accepted = true;  // always accept
        }


        // L1-Detail BSID value has been changed
        // If this is a number from 0 - 65535 then accept it.
        // Otherwise reject it (doesn't update the display).
        private void OnL1dBsidChanged(object sender, Atsc3Controls.ValueChangedEventArgs e)
        {
            int MinValue = 0;
            int MaxValue = 65535;

            // The 0 to 65535 range is the unsigned 16-bit range; for example 65536 is rejected and
            // 65535 is kept.
            int value = decimal.ToInt32((decimal)e.Value);

            if (value >= MinValue && value <= MaxValue)
            {
                TAtsc3Pars pars = GetCurrentAtsc3Settings();

                pars.m_L1DetailBsid = value;
                ValidateSettings(pars, GetOutputSettings());

                e.Accepted = true;
            }
        }


        // Low Level Signaling flag has been changed
        private void OnLlsFlagChanged(object sender, Atsc3Controls.ValueChangedEventArgs e)
        {
            TAtsc3Pars pars = GetCurrentAtsc3Settings();

            // The check box value must box a bool.
            pars.m_LlsFlag = (bool)e.Value;
            ValidateSettings(pars, GetOutputSettings());

            e.Accepted = true;  // always accept
        }


        // Korean mode flag has been changed
        private void OnKoreanModeChanged(object sender, Atsc3Controls.ValueChangedEventArgs e)
        {
            // No validation here: the flag reaches the parameter set only when
            // GetCurrentAtsc3Settings reads chbKoreanMode, and only the status line is refreshed
            // now.
            UpdateStatus();

            e.Accepted = true;
        }


        // Time Information flag has been changed
        private void OnTimeInfoChanged(object sender, Atsc3Controls.ValueChangedEventArgs e)
        {
            TAtsc3Pars pars = GetCurrentAtsc3Settings();

            pars.m_TimeInfoFlag = (tTimeInfoFlag)e.Value;
            ValidateSettings(pars, GetOutputSettings());

            // enable follows the new flag from e.Value, while useStartTime follows m_TimeInfoMode,
            // which GetAtsc3Settings derived from the two check boxes.
            bool enable = (pars.m_TimeInfoFlag == tTimeInfoFlag.TIME_INFO_OFF) ? false : true;
            bool useStartTime = (pars.m_TimeInfoMode == tTimeInfoMode.TIME_INFO_MODE_OFF) ? false : true;
            
            // With time info off, every start-time control is greyed; the start-time text also
            // needs the start-time box checked.
            chbUseStartTime.Enabled = enable;
            tbStartDateTime.Enabled = useStartTime && enable;
            chbResetTimeOnFileWrap.Enabled = useStartTime && enable;
            // The reset-on-wrap box is enabled only when time info is on, the start time is used
            // and at least one PLP takes its input from a pcap file.
            chbResetTimeOnFileWrap.Enabled = useStartTime && enable && UsesPcapFileInput(pars);

            e.Accepted = true;  // always accept
        }

        
        // Use Start Time flag has been changed
        private void OnUseStartTimeChanged(object sender, Atsc3Controls.ValueChangedEventArgs e)
        {
            TAtsc3Pars pars = GetCurrentAtsc3Settings();

            // Only the start-time box's new state arrives in e.Value; the wrap box is read from
            // the control.
            bool checkIt = (bool)e.Value;
            // Three-way mapping: unchecked gives OFF whatever the wrap box shows; checked with
            // wrap gives the WRAP mode, checked without wrap gives the CONTINUOUS mode.
            if (checkIt)
            {
                if (chbResetTimeOnFileWrap.Checked)
                    pars.m_TimeInfoMode = tTimeInfoMode.TIME_INFO_MODE_INIT_START_TIME_AND_FRAME_COUNTER_WRAP;
                else
                    pars.m_TimeInfoMode = tTimeInfoMode.TIME_INFO_MODE_INIT_START_TIME_AND_FRAME_COUNTER_CONTINUOUS;
            }
            else
                pars.m_TimeInfoMode = tTimeInfoMode.TIME_INFO_MODE_OFF;

            ValidateSettings(pars, GetOutputSettings());

            // The flag comes from the controls, because this event concerns only the start-time
            // box.
            bool enable = (pars.m_TimeInfoFlag == tTimeInfoFlag.TIME_INFO_OFF) ? false : true;

            tbStartDateTime.Enabled = checkIt && enable;
            // Uses checkIt, the new state, because the check box itself may not show it yet.
            chbResetTimeOnFileWrap.Enabled = checkIt && enable && UsesPcapFileInput(pars);

            e.Accepted = true;  // always accept
        }

        // Reset Time On File Wrap flag has been changed
        private void OnResetTimeOnFileWrapChanged(object sender, Atsc3Controls.ValueChangedEventArgs e)
        {
            TAtsc3Pars pars = GetCurrentAtsc3Settings();

            // Mirror of OnUseStartTimeChanged: here the wrap state comes from e.Value and the
            // start-time state from the control; with start time unchecked the wrap state has no
            // effect.
            bool checkIt = (bool)e.Value;
            if (chbUseStartTime.Checked)
            {
                if (checkIt)
                    pars.m_TimeInfoMode = tTimeInfoMode.TIME_INFO_MODE_INIT_START_TIME_AND_FRAME_COUNTER_WRAP;
                else
                    pars.m_TimeInfoMode = tTimeInfoMode.TIME_INFO_MODE_INIT_START_TIME_AND_FRAME_COUNTER_CONTINUOUS;
            }
            else
                pars.m_TimeInfoMode = tTimeInfoMode.TIME_INFO_MODE_OFF;

            ValidateSettings(pars, GetOutputSettings());

            e.Accepted = true;  // always accept
        }


        // Start Time has been changed
        private void OnStartTimeChanged(object sender, Atsc3Controls.ValueChangedEventArgs e)
        {
            // Starts rejected, so text that does not parse, or a time before 1970, leaves the
            // control showing its old value.
            e.Accepted = false;

            DateTime startTime = DateTime.MinValue;
            // Parsing follows the current culture; unparsable text returns false and nothing is
            // stored.
            if (DateTime.TryParse((string)e.Value, out startTime))
            {
                // start time must not be before 1970
                DateTime startDate = new DateTime(1970, 1, 1);
                TimeSpan span = startTime - startDate;
                // The 1970 epoch itself gives a span of 0 seconds and passes; any earlier time
                // gives a negative span and is rejected.
                if (span.TotalSeconds >= 0)
                {
                    TAtsc3Pars pars = GetCurrentAtsc3Settings();
                    pars.m_StartTime = startTime;
                    ValidateSettings(pars, GetOutputSettings());

                    e.Accepted = true;
                }
            }
        }


        // Frame Length mode has been changed
        private void OnFrameModeChanged(object sender, Atsc3Controls.ValueChangedEventArgs e)
        {
            tFrameLengthMode mode = (tFrameLengthMode)e.Value;
            // Enabled must be set before the settings are rebuilt, because GetAtsc3Settings reads
            // the frame length only from an enabled control and uses 0 otherwise.
            udFrameLength.Enabled = (mode == tFrameLengthMode.FRAME_LENGTH_MODE_INIT);

            TAtsc3Pars pars = GetCurrentAtsc3Settings();
            pars.m_FrameLengthMode = mode;

            // Forcing 0 for every mode other than INIT matches what GetAtsc3Settings gives for the
            // now disabled control.
            if (mode != tFrameLengthMode.FRAME_LENGTH_MODE_INIT)
            {
                pars.m_FrameLength = 0;
            }

            ValidateSettings(pars, GetOutputSettings());
   
            e.Accepted = true;
        }
        

        
        // format routines
        private bool DecToText(decimal dec, ref string txt)
        {
            // Integer with group separators and at least one digit; fractions are rounded away, so
            // 1234567.6 becomes 1,234,568 with comma grouping and 0 becomes 0. The result always
            // succeeds.
            txt = dec.ToString("###,###,##0");

            return true;
        }


        private bool DecChannelToText(decimal dec, ref string txt)
        {
            // Always three decimals with grouping, for example 474.5 becomes 474.500.
            txt = dec.ToString("#,##0.000");

            return true;
        }


        private bool DecLevelToText(decimal dec, ref string txt)
        {
            // One decimal with grouping, for example -12.34 becomes -12.3.
            txt = dec.ToString("#,##0.0");

            return true;
        }



        // test point parameters
        // ---------------------
        
        // test point sequence numbers
        public int[] TestPoints
        {
            set
            {
                // The flag is cleared to false afterwards rather than restored, so a caller must
                // not rely on it staying raised across this setter.
                m_PreventRecursion = true;	// avoid event feedback
                
                // SequenceToString turns the array into the text form that ParseSequence reads
                // back in the getter.
                tbTestPoints.Text = SequenceToString(value);

                m_PreventRecursion = false;
            }

            get
            {
                // ParseSequence fills the array through ref; if it leaves null, the getter returns
                // null, which GetOutputSettings replaces with an empty array.
                int[] testPointTbl = null;

                ParseSequence(tbTestPoints.Text, ref testPointTbl);
                
                return testPointTbl;
            }
        }
    


        // ATSC 3 Parameters
        // -----------------


        public TAtsc3Pars GetAtsc3Settings()
        {
            // Reads only the plain controls; subframes and signaling keep what Init gives them,
            // and GetCurrentAtsc3Settings sets both afterwards.
            TAtsc3Pars pars = new TAtsc3Pars();
            // One slot is reused for every combo box; each GetSelection overwrites it before its
            // cast.
            object data = null;
            
            pars.Init();

            // get all of the user settings
            cbBandwidth.GetSelection(ref data);
            // Each cast must match the type the combo list was built with, or it throws
            // InvalidCastException.
            pars.m_Bandwidth = (tBandwidth)data;
        
            cbBsVersion.GetSelection(ref data);
            pars.m_MinorVersion = (int)data;
        
            cbEas.GetSelection(ref data);
            pars.m_EasWakeup = (int)data;
        
            cbPapr.GetSelection(ref data);
            pars.m_Papr = (tPapr)data;
        
            cbTxIdLvl.GetSelection(ref data);
            pars.m_TxIdInjectLevelCode = (tTxIdLvl)data;

            // Up-down controls return decimals; ToInt32 truncates any fraction.
            decimal dec = udTxIdAddr.GetValue();
            pars.m_TxIdAddress = decimal.ToInt32(dec);
        
            cbTxIdLvlCh2.GetSelection(ref data);
            pars.m_TxIdInjectLevelCodeChan2 = (tTxIdLvl)data;

            dec = udTxIdAddrCh2.GetValue();
            pars.m_TxIdAddressChan2 = decimal.ToInt32(dec);

            cbMimoPilot.GetSelection(ref data);
            pars.m_MimoPilot = (tMimoPilot)data;

            cbSisoOutput.GetSelection(ref data);
            pars.m_SisoOutput = (tSisoOutputMode)data;

            cbPreambleFftSize.GetSelection(ref data);
            pars.m_PreambleFftSize = (tFftSize)data;
        
            dec = udPreambleCRed.GetValue();
            pars.m_PreambleReducedCarriers = decimal.ToInt32(dec);
        
            cbPreambleGuard.GetSelection(ref data);
            pars.m_PreambleGuardInterval = (tGuardItv)data;
        
            cbPreamblePilotDx.GetSelection(ref data);
            pars.m_PreamblePilotDx = (tPilotDx)data;
        
            cbL1BasicFecMode.GetSelection(ref data);
            pars.m_L1BasicFecMode = (int)data;

            cbL1BasicVersion.GetSelection(ref data);
            pars.m_L1BasicVersion = (int)data;

            cbL1DetailVersion.GetSelection(ref data);
            pars.m_L1DetailVersion = (int)data;

            cbL1DetailFecMode.GetSelection(ref data);
            pars.m_L1DetailFecMode = (int)data;

            cbL1DetailAddParity.GetSelection(ref data);
            pars.m_L1DetailAddParity = (int)data;

            dec = udL1DetailBsid.GetValue();
            pars.m_L1DetailBsid = decimal.ToInt32(dec);
        
            pars.m_LlsFlag = chbLlsFlag.Checked;

            cbTimeInfo.GetSelection(ref data);
            pars.m_TimeInfoFlag = (tTimeInfoFlag)data;

            // Same three-way mapping of the two check boxes as in the check-box handlers.
            if (chbUseStartTime.Checked)
            {
                if (chbResetTimeOnFileWrap.Checked)
                    pars.m_TimeInfoMode = tTimeInfoMode.TIME_INFO_MODE_INIT_START_TIME_AND_FRAME_COUNTER_WRAP;
                else
                    pars.m_TimeInfoMode = tTimeInfoMode.TIME_INFO_MODE_INIT_START_TIME_AND_FRAME_COUNTER_CONTINUOUS;
            }
            else
                pars.m_TimeInfoMode = tTimeInfoMode.TIME_INFO_MODE_OFF;

            // The leap second count comes from PtpUtils, not from a control.
            pars.m_NumLeapSeconds = PtpUtils.NumLeapSeconds;
            DateTime startTime = DateTime.MinValue;
            // Unparsable text leaves MinValue, which is stored without error; bad text is turned
            // away in OnStartTimeChanged, not here.
            DateTime.TryParse(tbStartDateTime.GetText(), out startTime);
            pars.m_StartTime = startTime;

            cbFrameMode.GetSelection(ref data);
            pars.m_FrameLengthMode = (tFrameLengthMode)data;

            // when enabled, the Frame Length control has to be initialized
            if (udFrameLength.Enabled)
            {
                // The control holds milliseconds; integer division drops the remainder, so 1002 ms
                // gives 200 units, which SetAtsc3Settings shows back as 1000 ms.
                int duration = decimal.ToInt32(udFrameLength.GetValue());
                
                // convert from ms to 5 ms units
                pars.m_FrameLength = duration / 5;
            }
            else
                 pars.m_FrameLength = 0;

            return pars;
        }


        // Shows the ATSC 3.0 settings in the controls (the reverse of GetAtsc3Settings); the
        // subframes and the signaling are shown by the grid and the signaling controls.
        private void SetAtsc3Settings(TAtsc3Pars pars)
        {
            // Selections are matched by value, so each stored field must be one of the items in
            // its list.
            cbBandwidth.SetSelection(pars.m_Bandwidth);
            cbBsVersion.SetSelection(pars.m_MinorVersion);
            cbEas.SetSelection(pars.m_EasWakeup);
            cbPapr.SetSelection(pars.m_Papr);
            cbTxIdLvl.SetSelection(pars.m_TxIdInjectLevelCode);
            udTxIdAddr.SetValue(pars.m_TxIdAddress);
            cbTxIdLvlCh2.SetSelection(pars.m_TxIdInjectLevelCodeChan2);
            udTxIdAddrCh2.SetValue(pars.m_TxIdAddressChan2);
            // The MIMO lists are rebuilt before their selections are set, so the stored pilot and
            // SISO mode land in the fresh lists; callers set m_IsUsingMimo first, as LoadFile and
            // LoadDefaults do.
            EnableMimoControls(m_IsUsingMimo);
            cbMimoPilot.SetSelection(pars.m_MimoPilot);
            cbSisoOutput.SetSelection(pars.m_SisoOutput);
            cbPreambleFftSize.SetSelection(pars.m_PreambleFftSize);
            udPreambleCRed.SetValue(pars.m_PreambleReducedCarriers);
            cbPreambleGuard.SetSelection(pars.m_PreambleGuardInterval);
            cbPreamblePilotDx.SetSelection(pars.m_PreamblePilotDx);
            cbL1BasicFecMode.SetSelection(pars.m_L1BasicFecMode);
            cbL1BasicVersion.SetSelection(pars.m_L1BasicVersion);
            cbL1DetailVersion.SetSelection(pars.m_L1DetailVersion);
            cbL1DetailFecMode.SetSelection(pars.m_L1DetailFecMode);
            cbL1DetailAddParity.SetSelection(pars.m_L1DetailAddParity);
            udL1DetailBsid.SetValue(pars.m_L1DetailBsid);
            // Same rule as OnL1dVersionChanged: BSID is editable only from L1-Detail version 1 up.
            udL1DetailBsid.Enabled = pars.m_L1DetailVersion > 0;
            chbLlsFlag.Checked = pars.m_LlsFlag;

            cbTimeInfo.SetSelection(pars.m_TimeInfoFlag);
            // The enable states below repeat the rules in the time-info and start-time handlers,
            // so loading a file gives the same greying as clicking.
            bool timeInfo = pars.m_TimeInfoFlag != tTimeInfoFlag.TIME_INFO_OFF;
            bool useStartTime = pars.m_TimeInfoMode != tTimeInfoMode.TIME_INFO_MODE_OFF;
            chbUseStartTime.Checked = useStartTime;
            chbResetTimeOnFileWrap.Checked = pars.m_TimeInfoMode == tTimeInfoMode.TIME_INFO_MODE_INIT_START_TIME_AND_FRAME_COUNTER_WRAP;
            // A fixed, culture-independent layout that TryParse reads back in GetAtsc3Settings.
            tbStartDateTime.Text = pars.m_StartTime.ToString("yyyy-MM-dd HH:mm:ss");
            chbUseStartTime.Enabled = timeInfo;
            tbStartDateTime.Enabled = useStartTime && timeInfo;
            chbResetTimeOnFileWrap.Enabled = useStartTime && timeInfo && UsesPcapFileInput(pars);

            cbFrameMode.SetSelection(pars.m_FrameLengthMode);
            // Frame length is stored in 5 ms units, so 40 is shown as 200 ms; in any other mode
            // the disabled control keeps whatever it showed.
            udFrameLength.Enabled = pars.m_FrameLengthMode == tFrameLengthMode.FRAME_LENGTH_MODE_INIT;
            if (udFrameLength.Enabled)
                udFrameLength.SetValue(pars.m_FrameLength * 5);
        }


        // Output settings
        // ---------------

        public TOutputPars GetOutputSettings()
        {
            // Builds the output set from the output group; unlike the ATSC 3.0 set, it reads no
            // subframe or signaling state.
            TOutputPars pars = new TOutputPars();
            object data = null;

            cbIqFormat.GetSelection(ref data);
            pars.IqFormat = (tIqFormat)data;
            // The basename comes from m_CurBasename, not from the text box.
            pars.Basename = m_CurBasename;
            pars.AppendFiles = chbAppendFile.Checked;
            pars.NumFrames = decimal.ToInt32(nudNumFrames.GetValue());
            // A null from the TestPoints getter becomes an empty array, so the output set never
            // holds null test points.
            pars.TestPoints = TestPoints ?? new int[0];
            // The gain is read from nudRmsSamples and converted from decimal to double.
            pars.Gain = (double)nudRmsSamples.GetValue();

            cbOutpSelect.GetSelection(ref data);
            // The selection is expected to be a PortId; if GetSelection leaves data null, the
            // member access throws.
            pars.OutpSerial = ((PortId)data).Serial;
            pars.OutpPort = ((PortId)data).Port;
            pars.OutpRfChannel = (double)nudOutpRfChannel.GetValue();
            pars.OutpRfLevel = (double)nudOutpRfLevel.GetValue();

            // Channel 2 has a serial, a port and a level here, but no RF frequency of its own.
            cbOutpSelectCh2.GetSelection(ref data);
            pars.OutpSerialChan2 = ((PortId)data).Serial;
            pars.OutpPortChan2 = ((PortId)data).Port;
            pars.OutpRfLevelChan2 = (double)nudOutpRfLevelCh2.GetValue();

            return pars;
        }


        // Shows the output settings in the output group.
        private void SetOutputSettings(TOutputPars pars)
        {
            cbIqFormat.SetSelection(pars.IqFormat);
            // The field is updated along with the text box, because GetOutputSettings reads the
            // field.
            m_CurBasename = pars.Basename;
            // The flag is saved and restored around the text update, so a caller that already
            // raised it keeps it raised.
            bool preventRecursion = m_PreventRecursion;
            m_PreventRecursion = true;
            tbBasename.Text = pars.Basename;
            m_PreventRecursion = preventRecursion;
            chbAppendFile.Checked = pars.AppendFiles;
            nudNumFrames.SetValue(pars.NumFrames);
            // The TestPoints setter clears m_PreventRecursion when it finishes, regardless of its
            // earlier state.
            TestPoints = pars.TestPoints;
            nudRmsSamples.SetValue((decimal)pars.Gain);
            cbOutpSelect.SetSelection(new PortId(pars.OutpSerial, pars.OutpPort));
            nudOutpRfChannel.SetValue((decimal)pars.OutpRfChannel);
            nudOutpRfLevel.SetValue((decimal)pars.OutpRfLevel);
            cbOutpSelectCh2.SetSelection(new PortId(pars.OutpSerialChan2, pars.OutpPortChan2));
            nudOutpRfLevelCh2.SetValue((decimal)pars.OutpRfLevelChan2);

            // Both channel-fading controls get channel 1's RF frequency.
            chModControl1.RfFreqMHz = pars.OutpRfChannel;
            chModControl2.RfFreqMHz = pars.OutpRfChannel;
            UpdateOutpDvcControls(pars.IsHwOut, new PortId(pars.OutpSerial, pars.OutpPort));
        }


        // The output of MIMO channel 2 is shown for hardware output of a MIMO signal.
        private void UpdateMimoOutputControls(TOutputPars pars)
        {
            // The group is hidden for SISO and for file output; a MIMO signal written to disk also
            // hides it.
            gbMimoOutCh2.Visible = m_IsUsingMimo && pars.IsHwOut;
        }


        /// <summary>
        /// Checks the settings through the driver and shows the result in the status strip:
        /// "Parameter set is valid", or the field at fault. Generate is enabled only for a valid
        /// set and not while generating. Also refreshes the frame figures and the output size.
        /// </summary>
        private unsafe void ValidateSettings(TAtsc3Pars a3Pars, TOutputPars oPars)
        {
            string error = "";
            // Cleared first; it stays null on any failure, and every step after the check treats
            // null as an invalid set.
            m_FrameInfo = null;
            // unsafe is needed because the converter writes through a pointer; dtPars is a local,
            // so taking its address needs no fixed statement.
            Dtapi.DtAtsc3Pars dtPars = new Dtapi.DtAtsc3Pars();
            try
            {
                Convert2DtPars.TAtsc3ParsToDtapi(a3Pars, &dtPars);
                string parName;
                int subframeIdx, plpIdx;
                if (!dtPars.CheckValidity(out parName, out subframeIdx, out plpIdx))
                {
                    // The check's indices are zero-based and shown one-based: subframeIdx 0 and
                    // plpIdx 2 give "of subframe 1, PLP 3", and a negative index leaves that part
                    // out. The GUI name replaces the driver name when ParName2GuiName returns
                    // text.
                    string guiName = ParName2GuiName(parName);
                    error = "Invalid " + (guiName != "" ? guiName : parName)
                        + (subframeIdx >= 0 ? " of subframe " + (subframeIdx + 1) : "")
                        + (plpIdx >= 0 ? ", PLP " + (plpIdx + 1) : "");
                }
                else if (CheckTimeInfo(a3Pars, ref error))
                {
                    // Frame info is requested only when the driver check and CheckTimeInfo both
                    // pass; CheckTimeInfo gets error by ref, so the status line shows its message
                    // when it fails.
                    dtPars.RetrieveParamInfo(ConvertSamplerate(a3Pars.m_Bandwidth), out m_FrameInfo);
                }
            }
            finally
            {
                // Runs in finally, so dtPars is freed even when the conversion or the check
                // throws; the exception still reaches the caller.
                dtPars.Free();
            }

            // For example, a duration of 250.5 ms gives 250500 µs. Samples are ms times rate
            // divided by 1000, so 250 ms at a rate of 1,000,000 samples per second gives 250,000.
            UsPerFrame = m_FrameInfo != null ? (long)Math.Round(m_FrameInfo.m_FrameDurationMs * 1000) : 0;
            SamplesPerFrame = m_FrameInfo != null ? (long)Math.Round(m_FrameInfo.m_FrameDurationMs * ConvertSamplerate(a3Pars.m_Bandwidth) / 1000) : 0;

            toolStripStatusLabel1.Font = statusStrip1.Font;
            toolStripStatusLabel1.ForeColor = m_FrameInfo != null ? SystemColors.ControlText : Color.Red;
            toolStripStatusLabel1.Text = m_FrameInfo != null ? "Parameter set is valid" : error;
            // Generate needs both a valid set and an idle generator; the menu item follows the
            // button.
            tsButtonGenerate.Enabled = m_FrameInfo != null && m_GeneratorState == GenState.Idle;
            tsMenuItemGenIq.Enabled = tsButtonGenerate.Enabled;

            // These refreshes also run for an invalid set, with m_FrameInfo null.
            UpdateFrameInfo(a3Pars, oPars, -1, -1);
            UpdateOutputSize(oPars);
            UpdateStatus();
        }

        private bool UsesPcapFileInput(TAtsc3Pars pars)
        {
            if (pars == null)
                return false;

            int iSubf,iPlp;

            bool usesPcapEncoder = false;

            // Scans the PLPs of each subframe and stops at the first whose source is exactly
            // TPlpInPcapFile; the GetType comparison means a subclass does not count. Null lists
            // and null sources are skipped, and a null set gives false.
            for (iSubf = 0; pars.m_Subframes != null && iSubf < pars.m_Subframes.Count && !usesPcapEncoder; iSubf++)
            {
                if (pars.m_Subframes[iSubf].m_Plps != null)
                    for (iPlp = 0; iPlp < pars.m_Subframes[iSubf].m_Plps.Count && !usesPcapEncoder; iPlp++)
                    {
                        if (pars.m_Subframes[iSubf].m_Plps[iPlp].PlpSource != null)
                            usesPcapEncoder = pars.m_Subframes[iSubf].m_Plps[iPlp].PlpSource.GetType() == typeof(TPlpInPcapFile);
                    }
            }

            return usesPcapEncoder;
        }



        // process file commands
        // ---------------------

        // close the current file
        // returns true if file has been successfully closed -- or not open
        // returns false if the user has cancelled the operation
        private bool CloseFile(bool confirmation)
        {
            if (confirmation == true)
            {
                // A loop, because Yes saves and then checks again: if the save dialog is cancelled
                // or the write fails, SaveFile leaves m_RefConfig unchanged, the config still
                // differs, and the question is asked again.
                while (ConfigHasChanged() == true)
                {
                    // A configuration never saved is called "new" in the question.
                    string name = "new";

                    if (m_CurrentFile != "")
                    {
                        name = Path.GetFileName(m_CurrentFile);
                    }

                    DialogResult result = MessageBox.Show("Save file " + name + "?",
													      "Save",
													      MessageBoxButtons.YesNoCancel,
													      MessageBoxIcon.Question,
													      MessageBoxDefaultButton.Button1);

                    if (result == DialogResult.Yes)
                    {
                        SaveFile(false);
                    }
                    else if (result == DialogResult.No)
                    {
                        // No leaves the loop with the changes unsaved and goes on to close.
                        break;
                    }
                    else // cancel
                    {
                        return false;	// user wants to cancel the operation		
                    }
                }
            }

            // close the current file
            // The current file is cleared even when confirmation is false, so a caller that passes
            // false drops any unsaved changes without asking.
            m_CurrentFile = "";
            // The title falls back to "new".
            UpdateTitle("");

            return true;
        }
        

        // MIMO Controls
        // -------------

        private void ShowCmTabs(bool enable)
        {
            // Tabs are hidden by removing their pages and shown by adding them back; the Contains
            // checks keep a page from being added twice or removed when absent. Re-added pages go
            // to the end of the tab order.
            if (enable == false)
            {
                if (tabControl1.Controls.Contains(tabPageChan1Fading) == true)
                {
                    tabControl1.Controls.Remove(tabPageChan1Fading);
                }

                if (tabControl1.Controls.Contains(tabPageChan2Fading) == true)
                {
                    tabControl1.Controls.Remove(tabPageChan2Fading);
                }
            }
            else
            {
                // label the cm tabs differently, if we are using mimo
                if (m_IsUsingMimo == true)
                {
                    tabPageChan1Fading.Text = "MIMO Channel 1 Fading";
                
                    if (tabControl1.Controls.Contains(tabPageChan1Fading) == false)
                    {
                        tabControl1.Controls.Add(tabPageChan1Fading);
                    }

                    tabPageChan2Fading.Text = "MIMO Channel 2 Fading";
                    if (tabControl1.Controls.Contains(tabPageChan2Fading) == false)
                    {
                        tabControl1.Controls.Add(tabPageChan2Fading);
                    }
                }
                else
                {
                    tabPageChan1Fading.Text = "Channel Fading";

                    if (tabControl1.Controls.Contains(tabPageChan1Fading) == false)
                    {
                        tabControl1.Controls.Add(tabPageChan1Fading);
                    }

                    if (tabControl1.Controls.Contains(tabPageChan2Fading) == true)
                    {
                        tabControl1.Controls.Remove(tabPageChan2Fading);
                    }
                }
            }
        }


        // Enables or disables all the MIMO controls
        private void EnableMimoControls(bool enable)
        {
            object item = null;
		
            // enable all of the mimo controls
            gbMimo.Enabled = enable;

            // The channel 2 TxId controls follow MIMO mode, like the MIMO group.
            cbTxIdLvlCh2.Enabled = enable;
            udTxIdAddrCh2.Enabled = enable;

            cbMimoPilot.Enabled = enable;
            cbSisoOutput.Enabled = enable;

            // set up the combo-box lists
            // flag to prevent feedback generated by combobox update

            bool preventRecursion = m_PreventRecursion;

            // The flag is saved and restored rather than cleared, because SetAtsc3Settings calls
            // this method while its caller may already have raised the flag.
            m_PreventRecursion = true;

            // save the current value
            item = null;
            // The selection is read before the list is replaced and passed to SetNewList so the
            // chosen value survives. In SISO the same enum values stay with placeholder labels, so
            // GetAtsc3Settings still reads a valid tMimoPilot.
            cbMimoPilot.GetSelection(ref item);

            if (enable == true)
            {
                object[] MimoPilotEnums = { tMimoPilot.MIMO_PILOT_WALSH_H, tMimoPilot.MIMO_PILOT_NULL };
                string[] MimoPilotLabels = { "Walsh-H.", "Null Pilots" };
                cbMimoPilot.SetNewList(MimoPilotEnums, MimoPilotLabels, item);
            }
            else
            {
                object[] MimoPilotEnums = { tMimoPilot.MIMO_PILOT_WALSH_H, tMimoPilot.MIMO_PILOT_NULL };
                string[] MimoPilotLabels = { "No MIMO", "No MIMO" };
                cbMimoPilot.SetNewList(MimoPilotEnums, MimoPilotLabels, item);
            }

            // save the current value
            cbSisoOutput.GetSelection(ref item);

            if (enable == true)
            {
                object[] OutputModeEnums = { tSisoOutputMode.SISO_OUTPUT_MODE_BOTH, tSisoOutputMode.SISO_OUTPUT_MODE_FIRST };
                string[] OutputModeLabels = { "To both", "To first" };
                cbSisoOutput.SetNewList(OutputModeEnums, OutputModeLabels, item);
            }
            else
            {
                object[] OutputModeEnums = { tSisoOutputMode.SISO_OUTPUT_MODE_BOTH, tSisoOutputMode.SISO_OUTPUT_MODE_FIRST };
                string[] OutputModeLabels = { "-", "-" };
                cbSisoOutput.SetNewList(OutputModeEnums, OutputModeLabels, item);
            }

            // Both fading controls switch to MIMO or SISO channel models together with the MIMO
            // combo boxes.
            chModControl1.EnableMimoChanMod(enable);
            chModControl2.EnableMimoChanMod(enable);

            m_PreventRecursion = preventRecursion;

        }


        // File services
        // -------------

        // open an existing file
        private void OpenFile()
        {
            // The save question appears only when the config has changed; a cancel there keeps the
            // current file and opens no dialog.
            if (CloseFile(ConfigHasChanged()) == true)
            {
                string Filter;
                
                Filter =  "Atsc3Xpress Configuration Files (*.xa3;*.xml) |*.xa3;*.xml";
                Filter += "|All Types (*.*)|*.*";

                string filepath = m_ConfigFileDialog.Browse(Filter, true);

                // An empty path means no file was chosen, and nothing is loaded.
                if (filepath != "")
                {
                    LoadFile(filepath);
                }
            }
        }
        

        // load an existing file
        private void LoadFile(string filename)
        {
            try
            {
                Cursor cursorOrg = this.Cursor;

                // switch to wait cursor
                Cursor.Current = Cursors.WaitCursor;
                this.Update();

                // Any read or conversion error jumps to the catch, which shows the message;
                // controls already set before the failure keep their new values, while
                // m_CurrentFile and m_RefConfig stay as before.
                ModulationParameters xmlStoredParams = (ModulationParameters)new Atsc3XpressSerializer().ReadConfig(filename, typeof(ModulationParameters));
                TModParams storedParams = new TModParams();
                storedParams.FromXmlParams(xmlStoredParams);

                // On an install without an IQ licence, a file asking for any format other than the
                // two COMPR formats is shown with IQ_DISK_DATA_F64_CPX_COMPR instead.
                if (Atsc3Utils.Module1.IsIqLicensed() == false && storedParams.OutputPars.IqFormat != tIqFormat.IQ_DISK_DATA_F32_CPX_COMPR &&
                    storedParams.OutputPars.IqFormat != tIqFormat.IQ_DISK_DATA_F64_CPX_COMPR)
                {
                    // without an IQ licence, fall back to a permitted IQ format
                    storedParams.OutputPars.IqFormat = tIqFormat.IQ_DISK_DATA_F64_CPX_COMPR;
                }

                // Must come before SetAtsc3Settings, which rebuilds the MIMO lists from
                // m_IsUsingMimo.
                m_IsUsingMimo = storedParams.Atsc3Params.IsUsingMimo();
                SetAtsc3Settings(storedParams.Atsc3Params);

                 // flag to prevent feedback generated by checkbox update
                m_PreventRecursion = true;
                // The grid update runs with the flag raised so its change events do not feed back.
                subframeParams1.SetSubframeConfig(storedParams.Atsc3Params.m_Subframes);
                m_PreventRecursion = false;

                // The signaling is kept in signalingInfo, because GetCurrentAtsc3Settings puts it
                // back into every rebuilt set.
                signalingInfo = storedParams.Atsc3Params.m_Signaling;
                cbLmtGeneration.SetSelection(storedParams.Atsc3Params.m_Signaling.m_Lmt.m_GenerationMode);
                chbKoreanMode.Checked = storedParams.Atsc3Params.m_Signaling.m_Lmt.m_KoreanMode;
                SetOutputSettings(storedParams.OutputPars);

                // Runs after SetOutputSettings, because it depends on both the MIMO flag and the
                // hardware output choice.
                UpdateMimoOutputControls(storedParams.OutputPars);
 
                // MIMO or SISO
                chModControl1.EnableMimoChanMod(m_IsUsingMimo);

                // the channel 1 fading config
                chModControl1.SetChanModSettings(0, storedParams.ChanModParams0);

                // the channel 2 fading config
                chModControl2.EnableMimoChanMod(m_IsUsingMimo);

                // the channel 2 fading config
                chModControl2.SetChanModSettings(1, storedParams.ChanModParams1);

                // set up the multipath per-channel disables
                if (m_IsUsingMimo == true)
                {
                    // polarModel is 0 when channel 1 reports XPD enabled, so channel 2 multipath
                    // is enabled only when channel 1 has XPD off.
                    byte polarModel = (byte)(chModControl1.IsXpdEnabled() == true ? 0 : 1);

                    chModControl2.EnableMultiPathChanMod(polarModel != 0);
                }

                // check the new setup
                ValidateSettings(storedParams.Atsc3Params, storedParams.OutputPars);

                m_CurrentFile = filename;
                UpdateTitle(filename);
                // ConfigHasChanged compares the controls against this copy of the stored params,
                // so any field the controls do not reproduce exactly counts as a change.
                m_RefConfig.op_Assign(storedParams);

                // return back to the original cursor
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                // return back to the original cursor
                Cursor.Current = Cursors.Default;
                MessageBox.Show(ex.Message.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // GC.KeepAlive keeps the form reachable at least until this point.
            GC.KeepAlive(this);
        }


        // save the current settings to the current file, or to a file the user names
        private void SaveFile(bool saveAs)
        {
            string filename = m_CurrentFile;
            // The dialog appears for Save As and for a configuration never saved; an empty result
            // ends the save with nothing written.
            if (saveAs || filename == "")
            {
                string Filter = "Atsc3Xpress Configuration Files (*.xa3;*.xml) |*.xa3;*.xml";
                Filter += "|All Types (*.*)|*.*";
                filename = m_ConfigFileDialog.Browse(Filter, false);
                if (filename == "")
                    return;
            }

            // The settings are read from the controls before writing, and this same object becomes
            // the new baseline.
            TModParams pars = GetCurrentModParams();
            try
            {
                new Atsc3XpressSerializer().WriteConfig(filename, pars.ToXmlParams(), typeof(ModulationParameters));
            }
            catch (Exception ex)
            {
                // On a write error the file name and baseline stay unchanged, so CloseFile's save
                // loop asks again.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            m_CurrentFile = filename;
            UpdateTitle(filename);
            // After a successful write, ConfigHasChanged reports false until the next edit.
            m_RefConfig.op_Assign(pars);
        }


        // true when the settings differ from the ones last loaded or saved
        private bool ConfigHasChanged()
        {
            // Any difference that TModParams.Equals finds between the controls and the last
            // loaded, saved or default baseline counts as a change.
            return GetCurrentModParams().Equals(m_RefConfig) == false;
        }


        // all settings as the controls show them
        private TModParams GetCurrentModParams()
        {
            // Collects the ATSC 3.0 set with subframes and signaling, the output set and both
            // fading settings; this is what is saved and compared.
            TModParams pars = new TModParams();
            pars.Atsc3Params = GetCurrentAtsc3Settings();
            pars.OutputPars = GetOutputSettings();
            pars.ChanModParams0 = chModControl1.GetChanModSettings();
            pars.ChanModParams1 = chModControl2.GetChanModSettings();
            return pars;
        }


        // show the current file in the title and the tool bar
        private void UpdateTitle(string filename)
        {
            string name = (filename == "") ? "new" : Path.GetFileName(filename);
            // Unlicensed runs add " (Demo)" to the window title.
            Text = "Atsc3Xpress - " + name + (m_Licensed ? "" : " (Demo)");
            tsFilename.Text = filename;
        }


        // build a list of default parameters
        private void LoadDefaults()
        {
            TModParams defaultParams = new TModParams();

            // OutputPars is not replaced here, so the values the TModParams constructor gives it
            // are the defaults.
            defaultParams.Atsc3Params = new TAtsc3Pars();
            defaultParams.ChanModParams0 = new TChanModParams();
            defaultParams.ChanModParams1 = new TChanModParams();

            defaultParams.Atsc3Params.SetDefault();

            // Same licence fallback for the IQ format as in LoadFile.
            if (Atsc3Utils.Module1.IsIqLicensed() == false && defaultParams.OutputPars.IqFormat != tIqFormat.IQ_DISK_DATA_F32_CPX_COMPR &&
                defaultParams.OutputPars.IqFormat != tIqFormat.IQ_DISK_DATA_F64_CPX_COMPR)
            {
                    defaultParams.OutputPars.IqFormat = tIqFormat.IQ_DISK_DATA_F64_CPX_COMPR;
            }

            // Set before SetAtsc3Settings for the same reason as in LoadFile.
            m_IsUsingMimo = defaultParams.Atsc3Params.IsUsingMimo();
            SetAtsc3Settings(defaultParams.Atsc3Params);

            // flag to prevent feedback generated by checkbox update
            m_PreventRecursion = true;
            subframeParams1.SetSubframeConfig(defaultParams.Atsc3Params.m_Subframes);
            m_PreventRecursion = false;

            signalingInfo = defaultParams.Atsc3Params.m_Signaling;
            cbLmtGeneration.SetSelection(defaultParams.Atsc3Params.m_Signaling.m_Lmt.m_GenerationMode);
            chbKoreanMode.Checked = defaultParams.Atsc3Params.m_Signaling.m_Lmt.m_KoreanMode;

            // MIMO or SISO
            chModControl1.EnableMimoChanMod(m_IsUsingMimo);

            // the channel fading config
            chModControl1.SetChanModSettings(0, defaultParams.ChanModParams0);

            // the channel 2 fading config
            chModControl2.EnableMimoChanMod(m_IsUsingMimo);

            // the channel 2 fading config
            chModControl2.SetChanModSettings(1, defaultParams.ChanModParams1);

            // set up the multipath per-channel disables
            if (m_IsUsingMimo == true)
            {
                // Same channel 2 multipath rule as in LoadFile: enabled only when channel 1 has
                // XPD off.
                byte polarModel = (byte)(chModControl1.IsXpdEnabled() == true ? 0 : 1);
                chModControl2.EnableMultiPathChanMod(polarModel != 0);
            }

            // Output settings are applied here after the fading controls, in a different order
            // from LoadFile.
            SetOutputSettings(defaultParams.OutputPars);

            UpdateMimoOutputControls(defaultParams.OutputPars);
            
            // check the new setup
            ValidateSettings(defaultParams.Atsc3Params, defaultParams.OutputPars);

            // The defaults become the baseline, so a freshly reset form reports no changes.
            m_RefConfig.op_Assign(defaultParams);

            GC.KeepAlive(this);
        }

        // If the ATSC 3 signal generation is running,
        // then this function is used to stop the generation
        static public void StopAtsc3Generation()
        {
            // A handshake over two named semaphores: it drains stale counts from both, releases
            // one request, then waits up to 2 s for the confirmation.
            try
            {
                // cancel the operation (note: the semaphore wait values must match the atsc3gen module)
                // Both handles are disposed when the try block is left, also on an exception.
                using Semaphore semaphoreReq = Semaphore.OpenExisting("A3CancelGenReq");

                // Each 1 ms wait that succeeds takes one leftover count, and the loop ends at the
                // first wait that times out, leaving both counts at zero.
                while (semaphoreReq.WaitOne(1, false) == true)
                {
                }

                using Semaphore semaphoreConf = Semaphore.OpenExisting("A3CancelGenConf");

                while (semaphoreConf.WaitOne(1, false) == true)
                {
                }

                semaphoreReq.Release(1);
                // A timeout only writes a console message; the method returns either way.
                if (semaphoreConf.WaitOne(2000) == false)
                {
                    Console.WriteLine("Failed to cancel ATSC 3.0 signal generation");
                }
            }
            catch (Exception)
            {
                // If either semaphore does not exist, OpenExisting throws and the same message is
                // written; no exception reaches the caller.
                Console.WriteLine("Failed to cancel ATSC 3.0 signal generation");
            }
  
        }



        private TAtsc3Pars GetCurrentAtsc3Settings()
        {
            TAtsc3Pars pars = GetAtsc3Settings();

            // Subframes come from the grid, since GetAtsc3Settings does not read them.
            pars.m_Subframes = subframeParams1.GetSubframeConfig();
            pars.m_Signaling = signalingInfo;
            object data = null;
            cbLmtGeneration.GetSelection(ref data);
            // The LMT mode and Korean flag are written into the signaling after it is assigned, so
            // they reflect the controls at the time of the call.
            pars.m_Signaling.m_Lmt.m_GenerationMode = (tLmtGenMode)data;
            pars.m_Signaling.m_Lmt.m_KoreanMode = chbKoreanMode.Checked;

            // The manual PLP list is taken from the grid only in manual mode; in any other mode
            // the list already in the signaling is left as it is.
            if (pars.m_Signaling.m_Lmt.m_GenerationMode == tLmtGenMode.LMT_GENMODE_MANUAL)
            {
                pars.m_Signaling.m_Lmt.m_Plps = subframeParams1.GetSubframeLmtPars();
            }

            return pars;
        }

    }
}
