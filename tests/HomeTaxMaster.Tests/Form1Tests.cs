/*
 * Builds .xlsx client lists in the temp folder, opens Form1, feeds a list through the open-file
 * dialog's FileOk handler and pumps the UI thread until loading ends, all through TestUtil's
 * reflection helpers. Form1Tests checks loading, row selection and the saved file and folder
 * settings. Form1SiteTests uses these helpers to load a list, tick options, press print and read
 * back the query log in form1_queries.json under the fixture's data folder. The order is always
 * Open, then Load, then clicks, and message boxes shown along the way are answered, with Until
 * returning their texts.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using NPOI.XSSF.UserModel;
using OpenQA.Selenium.Edge;
using SALibrary;
using Xunit;

namespace HomeTaxMaster.Tests
{
    public class Form1Tests
    {
        /// <summary>
        /// Clients[0] is the header and List copies Clients[r] into sheet row r, so a list can hold
        /// at most the three clients here (rows from 0 to 3).
        /// </summary>
        internal static readonly string[][] Clients = { new[] { "순번", "코드", "거래처명", "사업자번호" }, new[] { "1", "0101", "가나상사", "104-81-12345" },
            new[] { "2", "0102", "다라 무역(주)", "220-87-65432" }, new[] { "3", "0103", "없는상회", "999-99-99999" } };

        internal static string List(string name, int rows)
        {
            // Each name gets its own subfolder, so tests with different names never share a list;
            // an existing folder is reused and File.Create overwrites clients.xlsx.
            string folder = Path.Combine(Path.GetTempPath(), "Form1Tests", name);
            Directory.CreateDirectory(folder);
            var book = new XSSFWorkbook();
            var sheet = book.CreateSheet("Sheet1");
            // r runs from 0 to rows inclusive, the header plus rows clients: for rows = 3, sheet
            // rows 0 to 3 are written.
            for (int r = 0; r <= rows; r++)
                for (int c = 0; c < 4; c++)
                    (sheet.GetRow(r) ?? sheet.CreateRow(r)).CreateCell(c).SetCellValue(Clients[r][c]);
            // Row rows + 1 stays empty and text sits in column C of the row after it, so a loader
            // that stops at the first empty row never shows it; for rows = 3 the gap is row 4 and
            // the text is in row 5.
            sheet.CreateRow(rows + 2).CreateCell(2).SetCellValue("빈 줄 다음");
            string path = Path.Combine(folder, "clients.xlsx");
            using (var stream = File.Create(path)) book.Write(stream);
            return path;
        }

        internal static Form1 Open()
        {
            // Set before the form is built; the folder checks in Form1SiteTests expect this value
            // as a path segment.
            AppConfiguration.SetAppConfig("partner", "Form1Tests");
            var form = new Form1();
            // Show runs inside AnswerMessageBoxes, so a box raised while the form opens is
            // dismissed instead of blocking the test.
            TestUtil.AnswerMessageBoxes(form.Show);
            return form;
        }

        /// <summary>Pumps the UI thread until done() or the time is up, answering message boxes; returns their texts.</summary>
        internal static string[] Until(Func<bool> done, int seconds)
        {
            // The deadline is fixed once; reaching it ends the wait without failing, and the
            // assertions that follow report what is wrong.
            var until = DateTime.Now.AddSeconds(seconds);
            return TestUtil.AnswerMessageBoxes(() =>
            {
                // DoEvents lets the BackgroundWorker's completion events and timers run on this
                // thread between checks of done, made every 20 ms.
                while (!done() && DateTime.Now < until) { Application.DoEvents(); Thread.Sleep(20); }
            });
        }

        /// <summary>Picks the list in the open dialog (its FileOk) and waits for the loading worker.</summary>
        internal static void Load(Form1 form, string path)
        {
            // FileName is set and the handler called directly, so no dialog is shown.
            TestUtil.Field<OpenFileDialog>(form, "openFileDialog1").FileName = path;
            TestUtil.Call(form, "openFileDialog1_FileOk", null, new CancelEventArgs());
            // Loading counts as finished only when the worker is idle and label2 is hidden again.
            Until(() => !TestUtil.Field<BackgroundWorker>(form, "backgroundWorker1").IsBusy && !TestUtil.Field<Label>(form, "label2").Visible, 30);
        }

        [Fact]
        public void LoadsTheListIntoTheGridUpToTheFirstEmptyRowAndStartsAtTheClickedRow()
        {
            string path = List("load", 3);
            var form = Open();
            Load(form, path);
            var grid = TestUtil.Field<DataGridView>(form, "dataGridView1");
            var current = TestUtil.Field<Label>(form, "lbCurrentCompany");
            // The text after the blank row is absent: only the three clients are shown.
            Assert.Equal(new[] { "가나상사|104-81-12345", "다라 무역(주)|220-87-65432", "없는상회|999-99-99999" },
                grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value + "|" + r.Cells[3].Value));
            Assert.Equal("총 거래처 수 : 3", TestUtil.Field<Label>(form, "lbTotal").Text);
            Assert.Equal("0 0101 가나상사", current.Text);

            // Column 2, row 1: a click on the second row selects index 1 and the label shows its
            // code and name.
            TestUtil.Call(form, "dataGridView1_CellClick", null, new DataGridViewCellEventArgs(2, 1));
            Assert.Equal(1, TestUtil.Field<int>(form, "currentIndex"));
            Assert.Equal("2 0102 다라 무역(주)", current.Text);
            form.Close();

            // The list's file and folder are read back under the keys they were saved with.
            var again = Open();
            Assert.Equal(path, TestUtil.Field<string>(again, "filename"));
            // The saved folder is the list's directory with a trailing separator.
            Assert.Equal(Path.GetDirectoryName(path) + Path.DirectorySeparatorChar, TestUtil.Field<string>(again, "folderpath"));
            again.Close();
        }

        [Fact]
        public void AListPickedWhileTheLastOneIsStillLoadingIsIgnored()
        {
            string first = List("busy", 3);
            var form = Open();
            TestUtil.Field<OpenFileDialog>(form, "openFileDialog1").FileName = first;
            // This first pick is not waited for, so its worker is still busy when Load makes the
            // second pick; the checks expect the first list's name and its 3 rows, not the second
            // list's 1 row.
            TestUtil.Call(form, "openFileDialog1_FileOk", null, new CancelEventArgs());
            Load(form, List("busy2", 1));
            Assert.Equal(first, TestUtil.Field<string>(form, "filename"));
            Assert.Equal(3, TestUtil.Field<DataGridView>(form, "dataGridView1").Rows.Count);
            form.Close();
        }
    }

    /// <summary>
    /// xUnit runs the classes of one collection one at a time, sharing a single SitesFixture.
    /// </summary>
    [Collection("Sites")]
    public class Form1SiteTests
    {
        readonly SitesFixture sites;

        public Form1SiteTests(SitesFixture sites)
        {
            this.sites = sites;
            sites.WriteData("hometax_login.json", "{\"id\":\"semu2023\",\"pw\":\"semu!2023\",\"certs\":[{\"name\":\"세무법인한빛()001120220315123456789\",\"pw\":\"cert!2023\"}],"
                + "\"agent\":{\"id\":\"P22034\",\"pw\":\"agent!2023\"}}");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "stubs", "sites", "example", "form1_clients.json"), Path.Combine(sites.DataDir, "form1_clients.json"), true);
            // Each test starts with no query log; Queries returns an empty array while the file is
            // absent.
            File.Delete(Path.Combine(sites.DataDir, "form1_queries.json"));
            // Each entry is split at '=' into key and value; "pbid=" stores an empty value.
            foreach (var setting in new[] { "userid1=semu2023", "userpw1=semu!2023", "pbid=", "pbpw=cert!2023", "userid2=P22034", "userpw2=agent!2023" })
                AppConfiguration.SetAppConfig(setting.Split('=')[0], setting.Split('=')[1]);
        }

        JObject[] Queries()
        {
            string path = Path.Combine(sites.DataDir, "form1_queries.json");
            // The log may be read while it is being written; an IOException or half-written JSON
            // yields an empty array, so a polling check just tries again.
            try { return File.Exists(path) ? JArray.Parse(File.ReadAllText(path)).Cast<JObject>().ToArray() : new JObject[0]; }
            catch (IOException) { return new JObject[0]; }
            catch (Newtonsoft.Json.JsonException) { return new JObject[0]; }
        }

        static bool Busy(Form1 form, string worker)
        {
            return TestUtil.Field<BackgroundWorker>(form, worker).IsBusy;
        }

        /// <summary>
        /// Print is skipped by default, tick then changes options, and btnPrint_Click is called
        /// once inside Until so that boxes raised while starting are answered; the done function
        /// returns true at once.
        /// </summary>
        static Form1 Start(int rows, Action<Form1> tick)
        {
            var form = Form1Tests.Open();
            Form1Tests.Load(form, Form1Tests.List("site" + rows, rows));
            TestUtil.Field<CheckBox>(form, "chkSkipPrint").Checked = true;
            tick(form);
            Form1Tests.Until(() => { TestUtil.Call(form, "btnPrint_Click", null, EventArgs.Empty); return true; }, 60);
            return form;
        }

        [Fact]
        public void EachTickedOptionRunsForTheClientThenTheNextOptionAndTheNextClient()
        {
            var form = Start(3, f =>
            {
                // "{0:00}" gives the names cbOption01 to cbOption10.
                for (int i = 1; i <= 10; i++) TestUtil.Field<CheckBox>(f, string.Format("cbOption{0:00}", i)).Checked = true;
                TestUtil.Field<RadioButton>(f, "radioButton2").Checked = true;
                // The run starts at the second client, so the first client ("1048112345") must
                // have no queries.
                TestUtil.Call(f, "dataGridView1_CellClick", null, new DataGridViewCellEventArgs(2, 1));
            });
            var paths = new System.Collections.Generic.HashSet<string>();
            try
            {
                // Records every value mTargetFilePath01 takes while polling, null as "", until the
                // label reads "출력종료".
                Form1Tests.Until(() => { paths.Add(TestUtil.Field<string>(form, "mTargetFilePath01") ?? ""); return TestUtil.Field<Label>(form, "lbCurrentCompany").Text == "출력종료"; }, 900);
                var queries = Queries();
                // Expected order of options in the log, with "lookup" between 08 and 09.
                string[] all = { "01", "02", "03", "04", "05", "06", "07", "08", "lookup", "09", "10" };
                Func<string, string[]> opts = no => queries.Where(q => ((string)q["bsno"]).Replace("-", "") == no).Select(q => (string)q["opt"]).Distinct().ToArray();
                int month = DateTime.Today.Month;
                Assert.Empty(opts("1048112345"));
                // Option 04 is expected only when the current month is 7 or 10.
                Assert.Equal(all.Where(o => o != "04" || month == 7 || month == 10), opts("2208765432"));
                // The third client is expected without options 09 and 10.
                Assert.Equal(all.Where(o => (o != "04" || month == 7 || month == 10) && o != "09" && o != "10"), opts("9999999999"));
                var mine = queries.Where(q => ((string)q["bsno"]).Replace("-", "") == "2208765432").ToArray();
                // The first two entries of this client carry the number without and with hyphens.
                Assert.Equal("2208765432|220-87-65432", mine[0]["bsno"] + "|" + mine[1]["bsno"]);
                Assert.Equal("1분기|3분기", string.Join("|", mine.Where(q => (string)q["opt"] == "05" || (string)q["opt"] == "06").Select(q => (string)q["qrt"])));
                Assert.Equal(string.Format("조회 하반기 {0}|구매 하반기 {0}", DateTime.Today.Year), string.Join("|", mine.Where(q => (string)q["opt"] == "07").Select(q => q["tab"] + " " + q["half"] + " " + q["year"])));
                Assert.All(mine.Where(q => (string)q["opt"] == "09"), q => Assert.Equal("1기 확정", (string)q["period"]));
                Assert.All(mine.Where(q => (string)q["opt"] == "10"), q => Assert.Equal("1기 예정", (string)q["period"]));

                // Backslash separators are written out, not Path.Combine.
                string company = TestUtil.Field<string>(form, "mTargetPathStep1") + "\\Form1Tests\\사업자명별\\다라_무역(주)\\";
                foreach (var name in new[] { "01사업자기본사항조회.pdf", "03부가가치세신고도움서비스.pdf", "07내국신용장구매확인서전자발급명세서_조회_하반기_예정.pdf",
                    "07내국신용장구매확인서전자발급명세서_구매_하반기_예정.pdf", "09전자(세금)계산서합계표조회_전자세금계산서_매출_합_1기확정.pdf", "10부가세신고용합계표조회_전자계산서_매입_합_1기예정.pdf" })
                    Assert.Contains(company + name, paths);
                Assert.True(Directory.Exists(company));
                Assert.True(Directory.Exists(TestUtil.Field<string>(form, "mTargetPathStep1") + "\\Form1Tests\\항목별\\10부가세신고용합계표조회"));
            }
            finally
            {
                TestUtil.Field<EdgeDriver>(form, "driver")?.Quit();
                form.Close();
            }
        }

        [Fact]
        public void AStopDuringOption01EndsTheRunBeforeTheNextOption()
        {
            var form = Start(3, f =>
            {
                TestUtil.Field<CheckBox>(f, "cbOption01").Checked = true;
                TestUtil.Field<CheckBox>(f, "cbOption02").Checked = true;
            });
            try
            {
                // Stop is pressed once the first query is logged; the wait then ends on a second
                // query or when both workers are idle, and only option 01 may appear.
                Form1Tests.Until(() => Queries().Length == 1, 120);
                TestUtil.Call(form, "button2_Click", null, EventArgs.Empty);
                Form1Tests.Until(() => Queries().Length > 1 || (!Busy(form, "bwOption01") && !Busy(form, "bwOption02")), 120);
                Assert.Equal(new[] { "01" }, Queries().Select(q => (string)q["opt"]));
            }
            finally
            {
                TestUtil.Field<EdgeDriver>(form, "driver")?.Quit();
                form.Close();
            }
        }

        [Fact]
        public void AShortBusinessNumberInOption01IsShownAndEndsTheRun()
        {
            var form = Start(3, f =>
            {
                // The first client's business number is cut short before the run; the run must
                // show an ArgumentOutOfRangeException, log nothing and re-enable print.
                TestUtil.Field<DataTable>(f, "table").Rows[0][3] = "104-81-123";
                TestUtil.Field<CheckBox>(f, "cbOption01").Checked = true;
                TestUtil.Field<CheckBox>(f, "chkAutoRun").Checked = true;
            });
            try
            {
                string[] shown = Form1Tests.Until(() => Queries().Length > 0 || !Busy(form, "bwOption01"), 120);
                Assert.Empty(Queries());
                Assert.Contains(shown, text => text.Contains("ArgumentOutOfRangeException"));
                Assert.True(TestUtil.Field<Button>(form, "btnPrint").Enabled);
            }
            finally
            {
                TestUtil.Field<EdgeDriver>(form, "driver")?.Quit();
                form.Close();
            }
        }

        [Fact]
        public void AFailureInOption09IsShownAndEndsTheRun()
        {
            // With 출력 건너뛰기 off the print steps look for the print dialog's screen images, which are not here, and throw.
            var form = Start(3, f =>
            {
                TestUtil.Field<CheckBox>(f, "cbOption09").Checked = true;
                TestUtil.Field<CheckBox>(f, "chkAutoRun").Checked = true;
                TestUtil.Field<CheckBox>(f, "chkSkipPrint").Checked = false;
            });
            try
            {
                // Ends when a query for any other client appears or the worker stops; only the
                // first client's queries may be in the log.
                string[] shown = Form1Tests.Until(() => Queries().Any(q => ((string)q["bsno"]).Replace("-", "") != "1048112345") || !Busy(form, "bwOption09"), 180);
                Assert.Equal(new[] { "1048112345" }, Queries().Select(q => ((string)q["bsno"]).Replace("-", "")).Distinct());
                Assert.NotEmpty(shown);
                Assert.True(TestUtil.Field<Button>(form, "btnPrint").Enabled);
            }
            finally
            {
                TestUtil.Field<EdgeDriver>(form, "driver")?.Quit();
                form.Close();
            }
        }

        [Fact]
        public void AfterOption10AutoRunGoesOnWithTheNextClientsUntilTheListEnds()
        {
            var form = Start(3, f =>
            {
                TestUtil.Field<CheckBox>(f, "cbOption10").Checked = true;
                TestUtil.Field<CheckBox>(f, "chkAutoRun").Checked = true;
            });
            var current = TestUtil.Field<Label>(form, "lbCurrentCompany");
            var seen = new System.Collections.Generic.List<string>();
            try
            {
                // Each change of the label is recorded once.
                Form1Tests.Until(() => { if (seen.LastOrDefault() != current.Text) seen.Add(current.Text); return current.Text == "출력종료"; }, 600);
                // Texts before the one starting with "1 " are dropped, so the check covers the run
                // moving to the second and third clients and then "출력종료".
                Assert.Equal(new[] { "1 0102 다라 무역(주)", "2 0103 없는상회", "출력종료" }, seen.SkipWhile(text => !text.StartsWith("1 ")));
                // No option 10 query is expected for the third client, as in the all-options test.
                Assert.Equal(new[] { "1048112345", "2208765432" }, Queries().Where(q => (string)q["opt"] == "10").Select(q => ((string)q["bsno"]).Replace("-", "")).Distinct());
            }
            finally
            {
                TestUtil.Field<EdgeDriver>(form, "driver")?.Quit();
                form.Close();
            }
        }

        [Fact]
        public void AutoRunGoesDownTheListUntilStoppedAndTheFolderOpens()
        {
            var form = Start(3, f =>
            {
                TestUtil.Field<CheckBox>(f, "cbOption01").Checked = true;
                TestUtil.Field<CheckBox>(f, "chkAutoRun").Checked = true;
            });
            try
            {
                Form1Tests.Until(() => Queries().Length == 2, 120);
                TestUtil.Call(form, "button2_Click", null, EventArgs.Empty);
                Form1Tests.Until(() => !Busy(form, "bwOption01"), 120);
                // The numbers are compared as logged, with their hyphens as written.
                Assert.Equal(new[] { "1048112345", "2208765432" }, Queries().Select(q => (string)q["bsno"]));
                Assert.True(TestUtil.Field<Button>(form, "btnPrint").Enabled);
            }
            finally
            {
                TestUtil.Field<EdgeDriver>(form, "driver")?.Quit();
            }

            // explorer.exe is Windows's; here its stand-in (stubs/explorer) lists the folder on the console.
            string shown = TestUtil.Output(() => TestUtil.Call(form, "btnOpenFolder_Click", null, EventArgs.Empty), text => text.Contains("clients.xlsx"));
            form.Close();
            // The first line names the list's folder, site3 under the temp path, followed by "/".
            Assert.StartsWith("explorer: " + Path.Combine(Path.GetTempPath(), "Form1Tests", "site3") + "/\n", shown);
            Assert.Contains("\n  clients.xlsx\n", shown);
        }
    }
}
