/*
 * Drives the 원천세작업 tab through FormSubWg against the sites of SitesFixture. The constructor writes
 * the WEHAGO login settings and two company json files into a per-test folder under the temp
 * directory, and writes the same user and companies into the site's wehago.json. Host shows the
 * form with its app folder pointed at that folder and reads a list through Read, which writes an
 * .xlsx, calls the dialog's FileOk handler and waits for the reading worker. Xls puts each
 * client's .xls where the jobs look for it, and Run logs in and clicks a job button. State and
 * Logs read back what the site stored and which log files the form wrote. Every class in the
 * "Sites" collection shares one fixture, and xUnit runs them one after another.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using HomeTaxMaster.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using OpenQA.Selenium.Edge;
using SALibrary;
using Xunit;

namespace HomeTaxMaster.Tests
{
    /// <summary>
    /// The 원천세작업 tab with FormSubWg: the 원천세 list, then jobs 01-03 on the Smart A stand-in for each listed client.
    /// </summary>
    [Collection("Sites")]
    public class FormSubWgWoncheonTests
    {
        /// <summary>
        /// Wid names the user folder, the taxNum setting key and the user entry in wehago.json, so
        /// all three change together.
        /// </summary>
        const string Wid = "wc_user";
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own Guid folder.
        /// </summary>
        readonly string Dir = Path.Combine(Path.GetTempPath(), "FormSubWgWoncheonTests", Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The test writes the company files and lists under Dir/위하고/Wid and reads the logs from
        /// there.
        /// </summary>
        readonly string User;
        readonly SitesFixture sites;

        public FormSubWgWoncheonTests(SitesFixture sites)
        {
            this.sites = sites;
            User = Path.Combine(Dir, "위하고", Wid);
            // Written in every constructor, so each test starts with the same login and delay and
            // with both 원천세 options off, whatever an earlier test set.
            AppConfiguration.SetAppConfig("wid", Wid);
            AppConfiguration.SetAppConfig("wpw", "wc!pw");
            // The value keeps its "taxNum=" prefix as it stands; the number equals the taxNum of
            // the user in wehago.json.
            AppConfiguration.SetAppConfig(Wid + "_taxNum", "taxNum=8800001");
            AppConfiguration.SetAppConfig("delayspeed", "3");
            foreach (var key in new[] { "isWoncheonOption", "isWoncheonOption2" })
                AppConfiguration.SetAppConfig(key, "False");
            // The data folder must exist before the company files are written into it.
            Directory.CreateDirectory(Path.Combine(User, "data"));
            // Two WEHAGO clients (as 수임처정보분석 keeps them) and their Smart A.
            foreach (var c in new[] { new[] { "600201", "한결상회", "101-81-11111" }, new[] { "600202", "다온식품", "202-81-22222" } })
                File.WriteAllText(Path.Combine(User, "data", "company_" + c[0] + ".json"),
                    JsonConvert.SerializeObject(new WehagoItem { uuid = "company_" + c[0], companyname = c[1], companyno = c[2] }));
            // The site's copy of the same user has the same password, the same taxNum and the same
            // uuid, name and number for both companies as the local files.
            sites.WriteData("wehago.json", "{\"users\":{\"wc_user\":{\"pw\":\"wc!pw\",\"taxNum\":\"8800001\",\"companies\":[" +
                "{\"uuid\":\"company_600201\",\"name\":\"한결상회\",\"no\":\"101-81-11111\",\"year\":\"2024\"}," +
                "{\"uuid\":\"company_600202\",\"name\":\"다온식품\",\"no\":\"202-81-22222\",\"year\":\"2024\"}]}}}");
        }

        /// <summary>
        /// Pumps the message loop every 50 ms while busy() is true, for at most four minutes; a
        /// timeout returns quietly, so a hung worker only shows up as a failed assertion
        /// afterwards.
        /// </summary>
        static void Pump(Func<bool> busy)
        {
            for (var end = DateTime.Now.AddMinutes(4); busy() && DateTime.Now < end; Thread.Sleep(50))
                Application.DoEvents();
        }

        /// <summary>FormSubWg as FormMain shows it, with the 원천세 list of these rows picked in its dialog.</summary>
        FormSubWg Host(params string[][] rows)
        {
            var host = new FormSubWg();
            // An empty handler gives the event a subscriber, as the summary's FormMain setting
            // would.
            host.modeChange += mode => { };
            // Its user folder in Dir, not in Documents.
            typeof(FormSubWg).GetField("cytevel_appfolder", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(host, Dir);
            host.Show();
            // Read runs before Host returns, so every test starts with a list already read.
            Read(host, rows);
            return host;
        }

        /// <summary>원천세 리스트 읽기 of these rows, picked in its dialog.</summary>
        void Read(FormSubWg host, string[][] rows)
        {
            var book = new XSSFWorkbook();
            var sheet = book.CreateSheet("Sheet1");
            // A header row, then the given rows in header order: Month, AgentNo, AgentCompanyNo,
            // AgentName, Name, all written as text cells.
            var all = new[] { new[] { "Month", "AgentNo", "AgentCompanyNo", "AgentName", "Name" } }.Concat(rows).ToArray();
            for (int r = 0; r < all.Length; r++)
                for (int c = 0; c < all[r].Length; c++)
                    (sheet.GetRow(r) ?? sheet.CreateRow(r)).CreateCell(c).SetCellValue(all[r][c]);
            // The file name is the same on every call, so a second Read overwrites the first list.
            string list = Path.Combine(User, "reman.xlsx");
            using (var stream = File.Create(list)) book.Write(stream);
            TestUtil.Field<OpenFileDialog>(host, "openFileDialog2").FileName = list;
            // The handler is called directly instead of showing the dialog; a fresh
            // CancelEventArgs is not canceled.
            TestUtil.Call(host, "openFileDialog2_FileOk", null, new CancelEventArgs());
            // Waiting here means arrTaxJob, dicRemanItem and the grid are filled by the time Read
            // returns.
            Pump(() => TestUtil.Field<BackgroundWorker>(host, "bwExcelReadWoncheon").IsBusy);
        }

        static FormSubWgWoncheon Tab(FormSubWg host)
        {
            return TestUtil.Field<FormSubWgWoncheon>(host, "formSubWgWoncheon");
        }

        /// <summary>A client's month's 더존 원천세 file where the jobs look for it: .xls, from row 2 성명 and 지급액 of each payee.</summary>
        static void Xls(FormSubWg host, string name, params object[] payees)
        {
            var book = new HSSFWorkbook();
            var sheet = book.CreateSheet("Sheet1");
            // The header pair is followed by the payees as flat name, amount pairs; an odd count
            // leaves the last row with a name only.
            var all = new object[] { "성명", "지급액" }.Concat(payees).ToArray();
            for (int i = 0; i < all.Length; i++)
            {
                // Item i goes to row i/2, column i%2. With two payees, for example, item 3 (the
                // first amount) lands in row 1, column 1.
                var cell = (sheet.GetRow(i / 2) ?? sheet.CreateRow(i / 2)).CreateCell(i % 2);
                // Ints become numeric cells; anything else is cast to string, and a type other
                // than string throws InvalidCastException.
                if (all[i] is int) cell.SetCellValue((int)all[i]); else cell.SetCellValue((string)all[i]);
            }
            // The folder is taken from the form after its list is read, and it is created if
            // missing.
            Directory.CreateDirectory(host.path_woncheonexcel);
            using (var stream = File.Create(Path.Combine(host.path_woncheonexcel, name))) book.Write(stream);
        }

        /// <summary>Logs in as the 설정 tab does, then runs the tab's job button from the first client to the end.</summary>
        static void Run(FormSubWg host, string button, bool login = true)
        {
            // Both the login and the job run inside AnswerMessageBoxes, so any box they show is
            // answered.
            TestUtil.AnswerMessageBoxes(() =>
            {
                if (login)
                {
                    // This calls the same handler as the settings tab's command, with "WeagoLogin"
                    // spelled as it stands.
                    TestUtil.Call(host, "FormSubWgSetting_sendCommand", "WeagoLogin", Wid, "wc!pw");
                    Pump(() => TestUtil.Field<BackgroundWorker>(host, "bwWeagoLogin").IsBusy);
                }
                var tab = Tab(host);
                TestUtil.Call(tab, "btnJob_Click", TestUtil.Field<Button>(tab, button), EventArgs.Empty);
                // The job's end is seen only through the label text; if the label never reads
                // 원천세작업 끝, Pump's four-minute limit is what stops the wait.
                Pump(() => TestUtil.Field<Label>(tab, "lbInfo").Text != "원천세작업 끝");
            });
            // The driver exists only after a login, so a run without login leaves it untouched.
            if (login) TestUtil.Field<EdgeDriver>(host, "driver").Quit();
            host.Close();
        }

        JObject State(string uuid)
        {
            // Indexing a missing uuid or month gives null, and indexing that null throws, so a
            // client the site never saw fails the test here.
            return (JObject)JObject.Parse(File.ReadAllText(Path.Combine(sites.DataDir, "smarta_woncheon_state.json")))[uuid]["2024-05"];
        }

        string[] Logs()
        {
            // Takes the first folder under User that has a log subfolder; First throws if there is
            // none.
            var dir = Directory.GetDirectories(User).Select(d => Path.Combine(d, "log")).First(Directory.Exists);
            // The bare file names are sorted so they can be compared with an expected array.
            return Directory.GetFiles(dir, "*.json").Select(Path.GetFileName).OrderBy(f => f).ToArray();
        }

        [Fact]
        public void TheListQueuesTheWehagoClientsItNamesWithMonthAndFileNumber()
        {
            // The rows are two registered clients, one number WEHAGO doesn't know, and a repeat of
            // the first number with a later month.
            var host = Host(new[] { "2024-05", "1001", "101-81-11111", "한결상회", "김" },
                new[] { "2024-05", "1002", "909-99-99999", "미등록", "최" },
                new[] { "2024-05", "1003", "202-81-22222", "다온식품", "박" },
                new[] { "2024-06", "1009", "101-81-11111", "한결상회", "김" });
            // Only clients of WEHAGO, once each; the first row of a number gives its month and file number.
            Assert.Equal(new[] { "company_600201 한결상회 2024-05 1001 5000", "company_600202 다온식품 2024-05 1003 5000" },
                host.arrTaxJob.Select(j => string.Join(" ", j.uuid, j.companyname, j.tinfo, j.incno, j.jobgroup)));
            // dicRemanItem keeps all three distinct company numbers, including the unregistered
            // one, while only the two WEHAGO clients become jobs and grid rows.
            Assert.Equal(3, host.dicRemanItem.Count);
            Assert.Equal(2, TestUtil.Field<DataGridView>(Tab(host), "dataGridView1").Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
            Assert.Equal("원천세 리스트 가져오기 완료", TestUtil.Field<Label>(Tab(host), "lbInfo").Text);
            Assert.True(Directory.Exists(host.path_wehago_user_month_woncheo));

            // A second list of another client: the grid and the jobs are that list's.
            Read(host, new[] { new[] { "2024-06", "1009", "202-81-22222", "다온식품", "박" } });
            Assert.Equal("company_600202 2024-06 1009", string.Join(" ", host.arrTaxJob.Select(j => string.Join(" ", j.uuid, j.tinfo, j.incno))));
            Assert.Equal(new[] { "company_600202" }, TestUtil.Field<DataGridView>(Tab(host), "dataGridView1").Rows.Cast<DataGridViewRow>()
                .Where(r => !r.IsNewRow).Select(r => r.Cells[0].Value.ToString()));
            host.Close();
        }

        [Fact]
        public void Job01UploadsEachClientsFileIntoSmartA()
        {
            // The state is emptied so the upload and pays checked below can only come from this
            // run.
            sites.WriteData("smarta_woncheon_state.json", "{}");
            var host = Host(new[] { "2024-05", "1001", "101-81-11111", "한결상회", "김" }, new[] { "2024-05", "1003", "202-81-22222", "다온식품", "박" });
            // The file name is the month without its dash plus the AgentNo, which is the name the
            // job looks for.
            Xls(host, "202405_1001.xls", "김하늘", 1500000, "이바다", 820000);
            Xls(host, "202405_1003.xls", "박소리", 2300000);
            Run(host, "btnJob01");
            Assert.Equal(new[] { "202405_1001.xls 김하늘 1500000 이바다 820000", "202405_1003.xls 박소리 2300000" }, new[] { "company_600201", "company_600202" }
                .Select(c => State(c)["upload"] + " " + string.Join(" ", State(c)["pays"].Select(p => p["name"] + " " + p["amount"]))));
            // No log files means no client's job failed.
            Assert.Empty(Logs());
        }

        [Fact]
        public void Job02ClosesTheReportOfAllSitesAndLeavesOneAlreadyClosed()
        {
            // The first client is already closed as "one"; the second has only an upload.
            sites.WriteData("smarta_woncheon_state.json", "{\"company_600201\":{\"2024-05\":{\"upload\":\"202405_1001.xls\",\"closed\":\"one\"}}," +
                "\"company_600202\":{\"2024-05\":{\"upload\":\"202405_1003.xls\"}}}");
            var host = Host(new[] { "2024-05", "1001", "101-81-11111", "한결상회", "김" }, new[] { "2024-05", "1003", "202-81-22222", "다온식품", "박" });
            Xls(host, "202405_1001.xls");
            Xls(host, "202405_1003.xls");
            // cbOption2 is checked for this run; with it, the second client is expected to end as
            // "all" and the first to keep "one".
            TestUtil.Field<CheckBox>(Tab(host), "cbOption2").Checked = true;
            Run(host, "btnJob02");
            Assert.Equal("one", (string)State("company_600201")["closed"]);
            Assert.Equal("all", (string)State("company_600202")["closed"]);
            Assert.Empty(Logs());
        }

        [Fact]
        public void Job03ClosesTheLocalTaxSlipOfAClosedReport()
        {
            // Only a report already closed as "all" is set up, so the job can go straight on to
            // the local tax slip.
            sites.WriteData("smarta_woncheon_state.json", "{\"company_600202\":{\"2024-05\":{\"upload\":\"202405_1003.xls\",\"closed\":\"all\"}}}");
            var host = Host(new[] { "2024-05", "1003", "202-81-22222", "다온식품", "박" });
            Xls(host, "202405_1003.xls");
            Run(host, "btnJob03");
            Assert.True((bool)State("company_600202")["local"]);
            Assert.Empty(Logs());
        }

        [Fact]
        public void AClientWithoutItsFileIsLoggedAndThenSkipped()
        {
            var host = Host(new[] { "2024-05", "1001", "101-81-11111", "한결상회", "김" }, new[] { "2024-05", "1003", "202-81-22222", "다온식품", "박" });
            // Without a login there is no driver, and each client with no file gets a log instead.
            Run(host, "btnJob01", false);
            Assert.Equal(new[] { "600201_5555.json", "600202_5555.json" }, Logs());
            var log = Path.Combine(host.path_month_log, "600202_5555.json");
            Assert.Equal("거래명세서파일없음", (string)JObject.Parse(File.ReadAllText(log))["resultMsg"]);

            // With the file there now, the logged client is still skipped: no browser is needed for it.
            File.WriteAllText(log, File.ReadAllText(log).Replace("거래명세서파일없음", "기수오류"));
            // The new host uses the same Dir, so it finds the log the first run left.
            host = Host(new[] { "2024-05", "1003", "202-81-22222", "다온식품", "박" });
            Xls(host, "202405_1003.xls");
            Run(host, "btnJob01", false);
            Assert.Equal("기수오류", (string)JObject.Parse(File.ReadAllText(log))["resultMsg"]);
        }

        [Fact]
        public void GaniClosingAfterTheListRunsEachGaniClient()
        {
            // apiurl points at a local port that nothing in these tests serves.
            AppConfiguration.SetAppConfig("apiurl", "https://127.0.0.1:1");
            var host = Host(new[] { "2024-05", "1001", "101-81-11111", "한결상회", "김" });
            var gani = TestUtil.Field<FormSubWgGani>(host, "formSubWgGani");
            // isLogin is forced true without any browser login.
            gani.isLogin = true;
            // No browser: each client's job ends in its own failure log.
            TestUtil.AnswerMessageBoxes(() =>
            {
                TestUtil.Call(gani, "btnRun_Click", null, EventArgs.Empty);
                Pump(() => TestUtil.Field<Label>(gani, "lbInfo").Text != "간이지급 마감 끝");
            });
            // One log per Gani client; both clients come from the wehago data, although the list
            // names only one.
            Assert.Equal(new[] { "600201_3333.json", "600202_3333.json" }, Logs());
            host.Close();
        }
    }
}
