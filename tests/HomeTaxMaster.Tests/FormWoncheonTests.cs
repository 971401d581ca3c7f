/*
 * Tests FormWoncheon against the HomeTax site of SitesFixture. Login writes hometax_login.json and
 * the matching settings, and the constructor calls it as a non-agent so every test starts from the
 * same login. Run clicks a button and pumps the UI until a worker ends, closing certificate lists
 * and collecting message box texts. Print builds a form and runs its 납부서 print with one extra
 * action while a worker is busy, and Filing builds one filing for woncheon.json. The tests check
 * the saved PDF names, logins that fail, repeated clicks, a print on a closed window, and the
 * filing job up to the desktop file dialog.
 */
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
            // Non-agent by default; agent tests call Login again themselves.
            Login(sites, false);
        }

        /// <summary>HomeTax login data and settings: one certificate, chosen with pbid left empty.</summary>
        internal static void Login(SitesFixture sites, bool agent)
        {
            sites.WriteData("hometax_login.json", "{\"id\":\"semu2023\",\"pw\":\"semu!2023\",\"certs\":[{\"name\":\"세무법인한빛()001\",\"pw\":\"cert!2023\"}]," +
                "\"agent\":" + (agent ? "{\"id\":\"P22034\",\"pw\":\"agent!2023\"}" : "null") + "}");
            // Each pair is split at '=': [1] is the part after the first '=', so "pbid=" sets an
            // empty value and no value here may contain '='.
            foreach (var kv in new[] { "userid1=semu2023", "userpw1=semu!2023", "pbid=", "pbpw=cert!2023", "delayspeed=3",
                                       "userid2=" + (agent ? "P22034" : ""), "userpw2=" + (agent ? "agent!2023" : "") })
                AppConfiguration.SetAppConfig(kv.Split('=')[0], kv.Split('=')[1]);
        }

        /// <summary>Clicks button and pumps the UI thread until busy() ends, answering message boxes and closing the
        /// certificate list (FormPBList, shown modally from a worker); returns the boxes' texts.</summary>
        internal static string[] Run(Button button, Func<bool> busy)
        {
            return TestUtil.AnswerMessageBoxes(() =>
            {
                // The loop is do-while, so events are pumped at least once even when busy() is
                // already false.
                button.PerformClick();
                do
                {
                    Application.DoEvents(); Thread.Sleep(50);
                    // ToArray copies OpenForms before any list is closed; BeginInvoke queues Close
                    // on the list's own thread, and it runs on a later DoEvents.
                    foreach (var list in Application.OpenForms.OfType<FormPBList>().ToArray())
                        list.BeginInvoke(new Action(list.Close));
                } while (busy());
            });
        }

        /// <summary>A 납부서 print run of a new form through btnPrintWoncheon; again(form) runs once while a worker is busy.
        /// Returns the form (its driver still open) and the message boxes shown.</summary>
        static Tuple<FormWoncheon, string[]> Print(Action<FormWoncheon> again)
        {
            var form = new FormWoncheon();
            form.Show();
            var worker = TestUtil.Field<System.ComponentModel.BackgroundWorker>(form, "bwPrintWoncheon");
            var login = TestUtil.Field<System.ComponentModel.BackgroundWorker>(form, "backgroundWorkerLOGIN");
            bool done = false;
            var shown = Run(TestUtil.Field<Button>(form, "btnPrintWoncheon"), () =>
            {
                // Runs again on the first poll that finds either worker busy, and only on that
                // poll.
                if (!done && (login.IsBusy || worker.IsBusy)) { done = true; again(form); }
                return login.IsBusy || worker.IsBusy;
            });
            return Tuple.Create(form, shown);
        }

        static void Quit(FormWoncheon form)
        {
            var driver = TestUtil.Field<EdgeDriver>(form, "driver");
            // The driver is null if the login never started a browser.
            if (driver != null) driver.Quit();
            form.Close();
        }

        /// <summary>
        /// n numbers the receipt and both slips; Filing(1, …) gives rcpt "R1" with payno "P1" and
        /// "Q1". Each filing is dated today and has a 소득세 slip with the given tax and a 농어촌특별세 slip
        /// of 0, and its braces are doubled for string.Format.
        /// </summary>
        static string Filing(int n, string company, string regno, string kind, int tax)
        {
            return string.Format("{{\"rcpt\":\"R{0}\",\"date\":\"{1:yyyy-MM-dd}\",\"kind\":\"{2}\",\"company\":\"{3}\",\"regno\":\"{4}\"," +
                "\"ym\":\"2026년11월\",\"payym\":\"2026년11월\",\"deadline\":\"2026-12-10\",\"slips\":[{{\"name\":\"소득세\",\"tax\":{5},\"payno\":\"P{0}\"}}," +
                "{{\"name\":\"농어촌특별세\",\"tax\":0,\"payno\":\"Q{0}\"}}]}}", n, DateTime.Today, kind, company, regno, tax);
        }

        [Fact]
        public void PrintSavesEverySlipOfTheDayAsPdfAndRepeatedNamesGoOn()
        {
            // Four filings: three of one company with tax, and one of another with a tax of 0;
            // only three PDFs are expected.
            sites.WriteData("woncheon.json", "{\"filings\":[" + Filing(1, "한빛 상사", "101-81-12341", "정기신고", 270000) + "," +
                Filing(2, "다온 의원", "411-82-12342", "정기신고", 0) + "," + Filing(3, "한빛 상사", "101-81-12341", "수정신고", 280000) + "," +
                Filing(4, "한빛 상사", "101-81-12341", "수정신고", 290000) + "]}");
            // The browser saves into $HOME/Downloads: one of this test's own.
            string home = Environment.GetEnvironmentVariable("HOME"), downloads = Path.Combine(sites.DataDir, "home", "Downloads");
            Directory.CreateDirectory(downloads);
            // HOME becomes the parent of downloads for this run and is restored in finally.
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
            // Sorting by length gives the plain name, then the one with the registration number,
            // then the one with _2 added for the repeat.
            Assert.Equal(new[] { name + ".pdf", name + "_101-81-12341.pdf", name + "_101-81-12341_2.pdf" },
                Directory.GetFiles(downloads).Select(Path.GetFileName).OrderBy(f => f.Length).ToArray());
            // Every saved file must begin with %PDF.
            Assert.All(Directory.GetFiles(downloads), f => Assert.StartsWith("%PDF", File.ReadAllText(f)));
        }

        /// <summary>
        /// Each case gives the setting to change and the text the single message box must contain.
        /// </summary>
        [Theory]
        [InlineData("userpw1", "wrong!2023", "아이디 또는 비밀번호가 일치하지 않습니다.")] // the login fails: HomeTax's alert
        [InlineData("pbid", "없는인증서", "일치하는 인증서가 없습니다.")] // no certificate of that name: the window is closed
        public void LoginThatEndsWithoutASessionIsToldAndStartsNoPrint(string key, string value, string told)
        {
            AppConfiguration.SetAppConfig(key, value);
            var run = Print(form => { });
            try
            {
                Assert.Contains(told, Assert.Single(run.Item2));
                // isLoginHomeTax stays false, so no session was made.
                Assert.False(TestUtil.Field<bool>(run.Item1, "isLoginHomeTax"));
                // The end label is not shown, so no print ran.
                Assert.NotEqual("납부서 출력을 종료합니다.", TestUtil.Field<Label>(run.Item1, "lbInfo2").Text);
            }
            finally { Quit(run.Item1); }
        }

        [Fact]
        public void PrintClickedAgainWhileTheRunIsBusyIsIgnored()
        {
            // With no filings, the run has nothing to print, and only the repeated click is under
            // test.
            sites.WriteData("woncheon.json", "{\"filings\":[]}");
            var run = Print(form => TestUtil.Field<Button>(form, "btnPrintWoncheon").PerformClick());
            try
            {
                // No box at all, so the second click started nothing.
                Assert.Empty(run.Item2);
                Assert.Equal("납부서 출력을 종료합니다.", TestUtil.Field<Label>(run.Item1, "lbInfo2").Text);
            }
            finally { Quit(run.Item1); }
        }

        [Fact]
        public void PrintThatFailsIsToldNotEndedAsDone()
        {
            // The user closes the browser after a first run; the next print runs on the closed window.
            sites.WriteData("woncheon.json", "{\"filings\":[]}");
            var run = Print(form => { });
            try
            {
                Assert.Empty(run.Item2);
                // Close shuts the browser window while the form's driver field stays set, and the
                // next print uses it.
                TestUtil.Field<EdgeDriver>(run.Item1, "driver").Close();
                // The label is cleared so the check below sees only what the second run wrote.
                TestUtil.Field<Label>(run.Item1, "lbInfo2").Text = "";
                var worker = TestUtil.Field<System.ComponentModel.BackgroundWorker>(run.Item1, "bwPrintWoncheon");
                // The failing run shows exactly one box.
                Assert.Single(Run(TestUtil.Field<Button>(run.Item1, "btnPrintWoncheon"), () => worker.IsBusy));
                Assert.NotEqual("납부서 출력을 종료합니다.", TestUtil.Field<Label>(run.Item1, "lbInfo2").Text);
            }
            finally { Quit(run.Item1); }
        }

        [Fact]
        public void FilingRunsUpToTheDesktopsFileDialogAndTheStopButtonFreesItAgain()
        {
            // As a tax agent: the filing job starts from the frame the login left (ParentFrame only).
            Login(sites, true);
            // filepass is empty, so the password in tbFilePass can only come from the file's first
            // line.
            AppConfiguration.SetAppConfig("filepass", "");
            string efile = Path.Combine(@"C:\Douzone\Wehago\ersData", "WC202611.01");
            Directory.CreateDirectory(Path.GetDirectoryName(efile));
            // The first line carries the number after '|' that tbFilePass must show; one record
            // line follows.
            File.WriteAllText(efile, "WONCHEON|12345678\n3068112344|누리 건설|202611|202611|5|21000000|840000|0\n");
            var form = new FormWoncheon();
            form.Show();
            // Both text boxes are already filled when the form is shown.
            Assert.Equal("12345678", TestUtil.Field<TextBox>(form, "tbFilePass").Text);
            // Mono finds C:\... either as one folder name or as nested folders, whichever a run made.
            Assert.Equal(Path.GetFullPath(efile).Replace('\\', '/'), TestUtil.Field<TextBox>(form, "tbFilePath").Text.Replace('\\', '/'));

            var send = TestUtil.Field<Button>(form, "btnSendWoncheon");
            var worker = TestUtil.Field<System.ComponentModel.BackgroundWorker>(form, "backgroundWorker2");
            var login = TestUtil.Field<System.ComponentModel.BackgroundWorker>(form, "backgroundWorkerLOGIN");
            string[] shown;
            // The driver is quit in finally, even if Run throws.
            try { shown = Run(send, () => login.IsBusy || worker.IsBusy); }
            finally { TestUtil.Field<EdgeDriver>(form, "driver").Quit(); }

            // The file dialog is the desktop's part (images\hometax_filename_header.png): the job ends there and says
            // why, and the send button is given back.
            Assert.Contains("hometax_filename_header.png", Assert.Single(shown));
            Assert.Equal("전자 파일 선택하기 ", TestUtil.Field<Label>(form, "lbInfoPayment").Text);
            // The run stored the password from the file in the settings.
            Assert.Equal("12345678", AppConfiguration.GetAppConfig("filepass"));
            Assert.True(send.Enabled);
            // The stop button leaves the send button enabled.
            TestUtil.Field<Button>(form, "btnPaymentStop").PerformClick();
            Assert.True(send.Enabled);

            TestUtil.Field<TextBox>(form, "tbFilePath").Text = "";
            // With no path set, clicking send only shows this box.
            Assert.Equal(new[] { "전자신고파일을 설정해 주세요." }, TestUtil.AnswerMessageBoxes(send.PerformClick));
            form.Close();
        }
    }
}
