using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using OpenQA.Selenium.Edge;
using SALibrary;
using Xunit;

namespace HomeTaxMaster.Tests
{
    [Collection("Sites")]
    public class FormWoncheonTests
    {
        readonly SitesFixture sites;

        public FormWoncheonTests(SitesFixture sites)
        {
            this.sites = sites;
            Login(sites, false);
        }

        /// <summary>HomeTax login data and settings: one certificate, chosen with pbid left empty.</summary>
        internal static void Login(SitesFixture sites, bool agent)
        {
            sites.WriteData("hometax_login.json", "{\"id\":\"semu2023\",\"pw\":\"semu!2023\",\"certs\":[{\"name\":\"세무법인한빛()001\",\"pw\":\"cert!2023\"}]," +
                "\"agent\":" + (agent ? "{\"id\":\"P22034\",\"pw\":\"agent!2023\"}" : "null") + "}");
            foreach (var kv in new[] { "userid1=semu2023", "userpw1=semu!2023", "pbid=", "pbpw=cert!2023", "delayspeed=3",
                                       "userid2=" + (agent ? "P22034" : ""), "userpw2=" + (agent ? "agent!2023" : "") })
                AppConfiguration.SetAppConfig(kv.Split('=')[0], kv.Split('=')[1]);
        }

        /// <summary>Clicks button and pumps the UI thread until busy() ends, answering message boxes; returns their texts.</summary>
        internal static string[] Run(Button button, Func<bool> busy)
        {
            return TestUtil.AnswerMessageBoxes(() =>
            {
                button.PerformClick();
                do { Application.DoEvents(); Thread.Sleep(50); } while (busy());
            });
        }

        static string Filing(int n, string company, string regno, string kind, int tax)
        {
            return string.Format("{{\"rcpt\":\"R{0}\",\"date\":\"{1:yyyy-MM-dd}\",\"kind\":\"{2}\",\"company\":\"{3}\",\"regno\":\"{4}\"," +
                "\"ym\":\"2026년11월\",\"payym\":\"2026년11월\",\"deadline\":\"2026-12-10\",\"slips\":[{{\"name\":\"소득세\",\"tax\":{5},\"payno\":\"P{0}\"}}," +
                "{{\"name\":\"농어촌특별세\",\"tax\":0,\"payno\":\"Q{0}\"}}]}}", n, DateTime.Today, kind, company, regno, tax);
        }

        [Fact]
        public void PrintSavesEverySlipOfTheDayAsPdfAndRepeatedNamesGoOn()
        {
            sites.WriteData("woncheon.json", "{\"filings\":[" + Filing(1, "한빛 상사", "101-81-12341", "정기신고", 270000) + "," +
                Filing(2, "다온 의원", "411-82-12342", "정기신고", 0) + "," + Filing(3, "한빛 상사", "101-81-12341", "수정신고", 280000) + "," +
                Filing(4, "한빛 상사", "101-81-12341", "수정신고", 290000) + "]}");
            // The browser saves into $HOME/Downloads: one of this test's own.
            string home = Environment.GetEnvironmentVariable("HOME"), downloads = Path.Combine(sites.DataDir, "home", "Downloads");
            Directory.CreateDirectory(downloads);
            Environment.SetEnvironmentVariable("HOME", Path.GetDirectoryName(downloads));
            var form = new FormWoncheon();
            form.Show();
            try
            {
                var worker = TestUtil.Field<System.ComponentModel.BackgroundWorker>(form, "bwPrintWoncheon");
                var login = TestUtil.Field<System.ComponentModel.BackgroundWorker>(form, "backgroundWorkerLOGIN");
                Run(TestUtil.Field<Button>(form, "btnPrintWoncheon"), () => login.IsBusy || worker.IsBusy);
                Assert.Equal("납부서 출력을 종료합니다.", TestUtil.Field<Label>(form, "lbInfo2").Text);
            }
            finally
            {
                Environment.SetEnvironmentVariable("HOME", home);
                TestUtil.Field<EdgeDriver>(form, "driver").Quit();
                form.Close();
            }
            string name = "2026년11월_한빛_상사_원천징수[국세]_소득세";
            Assert.Equal(new[] { name + ".pdf", name + "_101-81-12341.pdf", name + "_101-81-12341_2.pdf" },
                Directory.GetFiles(downloads).Select(Path.GetFileName).OrderBy(f => f.Length).ToArray());
            Assert.All(Directory.GetFiles(downloads), f => Assert.StartsWith("%PDF", File.ReadAllText(f)));
        }

        [Fact]
        public void FilingRunsUpToTheDesktopsFileDialogAndTheStopButtonFreesItAgain()
        {
            // As a tax agent: the filing job starts from the frame the login left (ParentFrame only).
            Login(sites, true);
            AppConfiguration.SetAppConfig("filepass", "");
            string efile = Path.Combine(@"C:\Douzone\Wehago\ersData", "WC202611.01");
            Directory.CreateDirectory(Path.GetDirectoryName(efile));
            File.WriteAllText(efile, "WONCHEON|12345678\n3068112344|누리 건설|202611|202611|5|21000000|840000|0\n");
            var form = new FormWoncheon();
            form.Show();
            Assert.Equal("12345678", TestUtil.Field<TextBox>(form, "tbFilePass").Text);
            // Mono finds C:\... either as one folder name or as nested folders, whichever a run made.
            Assert.Equal(Path.GetFullPath(efile).Replace('\\', '/'), TestUtil.Field<TextBox>(form, "tbFilePath").Text.Replace('\\', '/'));

            var send = TestUtil.Field<Button>(form, "btnSendWoncheon");
            var worker = TestUtil.Field<System.ComponentModel.BackgroundWorker>(form, "backgroundWorker2");
            var login = TestUtil.Field<System.ComponentModel.BackgroundWorker>(form, "backgroundWorkerLOGIN");
            string[] shown;
            try { shown = Run(send, () => login.IsBusy || worker.IsBusy); }
            finally { TestUtil.Field<EdgeDriver>(form, "driver").Quit(); }

            // The file dialog is the desktop's part (images\hometax_filename_header.png): the job ends there.
            Assert.Equal(new[] { "끝" }, shown);
            Assert.Equal("전자 파일 선택하기 ", TestUtil.Field<Label>(form, "lbInfoPayment").Text);
            Assert.Equal("12345678", AppConfiguration.GetAppConfig("filepass"));
            Assert.False(send.Enabled);
            TestUtil.Field<Button>(form, "btnPaymentStop").PerformClick();
            Assert.True(send.Enabled);

            TestUtil.Field<TextBox>(form, "tbFilePath").Text = "";
            Assert.Equal(new[] { "전자신고파일을 설정해 주세요." }, TestUtil.AnswerMessageBoxes(send.PerformClick));
            form.Close();
        }
    }
}
