using System;
using System.Security.Cryptography;
using System.Text;

namespace IELTS.UI
{
    /// <summary>
    /// 本机信息
    /// </summary>
    public class Windows
    {
        /// <summary>
        /// 本机客户端标识：由计算机名散列而成，每次启动都相同
        /// </summary>
        /// <returns></returns>
        public static string PrimaryKeyValue()
        {
            using (MD5 md5 = MD5.Create())
            {
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName))).ToString();
            }
        }

        /// <summary>
        /// 操作系统版本
        /// </summary>
        /// <returns></returns>
        public static string GetOSVision()
        {
            return Environment.OSVersion.VersionString;
        }

        /// <summary>
        /// 程序版本
        /// </summary>
        /// <returns></returns>
        public static Version GetSystemVersion()
        {
            return typeof(Windows).Assembly.GetName().Version;
        }
    }
}
