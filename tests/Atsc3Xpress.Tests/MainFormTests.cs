/*
 * Drives the main window end to end through a Window helper. Items are clicked through
 * PerformClick, drop-downs and number fields are set by name, and each modal dialog a click raises
 * (questions, file choosers, About) is answered by ModalDialog while the click runs. Each test
 * gets its own temporary folder, removed on dispose, and a cleared PLP-ID pool. Settings files are
 * written directly with the serializer, so opening them tests loading apart from saving. Tests
 * that generate wait, pumping, until Generating turns false, and then check status text, title,
 * enablement and shown values.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Atsc3Config;
using Atsc3Controls;
using Atsc3Serializer;
using LidorSystems.IntegralUI.Lists;
using Xunit;

namespace Atsc3Xpress.Tests
{
    public class MainFormTests : IDisposable
    {
        /// <summary>
        /// A GUID-named folder under the temp path keeps each test's files apart and lets Dispose
        /// delete it with everything in it.
        /// </summary>
        readonly string m_Dir = Path.Combine(Path.GetTempPath(), "atsc3xpress-" + Guid.NewGuid().ToString("N"));

        public MainFormTests()
        {
            Directory.CreateDirectory(m_Dir);
            EvdariaPlpNode.ClearPlpAdmin();
        }

        public void Dispose()
        {
            Directory.Delete(m_Dir, true);
        }

        string File(string name)
        {
            return Path.Combine(m_Dir, name);
        }

        string WriteSettings(string name, TModParams pars)
        {
            // Converts the settings to their XML parameter form and writes them as
            // ModulationParameters, the type the conversion test reads back.
            new Atsc3XpressSerializer().WriteConfig(File(name), pars.ToXmlParams(), typeof(ModulationParameters));
            return File(name);
        }

        static TModParams Settings(tIqFormat format, int frames)
        {
            TModParams pars = new TModParams();
            // Starts from the ATSC 3.0 defaults and changes only output fields. The output serial
            // comes from the first port the device scan returns, so the scan must return at least
            // one port.
            pars.Atsc3Params.SetDefault();
            pars.OutputPars.IqFormat = format;
            pars.OutputPars.NumFrames = frames;
            pars.OutputPars.Basename = "/tmp/atsc3";
            pars.OutputPars.OutpSerial = Dtapi.DtDeviceDesc.ScanOutputPorts()[0].m_Serial;
            pars.OutputPars.OutpPort = 1;
            return pars;
        }

        [Fact]
        public void StartsWithTheDefaultsAsADemo()
        {
            using (Window window = new Window())
            {
                // A new window validates its default settings at once; the title shows "new" in
                // place of a file name.
                Assert.Equal("Parameter set is valid", window.Status);
                Assert.Equal("Atsc3Xpress - new (Demo)", window.Form.Text);
                TabControl tabs = window.Get<TabControl>("tabControl1");
                Assert.Equal(new[] { "tabPageSubframeConfig" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Name));
                // Without the IQ licence the output is an IQ file, and only the two IQ-file types are offered.
                Assert.Equal(tIqFormat.IQ_DISK_DATA_F64_CPX_COMPR, window.Selection("cbIqFormat"));
                Assert.Equal(new[] { "IQ file (float32)", "IQ file (float64)" }, window.Get<EvdariaComboBox>("cbIqFormat").Controls.OfType<ComboBox>().Single().Items.Cast<string>());
                Assert.True(window.Item("tsButtonGenerate").Enabled);
                Assert.False(window.Item("tsButtonCancelIq").Enabled);
                Assert.Single(window.Get<SubframeParams>("subframeParams1").GetSubframeConfig());
            }
        }

        [Fact]
        public void NewCloseAndClearAskBeforeDroppingChanges()
        {
            using (Window window = new Window())
            {
                // Index 2 of the bandwidth drop-down is 8 MHz. The change makes New ask, and
                // answering Cancel keeps the edit; the returned count shows exactly one question.
                window.Pick("cbBandwidth", 2);
                int asked = ModalDialog.AnswerIfAsked(window.Form, () => window.Item("tsButtonNew").PerformClick(), ModalDialog.Click("Cancel"));
                Assert.Equal(1, asked);
                Assert.Equal(tBandwidth.B8MHZ, window.Selection("cbBandwidth"));

                // Answering No discards the edit, and New restores the 6 MHz default.
                ModalDialog.Answer(window.Form, () => window.Item("miNew").PerformClick(), ModalDialog.Click("No"));
                Assert.Equal(tBandwidth.B6MHZ, window.Selection("cbBandwidth"));

                window.Pick("cbBandwidth", 1);
                // Clear answered Yes also returns to the 6 MHz default.
                ModalDialog.Answer(window.Form, () => window.Item("tsButtonClear").PerformClick(), ModalDialog.Click("Yes"));
                Assert.Equal(tBandwidth.B6MHZ, window.Selection("cbBandwidth"));

                window.Pick("cbBandwidth", 1);
                // Close answered No leaves 6 MHz and the window still usable, and the settings
                // then count as unchanged.
                ModalDialog.Answer(window.Form, () => window.Item("tsButtonClose").PerformClick(), ModalDialog.Click("No"));
                Assert.Equal(tBandwidth.B6MHZ, window.Selection("cbBandwidth"));
                // Unchanged settings close without a question.
                Assert.Equal(0, ModalDialog.AnswerIfAsked(window.Form, () => window.Item("tsButtonClose").PerformClick(), ModalDialog.Click("No")));
            }
        }

        [Fact]
        public void AnOpenedFileIsShown()
        {
            string file = WriteSettings("full.xa3", SettingsFileTests.FullSettings());
            using (Window window = new Window())
            {
                // Open shows a file chooser; the chosen file then appears in the title by its name
                // only.
                ModalDialog.Answer(window.Form, () => window.Item("tsButtonOpen").PerformClick(), ModalDialog.ChooseFile(file));

                Assert.Equal("Atsc3Xpress - full.xa3 (Demo)", window.Form.Text);
                Assert.Equal(tBandwidth.B8MHZ, window.Selection("cbBandwidth"));
                // 4660 is 0x1234, and the BSID field is enabled as loaded, unlike in the defaults,
                // where it starts disabled.
                Assert.Equal(4660m, window.Get<EvdariaNumUpDown>("udL1DetailBsid").GetValue());
                Assert.True(window.Get<EvdariaNumUpDown>("udL1DetailBsid").Enabled);
                Assert.Equal(tIqFormat.IQ_DISK_DATA_F32_CPX_COMPR, window.Selection("cbIqFormat"));
                Assert.Equal("2024-05-06 07:08:09", window.Get<EvdariaTextBox>("tbStartDateTime").GetText());
                var subframes = window.Get<SubframeParams>("subframeParams1").GetSubframeConfig();
                Assert.Equal(2, subframes.Count);
                Assert.IsType<TPlpInIp>(subframes[1].m_Plps[1].PlpSource);
            }
        }

        [Fact]
        public void SavedSettingsOpenAgainAsTheyWere()
        {
            string file = File("saved.xa3");
            using (Window window = new Window())
            {
                // Setting L1 detail version index 1 enables the BSID field, so the typed 4660 is
                // kept and saved along with the 25 frames.
                window.Pick("cbL1DetailVersion", 1);
                window.Type("udL1DetailBsid", "4660");
                window.Type("nudNumFrames", "25");
                ModalDialog.Answer(window.Form, () => window.Item("tsButtonSave").PerformClick(), ModalDialog.ChooseFile(file));
                Assert.Equal("Atsc3Xpress - saved.xa3 (Demo)", window.Form.Text);

                // Saved: New asks nothing.
                Assert.Equal(0, ModalDialog.AnswerIfAsked(window.Form, () => window.Item("tsButtonNew").PerformClick(), ModalDialog.Click("No")));
                // New brought BSID back to its default of 0.
                Assert.Equal(0m, window.Get<EvdariaNumUpDown>("udL1DetailBsid").GetValue());

                ModalDialog.Answer(window.Form, () => window.Item("miOpen").PerformClick(), ModalDialog.ChooseFile(file));
                Assert.Equal(4660m, window.Get<EvdariaNumUpDown>("udL1DetailBsid").GetValue());
                Assert.Equal(25m, window.Get<EvdariaNumUpDown>("nudNumFrames").GetValue());

                string copy = File("copy.xa3");
                ModalDialog.Answer(window.Form, () => window.Item("tsMenuItemSaveAs").PerformClick(), ModalDialog.ChooseFile(copy));
                // Saving the reopened settings under another name writes the same text, so opening
                // and saving change nothing.
                Assert.Equal(System.IO.File.ReadAllText(file), System.IO.File.ReadAllText(copy));
            }
        }

        [Fact]
        public void FrameParametersAreCheckedAsTheyAreEdited()
        {
            using (Window window = new Window())
            {
                EvdariaNumUpDown bsid = window.Get<EvdariaNumUpDown>("udL1DetailBsid");
                // The field is disabled under the default L1 detail version, and version index 1
                // enables it.
                Assert.False(bsid.Enabled);
                window.Pick("cbL1DetailVersion", 1);
                Assert.True(bsid.Enabled);

                // 70000 is refused and leaves 0, while a hex entry is accepted: 0x1234 gives 4660.
                window.Type("udL1DetailBsid", "70000");
                Assert.Equal(0m, bsid.GetValue());
                window.Type("udL1DetailBsid", "0x1234");
                Assert.Equal(4660m, bsid.GetValue());
                // Back to time aligned, the frame length counts again.
                window.Pick("cbFrameMode", 1);
                window.Pick("cbFrameMode", 0);
                Assert.Equal("Parameter set is valid", window.Status);

                // An enhanced-layer PLP needs a core-layer PLP to name.
                SubframeParams grid = window.Get<SubframeParams>("subframeParams1");
                // The tree-list is found by type inside the grid. Its row
                // Nodes[0].Nodes[0].Nodes[0] is the first PLP of the first subframe, and toggling
                // column 6 puts it in the enhanced layer.
                TreeListViewNode plp = ModalDialog.All<MyTreeListView2>(grid).Single().Nodes[0].Nodes[0].Nodes[0];
                ((EvdariaConfigNode)plp).Toggle(6);
                // The error names the field and counts subframe and PLP from 1. It disables
                // Generate and shows "-" for the frame duration.
                Assert.Equal("Invalid Field \"Core PLP-ID\" of subframe 1, PLP 1", window.Status);
                Assert.False(window.Item("tsButtonGenerate").Enabled);
                Assert.Equal("-", window.Text("tbFrameDuration"));

                ((EvdariaConfigNode)plp).Toggle(6);
                // Toggling column 6 again undoes the change, and the set is valid again.
                Assert.Equal("Parameter set is valid", window.Status);
                Assert.True(window.Item("tsButtonGenerate").Enabled);
            }
        }

        [Fact]
        public void FrameInfoFollowsTheChosenSubframeAndPlp()
        {
            TModParams pars = SettingsFileTests.FullSettings();
            // Two edits to the full settings: time interleaving off for subframe 1's second PLP,
            // and size 1000 for subframe 2's second PLP, which the PLP info shows below.
            pars.Atsc3Params.m_Subframes[0].m_Plps[1].m_TiMode = tTiMode.NONE;
            pars.Atsc3Params.m_Subframes[1].m_Plps[1].m_PlpSize = 1000;
            string file = WriteSettings("info.xa3", pars);
            using (Window window = new Window())
            {
                ModalDialog.Answer(window.Form, () => window.Item("tsButtonOpen").PerformClick(), ModalDialog.ChooseFile(file));
                Assert.Equal("Parameter set is valid", window.Status);
                // The frame duration is shown with three decimals.
                Assert.Equal("1000.000", window.Text("tbFrameDuration"));
                string firstDuration = window.Text("tbSubframeDuration");

                // Choosing subframe index 1 changes the subframe duration and fills the PLP picker
                // with that subframe's PLP IDs, 2 and 3.
                window.Pick("cbSubframe", 1);
                Assert.NotEqual(firstDuration, window.Text("tbSubframeDuration"));
                Assert.Equal(new[] { "2", "3" }, window.Get<EvdariaComboBox>("cbPlpInfo").Controls.OfType<ComboBox>().Single().Items.Cast<string>());

                // Index 1 is PLP 3, whose size of 1000 shows with a group separator. PLP 2, the
                // first in the subframe, starts at 0 and has a different size.
                window.Pick("cbPlpInfo", 1);
                Assert.Equal("1,000", window.Text("tbPlpSize"));
                window.Pick("cbPlpInfo", 0);
                Assert.Equal("0", window.Text("tbPlpStart"));
                Assert.NotEqual("1,000", window.Text("tbPlpSize"));
            }
        }

        [Fact]
        public void GeneratingToAFileRunsToTheLastFrameOrUntilCancelled()
        {
            using (Window window = new Window())
            {
                // A chosen file's channel tag and extension are cut from the base name.
                window.Enter("tbBasename", File("run_Ch1.iq"));
                Assert.Equal(File("run"), window.Text("tbBasename"));
                // After 20 frames are requested and Generate is clicked, the progress bar shows,
                // Generate is disabled and cancelling is enabled until the run ends.
                window.Type("nudNumFrames", "20");
                window.Item("tsButtonGenerate").PerformClick();
                Assert.True(window.Generating);
                Assert.True(window.Item("tsProgressBarIq").Visible);
                Assert.False(window.Item("tsButtonGenerate").Enabled);
                Assert.True(window.Item("tsMenuItemCancelIq").Enabled);
                Window.PumpUntil(() => !window.Generating);

                // On completion the status gives the frame count and the base name. The bar rests
                // at 100 but is hidden, and the items swap back.
                Assert.Contains("20 of 20 frames", window.Status);
                Assert.Contains(File("run"), window.Status);
                Assert.Equal(100, ((ToolStripProgressBar)window.Item("tsProgressBarIq")).Value);
                Assert.False(window.Item("tsProgressBarIq").Visible);
                Assert.True(window.Item("tsButtonGenerate").Enabled);
                Assert.False(window.Item("tsMenuItemCancelIq").Enabled);

                // 100000 frames keeps the run going long enough to cancel once the bar has moved.
                // The menu item starts the run and the toolbar button cancels it, leaving the demo
                // prefix in the status but no full count.
                window.Type("nudNumFrames", "100000");
                window.Item("tsMenuItemGenIq").PerformClick();
                Window.PumpUntil(() => ((ToolStripProgressBar)window.Item("tsProgressBarIq")).Value > 0);
                window.Item("tsButtonCancelIq").PerformClick();
                Window.PumpUntil(() => !window.Generating);
                Assert.StartsWith("Demo: ", window.Status);
                Assert.DoesNotContain("100000 of 100000", window.Status);
            }
        }

        [Fact]
        public void AboutShowsTheDemoAndTheLicenceHint()
        {
            using (Window window = new Window())
            {
                string texts = null;
                // Collects the dialog's title and the text of every nested control into one
                // string, then Read closes the dialog so the click returns.
                ModalDialog.Answer(window.Form, () => window.Item("tsMenuItemAbout").PerformClick(), ModalDialog.Read(f => texts = f.Text + "\n" + ModalDialog.Texts(f)));
                Assert.Contains("About Atsc3Xpress", texts);
                Assert.Contains("(Demo)", texts);
                Assert.Contains("Use DtInfo to install appropriate licenses", texts);
                Assert.Contains("Version: 1.0.0 Build: 0", texts);
            }
        }

        [Fact]
        public void ClosingAsksForChangesAndStopsAGeneration()
        {
            using (Window window = new Window())
            {
                // A changed PAPR setting makes closing ask, and Cancel keeps the window open.
                window.Pick("cbPapr", 1);
                ModalDialog.Answer(window.Form, window.Form.Close, ModalDialog.Click("Cancel"));
                Assert.True(window.Form.Visible);

                window.Type("nudNumFrames", "100000");
                window.Item("tsButtonGenerate").PerformClick();
                // Closing during a long run and answering No disposes the form; the test then
                // pumps until the generation is seen to end.
                ModalDialog.Answer(window.Form, window.Form.Close, ModalDialog.Click("No"));
                Assert.True(window.Form.IsDisposed);
                Window.PumpUntil(() => !window.Generating);
            }
        }

        [Fact]
        public void CommandLineGeneratesFromAFile()
        {
            // -f: load, generate, and exit when done.
            string file = WriteSettings("run.xa3", Settings(tIqFormat.IQ_DISK_DATA_F32_CPX_COMPR, 10));
            // -f loads the file and generates, -nogui keeps the window hidden, and the form
            // disposes itself after the 10 frames.
            using (Window window = new Window("-f", file, "-nogui"))
            {
                Window.PumpUntil(() => window.Form.IsDisposed);
                Assert.False(window.Generating);
            }

            // -cfs: load, generate, stay; -nogui: no window.
            using (Window window = new Window("-cfs", file, "-nogui"))
            {
                // With -cfs the form stays alive but hidden after the run, and its status reports
                // all 10 frames with the demo prefix.
                Window.PumpUntil(() => !window.Generating);
                Assert.False(window.Form.Visible);
                Assert.False(window.Form.IsDisposed);
                Assert.StartsWith("Demo: 10 of 10 frames", window.Status);
            }
        }

        [Fact]
        public void StopEndsAGenerationStartedFromTheCommandLine()
        {
            string file = WriteSettings("long.xa3", Settings(tIqFormat.IQ_DISK_DATA_F64_CPX_COMPR, 100000));
            using (Window window = new Window("-cfs", file))
            {
                // Generation is already running once the window is built from -cfs.
                Assert.True(window.Generating);
                // As "-stop" does from another process, here from another thread.
                Task stop = Task.Run(() => MainForm.StopAtsc3Generation());
                // The wait ends only when the run has ended and the stop call on the pool thread
                // has returned.
                Window.PumpUntil(() => !window.Generating && stop.IsCompleted);
                Assert.StartsWith("Demo: ", window.Status);
                Assert.DoesNotContain("100000 of 100000", window.Status);
            }
        }

        [Fact]
        public void CommandLineConvertsToAndFromTheDriverXml()
        {
            TModParams pars = Settings(tIqFormat.IQ_DISK_DATA_F64_CPX_COMPR, 1);
            // The non-default values, L1 detail version 2 and a second subframe with 99 symbols,
            // give the checks something to find in the driver XML and after the way back.
            pars.Atsc3Params.m_L1DetailVersion = 2;
            pars.Atsc3Params.m_Subframes.Add(new TAtsc3SubframePars { m_NumOfdmSymbols = 99 });
            string file = WriteSettings("conv.xa3", pars);

            // The driver XML is written next to the source, conv.xa3 giving conv.dtapi.xml.
            // Converting it back writes conv.dtapi.xa3 in the same folder.
            MainForm.ConvertToDtapiXml(file);
            string xml = File("conv.dtapi.xml");
            Assert.Contains("m_NumOfdmSymbols=\"99\"", System.IO.File.ReadAllText(xml));
            MainForm.ConvertFromDtapiXml(xml);

            TModParams back = new TModParams();
            back.FromXmlParams((ModulationParameters)new Atsc3XpressSerializer().ReadConfig(File("conv.dtapi.xa3"), typeof(ModulationParameters)));
            // Only the ATSC 3.0 part is compared after the round trip.
            Assert.True(back.Atsc3Params.Equals(pars.Atsc3Params));
        }
    }
}
