/*
 * Event handlers and helpers for the main form. Most handlers read the current ATSC 3.0 and output
 * settings through GetCurrentAtsc3Settings and GetOutputSettings, re-check them with
 * ValidateSettings, and refresh the dependent controls. Changes to channel modulation, RF
 * frequency and RF level reach the running encoder only while m_GeneratorState is RfGen; in any
 * other state they just call UpdateStatus, which shows a busy warning whenever generation is not
 * idle. The shared flag m_PreventRecursion is raised around text set from code, so handlers that
 * check it return at once instead of re-entering. Generation runs on backgroundWorker1 and can be
 * cancelled from the menu or through the named semaphore "A3CancelGenReq", which is drained at
 * start and polled by CheckIqCancelRequest.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;
using Atsc3Controls;
using Atsc3Config;

namespace Atsc3Xpress
{
    public partial class MainForm : System.Windows.Forms.Form
	{
        #region Events
        // ************ EVENTS *******************
        private void OnFrameLengthChanged(object sender, ValueChangedEventArgs e)
        {
            // Decimal.ToInt32 drops any fraction, so 50.9 ms becomes 50 ms.
            var frameLengthMs = Decimal.ToInt32((Decimal)e.Value);
            // A value outside 50..5000 ms leaves e.Accepted as it is; it is not set to false here,
            // unlike in OnNumFramesChanged.
            if (frameLengthMs >= 50 && frameLengthMs <= 5000)
            {
                var settings = GetCurrentAtsc3Settings();
                // The frame length is stored in 5 ms units with integer division. For example, 250
                // ms gives 50, 52 ms gives 10, and the accepted range maps to 10..1000.
                settings.m_FrameLength = frameLengthMs / 5;
                ValidateSettings(settings, GetOutputSettings());
                e.Accepted = true;
            }
        }

        private void OnSubframeParamsChanged(object sender, EventArgs e)
        {
            // Returns at once while the form is setting control values from code, so a
            // programmatic update does not start a second round of validation.
            if (m_PreventRecursion) return;

            var a3Pars = GetCurrentAtsc3Settings();
            var oPars = GetOutputSettings();
            // The MIMO flag is cached before the control refresh below because
            // OnChanModParamsChanged reads it to decide whether channel 2's multipath settings may
            // be edited.
            m_IsUsingMimo = a3Pars.IsUsingMimo();
            ValidateSettings(a3Pars, oPars);
            EnableMimoControls(m_IsUsingMimo);
            UpdateMimoOutputControls(oPars);
            ShowCmTabs(Module1.IsCmLicensed());

            var hasTimeInfo = (a3Pars.m_TimeInfoFlag != tTimeInfoFlag.TIME_INFO_OFF);
            var usesStartTime = (a3Pars.m_TimeInfoMode != tTimeInfoMode.TIME_INFO_MODE_OFF);
            // Reset-on-wrap only has an effect when time info starts at a set time and its input
            // comes from a PCAP file, so the checkbox is enabled only in that case.
            chbResetTimeOnFileWrap.Enabled = hasTimeInfo && usesStartTime && UsesPcapFileInput(a3Pars);
            GC.KeepAlive(this);
        }

        private void OnSubframeChanged(object sender, ValueChangedEventArgs e)
        {
            if (m_PreventRecursion) return;

            var a3Pars = GetCurrentAtsc3Settings();
            var oPars = GetOutputSettings();
            // Passing -1 as the PLP index keeps the PLP that cbPlpInfo already has selected, and
            // the clamping in UpdateFrameInfo still applies to it.
            UpdateFrameInfo(a3Pars, oPars, (int)e.Value, -1);
            e.Accepted = true;
        }

        /// <summary>
        /// Lists the subframes and the PLPs of the chosen subframe and shows the frame figures of
        /// the last valid parameter set for them. An index of -1 keeps that choice as it is.
        /// </summary>
        private void UpdateFrameInfo(TAtsc3Pars a3Pars, TOutputPars oPars, int subframeIdx, int plpIdx)
        {
            // The same selection variable is reused for both combo boxes. A null selection means
            // nothing is chosen, and index 0 is then used.
            object selection = null;
            if (subframeIdx < 0)
            {
                cbSubframe.GetSelection(ref selection);
                subframeIdx = selection != null ? (int)selection : 0;
            }
            if (plpIdx < 0)
            {
                cbPlpInfo.GetSelection(ref selection);
                plpIdx = selection != null ? (int)selection : 0;
            }
            int numSubframes = a3Pars.m_Subframes.Count;
            // Clamps the index to the subframes present. For example, 5 with 3 subframes becomes
            // 2. With no subframes, Math.Min yields -1 and Math.Max lifts it back to 0, which is
            // why the next line guards on numSubframes before indexing.
            subframeIdx = Math.Max(0, Math.Min(subframeIdx, numSubframes - 1));
            List<TAtsc3PlpPars> plps = numSubframes > 0 ? a3Pars.m_Subframes[subframeIdx].m_Plps : new List<TAtsc3PlpPars>();
            // The PLP index is clamped the same way against the chosen subframe's PLPs, and it
            // ends up as 0 when that list is empty.
            plpIdx = Math.Max(0, Math.Min(plpIdx, plps.Count - 1));

            // The list values are zero-based indexes while the labels shown are 1-based, so
            // subframe index 0 appears as "1".
            object[] subframes = new object[numSubframes];
            string[] subframeLabels = new string[numSubframes];
            for (int i = 0; i < numSubframes; i++)
            {
                subframes[i] = i;
                subframeLabels[i] = (i + 1).ToString();
            }
            cbSubframe.SetNewList(subframes, subframeLabels, subframeIdx);
            object[] plpIdxs = new object[plps.Count];
            string[] plpLabels = new string[plps.Count];
            for (int i = 0; i < plps.Count; i++)
            {
                plpIdxs[i] = i;
                // PLPs are listed by their configured id rather than their position, while the
                // stored value remains the position in m_Plps.
                plpLabels[i] = plps[i].m_Id.ToString();
            }
            cbPlpInfo.SetNewList(plpIdxs, plpLabels, plpIdx);

            // m_FrameInfo holds the last computed frame figures, which may be null or hold fewer
            // subframes or PLPs than the current settings. Each missing level turns its text boxes
            // into "-".
            Dtapi.DtAtsc3ParamInfo info = m_FrameInfo;
            Dtapi.DtAtsc3SubframeInfo sfInfo = info != null && subframeIdx < info.m_Subframes.Count ? info.m_Subframes[subframeIdx] : null;
            Dtapi.DtAtsc3PlpInfo plpInfo = sfInfo != null && plpIdx < sfInfo.m_Plps.Count ? sfInfo.m_Plps[plpIdx] : null;
            // Converts the frame duration from milliseconds to seconds so the per-frame counts
            // below can be turned into per-second rates. plpInfo is non-null only when info is
            // non-null, so this zero fallback never reaches the divisions.
            double frameSeconds = info != null ? info.m_FrameDurationMs / 1000 : 0;
            const string cells = "###,###,##0";

            tbFrameDuration.Text = info != null ? info.m_FrameDurationMs.ToString("0.000") : "-";
            tbPreambleNumSymbols.Text = info != null ? info.m_PreambleNumSymbols.ToString() : "-";
            tbPreambleNumL1BCells.Text = info != null ? info.m_L1BasicCells.ToString(cells) : "-";
            tbPreambleNumL1DCells.Text = info != null ? info.m_L1DetailCells.ToString(cells) : "-";
            tbPreambleNumPlpCells.Text = info != null ? info.m_PreamblePlpCells.ToString(cells) : "-";
            tbPreambleNumCellsInFirstSymbol.Text = info != null ? info.m_PreambleCellsPerSymbol.ToString(cells) : "-";
            tbPreambleNumCellsInNextSymbol.Text = info != null ? info.m_PreambleCellsPerSymbol.ToString(cells) : "-";
            tbSubframeDuration.Text = sfInfo != null ? sfInfo.m_DurationMs.ToString("0.000") : "-";
            tbSubframeNumCellsInDataSym.Text = sfInfo != null ? sfInfo.m_CellsInDataSymbol.ToString(cells) : "-";
            tbSubframeNumCellsinSbsSym.Text = sfInfo != null ? sfInfo.m_CellsInSbs.ToString(cells) : "-";
            tbSubframeNumDataCells.Text = sfInfo != null ? sfInfo.m_NumDataCells.ToString(cells) : "-";
            tbSubframeNumDummyCells.Text = sfInfo != null ? sfInfo.m_NumDummyCells.ToString(cells) : "-";
            // The bitrate is the bits carried per frame divided by the frame time in seconds. The
            // FEC block rate below is computed the same way but shown with two decimals.
            tbPlpBitrate.Text = plpInfo != null ? (plpInfo.m_BitsPerFrame / frameSeconds).ToString(cells) : "-";
            tbPlpBbFramerate.Text = plpInfo != null ? (plpInfo.m_FecBlocksPerFrame / frameSeconds).ToString("0.00") : "-";
            tbPlpSize.Text = plpInfo != null ? plpInfo.m_NumCells.ToString(cells) : "-";
            tbPlpStart.Text = plpInfo != null ? plpInfo.m_StartCell.ToString(cells) : "-";
            tbPlpFecBlockSize.Text = plpInfo != null ? plpInfo.m_FecBlockSize.ToString(cells) : "-";
            tbPlpNumTiCells.Text = plpInfo != null ? plpInfo.m_NumTiCells.ToString(cells) : "-";
        }

        private void OnPlpInfoSelChanged(object sender, ValueChangedEventArgs e)
        {
            if (m_PreventRecursion) return;

            var a3Pars = GetCurrentAtsc3Settings();
            var oPars = GetOutputSettings();
      
            UpdateFrameInfo(a3Pars, oPars, -1, (int)e.Value);
            e.Accepted = true;
        }

        private unsafe void OnChanModParamsChanged(object sender, EventArgs e)
        {
            // With MIMO, channel 2's multipath settings are enabled only while channel 1 has XPD
            // switched off.
            if (m_IsUsingMimo)
            {
                var dontUseXpdParams = !chModControl1.IsXpdEnabled();
                chModControl2.EnableMultiPathChanMod(dontUseXpdParams);
            }
            // Outside RF generation, a parameter change is not passed to the encoder. It only
            // refreshes the status text.
            if (m_GeneratorState != GenState.RfGen)
            {
                UpdateStatus();
                return;
            }
            
            var chan1ModPars = chModControl1.GetChanModSettings();
            try
            {
                // The encoder pointer comes from Module1.CheckAtsc3XpressLicense. It is passed to
                // Module1.zm together with channel number 1 and channel 1's settings.
                var encoderPtr = (Atsc3Encode*)Module1.CheckAtsc3XpressLicense();
                Module1.zm(encoderPtr, 1, chan1ModPars);
            }
            catch (Exception)
            {
                // Any exception from the call above is swallowed here, and only the status text is
                // refreshed.
                UpdateStatus();
                return;
            }
        }

        private unsafe void OnChanModParamsCh2Changed(object sender, EventArgs e)
        {
            // Mirrors OnChanModParamsChanged for channel 2, but with no MIMO check.
            if (m_GeneratorState != GenState.RfGen)
            {
                UpdateStatus();
                return;
            }
            var chan2ModPars = chModControl2.GetChanModSettings();
            try
            {
                var encoderPtr = (Atsc3Encode*)Module1.CheckAtsc3XpressLicense();
                Module1.zm(encoderPtr, 2, chan2ModPars);
            }
            catch (Exception)
            {
                UpdateStatus();
                return;
            }
        }

        private void OnNewFileClick(object sender, EventArgs e)
        {
            // CloseFile gets whether the configuration has unsaved changes. When it returns false,
            // the defaults are not loaded and the current file name is kept.
            if (CloseFile(ConfigHasChanged()))
            {
                LoadDefaults();
                m_CurrentFile = "";
                UpdateTitle("");
            }
        }

        private void OnClearFileClick(object sender, EventArgs e)
        {
            // The confirmation is asked only when there is something to lose. Its default button
            // is No, so pressing Enter keeps the configuration.
            if (ConfigHasChanged())
            {
                var result = MessageBox.Show("Are you sure you want to clear current configuration?", "Confirm Clear",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (result == DialogResult.Yes)
                {
                    LoadDefaults();
                }
            }
            else
            {
                LoadDefaults();
            }
        }

        private void OnOpenFileClick(object sender, EventArgs e)
        {
            OpenFile();
        }

        private void OnSaveFileAsClick(object sender, EventArgs e)
        { 
            SaveFile(true);
        }

        private void OnSaveFileClick(object sender, EventArgs e)
        {
            SaveFile(false);
        }

        private void OnCloseFileClick(object sender, EventArgs e)
        {
            if (CloseFile(ConfigHasChanged()))
            {
                LoadDefaults();
                m_CurrentFile = "";
                UpdateTitle("");
            }
        }

        private void OnIqGenerateClick(object sender, EventArgs e)
        {
            var oPars = GetOutputSettings();
            switch (oPars.IqFormat)
            {
                case tIqFormat.IQ_DISK_DATA_F32_CPX_COMPR:
                case tIqFormat.IQ_DISK_DATA_F64_CPX_COMPR:
                    // The disk formats show a percentage progress bar and hide the elapsed-time
                    // box, while the other outputs do the opposite.
                    m_GeneratorState = GenState.IqGen;

                    tsProgressBarIq.Value = 0;
                    tlProgress.Visible = true;
                    tlProgress.Text = "0%";
                    tsProgressBarIq.Visible = true;

                    m_StartTime = DateTime.Now;
                    tbTotTime.Text = "00:00:00";
                    lbTotTime.Visible = false;
                    tbTotTime.Visible = false;                    
                    break;
                case tIqFormat.IQ_OUTPUT_RF:
                case tIqFormat.IQ_OUTPUT_ASI_188:
                default:
                    // An unlisted format falls into this branch but leaves m_GeneratorState as it
                    // was. Only the hardware outputs (RF and ASI) switch the state to RfGen.
                    if (oPars.IqFormat == tIqFormat.IQ_OUTPUT_RF || oPars.IqFormat == tIqFormat.IQ_OUTPUT_ASI_188)
                    {
                        m_GeneratorState = GenState.RfGen;
                    }

                    tlProgress.Visible = false;
                    tlProgress.Text = "0%";                    
                    tsProgressBarIq.Visible = false;

                    m_StartTime = DateTime.Now;
                    tbTotTime.Text = "00:00:00";
                    lbTotTime.Visible = true;
                    tbTotTime.Visible = true;
                    break;
            }

            // Generate is disabled and Cancel enabled before the worker starts, so a second start
            // cannot be requested while this run is busy.
            tsButtonGenerate.Enabled = false;
            tsMenuItemGenIq.Enabled = false;
            tsButtonCancelIq.Enabled = true;
            tsMenuItemCancelIq.Enabled = true;

            backgroundWorker1.RunWorkerAsync();

            // Drain any pending cancel requests
            try
            {
                // Each WaitOne(1) that succeeds takes one count from the named semaphore. The loop
                // ends once none is left, so cancel requests queued earlier do not stop the new
                // run. OpenExisting throws when no such semaphore exists, and the empty catch
                // ignores that.
                using var cancelSemaphore = System.Threading.Semaphore.OpenExisting("A3CancelGenReq");
                while (cancelSemaphore.WaitOne(1))
                {
                }
            }
            catch (Exception)
            {
            }
        }

        private void OnIqCancelClick(object sender, EventArgs e)
        {
            // The flag is cleared before the cancel request so the worker does not restart the
            // modulator after it stops.
            m_RestartModulator = false;
            backgroundWorker1.CancelAsync();
        }

        private void CheckIqCancelRequest()
        {
            // Polling happens only while a generation is running, so a request signalled while
            // idle stays queued until the drain in OnIqGenerateClick removes it.
            if (m_GeneratorState != GenState.Idle)
            {
                try
                {
                    var cancelSemaphore = Semaphore.OpenExisting("A3CancelGenReq");
                    // A request consumes one semaphore count and is handled exactly like a click
                    // on Cancel.
                    if (cancelSemaphore.WaitOne(1))
                    {
                        m_RestartModulator = false;
                        backgroundWorker1.CancelAsync();
                    }
                    // The handle is closed on every path that reaches this line. If OpenExisting
                    // or WaitOne throws, the empty catch ignores it.
                    cancelSemaphore.Close();
                }
                catch (Exception)
                {
                }
            }
        }

        private void OnBrowseIqBaseClick(object sender, EventArgs e)
        {
            const string fileTypes = "Output file (*.iq) |*.iq" + "|All Types (*.*)|*.*";
            var inFileName = m_IqOutFileDialog.Browse(fileTypes, false);
            // An empty result from the dialog skips the update, and only the status is refreshed.
            if (inFileName != "")
            {
                tbBasename.BackColor = ControlBackGroundColor;
                // The chosen file is reduced to folder plus stem without any channel suffix. For
                // example, a chosen "test_Ch1.iq" in a folder gives that folder's "test".
                var basename = GetBasename(inFileName);
                m_CurBasename = basename;
                // The flag is set around the text assignment so that OnBasenameChanged, which
                // checks it, does not run its own validation.
                m_PreventRecursion = true;
                tbBasename.Text = basename;
                m_PreventRecursion = false;
                var pars = GetCurrentAtsc3Settings();
                var oPars = GetOutputSettings();
                ValidateSettings(pars, oPars);
            }
            UpdateStatus();
        }

        private void OnBasenameChanged(object sender, EventArgs e)
        {
            if (m_PreventRecursion) return;

            m_PreventRecursion = true;
            var curText = tbBasename.Text;

            // GetBasename returns "" for text it cannot use, such as a name without a folder part
            // or with no file stem. That case colours the box red and leaves m_CurBasename at its
            // last accepted value.
            if (GetBasename(curText) != "")
            {
                tbBasename.BackColor = ControlBackGroundColor;
                // m_CurBasename keeps the text exactly as typed, while the output settings receive
                // the reduced base name.
                m_CurBasename = curText;
                tbBasename.Text = curText;
                GetOutputSettings().Basename = GetBasename(curText);
            }
            else
            {
                // Change this control's background color to RED.
                tbBasename.BackColor = Color.Red;
            }
            // The flag is cleared before UpdateStatus, so later edits are handled again.
            m_PreventRecursion = false;
            UpdateStatus();
        }

        private void OnBasenameValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // When focus leaves the box, it is reset to the last accepted name in reduced form.
            // Because invalid text never reaches m_CurBasename, leaving the box undoes an invalid
            // entry. e.Cancel is never set, so focus is always allowed to move.
            var baseName = GetBasename(m_CurBasename);
            m_CurBasename = baseName;
            m_PreventRecursion = true;
            tbBasename.Text = baseName;
            m_PreventRecursion = false;
            tbBasename.BackColor = ControlBackGroundColor;
            UpdateStatus();
        }

        private void OnTestPointsChanged(object sender, EventArgs e)
        {
            // Raising the flag during validation keeps any handler that also checks it from
            // running a nested ValidateSettings.
            if (!m_PreventRecursion)
            {
                m_PreventRecursion = true;
                var pars = GetCurrentAtsc3Settings();
                ValidateSettings(pars, GetOutputSettings());
                m_PreventRecursion = false;
            }
        }
        
        private void OnLmtGenModeChanged(object sender, ValueChangedEventArgs e)
        {
            UpdateStatus();
            e.Accepted = true;
        }

        private void OnAppendFileChanged(object sender, ValueChangedEventArgs e)
        {
            e.Accepted = true;
        }

        private void OnNumFramesChanged(object sender, ValueChangedEventArgs e)
        {
            const int lowLimit = 1;
            const int highLimit = 1000000;
            var value = (decimal)e.Value;
            // Accepts 1..1,000,000 frames. Only then are the frame count stored, the predicted
            // duration and file size recomputed, and the status refreshed.
            if (value >= lowLimit && value <= highLimit)
            {
                var oPars = GetOutputSettings();
                oPars.NumFrames = Decimal.ToInt32(value);
                UpdateOutputSize(oPars);
                e.Accepted = true;
                UpdateStatus();
            }
            else
            {
                e.Accepted = false;
            }
        }
        
        private void OnRmsSamplesChanged(object sender, ValueChangedEventArgs e)
        {
            // The 1..65535 range only decides acceptance; the value is not stored by this handler.
            const int maxRmsSamples = 65535;
            const int minRmsSamples = 1;
            var value = (decimal) e.Value;
            if (value >= minRmsSamples && value <= maxRmsSamples)
            {
                e.Accepted = true;
            }
            else
            {
                e.Accepted = false;
            }
            // Runs whether or not the value was accepted.
            UpdateStatus();
        }

        // The output type decides between the file controls and the hardware controls.
        private void OnIqFormatChanged(object sender, ValueChangedEventArgs e)
        {
            var oPars = GetOutputSettings();
            oPars.IqFormat = (tIqFormat)e.Value;
            // The port is built from the stored output serial and port, and IsHwOut picks which
            // control group is shown.
            UpdateOutpDvcControls(oPars.IsHwOut, new PortId(oPars.OutpSerial, oPars.OutpPort));
            UpdateMimoOutputControls(oPars);
            e.Accepted = true;
            ValidateSettings(GetCurrentAtsc3Settings(), oPars);
            UpdateStatus();
        }

        // Shows the hardware controls (adapter, frequency, level) or the file controls; the RF
        // settings apply only to an adapter that is present.
        private void UpdateOutpDvcControls(bool hwOut, PortId port)
        {
            // Each listed control is set to exactly hwOut or its opposite, so the hardware group
            // and the file group are never visible together.
            foreach (Control control in new Control[] { lblOutpSelect, cbOutpSelect, btOutpInfo, lblChannel, nudOutpRfChannel, lblMHz, lblLevel, nudOutpRfLevel, lbldBm })
                control.Visible = hwOut;
            foreach (Control control in new Control[] { lblBasename, tbBasename, btBrowse, lblNumFr, nudNumFrames, chbAppendFile, lbOutSize, lblRmsSamples, nudRmsSamples, lbTestPoints, tbTestPoints })
                control.Visible = !hwOut;

            // The RF channel and level inputs are enabled only when a device with the port's
            // serial is found. The visibility switch above does not depend on this check.
            bool present = Dtapi.DtDeviceDesc.Find(port.Serial) != null;
            nudOutpRfChannel.Enabled = present;
            nudOutpRfLevel.Enabled = present;
        }

        private void OnOutpSelChanged(object sender, ValueChangedEventArgs e)
        {
            var port = (PortId)e.Value;
            // hwOut is taken from the sending control's current visibility rather than from the
            // output settings.
            var cntr = (Control)(sender);
            UpdateOutpDvcControls(cntr.Visible, port);
            e.Accepted = true;
            var oPars = GetOutputSettings();
            oPars.OutpSerial = port.Serial;
            oPars.OutpPort = port.Port;
            var a3Pars = GetCurrentAtsc3Settings();
            ValidateSettings(a3Pars, oPars);
            UpdateStatus();
        }

        private void OnOutpSelCh2Changed(object sender, ValueChangedEventArgs e)
        {
            var port = (PortId)e.Value;
            var cntr = (Control)(sender);
            UpdateOutpDvcControls(cntr.Visible, port);
            e.Accepted = true;
            var oPars = GetOutputSettings();
            oPars.OutpSerialChan2 = port.Serial;
            oPars.OutpPortChan2 = port.Port;
            var a3Pars = GetCurrentAtsc3Settings();
            ValidateSettings(a3Pars, oPars);
            UpdateStatus();
        }

        private unsafe void OnOutpRfChannelChanged(object sender, ValueChangedEventArgs e)
        {
            // Only the minimum and maximum returned by GetParams are used here; the other values
            // are read into placeholders.
            int decPlaces = 0;
            bool hexAllowed = false;
            decimal rfFreqStep = 0, minVal = 0, maxVal = 0, unused = 0;
            nudOutpRfChannel.GetParams(ref unused, ref unused, ref hexAllowed, ref minVal, ref maxVal, ref rfFreqStep, ref decPlaces);
         
            var channelId = (Decimal)e.Value;
            // Values outside the control's own limits are rejected, which leaves the channel
            // controls and the encoder unchanged.
            if (channelId < minVal || channelId > maxVal)
            {
                e.Accepted = false;
                return;
            }
            e.Accepted = true;

            // Both channel controls get the new frequency even when no generation is running, so
            // the stored settings stay in step with the selection.
            chModControl1.RfFreqMHz = (double)channelId;
            chModControl2.RfFreqMHz = (double)channelId;
            if (m_GeneratorState != GenState.RfGen)
            {
                UpdateStatus();
                return;
            }

            var chan1ModPars = chModControl1.GetChanModSettings();
            var chan2ModPars = chModControl2.GetChanModSettings();

            try
            {
                var encoderPtr = (Atsc3Encode*)Module1.CheckAtsc3XpressLicense();
                // The value is treated as MHz and scaled to Hz. For example, 473 becomes
                // 473,000,000. That value goes to Module1.zn, and each channel's settings then go
                // to Module1.zm with channel numbers 1 and 2.
                var freqInHz = channelId * 1000000;
                Module1.zn(encoderPtr, (double)freqInHz);
                Module1.zm(encoderPtr, 1, chan1ModPars);
                Module1.zm(encoderPtr, 2, chan2ModPars);
            }
            catch (Exception)
            {
                UpdateStatus();
                return;
            }
        }

        private unsafe void OnOutpRfLevelChanged(object sender, ValueChangedEventArgs e)
        {
            int decPlaces = 0;
            bool hexAllowed = false;
            decimal rfGenLevelStep = 0, minVal = 0, maxVal = 0, unused = 0;
            // Same range check as for the RF channel, but using this level control's limits.
            nudOutpRfLevel.GetParams(ref unused, ref unused, ref hexAllowed, ref minVal, ref maxVal, ref rfGenLevelStep, ref decPlaces);

            var level = (Decimal)e.Value;
            if (level < minVal || level > maxVal)
            {
                e.Accepted = false;
                return;
            }
            e.Accepted = true;

            // Outside RF generation, an accepted level is only kept in the control and is not sent
            // to the encoder.
            if (m_GeneratorState != GenState.RfGen)
            {
                UpdateStatus();
                return;
            }

            try
            {
                var encoderPtr = (Atsc3Encode*)Module1.CheckAtsc3XpressLicense();
                // The level is passed with channel number 1. OnOutpRfLevelCh2Changed passes
                // channel number 2 instead.
                Module1.zo(encoderPtr, 1, (double)level);
            }
            catch (Exception)
            {
                UpdateStatus();
                return;
            }
        }

        private unsafe void OnOutpRfLevelCh2Changed(object sender, ValueChangedEventArgs e)
        {
            int decPlaces = 0;
            bool hexAllowed = false;
            decimal rfGenLevelStep = 0, minVal = 0, maxVal = 0, unused = 0;
            // Reads the limits from the channel 2 level control, so each channel is checked
            // against its own range.
            nudOutpRfLevelCh2.GetParams(ref unused, ref unused, ref hexAllowed, ref minVal, ref maxVal, ref rfGenLevelStep, ref decPlaces);

            var level = (Decimal)e.Value;
            if (level < minVal || level > maxVal)
            {
                e.Accepted = false;
                return;
            }
            e.Accepted = true;

            if (m_GeneratorState != GenState.RfGen)
            {
                UpdateStatus();
                return;
            }

            try
            {
                var encoderPtr = (Atsc3Encode*)Module1.CheckAtsc3XpressLicense();
                Module1.zo(encoderPtr, 2, (double)level);
            }
            catch (Exception)
            {
                UpdateStatus();
                return;
            }
        }
        #endregion

        #region Helper Methods

        /// <summary>
        /// Turns a path into folder plus file stem, drops the extension, and cuts the name at the
        /// first channel or transmitter tag found. Any exception yields "", which callers treat as
        /// an invalid name.
        /// </summary>
        private string GetBasename(string file)
        {
            try
            {
                // A bare file name gives an empty directory and a root path gives null. Either
                // makes the indexing below throw, so the catch returns "".
                string directory = Path.GetDirectoryName(file);
                if (directory[directory.Length - 1] != Path.DirectorySeparatorChar)
                {
                    directory += Path.DirectorySeparatorChar;
                }
                string fileStem = Path.GetFileNameWithoutExtension(file);
                // A path ending in a separator or made only of an extension has no stem, and it is
                // rejected.
                if (fileStem == "")
                {
                    return "";
                }
                string basename = directory + fileStem;
                // The tags are tested in the order written, and the name is cut at the first
                // occurrence of the first tag that matches, dropping everything after it. For
                // example, "a_Sum_Ch2" is tested for _Ch2 before _Sum and becomes "a_Sum". The tag
                // search also covers the folder part.
                if (basename.Contains("_Ch0"))
                {
                    return basename.Substring(0, basename.IndexOf("_Ch0"));
                }
                if (basename.Contains("_Ch1"))
                {
                    return basename.Substring(0, basename.IndexOf("_Ch1"));
                }
                if (basename.Contains("_Ch2"))
                {
                    return basename.Substring(0, basename.IndexOf("_Ch2"));
                }
                if (basename.Contains("_Ch3"))
                {
                    return basename.Substring(0, basename.IndexOf("_Ch3"));
                }
                if (basename.Contains("_Ch4"))
                {
                    return basename.Substring(0, basename.IndexOf("_Ch4"));
                }
                if (basename.Contains("_Ch5"))
                {
                    return basename.Substring(0, basename.IndexOf("_Ch5"));
                }
                if (basename.Contains("_Ch6"))
                {
                    return basename.Substring(0, basename.IndexOf("_Ch6"));
                }
                if (basename.Contains("_Tx0"))
                {
                    return basename.Substring(0, basename.IndexOf("_Tx0"));
                }
                if (basename.Contains("_Tx1"))
                {
                    return basename.Substring(0, basename.IndexOf("_Tx1"));
                }
                if (basename.Contains("_Sum"))
                {
                    return basename.Substring(0, basename.IndexOf("_Sum"));
                }
                if (basename.Contains("_Both"))
                {
                    return basename.Substring(0, basename.IndexOf("_Both"));
                }
                return basename;
            }
            catch (Exception)
            {
                return "";
            }
        }

        private int GetBytesPerSample(tIqFormat iqOutFormat)
        {
            switch (iqOutFormat)
            {
                // A complex sample is two floats: 2*4 = 8 or 2*8 = 16 bytes.
                case tIqFormat.IQ_DISK_DATA_F32_CPX_COMPR: return sizeof(float) * 2;
                case tIqFormat.IQ_DISK_DATA_F64_CPX_COMPR: return sizeof(double) * 2;
                // Other formats, including hardware outputs, have no disk sample size, and -1
                // marks that.
                default: return -1;
            }
        }

        /// <summary>
        /// Joins the numbers with ", ", so {1, 2, 3} becomes "1, 2, 3". Null and empty arrays both
        /// give "".
        /// </summary>
        private string SequenceToString(int[] seq)
        {
            string str = "";

            if (seq == null)
            {
                return str;
            }
            for (int i = 0; i < seq.Length; i++)
            {
                if (i == 0)
                {
                    str = seq[i].ToString();
                }
                else
                {
                    str = str + ", " + seq[i];
                }
            }
            return str;
        }

        /// <summary>
        /// Parses a comma-separated list of single integers. Null or empty text gives an empty
        /// array and true. A piece holding a two-number range or non-numeric text gives false, and
        /// seq then keeps its full length with only the entries parsed so far.
        /// </summary>
        private bool ParseSequence(string text, ref int[] seq)
        {
            if (text == null || text == "")
            {
                seq = new int[0];
                return true;
            }
            char[] charSeps = new char[1];
            charSeps[0] = ',';
            // Empty pieces are skipped below, so "1,,2" yields {1, 2}.
            string[] substrings = text.Split(charSeps);

            seq = new int[substrings.Length];
            int idx = 0;
            int low = 0, high = 0;

            for (int i = 0; i < substrings.Length; i++)
            {
                substrings[i] = substrings[i].Trim();
                if (substrings[i] != "" && substrings[i] != ",")
                {
                    // Each piece goes through ParseRange. Only a single number, where low equals
                    // high, is allowed, so "3 7" makes the whole list fail.
                    if (ParseRange(substrings[i], ref low, ref high))
                    {
                        if (low == high)
                        {
                            seq[idx] = low;
                            idx++;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            // The array was sized for one entry per piece, so it is trimmed to the entries
            // actually stored.
            Array.Resize(ref seq, idx);
            return true;
        }

        /// <summary>
        /// Reads one or two space-separated integers into min and max; a single number sets both.
        /// For example, "5" gives 5..5, "3 7" gives 3..7, and "3 7 9" or non-numeric text gives
        /// false.
        /// </summary>
        private bool ParseRange(string range, ref int min, ref int max)
        {
            if (range == null)
            {
                return false;
            }
            char[] charSeps = new char[1];
            charSeps[0] = ' ';
            // Splitting on spaces produces empty pieces for repeated spaces, and the loop skips
            // them.
            string[] substrings = range.Split(charSeps);
            string minStr = null;
            string maxStr = null;

            for (int i = 0; i < substrings.Length; i++)
            {
                if (substrings[i] != null && substrings[i] != "")
                {
                    if (minStr == null)
                    {
                        minStr = substrings[i].Trim();
                    }
                    else if (maxStr == null)
                    {
                        maxStr = substrings[i].Trim();
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            // With one token the range collapses to a single value. With no token, minStr stays
            // null and TryParse fails, so empty text returns false.
            if (maxStr == null)
            {
                maxStr = minStr;
            }
            if (!Int32.TryParse(minStr, out min) || !Int32.TryParse(maxStr, out max))
            {
                return false;
            }
            return true;
        }

        private void UpdateOutputSize(TOutputPars outPars)
        {
            // Builds a two-line label with the predicted run time and file size. When either
            // per-frame figure is zero, the label is blanked.
            string txt;
           
            // In order to avoid any overflow we are using doubles
            if (UsPerFrame != 0 && SamplesPerFrame != 0)
            {

                // Doubles hold the products so that large frame counts cannot overflow an integer
                // type.
                var timeInUs = (double)UsPerFrame * outPars.NumFrames;
                // Each threshold sits where rounding would spill into the next format, so a value
                // never shows as "1000 us" or "10.00 ms". For example, 250,000 us per frame times
                // 10 frames is 2,500,000 us, which falls in the below-9,999,995 tier and prints
                // "2.5 s; ".
                if (timeInUs < 995)      // 995 us == 1 ms
                {
                    txt = timeInUs.ToString("##0") + " us; ";
                }
                else if (timeInUs < 9995) // 9995 us == 10 ms
                {
                    var time = timeInUs / 1000;
                    txt = time.ToString("##0.0#") + " ms; ";
                }
                else if (timeInUs < 99995)  // 99995 us == 100 ms
                {
                    var time = timeInUs / 1000;
                    txt = time.ToString("##0.0") + " ms; ";
                }
                else if (timeInUs < 999995)  // 999995 us == 1000 ms
                {
                    var time = timeInUs / 1000;
                    txt = time.ToString("##0") + " ms; ";
                }
                else if (timeInUs < 9999995)  // 9999995 us == 10000 ms
                {
                    var time = timeInUs / (1000 * 1000);
                    txt = time.ToString("##0.0#") + " s; ";
                }
                else if (timeInUs < 99999995)  // 99999995 us == 100000 ms
                {
                    var time = timeInUs / (1000 * 1000);
                    txt = time.ToString("##0.0") + " s; ";
                }
                else
                {
                    var time = timeInUs / (1000 * 1000);
                    txt = time.ToString("###,##0") + " s; ";
                }
                txt += "\n";    // Line feed

                double kBytes;
                // Hardware outputs write no file, so the size is marked unknown for them.
                if (outPars.IsHwOut == false)
                {
                    var nBytesPerSample = (double)GetBytesPerSample(outPars.IqFormat);
                    var dTotalSamples = (double)SamplesPerFrame * outPars.NumFrames;
                    // Adding 0.5 rounds the kilobyte count. For example, 1,000,000 samples per
                    // frame at 8 bytes times 10 frames is 80,000,000 bytes, giving 78,125.5 kB,
                    // which shows below as "76.3 MByte; ".
                    kBytes = dTotalSamples * nBytesPerSample / 1024 + 0.5;
                }
                else
                {
                    kBytes = -1;
                }

                // A negative value, from hardware output or from the -1 bytes-per-sample result,
                // prints "Unknown size".
                if (kBytes >= 0)
                {
                    if (kBytes < 995)      // 995 == 1 kB
                    {
                        txt += kBytes.ToString("##0") + " KByte ";

                    }
                    else
                    {
                        var mBytes = kBytes / 1024;   // Should be !! not 1000 !!
                        // As with the time tiers, these limits stop rounding from printing "10.00"
                        // or "100.0" in the smaller format.
                        if (mBytes < 9.995)  // 9.995 MByte
                        {
                            txt += mBytes.ToString("0.00") + " MByte ";
                        }
                        else if (mBytes < 99.95) // 99.95 MB
                        {
                            txt += mBytes.ToString("#0.0") + " MByte; ";
                        }
                        else if (mBytes < 999.5) // 999.5 MB
                        {
                            txt += mBytes.ToString("##0") + " MByte ";
                        }
                        else
                        {
                            var gBytes = kBytes / (1024 * 1024);
                            if (gBytes < 9.995)  // 9.995 GByte
                            {
                                txt += gBytes.ToString("0.00") + " GByte ";
                            }
                            else if (gBytes < 99.95)  // 99.95 GByte
                            {
                                txt += gBytes.ToString("#0.0") + " GByte";
                            }
                            else if (gBytes < 999.5) // 999.5 GByte
                            {
                                txt += gBytes.ToString("##0.0") + " GByte";
                            }
                            else
                            {
                                txt += gBytes.ToString("###,##0") + " GByte";
                            }
                        }
                    }
                }
                else
                {
                    txt += "Unknown size";
                }
            }
            else
            {
                txt = "";
            }
            lbOutSize.Text = txt;
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // The save prompt is suppressed when m_ExitOnStop is set, even if the configuration
            // has changed.
            var dialogToSave = ConfigHasChanged() && m_ExitOnStop == false;
            if (CloseFile(dialogToSave))
            {
                m_CurrentFile = "";
                UpdateTitle("");

                timer1.Enabled = false;

                // The worker's completion and progress handlers are detached before the cancel
                // request, so neither runs while the form is being torn down.
                if (m_BackgroundThreadRunning)
                {
                    backgroundWorker1.WorkerReportsProgress = false;
                    backgroundWorker1.RunWorkerCompleted -= backgroundWorker1_RunWorkerCompleted;
                    backgroundWorker1.ProgressChanged -= backgroundWorker1_ProgressChanged;

                    m_RestartModulator = false;
                    backgroundWorker1.CancelAsync();
                    // Waits in 10 ms steps for at most 200 steps, about 2 seconds, for the worker
                    // to clear m_BackgroundThreadRunning. After that, closing goes ahead anyway.
                    int iCountDown = 0;
                    while (m_BackgroundThreadRunning)
                    {
                        Thread.Sleep(10);
                        iCountDown++;
                        if (iCountDown >= 200)
                        {
                            break;
                        }
                    }
                    Thread.Sleep(10);
                }
            }
            else
            {
                // When CloseFile refuses, the form stays open and the worker keeps running.
                e.Cancel = true;
            }
        }

        private void UpdateStatus()
        {
            // Only a running generation changes the status label, which then shows a bold red
            // warning. While idle, the label is left as it is.
            if (m_GeneratorState != GenState.Idle)
            {
                toolStripStatusLabel1.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = "Generation busy." + " Current parameter changes don't have any effect!";
                return;
            }
        }

        /// <summary>
        /// When both time info and a start time are in use, the start time must not be before
        /// 1970-01-01 and must be below 1970-01-01 plus 2^32 seconds. This means its seconds count
        /// fits an unsigned 32-bit value. A failure sets errStr and returns false; otherwise true
        /// is returned and errStr is untouched.
        /// </summary>
        private bool CheckTimeInfo(TAtsc3Pars a3Pars, ref string errStr)
        {
            var timeInfoInUse = (a3Pars.m_TimeInfoFlag != tTimeInfoFlag.TIME_INFO_OFF);
            var startTimeInUse = (a3Pars.m_TimeInfoMode != tTimeInfoMode.TIME_INFO_MODE_OFF);
            if (timeInfoInUse && startTimeInUse)
            {
                var startDate = new DateTime(1970, 1, 1);
                if (a3Pars.m_StartTime < startDate)
                {

                    errStr = "Specified start time in Time Info is not valid";
                    return false;
                }

                var endDate = new DateTime(1970, 1, 1);
                // Adding UInt32.MaxValue + 1 seconds gives the first instant whose seconds count
                // no longer fits 32 bits, so the comparison below uses >=.
                endDate = endDate.AddSeconds((double)UInt32.MaxValue + 1);
                if (a3Pars.m_StartTime >= endDate)
                {
                    errStr = "Specified start time in Time Info is not valid";
                    return false;
                }
            }
            return true;
        }


        #endregion
    }
}
