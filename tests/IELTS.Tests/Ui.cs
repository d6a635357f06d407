/*
 * Drives the main window from the test thread without real input. Start builds a fresh database
 * and shows frmMain; Pump and WaitFor run the message loop so timers, painting and posted work
 * happen; Click and Raise call the controls' protected event methods by reflection. Current and
 * Find locate what is shown, and Answer clicks through the FormDialog an action opens. Close
 * releases the shared ZPlay player before disposing the form.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using IELTS.SkinControl;
using IELTS.UI;
using IELTS.UI.Common;

namespace IELTS.Tests
{
    /// <summary>
    /// Drives the program's main window as a user would: clicks, typing and dialog answers.
    /// </summary>
    public static class Ui
    {
        public static frmMain Start()
        {
            // The database is reset before the form is built, so the form never sees an earlier
            // test's records.
            TestData.FreshExam();
            frmMain form = new frmMain();
            form.Show();
            Pump(300);
            return form;
        }

        public static void Pump(int ms)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // A do loop, so even Pump(0) handles pending messages once; the 5 ms sleep keeps it
            // from spinning.
            do
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
            while (watch.ElapsedMilliseconds < ms);
        }

        public static bool WaitFor(Func<bool> done, int ms = 5000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // The condition is checked before each 20 ms pump, so it can pass without pumping, and
            // a failing wait can run about 20 ms past the limit.
            while (!done())
            {
                if (watch.ElapsedMilliseconds > ms)
                {
                    return false;
                }
                Pump(20);
            }
            return true;
        }

        /// <summary>
        /// What the content panel shows: a page, or the part a page put in its place.
        /// </summary>
        public static Control Current(SkinForm form)
        {
            // PnlContainer is a private field of SkinForm, read by reflection; only its first
            // child counts.
            Panel content = (Panel)typeof(SkinForm).GetField("PnlContainer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            return content.Controls.Count > 0 ? content.Controls[0] : null;
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            // Searches all descendants; First throws when no control of that name and type exists.
            return root.Controls.Find(name, true).OfType<T>().First();
        }

        public static T Field<T>(object owner, string name)
        {
            // Field looks at public and private instance fields, Property only at non-public ones;
            // an unknown name gives a null member and throws.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        public static T Property<T>(object owner, string name)
        {
            return (T)owner.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner, null);
        }

        /// <summary>
        /// A left click: down, click, up, as the window system sends them.
        /// </summary>
        public static void Click(Control control)
        {
            // Events are raised by calling the handlers directly, so no focus, mouse position or
            // window on top is needed; coordinates are the control's middle.
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, control.Width / 2, control.Height / 2, 0);
            Raise(control, "OnMouseDown", e);
            Raise(control, "OnClick", EventArgs.Empty);
            Raise(control, "OnMouseClick", e);
            Raise(control, "OnMouseUp", e);
            // The pump lets work the handlers posted run before the caller checks state.
            Pump(50);
        }

        public static void Raise(Control control, string method, EventArgs e)
        {
            // The overload is chosen by the argument's type among MouseEventArgs, KeyEventArgs and
            // EventArgs; any other kind looks for the EventArgs overload.
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e is MouseEventArgs ? typeof(MouseEventArgs) : e is KeyEventArgs ? typeof(KeyEventArgs) : typeof(EventArgs) }, null).Invoke(control, new object[] { e });
        }

        /// <summary>
        /// Runs the action and answers the FormDialog it opens with the button of that text;
        /// returns the dialog's message, or null when none opened.
        /// </summary>
        public static string Answer(string button, Action action)
        {
            string message = null;
            // A Windows Forms timer ticks on the UI thread whenever messages are pumped, including
            // while action waits inside a dialog's message loop, so it can find and answer the
            // dialog before action returns.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                FormDialog dialog = Application.OpenForms.OfType<FormDialog>().FirstOrDefault(p => p.Visible);
                if (dialog != null)
                {
                    // Stopping first keeps a later tick from answering a second dialog; the
                    // message is every label's text joined by spaces.
                    timer.Stop();
                    message = string.Join(" ", dialog.Controls.OfType<Label>().Select(p => p.Text));
                    Click(dialog.Controls.OfType<SkinButton>().First(p => p.Text == button && p.Visible));
                }
            };
            timer.Start();
            action();
            // After action returns, 100 ms more are pumped for a dialog that opens late; with
            // none, message stays null.
            Pump(100);
            timer.Stop();
            timer.Dispose();
            return message;
        }

        public static void Close(frmMain form)
        {
            // Player callbacks are detached and the player closed before the form is disposed, so
            // the player no longer calls into its controls.
            IELTS.Audio.ZPlay.Instance.UnCallBackEvent();
            IELTS.Audio.ZPlay.Instance.Close();
            form.Dispose();
            Pump(50);
        }
    }
}
