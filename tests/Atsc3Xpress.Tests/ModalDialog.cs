using System;
using System.Linq;
using System.Windows.Forms;

namespace Atsc3Xpress.Tests
{
    // Runs code that shows a modal dialog of type T; once the dialog is up, reads it and closes it.
    static class ModalDialog
    {
        public static TResult Read<T, TResult>(Action show, Func<T, TResult> read) where T : Form
        {
            TResult result = default(TResult);
            bool seen = false;
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += (s, e) =>
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dialog == null)
                    return;
                timer.Stop();
                seen = true;
                result = read(dialog);
                dialog.Close();
            };
            timer.Start();
            show();
            timer.Dispose();
            if (!seen)
                throw new InvalidOperationException("No " + typeof(T).Name + " was shown");
            return result;
        }

        public static string Text(Control control, string name)
        {
            return control.Controls.Find(name, true).Single().Text;
        }
    }
}
