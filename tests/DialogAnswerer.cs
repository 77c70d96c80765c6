using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace Backend.Tests
{
    /// <summary>
    /// A user at the screen (under Xvfb): while it lives, each message box that the code shows on this
    /// thread is read (its text kept in Texts) and answered with its first button. Create it on the test's
    /// thread before the call that may show a box; the box's own modal loop runs the timer. Boxes of other
    /// threads are left alone.
    /// </summary>
    public sealed class DialogAnswerer : IDisposable
    {
        readonly Timer timer = new Timer { Interval = 100 };
        public readonly List<string> Texts = new List<string>();

        public DialogAnswerer()
        {
            timer.Tick += Look;
            timer.Start();
        }

        void Look(object sender, EventArgs e)
        {
            foreach (Form form in Application.OpenForms)
            {
                if (form.GetType().Name != "MessageBoxForm" || !form.Visible || form.InvokeRequired) continue;
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                Texts.Add(text == null ? form.Text : (string)text.GetValue(form));
                foreach (Control c in form.Controls)
                    if (c is Button)
                    {
                        ((Button)c).PerformClick();
                        return;
                    }
            }
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
