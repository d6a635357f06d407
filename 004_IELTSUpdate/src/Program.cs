/*
 * Runs the upgrade window with the last command-line argument as the download address; any earlier
 * arguments are ignored.
 */
using System;
using System.Windows.Forms;

namespace IELTS.Update
{
    static class Program
    {
        /// <summary>
        /// 升级程序入口，参数为 "1  " + 下载地址
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmUpgrade(args[args.Length - 1]));
        }
    }
}
