/*
 * Tests FormSubWg's jobs by calling its tab handlers and dialog FileOk handlers through
 * reflection. The UI thread is pumped until the named BackgroundWorker is idle or a tab label
 * shows the end text. The jobs run against the SitesFixture data files (wehago.json,
 * officeapi.json, wehago_filed.json), which each test writes first and reads back to see what the
 * form sent. Every test instance has its own temp folder, set as the host's app folder and seeded
 * with saved client JSON files, and config that points apiurl at the fixture's port. Results come
 * from grids, the host's private dictionaries and job list, saved files and month logs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using HomeTaxMaster.Model;
using Newtonsoft.Json.Linq;
using NPOI.XSSF.UserModel;
using OpenQA.Selenium.Edge;
using SALibrary;
using Xunit;

namespace HomeTaxMaster.Tests
{
    /// <summary>
    /// FormSubWg (위하고) with its tabs: each job through the tab's own handler and the host's workers.
    /// </summary>
    [Collection("Sites")]
    public class FormSubWgTests
    {
        readonly SitesFixture sites;
        readonly string dir;

        public FormSubWgTests(SitesFixture sites)
        {
            this.sites = sites;
            // A new GUID per instance gives each test its own app folder, so saved clients and
            // logs never carry over between tests.
            dir = Path.Combine(Path.GetTempPath(), "FormSubWgTests", Guid.NewGuid().ToString("N"));
            AppConfiguration.SetAppConfig("wid", "demo_user");
            AppConfiguration.SetAppConfig("wpw", "PASSWORD");
            // The stored tax number keeps the "taxNum=" prefix, and the analysis test expects
            // exactly this value after it runs.
            AppConfiguration.SetAppConfig("demo_user_taxNum", "taxNum=7741203");
            AppConfiguration.SetAppConfig("gani_file", "");
            AppConfiguration.SetAppConfig("delayspeed", "3");
            // Points the office API at the fixture's local HTTPS port; tests that need the API
            // unreachable replace this with port 1.
            AppConfiguration.SetAppConfig("apiurl", "https://127.0.0.1:" + sites.Port);
        }

        /// <summary>
        /// Saved clients live under the user folder named after the login id "demo_user".
        /// </summary>
        string DataDir { get { return Path.Combine(dir, "위하고", "demo_user", "data"); } }

        /// <summary>The host as FormMain shows and subscribes it, its user folder in dir, holding these clients' saved files.</summary>
        FormSubWg Host(params WehagoItem[] saved)
        {
            Directory.CreateDirectory(DataDir);
            foreach (var item in saved)
                File.WriteAllText(Path.Combine(DataDir, item.uuid + ".json"), JObject.FromObject(item).ToString());
            var host = new FormSubWg();
            host.modeChange += mode => { };
            // The private app folder is set before Show, so the clients the form loads on showing
            // come from this test's folder.
            typeof(FormSubWg).GetField("cytevel_appfolder", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(host, dir);
            TestUtil.AnswerMessageBoxes(host.Show);
            return host;
        }

        static T Tab<T>(FormSubWg host) where T : Form
        {
            // Tab fields are named "f" plus the type name without its first letter; for example,
            // FormSubWgGani is read from the field formSubWgGani.
            return TestUtil.Field<T>(host, "f" + typeof(T).Name.Substring(1));
        }

        /// <summary>Runs start and pumps the UI thread while busy, answering message boxes; returns their texts.</summary>
        static string[] Run(Action start, Func<bool> busy)
        {
            return TestUtil.AnswerMessageBoxes(() =>
            {
                start();
                // The four-minute cap ends the pumping loop if a job never finishes, so the test
                // fails on its assertions instead of hanging.
                var until = DateTime.Now.AddMinutes(4);
                while (busy() && DateTime.Now < until) { Application.DoEvents(); Thread.Sleep(20); }
            });
        }

        static string[] RunWorker(FormSubWg host, string worker, Action start)
        {
            return Run(start, () => TestUtil.Field<BackgroundWorker>(host, worker).IsBusy);
        }

        static void Click(Form tab, string button)
        {
            // The handler is called directly with a null sender, so the button's own state does
            // not matter.
            TestUtil.Call(tab, button + "_Click", null, EventArgs.Empty);
        }

        static WehagoItem Client(string uuid, string name, string no, bool isGani = false)
        {
            return new WehagoItem { uuid = uuid, companyname = name, companyno = no, isGani = isGani };
        }

        static string[] Rows(Form tab, int column)
        {
            // Column 1 holds the client uuid in the tests below. The values are sorted ordinally
            // so comparisons do not depend on grid order.
            return TestUtil.Field<DataGridView>(tab, "dataGridView1").Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells[column].Value.ToString()).OrderBy(s => s, StringComparer.Ordinal).ToArray();
        }

        string[] Login(FormSubWg host, string id = "demo_user")
        {
            var setting = Tab<FormSubWgSetting>(host);
            TestUtil.Field<TextBox>(setting, "tbId").Text = id;
            TestUtil.Field<TextBox>(setting, "tbPw").Text = "PASSWORD";
            // The setting tab's login button starts bwWeagoLogin, and the loop pumps until that
            // worker is idle.
            return RunWorker(host, "bwWeagoLogin", () => Click(setting, "btnLogin"));
        }

        void WriteWehago(string companies)
        {
            // The site always has the single account demo_user, with its password and tax number,
            // and only the companies vary.
            sites.WriteData("wehago.json", "{\"users\":{\"demo_user\":{\"pw\":\"PASSWORD\",\"taxNum\":\"7741203\",\"companies\":[" + companies + "]}}}");
        }

        [Fact]
        public void LoginAndClientAnalysisKeepTheListedClientsAndTheTaxNum()
        {
            // The {0:00} format pads the index, so the uuids run company_7001 to company_7021 and
            // the numbers run 100-00-00001 to 100-00-00021.
            WriteWehago(string.Join(",", Enumerable.Range(1, 21).Select(i =>
                string.Format("{{\"uuid\":\"company_70{0:00}\",\"name\":\"거래처{0}\",\"no\":\"100-00-000{0:00}\",\"year\":\"2024\"}}", i))));
            // company_gone is saved locally but not listed by the site, so after the analysis it
            // must be missing from the client dictionary.
            var host = Host(Client("company_gone", "폐업한곳", "999-99-99999"));
            Login(host);
            Assert.True(Tab<FormSubWgGani>(host).isLogin);

            RunWorker(host, "bwUpdateSuimcheo", () => Click(Tab<FormSubWgSetting>(host), "btnUpdateInfo"));
            TestUtil.Field<EdgeDriver>(host, "driver").Quit();

            Assert.Equal("taxNum=7741203", AppConfiguration.GetAppConfig("demo_user_taxNum"));
            var data = TestUtil.Field<Dictionary<string, WehagoItem>>(host, "dicWehagoItem_data");
            Assert.Equal(21, data.Count);
            Assert.Equal("거래처21|100-00-00021", data["company_7021"].companyname + "|" + data["company_7021"].companyno);
            Assert.Equal(21, Rows(Tab<FormSubWgSetting>(host), 1).Length);
            // 21 files from the analysis plus company_gone's file, which stays on disk even though
            // it has left the dictionary.
            Assert.Equal(22, Directory.GetFiles(DataDir, "*.json").Length);
            host.Close();
        }

        [Fact]
        public void LoginWithAnotherAccountKeepsOnlyThatAccountsClients()
        {
            // The site knows only other_user, whose local folder holds company_9, while
            // demo_user's folder holds company_1.
            sites.WriteData("wehago.json", "{\"users\":{\"other_user\":{\"pw\":\"PASSWORD\",\"taxNum\":\"7741204\",\"companies\":[]}}}");
            var host = Host(Client("company_1", "한빛", "123-45-67890"));
            string other = Path.Combine(dir, "위하고", "other_user", "data");
            Directory.CreateDirectory(other);
            File.WriteAllText(Path.Combine(other, "company_9.json"), JObject.FromObject(Client("company_9", "새봄", "412-33-90817")).ToString());

            Login(host, "other_user");
            TestUtil.Field<EdgeDriver>(host, "driver").Quit();

            // After logging in as other_user, the client dictionary holds that account's saved
            // clients alone, so company_1 is gone.
            Assert.Equal(new[] { "company_9" }, TestUtil.Field<Dictionary<string, WehagoItem>>(host, "dicWehagoItem_data").Keys);
            host.Close();
        }

        [Fact]
        public void LoginWhoseBrowserDoesNotStartIsReportedAsFailed()
        {
            var host = Host();
            // This driver path is one the test expects not to start, so the login worker fails
            // before any site is reached.
            host.setEdgeDrivePath("msedgedriver_000.exe");

            var shown = Login(host);

            Assert.Single(shown);
            Assert.Equal("로그인 실패하였습니다.", TestUtil.Field<Label>(host, "lbInfo").Text);
            Assert.False(Tab<FormSubWgGani>(host).isLogin);
            host.Close();
        }

        [Fact]
        public void ClientAnalysisThatFailsIsNotReportedAsDone()
        {
            var host = Host(Client("company_1", "한빛", "123-45-67890"));

            // No login ran first, so the analysis fails; the label still showing the start text
            // proves that no completion text replaced it.
            var shown = RunWorker(host, "bwUpdateSuimcheo", () => Click(Tab<FormSubWgSetting>(host), "btnUpdateInfo"));

            Assert.Single(shown);
            Assert.Equal("수임처 리스트 분석 시작", TestUtil.Field<Label>(host, "lbInfo").Text);
            host.Close();
        }

        /// <summary>A 간이지급 list file of these rows (cells split at '|'), as the 간이지급 tab's 엑셀 읽기 reads it.</summary>
        string GaniFile(params string[] rows)
        {
            // Every cell is written as a string, the first row is the header, and each call
            // overwrites gani.xlsx in the test folder.
            var book = new XSSFWorkbook();
            var sheet = book.CreateSheet("Sheet1");
            for (int r = 0; r < rows.Length; r++)
            {
                var row = sheet.CreateRow(r);
                var cells = rows[r].Split('|');
                for (int c = 0; c < cells.Length; c++) row.CreateCell(c).SetCellValue(cells[c]);
            }
            string path = Path.Combine(dir, "gani.xlsx");
            using (var file = File.Create(path)) book.Write(file);
            return path;
        }

        /// <summary>A sheet without a 유형 header, and one of UUIDs without a name or number header.</summary>
        [Theory]
        [InlineData("거래처명|사업자번호|기장", "한빛상사|123-45-67890|기장")]
        [InlineData("UUID", "company_1")]
        public void ExcelGaniListWithoutSomeHeadersStillTakesItsClients(string header, string row)
        {
            var host = Host(Client("company_1", "한빛", "123-45-67890"), Client("company_2", "푸른나무", "214-87-10293"));
            TestUtil.Field<OpenFileDialog>(host, "openFileDialog1").FileName = GaniFile(header, row);

            // FileName is set beforehand and FileOk is called directly, so the file dialog is
            // never shown.
            var shown = RunWorker(host, "bwReadExcel", () => TestUtil.Call(host, "openFileDialog1_FileOk", null, new CancelEventArgs()));

            Assert.Empty(shown);
            // In both layouts only company_1 enters the 간이지급 list: by business number in the first
            // and by uuid in the second.
            Assert.Equal(new[] { "company_1" }, Rows(Tab<FormSubWgGani>(host), 1));
            host.Close();
        }

        [Fact]
        public void MarkingMakesTheGaniListAndSavesTheChangedFlags()
        {
            var host = Host(Client("company_1", "한빛", "123-45-67890"), Client("company_2", "푸른나무", "214-87-10293", true),
                Client("company_3", "새봄", "412-33-90817"));
            var setting = Tab<FormSubWgSetting>(host);
            foreach (DataGridViewRow row in TestUtil.Field<DataGridView>(setting, "dataGridView1").Rows)
                row.Cells[0].Value = (string)row.Cells[1].Value != "company_2";

            var shown = RunWorker(host, "bwUpdateSuimcheoGani", () => Click(setting, "btnSaveGani"));

            Assert.Equal(new[] { "간이지급할 리스트 설정 끝" }, shown);
            Assert.Equal(new[] { "company_1", "company_3" }, Rows(Tab<FormSubWgGani>(host), 1));
            // company_2 was saved as flagged and ends unflagged, while companies 1 and 3 flip the
            // other way, so only changed files are rewritten.
            Assert.Equal(new[] { true, false, true }, new[] { 1, 2, 3 }.Select(i =>
                (bool)JObject.Parse(File.ReadAllText(Path.Combine(DataDir, "company_" + i + ".json")))["isGani"]));
            host.Close();
        }

        [Fact]
        public void ClientListAndGaniListGoToExcel()
        {
            var host = Host(Client("company_1", "한빛", "123-45-67890", true), Client("company_2", "푸른나무", "214-87-10293"));
            // The 간이지급 dictionary is filled directly with the loaded company_1, so the second
            // export has one client without running the marking job.
            TestUtil.Field<Dictionary<string, WehagoItem>>(host, "dicWehagoItem_gani")["company_1"] =
                TestUtil.Field<Dictionary<string, WehagoItem>>(host, "dicWehagoItem_data")["company_1"];
            foreach (var list in new[] { "1", "2" })
            {
                TestUtil.Field<SaveFileDialog>(host, "saveFileDialog" + list).FileName = Path.Combine(dir, list + ".xlsx");
                // saveFileDialog1 feeds bwExcelMakeList and saveFileDialog2 feeds
                // bwExcelMakeList2.
                RunWorker(host, "bwExcelMakeList" + (list == "1" ? "" : "2"),
                    () => TestUtil.Call(host, "saveFileDialog" + list + "_FileOk", null, new CancelEventArgs()));
            }

            // Rows are compared sorted, so the header starting with "U" sorts after the rows
            // starting with a digit.
            Assert.Equal(new[] { "1|123-45-67890|한빛", "2|214-87-10293|푸른나무", "UUID|사업자등록번호|사업장명" }, Sheet(Path.Combine(dir, "1.xlsx")));
            Assert.Equal(new[] { "1|123-45-67890|한빛||", "UUID|사업자등록번호|사업장명||" }, Sheet(Path.Combine(dir, "2.xlsx")));
            host.Close();
        }

        static string[] Sheet(string path)
        {
            var sheet = new XSSFWorkbook(path).GetSheetAt(0);
            // A missing cell yields null, which Join writes as nothing; for example, a row of
            // three filled cells followed by two blank ones becomes "a|b|c||".
            return Enumerable.Range(0, sheet.LastRowNum + 1).Select(r => sheet.GetRow(r))
                .Select(row => string.Join("|", Enumerable.Range(0, row.LastCellNum).Select(c => row.GetCell(c)?.StringCellValue))).OrderBy(s => s, StringComparer.Ordinal).ToArray();
        }

        [Fact]
        public void ExcelGaniListLinksTheClientsByNumberAndRegistersThemOnTheOfficeApi()
        {
            // company_3 has a similar name but a different number, so it must not be linked to the
            // sheet's 푸른나무 row.
            var host = Host(Client("company_1", "한빛", "123-45-67890"), Client("company_2", "푸른나무", "214-87-10293"),
                Client("company_3", "[종료]푸른나무", "214-87-19999"));
            // The first data row differs from company_1 by name but matches its number, the second
            // matches no client, and the third has the suffix "-1" after company_2's number.
            string path = GaniFile("거래처명|사업자 번호|기장|유형", "한빛상사|123-45-67890|기장|개인", "없는상회|999-99-99999|기장|개인",
                "푸른나무|214-87-10293-1|신고대리|법인");
            TestUtil.Field<OpenFileDialog>(host, "openFileDialog1").FileName = path;

            RunWorker(host, "bwReadExcel", () => TestUtil.Call(host, "openFileDialog1_FileOk", null, new CancelEventArgs()));

            Assert.Equal(new[] { "company_1", "company_2" }, Rows(Tab<FormSubWgGani>(host), 1));
            Assert.Equal(path, AppConfiguration.GetAppConfig("gani_file"));
            var registered = (JArray)JObject.Parse(File.ReadAllText(Path.Combine(sites.DataDir, "officeapi.json")))["gijang"];
            // Each linked client is registered with its uuid, the name from the sheet, both sheet
            // types and the login id.
            Assert.Equal(new[] { "company_1|한빛상사|기장|개인|demo_user", "company_2|푸른나무|신고대리|법인|demo_user" }, registered
                .Select(g => string.Join("|", g["wehagouuid"], g["companyname"], g["gijangType"], g["yuhyeong"], g["wehagoid"])).OrderBy(s => s));
            host.Close();
        }

        [Fact]
        public void GaniClosingFilesEachClientInTurnWithoutPrinting()
        {
            WriteWehago("{\"uuid\":\"company_8001\",\"name\":\"한빛\",\"no\":\"123-45-67890\",\"year\":\"2024\",\"gani\":{\"2024-05\":{\"count\":2,\"amount\":3100000,\"tax\":93000,\"local\":9300}}}," +
                "{\"uuid\":\"company_8002\",\"name\":\"푸른나무\",\"no\":\"214-87-10293\",\"year\":\"2024\",\"gani\":{\"2024-05\":{\"count\":1,\"amount\":2300000,\"tax\":69000,\"local\":6900}}}," +
                "{\"uuid\":\"company_8003\",\"name\":\"새봄\",\"no\":\"412-33-90817\",\"year\":\"2024\",\"nobiz\":true}");
            // The office API already records company_8002's month as printed for demo_user, so the
            // run must not file it again and writes no log for it.
            sites.WriteData("officeapi.json", "{\"month_gani\":[{\"wuuid\":\"company_8002\",\"wmonth\":\"2024-05\",\"reguser\":\"demo_user\",\"wprinted\":\"1\"}]}");
            sites.WriteData("wehago_filed.json", "{}");
            var host = Host(Client("company_8001", "한빛", "123-45-67890", true), Client("company_8002", "푸른나무", "214-87-10293", true),
                Client("company_8003", "새봄", "412-33-90817", true));
            Login(host);
            TestUtil.Field<TabControl>(host, "tabControl1").SelectedIndex = 0;
            TestUtil.Field<CheckBox>(Tab<FormSubWgSetting>(host), "cbPrint").Checked = false;
            var gani = Tab<FormSubWgGani>(host);
            TestUtil.Field<TextBox>(gani, "tbYearMonth").Text = "2024-05";

            // The run is watched through the tab label rather than one worker, because its end
            // shows as that label text.
            Run(() => Click(gani, "btnRun"), () => TestUtil.Field<Label>(gani, "lbInfo").Text != "간이지급 마감 끝");
            TestUtil.Field<EdgeDriver>(host, "driver").Quit();

            Assert.Equal("[\"2024-05\"]", JObject.Parse(File.ReadAllText(Path.Combine(sites.DataDir, "wehago_filed.json")))["company_8001"].ToString(Newtonsoft.Json.Formatting.None));
            string log = TestUtil.Field<string>(host, "path_month_log");
            // The result log's last line names company_8001, the client filed this run;
            // wehago_filed.json above confirms the filing for 2024-05.
            Assert.EndsWith("\tcompany_8001\t3000\t0001\t3001\r\n", File.ReadAllText(log + @"\resultlog.txt"));
            Assert.False(File.Exists(log + @"\8002_3333.json"));
            Assert.Equal("해당 메뉴 없음", (string)JObject.Parse(File.ReadAllText(log + @"\8003_3333.json"))["resultMsg"]);
            var months = JObject.Parse(File.ReadAllText(Path.Combine(sites.DataDir, "officeapi.json")))["month_gani"];
            // company_8003 is marked nobiz on the site, so it is logged with a message and
            // reported to the office API as an error entry instead of being filed.
            Assert.Equal("9|간이지급대상아님", months.Where(m => (string)m["wuuid"] == "company_8003").Select(m => m["wenable"] + "|" + m["errorlog"]).Single());
            Assert.Empty(TestUtil.Field<List<TaxJob>>(host, "arrTaxJob"));
            host.Close();
        }

        [Fact]
        public void GaniClosingSkipsClientsLoggedAsFailedWithAReasonAndGoesOnWithoutTheOfficeApi()
        {
            // An unreachable office API checks that the run still goes on.
            AppConfiguration.SetAppConfig("apiurl", "https://127.0.0.1:1");
            var host = Host(Client("company_1", "한빛", "123-45-67890"), Client("company_2", "푸른나무", "214-87-10293"));
            string log = TestUtil.Field<string>(host, "path_month_log");
            // Both clients are logged as failed with a result code and message before the run
            // starts.
            foreach (var id in new[] { "1", "2" })
                File.WriteAllText(log + @"\" + id + "_3333.json", "{\"resultCd\":\"9999\",\"resultMsg\":\"기수오류\"}");
            var gani = Tab<FormSubWgGani>(host);
            // isLogin is set directly, so the run starts without a browser login.
            gani.isLogin = true;

            Run(() => Click(gani, "btnRun"), () => TestUtil.Field<Label>(gani, "lbInfo").Text != "간이지급 마감 끝");

            Assert.Empty(TestUtil.Field<List<TaxJob>>(host, "arrTaxJob"));
            // The second client's log file is unchanged byte for byte, so that client was skipped
            // rather than run again.
            Assert.Equal("{\"resultCd\":\"9999\",\"resultMsg\":\"기수오류\"}", File.ReadAllText(log + @"\2_3333.json"));
            host.Close();
        }

        /// <summary>Logs in, sets 출력하기 and the month on the 간이지급 tab and runs it to its end.</summary>
        void RunGani(FormSubWg host, bool print)
        {
            Login(host);
            TestUtil.Field<TabControl>(host, "tabControl1").SelectedIndex = 0;
            TestUtil.Field<CheckBox>(Tab<FormSubWgSetting>(host), "cbPrint").Checked = print;
            var gani = Tab<FormSubWgGani>(host);
            TestUtil.Field<TextBox>(gani, "tbYearMonth").Text = "2024-05";
            Run(() => Click(gani, "btnRun"), () => TestUtil.Field<Label>(gani, "lbInfo").Text != "간이지급 마감 끝");
            TestUtil.Field<EdgeDriver>(host, "driver").Quit();
        }

        [Fact]
        public void GaniClosingTellsTheOfficeApiOfEachClientItEndsWithoutFiling()
        {
            WriteWehago("{\"uuid\":\"company_8101\",\"name\":\"한빛\",\"no\":\"123-45-67890\",\"year\":\"2024\",\"nogani\":true}," +
                "{\"uuid\":\"company_8102\",\"name\":\"푸른나무\",\"no\":\"214-87-10293\",\"year\":\"2024\"}," +
                "{\"uuid\":\"company_8103\",\"name\":\"새봄\",\"no\":\"412-33-90817\",\"year\":\"2024\"}");
            sites.WriteData("officeapi.json", "{}");
            sites.WriteData("wehago_filed.json", "{\"company_8103\":[\"2024-05\"]}");
            var host = Host(Client("company_8101", "한빛", "123-45-67890", true), Client("company_8102", "푸른나무", "214-87-10293", true),
                Client("company_8103", "새봄", "412-33-90817", true));
            // 새봄 filed before, and its statement was saved as PDF then.
            string pdf = TestUtil.Field<string>(host, "path_wehago_user") + @"\" + DateTime.Now.ToString("yyyy-MM") + @"\간이지급명세서";
            Directory.CreateDirectory(pdf);
            File.WriteAllText(pdf + @"\2024-05_412-33-90817_새봄.pdf", "");

            RunGani(host, true);

            var months = JObject.Parse(File.ReadAllText(Path.Combine(sites.DataDir, "officeapi.json")))["month_gani"];
            // One entry per client: company_8101 is marked nogani, company_8102 has no 간이지급 data
            // for the month, and company_8103 is already filed with its PDF present.
            Assert.Equal(new[] { "company_8101|9|0|간이지급대상아님", "company_8102|8|0|지급건수0", "company_8103|1|1|이미파일 존재함." },
                months.Select(m => string.Join("|", m["wuuid"], m["wenable"], m["wprinted"], m["errorlog"])).OrderBy(s => s, StringComparer.Ordinal));
            host.Close();
        }

        [Fact]
        public void GaniClosingRunsAClientAgainAfterItsBrowserFailed()
        {
            WriteWehago("{\"uuid\":\"company_8301\",\"name\":\"한빛\",\"no\":\"123-45-67890\",\"year\":\"2024\",\"gani\":{\"2024-05\":{\"count\":1,\"amount\":2300000,\"tax\":69000,\"local\":6900}}}");
            sites.WriteData("officeapi.json", "{}");
            sites.WriteData("wehago_filed.json", "{}");
            var host = Host(Client("company_8301", "한빛", "123-45-67890", true));
            var gani = Tab<FormSubWgGani>(host);
            gani.isLogin = true;
            TestUtil.Field<TextBox>(gani, "tbYearMonth").Text = "2024-05";
            // No browser yet: the job fails and is logged with its error.
            Run(() => Click(gani, "btnRun"), () => TestUtil.Field<Label>(gani, "lbInfo").Text != "간이지급 마감 끝");
            string log = TestUtil.Field<string>(host, "path_month_log") + @"\8301_3333.json";
            Assert.NotEmpty((string)JObject.Parse(File.ReadAllText(log))["error"]);

            RunGani(host, false);

            // After the second run, wehago_filed.json has an entry for the client, so the failed
            // first attempt did not block it.
            Assert.NotNull(JObject.Parse(File.ReadAllText(Path.Combine(sites.DataDir, "wehago_filed.json")))["company_8301"]);
            host.Close();
        }

        [Fact]
        public void GaniClosingOfAMistypedMonthShowsTheErrorAndStops()
        {
            AppConfiguration.SetAppConfig("apiurl", "https://127.0.0.1:1");
            var host = Host(Client("company_1", "한빛", "123-45-67890", true), Client("company_2", "푸른나무", "214-87-10293", true));
            var gani = Tab<FormSubWgGani>(host);
            gani.isLogin = true;
            // The month lacks its leading zero, the mistyped form this test checks.
            TestUtil.Field<TextBox>(gani, "tbYearMonth").Text = "2024-5";

            var shown = RunWorker(host, "bwGanijigeob", () => Click(gani, "btnRun"));

            // The error is shown, and the second client is not started.
            Assert.Single(shown);
            // The label still shows the first of two clients, so the job stopped there.
            Assert.StartsWith("1/2 ", TestUtil.Field<Label>(gani, "lbInfo").Text);
            host.Close();
        }
    }
}
