using System;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using IELTS.DataAccess.DAL;
using IELTS.DataAccess.Domain;
using IELTS.SkinControl;
using IELTS.UI;
using Xunit;

namespace IELTS.Tests
{
    public class ApiTests
    {
        private static readonly string Root = Path.GetFullPath(Path.Combine(Application.StartupPath, "..", "..", ".."));

        /// <summary>
        /// The client API stand-in on a free port with its own log folder. The program's requests go
        /// through it as through http_proxy, and so do those of the programs it starts (updater,
        /// explorer.exe and the installer, which also keep their logs there).
        /// </summary>
        private sealed class Server : IDisposable
        {
            private readonly Process process;
            private readonly IWebProxy proxy = WebRequest.DefaultWebProxy;
            /// <summary>
            /// saved[i] holds the value names[i] had before the constructor changed it, so Dispose
            /// can put each back; saved[2] is also the PATH that the new one extends.
            /// </summary>
            private readonly string[] names = { "http_proxy", "STUB_LOG_DIR", "PATH" }, saved;
            public readonly string LogDir = Path.Combine(Path.GetTempPath(), "ielts-api-" + Guid.NewGuid().ToString("N"));

            public Server(string latestVersion = "")
            {
                TcpListener free = new TcpListener(IPAddress.Loopback, 0);
                free.Start();
                int port = ((IPEndPoint)free.LocalEndpoint).Port;
                free.Stop();
                string stubs = Path.Combine(Root, "bin", "stubs");
                this.process = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" {1} \"{2}\" \"{3}\" \"{4}\"", Path.Combine(stubs, "ApiServer.exe"), port, this.LogDir, latestVersion, Path.Combine(stubs, "IELTSSetup.exe"))) { UseShellExecute = false, RedirectStandardOutput = true });
                // The condition counts a SocketException as not listening yet, so the proxy
                // settings below change only after a connection has succeeded, within 10000 ms.
                Assert.True(Ui.WaitFor(() => { try { new TcpClient("127.0.0.1", port).Close(); return true; } catch (SocketException) { return false; } }, 10000));
                this.saved = this.names.Select(Environment.GetEnvironmentVariable).ToArray();
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
                Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
                Environment.SetEnvironmentVariable("STUB_LOG_DIR", this.LogDir);
                // ':' is the Unix PATH separator, as under mono; names found in the stubs folder
                // win over the same names later in PATH.
                Environment.SetEnvironmentVariable("PATH", Path.Combine(Root, "stubs") + ":" + this.saved[2]);
            }

            /// <summary>
            /// The lines of a stand-in's log that hold the text.
            /// </summary>
            public string[] Lines(string text, string log = "api.log")
            {
                string file = Path.Combine(this.LogDir, log);
                // A log that does not exist yet gives an empty array, so counts taken before the
                // first request are 0.
                return File.Exists(file) ? File.ReadAllLines(file).Where(p => p.Contains(text)).ToArray() : new string[0];
            }

            public void Dispose()
            {
                this.process.Kill();
                WebRequest.DefaultWebProxy = this.proxy;
                for (int i = 0; i < this.names.Length; i++)
                {
                    Environment.SetEnvironmentVariable(this.names[i], this.saved[i]);
                }
                Directory.Delete(this.LogDir, true);
            }
        }

        /// <summary>
        /// Shows the main window and waits for its start requests: the start record and the upgrade
        /// question, whose answer comes back right after.
        /// </summary>
        private static frmMain Start(Server server)
        {
            // n is the count expected after this start, one more start record than now: on the
            // second start of a Server it is 2. The upgrade request count must reach the same n.
            int n = server.Lines("action=1").Length + 1;
            frmMain form = new frmMain();
            form.Show();
            Assert.True(Ui.WaitFor(() => server.Lines("action=1").Length == n && server.Lines("/AppClient/upgrade").Length == n));
            Ui.Pump(300);
            return form;
        }

        private static int Uploaded()
        {
            return Convert.ToInt32(SQLiteHelper.ExecuteScalar(SQLiteHelper.ExamConnection, "select count(1) from ielts_achievement where upload=1", null));
        }

        [Fact]
        public void StartPostsTheStartRecordWithTheSameUuidAndAsksNoUpgradeWithoutNewerVersion()
        {
            using (Server server = new Server())
            {
                for (int i = 0; i < 2; i++)
                {
                    TestData.FreshExam();
                    frmMain form = null;
                    try
                    {
                        // The null asserted here is what the name's "asks no upgrade" rests on;
                        // with a newer version the same call returns the question text.
                        Assert.Null(Ui.Answer("否", () => form = Start(server)));
                    }
                    finally
                    {
                        Ui.Close(form);
                    }
                }
                string[] starts = server.Lines("/AppClient/clientInfo");
                Assert.Equal(2, starts.Length);
                Assert.Matches("POST /AppClient/clientInfo UUID=[0-9a-f-]{36}&OSType=Windows&OSVersion=.+&deviceType=Windows&appVersion=1.0.0.0&action=1$", starts[0]);
                // Both runs, each after FreshExam and with a new window, must send the same UUID.
                Assert.Equal(Regex.Match(starts[0], "UUID=[^&]+").Value, Regex.Match(starts[1], "UUID=[^&]+").Value);
            }
        }

        [Fact]
        public void ClosingAsksCancelKeepsTheWindowAndOkPostsTheEndRecord()
        {
            using (Server server = new Server())
            {
                TestData.FreshExam();
                frmMain form = Start(server);
                try
                {
                    // The close button is the form's direct SkinButton with Tag "SYSTEM" and tip
                    // 关闭.
                    SkinButton close = form.Controls.OfType<SkinButton>().First(p => "SYSTEM".Equals(p.Tag) && p.Tip == "关闭");
                    Assert.Equal("你确定要关闭IELTS模考软件吗？", Ui.Answer("取消", () => Ui.Click(close)));
                    Assert.True(form.Visible);
                    // Cancel sends no end record; OK then disposes the form and sends exactly one.
                    Assert.Empty(server.Lines("action=2"));
                    Ui.Answer("确定", () => Ui.Click(close));
                    Assert.True(form.IsDisposed);
                    Assert.Single(server.Lines("action=2"));
                }
                finally
                {
                    Ui.Close(form);
                }
            }
        }

        [Fact]
        public void StartUploadsEachFinishedTestOnceWithItsBandsAndAnswers()
        {
            using (Server server = new Server())
            {
                TestData.FreshExam();
                // With 16 right answers, the single upload must carry listeningScore=5 and
                // readingScore=0.
                TestData.FinishTest("C9", "1", 16);
                frmMain form = Start(server);
                try
                {
                    Assert.True(Ui.WaitFor(() => Uploaded() == 1));
                    Assert.Contains("listeningScore=5&readingScore=0&achievementList=[{\"book\":\"C9\",\"test\":\"1\",\"classify\":\"listening\",\"section\":\"1\",\"paragraph\":\"1\",\"answer\":\"Jameson\",\"userAnswer\":\"Jameson\"},", server.Lines("/AppClient/clientTranscripts").Single());
                    Ui.Close(form);
                    ExaPaperInfo paper = TestData.FinishTest("C9", "1", 0);
                    SQLiteHelper.ExecuteNonQuery(SQLiteHelper.ExamConnection, "update ielts_user_answer set answer=@answer where achievement_id=@id", new SQLiteParameter("@answer", "A & B + C"), new SQLiteParameter("@id", paper.ID));
                    form = Start(server);
                    Assert.True(Ui.WaitFor(() => Uploaded() == 2));
                    // The second start must upload only the new test: Skip(1).Single() needs
                    // exactly two transcript lines in all, with Uploaded reaching 2.
                    Assert.Contains("listeningScore=0&", server.Lines("/AppClient/clientTranscripts").Skip(1).Single());
                    Assert.Contains("\"userAnswer\":\"A & B + C\"}", server.Lines("/AppClient/clientTranscripts").Skip(1).Single());
                }
                finally
                {
                    Ui.Close(form);
                }
            }
        }

        [Fact]
        public void NewerVersionAsksNoDoesNothingAndYesRunsTheUpdaterWhichDownloadsAndStartsTheFile()
        {
            string setup = Path.Combine(Application.StartupPath, "IELTSSetup.exe");
            using (Server server = new Server("2.0"))
            {
                TestData.FreshExam();
                frmMain form = null;
                try
                {
                    Assert.Equal("有新的版本可供更新，是否立即下载？", Ui.Answer("否", () => form = Start(server)));
                    Ui.Close(form);
                    // After No, Yes must lead to a setup.log line naming this path within 20000
                    // ms, and to no second start.
                    Ui.Answer("是", () => form = Start(server));
                    Assert.True(Ui.WaitFor(() => server.Lines("started " + setup, "setup.log").Length > 0, 20000));
                    Ui.Pump(1000);
                    Assert.Single(server.Lines("started", "setup.log"));
                }
                finally
                {
                    Ui.Close(form);
                    File.Delete(setup);
                }
            }
        }

        [Fact]
        public void BannerOpensThePageThroughExplorerAndItsCloseButtonRemovesIt()
        {
            using (Server server = new Server())
            {
                TestData.FreshExam();
                frmMain form = Start(server);
                try
                {
                    PictureBox banner = Ui.Find<PictureBox>(form, "picBanner");
                    Ui.Click(banner);
                    // explorer.log must hold exactly one line with the banner's page address.
                    Assert.True(Ui.WaitFor(() => server.Lines(" http://questionbank.example/ielts.html", "explorer.log").Length == 1));
                    // The banner's first child control is clicked as its close button; the banner
                    // must then be gone from Ui.Current(form).Controls.
                    Ui.Click(banner.Controls[0]);
                    Assert.DoesNotContain(banner, Ui.Current(form).Controls.Cast<Control>());
                }
                finally
                {
                    Ui.Close(form);
                }
            }
        }
    }
}
