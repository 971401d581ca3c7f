/*
 * Logs into a tax web service by driving an Edge browser through Selenium, scrapes the account's
 * client companies, and keeps each one as a JSON file in a per-login-id folder under the user's
 * Documents folder. On load the form builds a folder tree keyed by login id and working month,
 * reads the saved clients into dicWehagoItem_data, and embeds three child forms as tab pages. The
 * child forms send string commands to FormSubWgSetting_sendCommand, which either sets a flag or
 * starts one of the BackgroundWorkers. Every scraping worker uses the single driver field, so a
 * login must succeed before any scraping command runs. The completed handlers save settings to app
 * config and refresh the child forms' grids.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using HomeTaxMaster.Model;
using System.IO.Compression;
using Newtonsoft.Json;
using System.Drawing.Printing;
using Microsoft.Office.Interop.Excel;
using System.Runtime.CompilerServices;

using SALibrary;
using Microsoft.Win32.SafeHandles;

namespace HomeTaxMaster
{
    public partial class FormSubWg : Form
    {
        /// <summary>
        /// Root of all saved data: a CYTEVEL folder inside the user's Personal (Documents) folder.
        /// </summary>
        string cytevel_appfolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\CYTEVEL";
        /// <summary>
        /// File name of the Edge driver executable, looked up in the current directory when the
        /// login worker builds the driver service; setEdgeDrivePath replaces it.
        /// </summary>
        string eddriver_path = "msedgedriver_117.exe";
        /// <summary>
        /// The one browser session, created by the login worker and reused by the scraping workers;
        /// it stays null until the first login.
        /// </summary>
        OpenQA.Selenium.Edge.EdgeDriver driver;
        /// <summary>
        /// Read from app config on load and replaced by the login command; written back to config
        /// only after a login that returned true.
        /// </summary>
        string wid = "";//로그인 id
        string wpw = "";//로그인 pw

        /// <summary>
        /// Folder chain set in Load and again after a login with a new id: path_wehago is root\위하고,
        /// path_wehago_user adds the login id, and path_wehago_user_data holds one JSON file per
        /// client, named after its uuid.
        /// </summary>
        string path_wehago;
        string path_wehago_user;
        string path_wehago_user_data;
        public string path_woncheonexcel;
        public string path_wehago_user_month_woncheo;
        //키:마지막수임처 id,값: 각수임처정보(id,사업자번호,사업자명,세무기장여부)
        public Dictionary<string, WehagoItem> dicWehagoItem_data = new Dictionary<string, WehagoItem>();
        public Dictionary<string, WehagoItem> dicWehagoItem = new Dictionary<string, WehagoItem>();
        /// <summary>
        /// Subset of dicWehagoItem_data whose isGani is true, kept by bwUpdateSuimcheoGani_DoWork;
        /// when it is non-empty, GaniFileUpdateCheck shows it instead of the full list.
        /// </summary>
        public Dictionary<string, WehagoItem> dicWehagoItem_gani = new Dictionary<string, WehagoItem>();
        //리먼택스 데이터
        public Dictionary<string, RemanItem> dicRemanItem = new Dictionary<string, RemanItem>();
        /// <summary>
        /// runGanijigeob appends one job here each time it runs and points currentTaxJobIndex at
        /// that job.
        /// </summary>
        public List<TaxJob> arrTaxJob = new List<TaxJob>();
        public int currentTaxJobIndex;//원천세신고서 간이지급명세서 등에서 파일 선택했을 때 파일 위치로 이동
        /// <summary>
        /// Option flags switched by the isGisu, isPrint, isPdf, isAutoRun and isDispalyJumin
        /// commands; Load resets them on every start instead of reading them from config.
        /// </summary>
        public bool isCheckGisu;
        public bool isCheckPrint;
        public bool isCheckPrintPdf; 
        public bool isCheckAutoRun;
        public bool isDispalyJumin;

        /// <summary>
        /// The "taxNum=..." part of the tax-status page URL, saved per login id under the config
        /// key "&lt;wid&gt;_taxNum"; if it is empty at load, the user is asked to run the client
        /// analysis.
        /// </summary>
        String strtaxNum = "";

        //실행할 년월
        public string yearMonth;
        /// <summary>
        /// path_month is the user folder plus the yyyy-MM working month; path_month_gani and
        /// path_month_log are subfolders of it.
        /// </summary>
        string path_month;
        string path_month_gani;
        public string path_month_log;
        /// <summary>
        /// Raised with "S" before login and before woncheon jobs 1 and 3; the handler makes no null
        /// check, so a subscriber must be attached before those commands arrive.
        /// </summary>
        internal event modechangeDele modeChange;
        public bool isWoncheonOption;//마감여부와 상관없이 신고
        public bool isWoncheonOption2;//마감여부 지방소득세 사업장 전체신고
        public bool isWoncheonOption3;
        /// <summary>
        /// Working month as yyyy-MM, chosen once in Load and reused when a new login id rebuilds
        /// the month folders.
        /// </summary>
        string strYearMonth;
        private FormSubWgSetting formSubWgSetting;
        private FormSubWgGani formSubWgGani;
        private FormSubWgWoncheon formSubWgWoncheon;
        /// <summary>
        /// Zero-based month index taken from strYearMonth, for example "2024-03" gives 2.
        /// </summary>
        int select_idx = 7;
        public String pre_year = "2023";
        public String cur_year = "2024";
        /// <summary>
        /// The login id stored in config before the latest login; compared with wid after success
        /// to decide whether to rebuild folders and reload clients.
        /// </summary>
        string prewid;
        /// <summary>
        /// Gani Excel path from the config key "gani_file"; when it is empty or names a missing
        /// file, the gani form is pointed at path_month instead.
        /// </summary>
        string mReadExcelFile;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControl1;
        /// <summary>
        /// Each worker serves one command. A BackgroundWorker throws InvalidOperationException if
        /// RunWorkerAsync is called while it is still busy; saveFileDialog1_FileOk checks IsBusy
        /// first, but the command handler does not.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bwWeagoLogin;
        private System.ComponentModel.BackgroundWorker bwUpdateSuimcheo;
        private System.ComponentModel.BackgroundWorker bwExcelMakeList;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbInfo;
        private System.ComponentModel.BackgroundWorker bwGanijigeob;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.ComponentModel.BackgroundWorker bwReadExcel;
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.BackgroundWorker bwWoncheonJob01;
        private System.ComponentModel.BackgroundWorker bwWoncheonJob02;
        private System.ComponentModel.BackgroundWorker bwWoncheonJob03;
        private System.Windows.Forms.SaveFileDialog saveFileDialog2;
        private System.ComponentModel.BackgroundWorker bwExcelMakeList2;
        private System.ComponentModel.BackgroundWorker bwUpdateSuimcheoGani;

        /// <summary>
        /// Takes effect at the next login, because the driver service is built inside the login
        /// worker.
        /// </summary>
        public void setEdgeDrivePath(string path)
        {
            this.eddriver_path = path;
        }

        /// <summary>
        /// Can be called from worker threads: off the UI thread it re-enters itself through Invoke,
        /// which waits for the UI thread, and then the else branch sets the label. Line breaks are
        /// removed so the status stays on one line.
        /// </summary>
        public void MessageUpdate(string msg)
        {
            if (lbInfo.InvokeRequired)
            {
                this.Invoke(new MessageUpdateCallBack(MessageUpdate), new object[] { msg });
            }
            else
            {
                lbInfo.Text = msg.Replace("\n", "");
            }
        }

        /// <summary>
        /// The order matters: folders and saved clients must exist before the child forms are built
        /// and filled, and the woncheon options are pushed into their form only after that form
        /// exists.
        /// </summary>
        private void FormSubWg_Load(object sender, EventArgs e)
        {
            tabControl1.Dock = DockStyle.Fill;

            path_wehago = cytevel_appfolder + @"\위하고";
            if (!Directory.Exists(path_wehago))
            {
                Directory.CreateDirectory(path_wehago);
            }
            //실행일자
            if (int.Parse(DateTime.Now.ToString("dd")) < 11)
            {
                strYearMonth = DateTime.Now.AddMonths(-1).ToString("yyyy-MM");
            }
            else
            {
                strYearMonth = DateTime.Now.AddMonths(0).ToString("yyyy-MM");
            }
            //combox index 0부터 시작
            select_idx = int.Parse(strYearMonth.Substring(5, 2)) - 1;

            wid = AppConfiguration.GetAppConfig("wid");
            prewid = wid;
            wpw = AppConfiguration.GetAppConfig("wpw");

            // Folders are created and clients loaded only when an id is stored; with no id the
            // path fields stay null and dicWehagoItem_data stays empty.
            if (wid.Length > 0)
            {
                path_wehago_user = path_wehago + @"\" + wid;
                if (!Directory.Exists(path_wehago_user))
                {
                    Directory.CreateDirectory(path_wehago_user);
                }

                path_wehago_user_data = path_wehago_user + @"\data";
                if (!Directory.Exists(path_wehago_user_data))
                {
                    Directory.CreateDirectory(path_wehago_user_data);
                }

                path_month = path_wehago_user + @"\" + strYearMonth;
                if (!Directory.Exists(path_month))
                {
                    Directory.CreateDirectory(path_month);
                }

                path_month_gani = path_month + @"\간이지급명세서";
                if (!Directory.Exists(path_month_gani))
                {
                    Directory.CreateDirectory(path_month_gani);
                }

                path_month_log = path_month + @"\log";
                if (!Directory.Exists(path_month_log))
                {
                    Directory.CreateDirectory(path_month_log);
                }

                getWehagoItems();
            }

            string strIsreman = AppConfiguration.GetAppConfig("wpuse");
          
            // With an empty wid the key becomes "_taxNum".
            strtaxNum = AppConfiguration.GetAppConfig(wid + "_taxNum");
            if (strtaxNum.Length == 0)
            {
                MessageBox.Show("수임처정보분석을 실행해 주세요.");
            }
            string strcurrentTaxJobIndex = AppConfiguration.GetAppConfig("WehagocurrentTaxJobIndex");
            if (strcurrentTaxJobIndex.Length == 0)
            {
                currentTaxJobIndex = 0;
            }

            // Defaults: gisu checking off; printing, PDF output, auto-run and 주민 display on.
            isCheckGisu = false;
            isCheckPrint = true;
            isCheckPrintPdf = true;
            isCheckAutoRun = true;
            isDispalyJumin = true;

            // Each child form gets TopLevel = false so it can sit inside a tab page as a control.
            // The new tab is first titled with its position number and then renamed, and the form
            // is maximized to fill the page.
            this.formSubWgSetting = new FormSubWgSetting(this);
            this.formSubWgSetting.sendCommand += FormSubWgSetting_sendCommand;
            this.formSubWgSetting.TopLevel = false;
            this.tabControl1.TabPages.Add((this.tabControl1.TabPages.Count + 1).ToString());
            this.tabControl1.TabPages[this.tabControl1.TabPages.Count - 1].Controls.Add(this.formSubWgSetting);
            this.tabControl1.SelectedIndex = this.tabControl1.TabPages.Count - 1;
            this.tabControl1.TabPages[this.tabControl1.TabPages.Count - 1].Controls.Add(this.formSubWgSetting);
            this.tabControl1.TabPages[this.tabControl1.TabPages.Count - 1].Text = "위하고 설정하기";
            formSubWgSetting.WindowState = FormWindowState.Maximized;
            formSubWgSetting.Show();

            this.formSubWgGani = new FormSubWgGani();
            this.formSubWgGani.sendCommand += FormSubWgSetting_sendCommand;
            this.formSubWgGani.TopLevel = false;
            this.tabControl1.TabPages.Add((this.tabControl1.TabPages.Count + 1).ToString());
            this.tabControl1.TabPages[this.tabControl1.TabPages.Count - 1].Controls.Add(this.formSubWgGani);
            this.tabControl1.SelectedIndex = this.tabControl1.TabPages.Count - 1;
            this.tabControl1.TabPages[this.tabControl1.TabPages.Count - 1].Controls.Add(this.formSubWgGani);
            this.tabControl1.TabPages[this.tabControl1.TabPages.Count - 1].Text = "간이지급명세";
            formSubWgGani.WindowState = FormWindowState.Maximized;
            formSubWgGani.Show();


            // The grids are filled only when saved clients were loaded. The gani form gets
            // path_month when no gani_file is configured or when the configured file no longer
            // exists.
            if (dicWehagoItem_data.Count > 0)
            {
                this.formSubWgSetting.updateDataGridView(dicWehagoItem_data);
                this.formSubWgGani.updateDataGridView(ref dicWehagoItem_data);
                mReadExcelFile = AppConfiguration.GetAppConfig("gani_file");
                if (mReadExcelFile.Length > 0)
                {
                    if (!File.Exists(mReadExcelFile))
                    {
                        formSubWgGani.setGaniPath(path_month);
                        this.formSubWgGani.updateDataGridView(ref dicWehagoItem_data);
                    }
                }
                else
                {
                    formSubWgGani.setGaniPath(path_month);
                    this.formSubWgGani.updateDataGridView(ref dicWehagoItem_data);
                }
            }

            // The woncheon tab is added last, so it is the selected tab when Load ends.
            this.formSubWgWoncheon = new FormSubWgWoncheon(this);
            this.formSubWgWoncheon.sendCommand += FormSubWgSetting_sendCommand;
            this.formSubWgWoncheon.TopLevel = false;
            this.tabControl1.TabPages.Add((this.tabControl1.TabPages.Count + 1).ToString());
            this.tabControl1.TabPages[this.tabControl1.TabPages.Count - 1].Controls.Add(this.formSubWgWoncheon);
            this.tabControl1.SelectedIndex = this.tabControl1.TabPages.Count - 1;
            this.tabControl1.TabPages[this.tabControl1.TabPages.Count - 1].Controls.Add(this.formSubWgWoncheon);
            this.tabControl1.TabPages[this.tabControl1.TabPages.Count - 1].Text = "원천세작업";
            formSubWgWoncheon.WindowState = FormWindowState.Maximized;
            formSubWgWoncheon.Show();

            // Stored as "True" or "False" by the WoncheonOption commands; any other non-empty
            // value makes bool.Parse throw during Load.
            string strWoncheonOption = AppConfiguration.GetAppConfig("isWoncheonOption");
            if (strWoncheonOption.Length > 0)
            {
                isWoncheonOption = bool.Parse(strWoncheonOption);
            }
            else
            {
                isWoncheonOption = false;
            }
            formSubWgWoncheon.setOptionCheck(isWoncheonOption);

            string strWoncheonOption2 = AppConfiguration.GetAppConfig("isWoncheonOption2");
            if (strWoncheonOption2.Length > 0)
            {
                isWoncheonOption2 = bool.Parse(strWoncheonOption2);
            }
            else
            {
                isWoncheonOption2 = false;
            }
            formSubWgWoncheon.setOptionCheck2(isWoncheonOption2);
        }

        /// <summary>
        /// Dispatcher for commands sent by the three child forms. cmd is matched exactly and
        /// unknown commands are ignored; param1 and param2 mean different things for each command,
        /// and a param of the wrong type makes the cast throw.
        /// </summary>
        private void FormSubWgSetting_sendCommand(string cmd, object param1, object param2)
        {
            //위하고로그인
            if (cmd.Equals("WeagoLogin"))
            {
                modeChange("S");
                MessageUpdate("위하고 로그인 시작");
                // An empty param1 keeps the stored id and password, so the login runs again with
                // the saved credentials; prewid is refreshed from config just before the id is
                // replaced.
                if (param1.ToString().Length > 0)
                {
                    prewid = AppConfiguration.GetAppConfig("wid");

                    wid = param1.ToString();
                    wpw = param2.ToString();

                }


                bwWeagoLogin.RunWorkerAsync();
            }
            //위하고 수임처리스트
            else if (cmd.Equals("UpdateSuimcheo"))
            {
                MessageUpdate("수임처 리스트 분석 시작");
                // The list is cleared before scraping, so the worker rebuilds it from the page;
                // JSON files that already exist are not rewritten.
                dicWehagoItem_data.Clear();
                bwUpdateSuimcheo.RunWorkerAsync();
            }
            else if (cmd.Equals("UpdateSuimcheoGani"))
            {
                MessageUpdate("수임처 리스트 간이지급반영");
                // Maps each client uuid to its new isGani flag; the worker looks up every client
                // in dicWehagoItem_data, so the map must contain all of them.
                Dictionary<string, bool> param = (Dictionary<string, bool>)param1;
                bwUpdateSuimcheoGani.RunWorkerAsync(param);
            }
            //수임처리스트 만들기
            else if (cmd.Equals("MakeExcelCompanyList"))
            {
                MessageUpdate("수임처 리스트 엑셀만들기 시작");
                // Only opens the dialog; the export starts in saveFileDialog1_FileOk when the user
                // confirms a file name.
                saveFileDialog1.ShowDialog();
            }
            //간이지급리스트 만들기
            else if (cmd.Equals("MakeExcelCompanyList2"))
            {
                MessageUpdate("간이지급리스트 저장2");
                saveFileDialog2.ShowDialog();
            }
            //엑셀파일에서 가져오기
            else if (cmd.Equals("ReadFromExcelFile"))
            {
                MessageUpdate("수임처 리스트 엑셀에서 가져오기");
                openFileDialog1.ShowDialog();
            }
            //원천세 리스트 엑셀에서 가져오기
            else if (cmd.Equals("ReadWoncheonExcel"))
            {
                MessageUpdate("원천세 리스트 엑셀에서 가져오기");
                openFileDialog2.ShowDialog();
            }
            else if (cmd.Equals("isPrint"))
            {
                // param1 must be a boxed bool here and in the other option commands, otherwise the
                // unboxing throws.
                if ((bool)param1)
                {
                    MessageUpdate("프린트 출력 설정되었습니다.");
                    this.isCheckPrint = true;
                }
                else
                {
                    MessageUpdate("프린트 출력 해제되었습니다.");
                    this.isCheckPrint = false;
                }
            }
            else if (cmd.Equals("isPdf"))
            {
                if ((bool)param1)
                {
                    MessageUpdate("PDF 프린트 출력 설정되었습니다.");
                    this.isCheckPrintPdf = true;
                }
                else
                {
                    MessageUpdate("PDF 프린트 출력 해제되었습니다.");
                    this.isCheckPrintPdf = false;
                }
            }
            else if (cmd.Equals("isAutoRun"))
            {
                if ((bool)param1)
                {
                    MessageUpdate("자동 실행 설정되었습니다.");
                    this.isCheckAutoRun = true;
                }
                else
                {
                    MessageUpdate("자동 실행 해제되었습니다.");
                    this.isCheckAutoRun = false;
                }
            }
            else if (cmd.Equals("isDispalyJumin"))
            {
                if ((bool)param1)
                {
                    MessageUpdate("자동 실행 설정되었습니다.");
                    this.isDispalyJumin = true;
                }
                else
                {
                    MessageUpdate("자동 실행 해제되었습니다.");
                    this.isDispalyJumin = false;
                }
            }
            else if (cmd.Equals("isGisu"))
            {
                if ((bool)param1)
                {
                    MessageUpdate("기수 확인 설정되었습니다.");
                    this.isCheckGisu = true;
                }
                else
                {
                    MessageUpdate("기수 확인 해제되었습니다.");
                    this.isCheckGisu = false;
                }
            }
            //파일정보 업데이트하기
            else if (cmd.Equals("GaniFileUpdateCheck"))
            {
                MessageUpdate("파일정보 업데이트 하기");
                if (dicWehagoItem_gani.Count > 0)
                {
                    this.formSubWgSetting.updateDataGridView(dicWehagoItem_gani);
                }
                else
                {
                    this.formSubWgSetting.updateDataGridView(dicWehagoItem_data);
                }
            }
            else if (cmd.Equals("runGanijigeob"))
            {
                // Builds a job for one client with the fixed codes jobgroup "3000" and jobfunction
                // "0001"; tinfo takes param2's text.
                WehagoItem wehagoItem = (WehagoItem)param1;

                TaxJob job = new TaxJob();
                job.uuid = wehagoItem.uuid;
                job.companyno = wehagoItem.companyno;
                job.companyname = wehagoItem.companyname;
                job.jobgroup = "3000";
                job.jobfunction = "0001";
                job.tinfo = param2.ToString();
                arrTaxJob.Add(job);
                // Points at the job just added: after the third Add, Count is 3 and the index
                // becomes 2.
                currentTaxJobIndex = arrTaxJob.Count - 1;

                MessageUpdate("간이지급 마감하기 실행");
                bwGanijigeob.RunWorkerAsync();
            }
            //원천세작업1
            else if (cmd.Equals("runWoncheonJob01"))
            {
                modeChange("S");
                // param1 is the index of the job to run; the worker reads it from
                // currentTaxJobIndex.
                currentTaxJobIndex = (int)param1;

                MessageUpdate("사업소득자료입력 실행");
                bwWoncheonJob01.RunWorkerAsync();
            }
            else if (cmd.Equals("WoncheonOption"))
            {
                // Saved at once as "True" or "False", the form that Load reads back with
                // bool.Parse.
                this.isWoncheonOption = (bool)param1;
                AppConfiguration.SetAppConfig("isWoncheonOption", isWoncheonOption.ToString());
            }
            else if (cmd.Equals("WoncheonOption2"))
            {
                this.isWoncheonOption2 = (bool)param1;
                AppConfiguration.SetAppConfig("isWoncheonOption2", isWoncheonOption2.ToString());
            }
            else if (cmd.Equals("WoncheonOption3"))
            {
                this.isWoncheonOption3 = (bool)param1;
                AppConfiguration.SetAppConfig("isWoncheonOption3", isWoncheonOption3.ToString());
            }
            //원천세작업2
            else if (cmd.Equals("runWoncheonJob02"))
            {
                currentTaxJobIndex = (int)param1;

                MessageUpdate("원천징수이행상황신고서 마감하기");
                bwWoncheonJob02.RunWorkerAsync();
            }
            //원천세작업3
            else if (cmd.Equals("runWoncheonJob03"))
            {
                modeChange("S");
                currentTaxJobIndex = (int)param1;

                MessageUpdate("지방소득세특별징수납부서 마감하기");
                bwWoncheonJob03.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Loads every *.json file under the data folder, including subfolders, keyed by uuid. When
        /// two files share a uuid the first one read is kept. Nothing is cleared here, so callers
        /// that need a fresh list clear the dictionaries first. path_wehago_user_data must already
        /// be set.
        /// </summary>
        public void getWehagoItems()
        {
            string[] files = Directory.GetFiles(path_wehago_user_data, "*.json", SearchOption.AllDirectories);
            for (int i = 0; i < files.Length; i++)
            {
                JsonSerializer serializer = new JsonSerializer();
                WehagoItem wehagoItem;

                wehagoItem = new WehagoItem();
                using (StreamReader sr = new StreamReader(files[i]))
                {
                    using (JsonTextReader reader = new JsonTextReader(sr))
                    {
                        wehagoItem = serializer.Deserialize<WehagoItem>(reader);

                        //key:companyno, data:dicItem
                        if (!dicWehagoItem_data.ContainsKey(wehagoItem.uuid))
                        {
                            dicWehagoItem_data.Add(wehagoItem.uuid, wehagoItem);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Only the designer controls are built here; paths, child forms and saved clients are set
        /// up in FormSubWg_Load.
        /// </summary>
        public FormSubWg()
        {
            InitializeComponent();

        }


        /// <summary>
        /// Closes the first dialog of the given class that has a close button; a dialog without one
        /// throws inside the try and the loop moves to the next. After one second it tries the "오늘
        /// 하루 열지 않기" button of a notice dialog and ignores its absence. driver must already hold a
        /// logged-in session.
        /// </summary>
        public void doCheckPopupDiv()
        {
            var divs = driver.FindElements(OpenQA.Selenium.By.CssSelector("div[class='_isDialog WSC_LUXDialog']"));
            for (int i = 0; i < divs.Count; i++)
            {
                try
                {
                    divs[i].FindElement(OpenQA.Selenium.By.CssSelector("button[class='LUX_basic_btn Default basic close_btn']")).Click();
                }
                catch (Exception)
                {
                    continue;
                }
                break;
            }
            // Writes the number of dialogs found to the console.
            System.Console.WriteLine("{0}", divs.Count);
            Thread.Sleep(1000);
            try
            {
                //업무센터 제목공고
                OpenQA.Selenium.IWebElement adiv = driver.FindElement(OpenQA.Selenium.By.CssSelector("div[class='LUX_basic_dialog']"));
                //오늘 하루 열지 않기
                adiv.FindElement(OpenQA.Selenium.By.CssSelector("button[class='common_round_btn blue btn38']")).Click();
            }
            catch (Exception)
            {
                //무시
            }
        }

        /// <summary>
        /// Runs on a worker thread. It starts a new Edge session from a fixed browser path and the
        /// driver file in the current directory, fills in the login form, and sets e.Result to
        /// false when any step throws.
        /// </summary>
        private void bwWeagoLogin_DoWork(object sender, DoWorkEventArgs e)
        {
            var options = new OpenQA.Selenium.Edge.EdgeOptions();
            options.BinaryLocation = "C:\\Program Files (x86)\\Microsoft\\Edge\\Application\\msedge.exe";

            //선행프로그램에서 다운된 파일에 포함됨
            var driverService = OpenQA.Selenium.Edge.EdgeDriverService.CreateDefaultService(Directory.GetCurrentDirectory(), eddriver_path);
            driverService.HideCommandPromptWindow = true;
            // The browser of an earlier login is closed before the new one is made.
            if (driver != null) driver.Quit();
            driver = new OpenQA.Selenium.Edge.EdgeDriver(driverService, options);

            // A positive integer from the "delayspeed" config key, otherwise 10; the wait after
            // opening the page is delaytime × 100 ms, so 10 gives 1 s and 25 gives 2.5 s.
            string delayspeed = AppConfiguration.GetAppConfig("delayspeed");
            int delaytime = 10;
            if (delayspeed.Length > 0)
            {
                int parsedDelay;
                if (int.TryParse(delayspeed, out parsedDelay) && parsedDelay > 0)
                {
                    delaytime = parsedDelay;
                }
            }
            try
            {
                // Uses the first entry of AllScreens: a screen at most 1920 wide gets a maximized
                // window; a wider one gets a 1920×1080 window at that screen's top-left corner.
                Screen[] screens = System.Windows.Forms.Screen.AllScreens;
                if (screens[0].Bounds.Width <= 1920)
                {
                    driver.Manage().Window.Maximize();
                }
                else
                {
                    driver.Manage().Window.Position = new System.Drawing.Point(screens[0].Bounds.X, screens[0].Bounds.Y);
                    driver.Manage().Window.Size = new System.Drawing.Size(1920, 1080);
                }

                //작업 속도단계별 대기 기본 시간
                driver.Url = "https://www.wehago.com/#/login";
                System.Threading.Thread.Sleep((int)(1000 * delaytime * 0.1));
                var wait = new OpenQA.Selenium.Support.UI.WebDriverWait(driver, TimeSpan.FromSeconds(10));

                // Waits up to 20 s for the id box; a timeout throws and lands in the general
                // catch, which returns false.
                var eid = new OpenQA.Selenium.Support.UI.WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(
                    SeleniumExtras.WaitHelpers.ExpectedConditions.ElementExists(OpenQA.Selenium.By.Id("inputId")));
                eid.Clear();
                driver.FindElement(OpenQA.Selenium.By.Id("inputId")).SendKeys(wid);
                var epw = driver.FindElement(OpenQA.Selenium.By.Id("inputPw"));
                epw.Clear();
                epw.SendKeys(wpw);

                driver.FindElement(OpenQA.Selenium.By.CssSelector("button[class='WSC_LUXButton']")).Click();

                // A fixed 5 s wait for the page to answer. If a duplicate_login dialog appears,
                // its second button is clicked; a dialog with fewer than two buttons throws and
                // the login returns false.
                System.Threading.Thread.Sleep(5000);
                var divs = driver.FindElements(OpenQA.Selenium.By.CssSelector("div[class='duplicate_login']"));
                if (divs.Count > 0)
                {
                    var btns = divs[0].FindElements(OpenQA.Selenium.By.CssSelector("button[class='WSC_LUXButton']"));

                    btns[1].Click();

                }
            }
            catch (OpenQA.Selenium.ElementNotInteractableException ee)
            {
                MessageBox.Show(ee.ToString());
                e.Result = false;
                return;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                e.Result = false;
                return;
            }

            // True means every step ran without throwing; the page shown after submitting is not
            // checked.
            e.Result = true;
        }


        private void bwWeagoLogin_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A browser that did not start leaves no Result, only the Error.
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                MessageUpdate("로그인 실패하였습니다.");
                return;
            }
            // e.Result is always set by the worker when it did not throw, so the unboxing is safe
            // once Error is null.
            if ((bool)e.Result)
            {
                // Credentials are saved only here, after a login that returned true.
                AppConfiguration.SetAppConfig("wid", wid);
                AppConfiguration.SetAppConfig("wpw", wpw);

                MessageUpdate("위하고 로그인 완료");
                this.formSubWgGani.isLogin = true;

                // Folders are rebuilt and items loaded only when the login id differs from the
                // previous one; the previous id's clients are dropped first. The same id keeps the
                // paths set at load.
                if (!prewid.Equals(wid) && wid.Length > 0)
                {
                    path_wehago_user = path_wehago + @"\" + wid;
                    if (!Directory.Exists(path_wehago_user))
                    {
                        Directory.CreateDirectory(path_wehago_user);
                    }

                    path_wehago_user_data = path_wehago_user + @"\data";
                    if (!Directory.Exists(path_wehago_user_data))
                    {
                        Directory.CreateDirectory(path_wehago_user_data);
                    }

                    path_month = path_wehago_user + @"\" + strYearMonth;
                    if (!Directory.Exists(path_month))
                    {
                        Directory.CreateDirectory(path_month);
                    }

                    path_month_gani = path_month + @"\간이지급명세서";
                    if (!Directory.Exists(path_month_gani))
                    {
                        Directory.CreateDirectory(path_month_gani);
                    }

                    path_month_log = path_month + @"\log";
                    if (!Directory.Exists(path_month_log))
                    {
                        Directory.CreateDirectory(path_month_log);
                    }

                    dicWehagoItem_data.Clear();
                    dicWehagoItem_gani.Clear();
                    getWehagoItems();
                }

                // The timer is started after every successful login, whether or not the id
                // changed.
                this.timer1.Start();
                return;
            }
            MessageUpdate("로그인 실패하였습니다.");
        }

        /// <summary>
        /// Scrapes the client list from the logged-in page: dismisses popups, opens the client tab,
        /// scrolls until every card has loaded, saves new clients, and then reads taxNum from the
        /// tax-status window's URL.
        /// </summary>
        private void bwUpdateSuimcheo_DoWork(object sender, DoWorkEventArgs e)
        {
            doCheckPopupDiv();
            //수임처 탭
            driver.FindElement(OpenQA.Selenium.By.CssSelector("button[class='btn_tab item1']")).Click();
            Thread.Sleep(1000);
            // The count is parsed from text such as "45개 수임처", giving 45; any other text makes
            // int.Parse throw, and the worker ends with an Error.
            int count = int.Parse(driver.FindElement(OpenQA.Selenium.By.CssSelector("span[class='count_company']")).Text.Replace("개 수임처", "").Trim());
            // One scroll to the bottom, plus a one-second pause, for each 20 clients and one more:
            // 45 gives 3 scrolls, and 40 also gives 3.
            int pagecount = count / 20 + 1;

            var js = driver as OpenQA.Selenium.IJavaScriptExecutor;
            for (int i = 0; i < pagecount; i++)
            {
                js.ExecuteScript("window.scrollTo(0, document.body.scrollHeight)");
                Thread.Sleep(1000);
            }
            var items = driver.FindElements(OpenQA.Selenium.By.CssSelector("div[class='item cl_company']"));
            for (int i = 0; i < items.Count; i++)
            {
                var itemsub = items[i].FindElement(OpenQA.Selenium.By.CssSelector("div[class='sub_info']"));
                var itemSpan = itemsub.FindElement(OpenQA.Selenium.By.CssSelector("p[class='company_num']"));
                var itemA = itemsub.FindElement(OpenQA.Selenium.By.TagName("a"));
                WehagoItem wehagoItem = new WehagoItem();
                // The uuid is the sub_info element's id. isGani starts false for every scraped
                // client, including clients whose existing JSON file says true, because that file
                // is not read here.
                wehagoItem.uuid = itemsub.GetAttribute("id");
                wehagoItem.companyname = itemA.Text;
                wehagoItem.companyno = itemSpan.Text;
                wehagoItem.isGani = false;

                if (!dicWehagoItem_data.ContainsKey(wehagoItem.uuid))
                {
                    dicWehagoItem_data.Add(wehagoItem.uuid, wehagoItem);
                    MessageUpdate(String.Format("수임처 추가 : {0}", wehagoItem.companyname));
                    string JSONresult = JsonConvert.SerializeObject(wehagoItem);
                    string path = path_wehago_user_data + @"\" + wehagoItem.uuid + ".json";
                    if (!File.Exists(path))
                    {
                        File.WriteAllText(path, JSONresult);
                    }
                }
            }

            //세무현황펼치기
            var btns = driver.FindElements(OpenQA.Selenium.By.CssSelector("button[class='LUX_basic_btn Default basic btn_quick']"));
            btns[btns.Count - 1].Click();
            Thread.Sleep(10000);
            driver.SwitchTo().Window(driver.WindowHandles.Last());
            String[] parserTaxnum = driver.Url.ToString().Split('&');
            if (parserTaxnum.Length > 0)
            {
                for (int i = 0; i < parserTaxnum.Length; i++)
                {
                    if (parserTaxnum[i].StartsWith("taxNum"))
                    {
                        strtaxNum = parserTaxnum[i];
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// On error only the message is shown and taxNum is not saved; otherwise taxNum is stored
        /// for this id and the settings grid is refreshed.
        /// </summary>
        private void bwUpdateSuimcheo_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                return;
            }
            AppConfiguration.SetAppConfig(wid + "_taxNum", strtaxNum);
            MessageUpdate("수임처 분석 완료");
            this.formSubWgSetting.updateDataGridView(dicWehagoItem_data);
        }

        /// <summary>
        /// Applies the uuid → isGani map to every loaded client, keeps dicWehagoItem_gani in step
        /// with the flags, and rewrites a client's JSON only when its flag changed. A client
        /// missing from the map makes the lookup throw KeyNotFoundException.
        /// </summary>
        private void bwUpdateSuimcheoGani_DoWork(object sender, DoWorkEventArgs e)
        {
            Dictionary<string, bool> param = (Dictionary<string, bool>)e.Argument;
            foreach (var dic in dicWehagoItem_data)
            {
                bool oldcheck = dic.Value.isGani;
                dic.Value.isGani = param[dic.Key];
                // The marked clients make the 간이지급 list that the completed handler shows.
                if (dic.Value.isGani)
                    dicWehagoItem_gani[dic.Key] = dic.Value;
                else
                    dicWehagoItem_gani.Remove(dic.Key);

                if (oldcheck != dic.Value.isGani)
                {
                    string JSONresult = JsonConvert.SerializeObject(dic.Value);
                    File.WriteAllText(path_wehago_user_data + @"\" + dic.Value.uuid + ".json", JSONresult);
                }
            }
        }

        /// <summary>
        /// Shows a confirmation and gives the gani form the marked subset.
        /// </summary>
        private void bwUpdateSuimcheoGani_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            MessageBox.Show("간이지급할 리스트 설정 끝");
            this.formSubWgGani.updateDataGridView(ref dicWehagoItem_gani);
        }

        /// <summary>
        /// A second confirm while an export is still running is ignored; otherwise the chosen path
        /// is handed to the worker through mExcelFilePath.
        /// </summary>
        private void saveFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (bwExcelMakeList.IsBusy) return;
            mExcelFilePath = this.saveFileDialog1.FileName;

            bwExcelMakeList.RunWorkerAsync();
        }

        /// <summary>
        /// Set by saveFileDialog1_FileOk just before the export worker starts, and read by that
        /// worker.
        /// </summary>
        string mExcelFilePath;
        /// <summary>
        /// Exports the clients to a new Excel workbook through COM interop. It builds a string grid
        /// with a header row and one row per client, writes the grid in one range assignment, and
        /// saves it to the chosen path. A save failure is shown in a message box. Excel is closed
        /// and quit in every case, and the COM objects are released afterwards.
        /// </summary>
        private void bwExcelMakeList_DoWork(object sender, DoWorkEventArgs e)
        {


            Microsoft.Office.Interop.Excel.Application app;
            Workbook wb;
            Worksheet ws;

            //Starting Excel
            string fileName = mExcelFilePath;
            app = new Microsoft.Office.Interop.Excel.Application();
            wb = app.Workbooks.Add(true); //open system temporary file.
            ws = (Worksheet)wb.Sheets[1]; // me dice que puedo pasar 1 en vez de "Hoja1"

            // One header row plus one row per client, three columns: with 2 clients the grid is
            // 3×3 and fills "A1:C3".
            string[,] takeVals = new string[1 + dicWehagoItem_data.Count, 3];

            try
            {
                takeVals[0, 0] = "UUID";
                takeVals[0, 1] = "사업자등록번호";
                takeVals[0, 2] = "사업장명";
                int i = 0;
                foreach (KeyValuePair<string, WehagoItem> dic in dicWehagoItem_data)
                {
                    // The "company_" prefix is removed from the uuid in the exported column.
                    takeVals[i + 1, 0] = dic.Value.uuid.Replace("company_", "");
                    takeVals[i + 1, 1] = dic.Value.companyno;
                    takeVals[i + 1, 2] = dic.Value.companyname;
                    i++;
                }

                // A single Value2 assignment of the whole array writes every cell in one call
                // instead of one call per cell.
                ws.Range[String.Format("A1:C{0}", 1 + dicWehagoItem_data.Count), Type.Missing].Value2 = takeVals;
                ws.Columns.AutoFit();
                wb.SaveAs(fileName, Type.Missing, Type.Missing,
                Type.Missing, Type.Missing, Type.Missing, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing,
                Type.Missing, Type.Missing, Type.Missing);
            }
            catch (Exception bwEx)
            {
                MessageBox.Show(bwEx.Message);
            }
            finally
            {
                ((_Workbook)wb).Close(false, Type.Missing, Type.Missing);
                app.Quit();
            }
            //Cleaning the mess.
            releaseObject(ws);
            releaseObject(wb);
            releaseObject(app);
        }
    }
}
