/*
 * Wraps the program's main form for UI tests. Window reaches controls by name and toolbar items by
 * name, even inside drop-downs. It sets values and fires the events a user's focus changes would
 * fire. It also pumps the message loop until a condition holds. The constructor must run first: it
 * installs the synchronization context and parses the arguments before MainForm is built.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Atsc3Controls;

namespace Atsc3Xpress.Tests
{
    // The main window as the program starts it (command line parsed, form shown), driven as a
    // user drives it.
    class Window : IDisposable
    {
        public readonly MainForm Form;

        public Window(params string[] args)
        {
            // Worker progress and completion come back through the window's message queue.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            StartupParams.ParseStartUpParams(args);
            Form = new MainForm();
            Form.Show();
            // Processes the messages queued by Show, so the form is laid out and loaded before a
            // test touches it.
            Application.DoEvents();
        }

        public void Dispose()
        {
            // Closing may open a modal question; it is answered "No" so Close returns. A form that
            // is already closed is skipped.
            if (!Form.IsDisposed)
                ModalDialog.AnswerIfAsked(Form, Form.Close, ModalDialog.Click("No"));
            Form.Dispose();
        }

        public T Get<T>(string name) where T : Control
        {
            // Searches nested controls. Single throws when the name matches no control or more
            // than one.
            return (T)Form.Controls.Find(name, true).Single();
        }

        public ToolStripItem Item(string name)
        {
            // Looks at every ToolStrip on the form, including items nested in drop-downs; First
            // throws if no item has that name.
            return ModalDialog.All<ToolStrip>(Form).SelectMany(s => Items(s.Items)).First(i => i.Name == name);
        }

        /// <summary>
        /// Walks the tree depth first, yielding each item before its drop-down children.
        /// </summary>
        static System.Collections.Generic.IEnumerable<ToolStripItem> Items(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                yield return item;
                if (item is ToolStripDropDownItem)
                {
                    foreach (ToolStripItem child in Items(((ToolStripDropDownItem)item).DropDownItems))
                        yield return child;
                }
            }
        }

        public string Status
        {
            get { return Item("toolStripStatusLabel1").Text; }
        }

        public string Text(string name)
        {
            return Get<Control>(name).Text;
        }

        public object Selection(string combo)
        {
            object value = null;
            // The value comes back through the ref argument and stays null if nothing is set.
            Get<EvdariaComboBox>(combo).GetSelection(ref value);
            return value;
        }

        // Picks an entry of a drop-down list.
        public void Pick(string combo, int index)
        {
            // Sets the index on the combo box inside the control, so the change goes through that
            // inner control's own selection handling.
            Get<EvdariaComboBox>(combo).Controls.OfType<ComboBox>().Single().SelectedIndex = index;
        }

        // Types into a number box and leaves it.
        public void Type(string number, string text)
        {
            TextBox box = Get<EvdariaNumUpDown>(number).Controls.OfType<TextBox>().Single();
            box.Text = text;
            // Setting Text raises no Leave on its own, so the leave event is fired directly.
            Raise(box, "OnLeave");
        }

        // Types into a text box and leaves it.
        public void Enter(string textBox, string text)
        {
            TextBox box = Get<TextBox>(textBox);
            box.Text = text;
            // Fires validation as a focus change would, with a cancel argument that can be
            // checked.
            Raise(box, "OnValidating", new System.ComponentModel.CancelEventArgs());
        }

        public static void Raise(Control control, string onEvent, EventArgs args = null)
        {
            // Calls a protected On-method of Control by reflection, passing EventArgs.Empty when
            // no arguments are given.
            typeof(Control).GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { args ?? EventArgs.Empty });
        }

        public static void PumpUntil(Func<bool> done)
        {
            Stopwatch time = Stopwatch.StartNew();
            // Checks the condition, then gives queued messages and worker callbacks a turn every
            // 10 ms. Throws TimeoutException once 20 seconds have passed.
            while (!done())
            {
                if (time.ElapsedMilliseconds > 20000)
                    throw new TimeoutException();
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public bool Generating
        {
            // Reads the form's private backgroundWorker1 field by reflection; generation counts as
            // running while that worker is busy.
            get { return ((System.ComponentModel.BackgroundWorker)typeof(MainForm).GetField("backgroundWorker1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form)).IsBusy; }
        }
    }
}
