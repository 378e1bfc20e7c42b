using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Atsc3Xpress.Tests
{
    // Answers the modal dialogs that code shows, the way a user would, from a Forms timer.
    static class ModalDialog
    {
        // Runs show; each dialog that comes up (other than owner) gets the next answer.
        public static void Answer(Form owner, Action show, params Action<Form>[] answers)
        {
            if (AnswerIfAsked(owner, show, answers) < answers.Length)
                throw new InvalidOperationException("Fewer dialogs were shown than expected");
        }

        // As Answer, but the dialogs may not come; returns how many came.
        public static int AnswerIfAsked(Form owner, Action show, params Action<Form>[] answers)
        {
            int next = 0;
            HashSet<Form> answered = new HashSet<Form>();
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != owner && f.Visible && !answered.Contains(f));
                if (dialog == null || next >= answers.Length)
                    return;
                answered.Add(dialog);
                answers[next++](dialog);
            };
            timer.Start();
            try
            {
                show();
            }
            finally
            {
                timer.Dispose();
            }
            return next;
        }

        public static Action<Form> Click(string button)
        {
            return f => All<Button>(f).First(b => b.Text.Replace("&", "") == button).PerformClick();
        }

        // Types a path into a file dialog and presses Open or Save.
        public static Action<Form> ChooseFile(string path)
        {
            return f =>
            {
                All<ComboBox>(f).First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                All<Button>(f).First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
            };
        }

        // Reads a dialog, then closes it.
        public static Action<Form> Read(Action<Form> read)
        {
            return f =>
            {
                read(f);
                f.Close();
            };
        }

        public static IEnumerable<T> All<T>(Control parent) where T : Control
        {
            foreach (Control control in parent.Controls)
            {
                if (control is T)
                    yield return (T)control;
                foreach (T child in All<T>(control))
                    yield return child;
            }
        }

        public static string Texts(Control parent)
        {
            return string.Join("\n", All<Control>(parent).Select(c => c.Text));
        }
    }
}
