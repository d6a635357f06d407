/*
 * Shows a countdown as mm:ss. Start stores the remaining seconds, shows them at once and starts a
 * one-second timer. Each tick takes one second off and redraws the label, and the timer stops when
 * the count reaches zero.
 */
using System;
using System.Windows.Forms;

namespace IELTS.UI.Common
{
    public partial class ucTimer : UserControl
    {
        /// <summary>
        /// 剩余秒数
        /// </summary>
        private int Total;

        public ucTimer()
        {
            InitializeComponent();
        }

        public void Start(int total)
        {
            Total = total;
            lbTime.Text = GetTimes();
            timer.Start();
        }

        public void Stop()
        {
            timer.Stop();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // The count goes down before the label is redrawn, so the first tick after Start(90)
            // shows "01:29".
            Total--;
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<Label>(lb => lb.Text = GetTimes()), lbTime);
            }
            else
            {
                lbTime.Text = GetTimes();
            }
            if (Total == 0)
            {
                timer.Stop();
            }
        }

        private string GetTimes()
        {
            // Splits the seconds into whole minutes and the rest, each padded to two digits. For
            // example, 125 gives 2 minutes and 5 seconds, which shows as "02:05".
            int minutes = (int)Math.Floor(Total / 60d);
            return minutes.ToString().PadLeft(2, '0') + ":" + (Total - 60 * minutes).ToString().PadLeft(2, '0');
        }
    }
}
