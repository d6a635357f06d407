/*
 * Static helpers that talk to the client web service over HTTP. They report program start and
 * close, fetch the download address of the newest version, and upload test results that have not
 * been sent yet. Each call swallows every exception, so network or parse failures never reach the
 * caller; Upgrade then returns an empty string. The device fields (UUID, OS type and version,
 * device type, app version) are built the same way in OperationRecord and UpTranscripts.
 */
using IELTS.DataAccess;
using IELTS.DataAccess.BLL;
using IELTS.DataAccess.Domain;
using System;
using System.Net;
using System.Text;

namespace IELTS.UI
{
    public class Sys
    {
        /// <summary>
        /// Endpoint that receives the start and close reports sent by OperationRecord.
        /// </summary>
        private static string clientInfo = "http://client.api.example/AppClient/clientInfo";

        //获取升级地址
        private static string upgrade = "http://client.api.example/AppClient/upgrade";

        //上传成绩
        private static string clientTranscripts = "http://client.api.example/AppClient/clientTranscripts";

        /// <summary>
        /// 记录启动和关闭程序
        /// </summary>
        /// <param name="isStart"></param>
        public static void OperationRecord(bool isStart)
        {
            // Any failure is dropped without notice, so a report that can't be sent never stops
            // start-up or shutdown.
            try
            {
                var url = clientInfo;
                var parameter = new StringBuilder();
                // The parameters are built as a form-style body of key=value pairs joined by '&',
                // and the values are added without URL encoding.
                parameter.AppendFormat("UUID={0}", Windows.PrimaryKeyValue());
                parameter.AppendFormat("&OSType={0}", "Windows");
                parameter.AppendFormat("&OSVersion={0}", Windows.GetOSVision());
                parameter.AppendFormat("&deviceType={0}", "Windows");
                parameter.AppendFormat("&appVersion={0}", Windows.GetSystemVersion().ToString());
                // The action code is 1 for start and 2 for close.
                parameter.AppendFormat("&action={0}", isStart ? 1 : 2);

                // The response is ignored, so the caller can't tell whether the report arrived.
                Helper.GetHttpPostResponse(url, parameter.ToString());
            }
            catch
            {
            }
        }

        /// <summary>
        /// 获取最新版本升级地址
        /// </summary>
        /// <returns></returns>
        public static string Upgrade()
        {
            try
            {
                var url = upgrade;
                var parameter = new StringBuilder();
                parameter.Append("type=" + "windows");
                parameter.Append("&name=" + "IELTS模考软件");
                parameter.Append("&version=" + Windows.GetSystemVersion().ToString());
                using (WebClient client = new WebClient())
                {
                    // Sends a GET request with the parameters as the query string and reads the
                    // whole reply as text.
                    string respString = client.DownloadString(string.Format(url + "?{0}", parameter.ToString()));

                    // The url value is cut out by searching the text, not by parsing JSON. For
                    // example, {"code":0,"url":"files\/setup.exe","msg":""} gives
                    // "url":"files\/setup.exe", then the key prefix is removed and the backslashes
                    // are taken out, leaving files/setup.exe.
                    var jurlindex = respString.IndexOf("\"url\"");
                    // If "url" is missing, an empty string is returned. If no "," follows the
                    // value, IndexOf returns -1, Substring throws, and the catch also returns an
                    // empty string.
                    if (jurlindex > 0)
                    {
                        var purl = respString.Substring(jurlindex);

                        var jindex = purl.IndexOf("\",");
                        return purl.Substring(0, jindex).Replace("\"url\":\"", "").Replace("\\", "");
                    }
                    return string.Empty;
                }
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 上传成绩
        /// </summary>
        public static void UpTranscripts()
        {
            try
            {
                var url = clientTranscripts;
                // The filter fragment keeps only the test records whose upload flag is 0, so
                // records already accepted are not sent again.
                var list = Singleton<TestBLL>.Instance.GetTestList(" and upload=0 ");
                foreach (var item in list)
                {
                    //获取试卷答题记录
                    var answers = Singleton<TestBLL>.Instance.GetTestReport(item.ID, item.Book, item.Test);

                    //组装上传参数
                    var parameter = new StringBuilder();
                    parameter.AppendFormat("UUID={0}", Windows.PrimaryKeyValue());
                    parameter.AppendFormat("&OSType={0}", "Windows");
                    parameter.AppendFormat("&OSVersion={0}", Windows.GetOSVision());
                    parameter.AppendFormat("&deviceType={0}", "Windows");
                    parameter.AppendFormat("&appVersion={0}", Windows.GetSystemVersion().ToString());

                    //计算听力和阅读分数
                    var listenCorrectNum = answers.FindAll(p => p.Right && p.Classify == "listening").Count;
                    var readingCorrectNum = answers.FindAll(p => p.Right && p.Classify == "reading").Count;
                    parameter.AppendFormat("&listeningScore={0}", Singleton<TestBLL>.Instance.ComputeListenAndReadScore(listenCorrectNum));
                    parameter.AppendFormat("&readingScore={0}", Singleton<TestBLL>.Instance.ComputeListenAndReadScore(readingCorrectNum));

                    var achievementList = new StringBuilder();
                    for (int i = 0; i < answers.Count; i++)
                    {
                        var sub = answers[i];
                        if (i == 0)
                        {
                            achievementList.AppendFormat("{0}", sub.ToString());
                        }
                        else
                        {
                            achievementList.AppendFormat(",{0}", sub.ToString());
                        }
                    }

                    parameter.AppendFormat("&achievementList=[{0}]", WebUtility.UrlEncode(achievementList.ToString()));
                    var result = Helper.GetHttpPostResponse(url, parameter.ToString());
                    // A record is marked as uploaded only when the reply contains "Success";
                    // otherwise it stays at 0 and is tried again on the next call. An exception on
                    // one record leaves the loop, so the records after it also wait for the next
                    // call.
                    if (result.Contains("Success"))
                    {
                        Singleton<TestBLL>.Instance.UpLoadStatus(item.ID);
                    }
                }
            }
            catch
            {
            }
        }
    }
}
