using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Backend.Tests
{
    /// <summary>
    /// A user at the screen (under Xvfb): while it lives, each message box that the code shows on this
    /// thread is read (its text kept in Texts) and answered with its first button. In a save dialog it
    /// types SaveAs and presses Save ("" presses Cancel). A form with a Close button is closed with it once
    /// the form shows CloseWhenShown; after a minute it is closed anyway so that a test that goes wrong
    /// ends, but Closed then stays false. Create it on the test's thread before the call that may show a
    /// window; the window's own modal loop runs the timer. Windows of other threads are left alone.
    /// </summary>
    public sealed class DialogAnswerer : IDisposable
    {
        readonly Timer timer = new Timer { Interval = 100 };
        int ticks;
        public readonly List<string> Texts = new List<string>();
        public string SaveAs, CloseWhenShown;

        /// <summary>The title of the form closed with its Close button.</summary>
        public string Title;

        /// <summary>True when the form showed CloseWhenShown and the user's Close closed it.</summary>
        public bool Closed;

        public DialogAnswerer()
        {
            timer.Tick += Look;
            timer.Start();
        }

        void Look(object sender, EventArgs e)
        {
            // Boxes and dialogs first: a form is closed only when none is open over it.
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !f.InvokeRequired)
                .OrderBy(f => f.GetType().Name != "MessageBoxForm" && f.GetType().Name != "DialogForm").ToList())
            {
                List<Button> buttons = Controls(form).OfType<Button>().ToList();
                if (form.GetType().Name == "MessageBoxForm")
                {
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    Texts.Add(text == null ? form.Text : (string)text.GetValue(form));
                    buttons.First().PerformClick();
                    return;
                }
                if (form.GetType().Name == "DialogForm" && SaveAs != null)
                {
                    if (SaveAs != "")
                        Controls(form).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = SaveAs;
                    buttons.First(b => b.Text.Replace("&", "") == (SaveAs == "" ? "Cancel" : "Save")).PerformClick();
                    return;
                }
                Button close = buttons.FirstOrDefault(b => b.Text == "&Close");
                if (CloseWhenShown != null && close != null && Title == null)
                {
                    bool shown = Controls(form).Any(c => c.Visible && c.Text == CloseWhenShown);
                    if (!shown && ++ticks < 600) continue;
                    Title = form.Text;
                    close.PerformClick();
                    Closed = shown && form.IsDisposed;
                    return;
                }
            }
        }

        static IEnumerable<Control> Controls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control child in Controls(c))
                    yield return child;
            }
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
