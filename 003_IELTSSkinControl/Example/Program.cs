using System;
using System.Windows.Forms;

namespace IELTS.SkinControl.Example
{
    static class Program
    {
        /// <summary>
        /// 皮肤控件库示例：SkinTextBox、SkinTabSlider、SkinPanel 与 GdiHelper
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmExample());
        }
    }
}
