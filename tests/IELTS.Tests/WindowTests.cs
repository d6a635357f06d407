/*
 * Drives the main window and a skinned form through their system buttons, checking window state,
 * width and button tips, and that a cancelled close leaves the skin form undisposed. The first
 * test closes its started form in finally; the second builds its own form and uses one bitmap for
 * all three button images.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IELTS.SkinControl;
using IELTS.UI;
using Xunit;

namespace IELTS.Tests
{
    public class WindowTests
    {
        /// <summary>
        /// Matches on the SYSTEM tag and the tip text; First throws if no button matches, so a
        /// changed tip fails the test here.
        /// </summary>
        private static SkinButton SystemButton(frmMain form, string tip)
        {
            return form.Controls.OfType<SkinButton>().First(p => "SYSTEM".Equals(p.Tag) && p.Tip == tip);
        }

        [Fact]
        public void MaximizeSwapsToRestoreAndBackAndMinimizeHides()
        {
            frmMain form = Ui.Start();
            try
            {
                SkinButton max = SystemButton(form, "最大化");
                Ui.Click(max);
                // Maximizing must also grow the form past its normal width of 1280.
                Assert.True(Ui.WaitFor(() => form.WindowState == FormWindowState.Maximized && form.Width > 1280));
                Ui.Pump(300);
                Assert.Equal("向下还原", max.Tip);
                Assert.Equal(form.Width, Ui.Current(form).Width);
                Ui.Click(max);
                // The same button, now showing its restore tip, brings the form back to exactly
                // 1280 wide.
                Assert.True(Ui.WaitFor(() => form.WindowState == FormWindowState.Normal && form.Width == 1280));
                Assert.Equal("最大化", max.Tip);
                Assert.Equal(1280, Ui.Current(form).Width);
                Ui.Click(SystemButton(form, "最小化"));
                Assert.True(Ui.WaitFor(() => form.WindowState == FormWindowState.Minimized));
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void SkinButtonsAreLaidOutOnceAndACancelledCloseKeepsTheShadow()
        {
            using (Bitmap image = new Bitmap(30, 30))
            using (SkinMain form = new SkinMain { CloceNormal = image, MaxNormal = image, MinNormal = image })
            {
                // Cancelling every close is what lets the test check that the skin form survives
                // Close.
                form.FormClosing += (s, e) => e.Cancel = true;
                form.Show();
                Ui.Pump(300);
                // Exactly three buttons after showing and pumping means layout did not add
                // duplicates.
                Assert.Equal(3, form.Controls.OfType<SkinButton>().Count());
                form.Close();
                Ui.Pump(300);
                Assert.False(Ui.Field<BaseForm>(form, "skin").IsDisposed);
            }
        }
    }
}
