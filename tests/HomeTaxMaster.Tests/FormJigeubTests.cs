/*
 * Tests FormJigeub by calling its private handlers and reading its private fields through
 * TestUtil, against the web sites of the shared SitesFixture. Each test first writes the fixture's
 * login and statement JSON files. The constructor resets the app configuration before every test,
 * so each test starts from a login with one account and certificate and then overrides single
 * keys. Run pumps the WinForms loop while the form's workers are busy, answering message boxes and
 * closing any FormPBList a timer finds. This keeps a modal dialog shown from a worker from
 * blocking the test. Search and Login wrap Run for the whole search and for login alone, and every
 * test quits the EdgeDriver the form opened before closing the form.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using OpenQA.Selenium;
using OpenQA.Selenium.Edge;
using SALibrary;
using Xunit;

namespace HomeTaxMaster.Tests
{
    /// <summary>
    /// xUnit runs the classes of one collection one after another and shares one SitesFixture among
    /// them; these tests rewrite the same data files and app configuration, so they must not
    /// overlap.
    /// </summary>
    [Collection("Sites")]
    public class FormJigeubTests
    {
        /// <summary>
        /// Certificate names as the login data lists them; tests compare them with the FormPBList
        /// contents and set one of them as pbid.
        /// </summary>
        const string Cert1 = "세무법인한빛()001120220315123456789", Cert2 = "김한빛()0083920211102000112233";
        readonly SitesFixture sites;

        /// <summary>
        /// xUnit builds a new instance for each test, so this reset runs before every test and no
        /// setting leaks from the previous one.
        /// </summary>
        public FormJigeubTests(SitesFixture sites)
        {
            this.sites = sites;
            // An empty pbid means no certificate is chosen, and empty second-account keys mean no
            // agent login, unless a test sets them.
            foreach (var key in new[] { "pbid", "userid2", "userpw2" })
                AppConfiguration.SetAppConfig(key, "");
            AppConfiguration.SetAppConfig("delayspeed", "7");
            // These account values and pbpw match the first account and Cert1's entry in
            // WriteLogin, so a default login only fails when a test changes them.
            AppConfiguration.SetAppConfig("userid1", "semu2023");
            AppConfiguration.SetAppConfig("userpw1", "semu!2023");
            AppConfiguration.SetAppConfig("pbpw", "cert!2023");
        }

        /// <summary>
        /// Writes the site's login data: one account, Cert1 alone or with Cert2 (each with its own
        /// password), and an agent account object or JSON null.
        /// </summary>
        void WriteLogin(bool twoCerts, bool agent)
        {
            sites.WriteData("hometax_login.json", "{\"id\":\"semu2023\",\"pw\":\"semu!2023\",\"certs\":[" +
                "{\"name\":\"" + Cert1 + "\",\"pw\":\"cert!2023\"}" + (twoCerts ? ",{\"name\":\"" + Cert2 + "\",\"pw\":\"kim!cert1\"}" : "") +
                "],\"agent\":" + (agent ? "{\"id\":\"P22034\",\"pw\":\"agent!2023\"}" : "null") + "}");
        }

        /// <summary>
        /// Show is wrapped so that any message box raised while the form loads is answered instead
        /// of waiting for a click.
        /// </summary>
        static FormJigeub NewForm()
        {
            var form = new FormJigeub();
            TestUtil.AnswerMessageBoxes(form.Show);
            return form;
        }

        /// <summary>
        /// Runs start, then pumps the UI thread while busy, answering the message boxes and closing FormPBList
        /// (shown modally from a worker); returns the boxes' texts and the names FormPBList listed.
        /// </summary>
        static Tuple<string[], string[]> Run(Action start, Func<bool> busy)
        {
            string[] certs = null;
            // A WinForms timer ticks on the UI thread, which the DoEvents loop below keeps
            // pumping, so it can reach a FormPBList while the worker waits on it.
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (var list in Application.OpenForms.OfType<FormPBList>().ToArray())
                {
                    // The names are read before closing; if FormPBList never appears, certs stays
                    // null, and if it appears more than once, the last list wins.
                    certs = TestUtil.Field<ListBox>(list, "listBox1").Items.Cast<string>().ToArray();
                    // The list was shown from a worker thread, so its Close is queued onto the
                    // thread that owns it rather than called from here.
                    list.BeginInvoke(new Action(list.Close));
                }
            };
            timer.Start();
            var boxes = TestUtil.AnswerMessageBoxes(() =>
            {
                start();
                while (busy())
                {
                    // DoEvents keeps message boxes, the timer and worker completion events running
                    // on this thread, and the short sleep keeps the loop from spinning.
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
            });
            timer.Stop();
            return Tuple.Create(boxes, certs);
        }

        /// <summary>The login worker alone, on a pool thread as BackgroundWorker runs it; returns what Run returns.</summary>
        static Tuple<string[], string[]> Login(FormJigeub form)
        {
            // Set in finally so that the pumping loop also ends when the handler throws.
            bool done = false;
            return Run(() => ThreadPool.QueueUserWorkItem(_ =>
            {
                // The DoWork handler is called directly with a null sender, so no BackgroundWorker
                // is involved and no RunWorkerCompleted handler follows it.
                try { TestUtil.Call(form, "backgroundWorkerLOGIN_DoWork", null, new DoWorkEventArgs(null)); }
                finally { done = true; }
            }), () => !done);
        }

        static string LoginState(FormJigeub form)
        {
            // The driver is quit in finally, so the browser closes even when the frame or the
            // element is missing and the lookup throws.
            var driver = TestUtil.Field<EdgeDriver>(form, "driver");
            try
            {
                driver.SwitchTo().DefaultContent();
                driver.SwitchTo().Frame("txppIframe");
                // The login state text sits inside txppIframe, so the driver first returns to the
                // top document and then enters that frame.
                return driver.FindElement(By.Id("loginState")).Text;
            }
            finally { driver.Quit(); }
        }

        /// <summary>
        /// The folder where the tests expect the form to save statement PDFs; the tests check it
        /// and delete what they find there.
        /// </summary>
        static readonly string Downloads = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads");
        /// <summary>
        /// The two statement kinds serve as combo box items, as kind values in the site data and as
        /// parts of the saved file names.
        /// </summary>
        const string Business = "간이지급명세서(거주자의 사업소득)", Wage = "간이지급명세서(근로소득)";

        void WriteStatements()
        {
            // The doubled braces are literal JSON braces in string.Format, and kind fills both
            // kind and name; every row shares one agentNo and the payYm 2026-09.
            Func<string, string, string, string, string> row = (no, ym, kind, biz) => string.Format("{{\"no\":\"{0}\",\"sbmsYm\":\"{1}\"," +
                "\"kind\":\"{2}\",\"name\":\"{2}\",\"bizNo\":\"{3}\",\"agentNo\":\"2208512345\",\"payYm\":\"2026-09\",\"count\":2,\"amount\":900000}}", no, ym, kind, biz);
            // Five statements: business ones for 202609, 202610 and 202608, and wage ones for
            // 202609 and 202610. The search covers 202609 to 202610, so B-3 falls outside it.
            sites.WriteData("jigeub_statements.json", "[" + string.Join(",", row("B-1", "202609", Business, "1258112345"),
                row("B-2", "202610", Business, "6078154321"), row("B-3", "202608", Business, "1111111111"),
                row("W-1", "202609", Wage, "1258112345"), row("W-2", "202610", Wage, "6078154321")) + "]");
        }

        static string Saved(string kind, string biz)
        {
            // For example, Saved(Wage, "1258112345") gives
            // 2026-09_간이지급명세서(근로소득)_1258112345_2208512345.pdf in Downloads; B-1 and W-1 share a
            // business number and differ only in kind.
            return Path.Combine(Downloads, "2026-09_" + kind + "_" + biz + "_2208512345.pdf");
        }

        /// <summary>조회하기 on the form (직접입력 2026-09..2026-10) through its handler and workers; setup gets the form first.</summary>
        static Tuple<string[], string[]> Search(string kind, Action<FormJigeub> setup = null)
        {
            var form = NewForm();
            if (setup != null) setup(form);
            TestUtil.Field<RadioButton>(form, "rb04").Checked = true;
            TestUtil.Field<TextBox>(form, "tbtinfo01").Text = "202609";
            TestUtil.Field<TextBox>(form, "tbtinfo02").Text = "202610";
            // Changing the selected kind may raise a message box, so the assignment runs where
            // boxes are answered.
            TestUtil.AnswerMessageBoxes(() => TestUtil.Field<ComboBox>(form, "comboBox1").SelectedItem = kind);
            var login = TestUtil.Field<BackgroundWorker>(form, "backgroundWorkerLOGIN");
            var job = TestUtil.Field<BackgroundWorker>(form, "backgroundWorker1");
            // The run counts as busy while either the login worker or the search worker is busy,
            // so pumping goes on across both stages.
            var shown = Run(TestUtil.Field<Button>(form, "btnSearch").PerformClick, () => login.IsBusy || job.IsBusy);
            TestUtil.Field<EdgeDriver>(form, "driver").Quit();
            form.Close();
            return shown;
        }

        /// <summary>The PDF saved under name is the one made for the statement numbered no.</summary>
        static void AssertPdf(string name, string no)
        {
            // Reading as ASCII turns the PDF bytes into searchable text; non-ASCII bytes become
            // '?', which neither check depends on.
            string text = System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(name));
            Assert.StartsWith("%PDF", text);
            // The statement number is looked for as lowercase hex of its UTF-16 big-endian bytes;
            // for example, "B-1" has the bytes 00 42 00 2D 00 31 and is searched as
            // "0042002d0031".
            Assert.Contains(BitConverter.ToString(System.Text.Encoding.BigEndianUnicode.GetBytes(no)).Replace("-", "").ToLower(), text);
            // Deleting the file means a later run cannot pass on a PDF left from this one.
            File.Delete(name);
        }

        [Theory]
        [InlineData(Business, "B-")]
        [InlineData(Wage, "W-")]
        public void SearchSavesEachStatementOfTheMonthsAndKindUnderItsName(string kind, string prefix)
        {
            WriteLogin(true, false);
            WriteStatements();
            AppConfiguration.SetAppConfig("pbid", Cert1);
            // Stale files are removed first so the PDF checks only see files this search saved.
            File.Delete(Saved(kind, "1258112345"));
            File.Delete(Saved(kind, "6078154321"));

            // Item1 holds the message box texts; an empty array means the search showed no box at
            // all.
            Assert.Empty(Search(kind).Item1);
            AssertPdf(Saved(kind, "1258112345"), prefix + "1");
            AssertPdf(Saved(kind, "6078154321"), prefix + "2");
            Assert.False(File.Exists(Saved(kind, "1111111111")));
        }

        [Fact]
        public void CertificateSettingMatchingNoneListsTheNamesAndDownloadsNothing()
        {
            WriteLogin(true, false);
            WriteStatements();
            AppConfiguration.SetAppConfig("pbid", "홍길동()0001");
            // The download count before and after is compared, because with no matching
            // certificate nothing may be saved.
            var before = Directory.Exists(Downloads) ? Directory.GetFiles(Downloads).Length : 0;

            var shown = Search(Business);
            Assert.Equal(new[] { "일치하는 인증서가 없습니다." }, shown.Item1);
            Assert.Equal(new[] { Cert1, Cert2 }, shown.Item2);
            Assert.Equal(before, Directory.Exists(Downloads) ? Directory.GetFiles(Downloads).Length : 0);
        }

        [Fact]
        public void LoginFailureStopsTheSearchAndSaysSo()
        {
            WriteLogin(false, false);
            AppConfiguration.SetAppConfig("userpw1", "wrong!pw");
            FormJigeub form = null;
            // Search closes the form, so the setup keeps a reference to it for reading the label
            // afterwards.
            Search(Business, f => form = f);
            Assert.Equal("홈택스 로그인 실패", TestUtil.Field<Label>(form, "lbInfo").Text);
        }

        [Fact]
        public void BrowserClosedDuringTheSearchIsReported()
        {
            WriteLogin(false, false);
            WriteStatements();
            FormJigeub form = null;
            Search(Business, f =>
            {
                form = f;
                // Closing the browser window when the login worker completes means the search step
                // then runs without a browser window.
                TestUtil.Field<BackgroundWorker>(f, "backgroundWorkerLOGIN").RunWorkerCompleted += (s, e) => TestUtil.Field<EdgeDriver>(f, "driver").Close();
            });
            Assert.StartsWith("지급명세서 조회 실패", TestUtil.Field<Label>(form, "lbInfo").Text);
        }

        [Fact]
        public void SearchClickedAgainWhileItRunsStartsNoSecondRun()
        {
            WriteLogin(true, false);
            var form = NewForm();
            var button = TestUtil.Field<Button>(form, "btnSearch");
            var login = TestUtil.Field<BackgroundWorker>(form, "backgroundWorkerLOGIN");
            var job = TestUtil.Field<BackgroundWorker>(form, "backgroundWorker1");
            Exception second = null;
            // The second click comes while the first run is still busy.
            // BackgroundWorker.RunWorkerAsync throws on a busy worker, so a null exception and a
            // single message box show that no second run started.
            var shown = Run(() => { button.PerformClick(); second = Record.Exception(button.PerformClick); }, () => login.IsBusy || job.IsBusy);
            TestUtil.Field<EdgeDriver>(form, "driver").Quit();
            form.Close();
            Assert.Null(second);
            Assert.Equal(new[] { "일치하는 인증서가 없습니다." }, shown.Item1);
        }

        [Fact]
        public void LoginTakesTheOnlyCertificateWhenNoneIsSet()
        {
            WriteLogin(false, false);
            var form = NewForm();
            // With one certificate and pbid empty, login uses that certificate without showing a
            // box or a list.
            Assert.Empty(Login(form).Item1);
            Assert.Equal("semu2023님이 로그인하셨습니다.", LoginState(form));
            form.Close();
        }

        [Fact]
        public void LoginWithSeveralCertificatesAndNoneSetListsThemAndStops()
        {
            WriteLogin(true, false);
            var form = NewForm();
            var shown = Login(form);
            TestUtil.Field<EdgeDriver>(form, "driver").Quit();
            form.Close();
            // With two certificates and no pbid, login shows the no-match box and lists both names
            // in their data order, then stops.
            Assert.Equal(new[] { "일치하는 인증서가 없습니다." }, shown.Item1);
            Assert.Equal(new[] { Cert1, Cert2 }, shown.Item2);
        }

        [Fact]
        public void TaxAgentLogsInOnceMoreWithTheChosenCertificate()
        {
            WriteLogin(true, true);
            // pbid, pbpw and the second account match Cert2 and the agent entry of WriteLogin; the
            // logged-in name still shows the first account.
            AppConfiguration.SetAppConfig("pbid", Cert2);
            AppConfiguration.SetAppConfig("pbpw", "kim!cert1");
            AppConfiguration.SetAppConfig("userid2", "P22034");
            AppConfiguration.SetAppConfig("userpw2", "agent!2023");
            var form = NewForm();
            Assert.Empty(Login(form).Item1);
            Assert.Equal("semu2023님이 로그인하셨습니다.", LoginState(form));
            form.Close();
        }
    }
}
