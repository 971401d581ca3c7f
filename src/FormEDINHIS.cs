/*
 * Drives an Edge browser through Selenium to log in to the insurance EDI site with a certificate,
 * build the list of delegated workplaces, and save each workplace's notice PDFs into a per-company
 * folder under the user's Documents\CYTEVEL folder. Each long step runs on its own
 * BackgroundWorker, and that worker's completed handler updates the labels and grid on the UI
 * thread. The steps share the driver field, dicNHISItems and the selected row, name and folder
 * fields. Login must come first, because currentState gates the list and run actions. The list
 * comes from the site, from an Excel file or from dicNHISItems.txt, and is saved back to that JSON
 * file. With continuous run checked, the print run chains itself row by row.
 */
using HomeTaxMaster.Model;
using Newtonsoft.Json;
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;


using System.Runtime.InteropServices;
using OpenQA.Selenium;
using OpenQA.Selenium.Support.UI;
using OpenQA.Selenium.Interactions;


namespace HomeTaxMaster
{
    public partial class FormEDINHIS : Form
    {
        /// <summary>
        /// Win32 call used by MakeWindowActive to bring a window to the front, given its native
        /// window handle.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Finds processes by name (without the .exe extension) and brings the main window of the
        /// first one found to the front; if none is running, nothing happens. The handlers pass
        /// "HomeTaxMaster" to put this app back over the browser after a step.
        /// </summary>
        public void MakeWindowActive(string processName)
        {
            Process[] processes = Process.GetProcessesByName(processName);
            if (processes.Count() > 0)
                SetForegroundWindow(processes[0].MainWindowHandle);
        }


        /// <summary>
        /// Root folder under the user's Documents folder; the constructor creates it and the
        /// per-site subfolder that holds the company folders and PDFs.
        /// </summary>
        private string cytevel_appfolder = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\CYTEVEL";
        private string path_wehago;
        private string path_wehago_user;
        private string path_wehago_user_data;
        private string path_wehago_user_month_woncheo;
        /// <summary>
        /// File name of the Edge driver executable, looked up in the current working directory when
        /// bwLogin starts the driver; setEdgeDrivePath replaces it.
        /// </summary>
        private string eddriver_path = @"msedgedriver_114.exe";
        /// <summary>
        /// Single browser session shared by every worker. It is null until bwLogin_DoWork creates
        /// it, so the list and print steps depend on a prior login.
        /// </summary>
        private OpenQA.Selenium.Edge.EdgeDriver driver;
        private System.IO.Ports.SerialPort serialPort1;

        private string wid = "";
        private string wpw = "";
        private string strtaxNum = "";
        /// <summary>
        /// Raw config text for the delay factor; nDelaySpeed holds its parsed value and defaults to
        /// 10.
        /// </summary>
        private string delaySpeed;
        /// <summary>
        /// Scales most waits as base × nDelaySpeed × 0.1, so 10 leaves the base unchanged: a 3000
        /// ms wait stays 3000 ms at 10 and becomes 6000 ms at 20.
        /// </summary>
        private int nDelaySpeed;

        /// <summary>
        /// 리스트박스 인덱스
        /// </summary>
        private int select_idx =7;

        /// <summary>
        /// 건강보험 위임사업장 리스트
        /// </summary>
        private Dictionary<string, NhisItem> dicNHISItems = new Dictionary<string, NhisItem>();

        /// <summary>
        /// 선택된 위임사업장 관리번호
        /// </summary>
        private string selectedCompanyManageNo;

        /// <summary>
        /// 현재 선택 Row Idx
        /// </summary>
        private int mSelectedRowIndex = 0;


        // 폴더 - 국민건강보험EDI서비스
        private string folder_nhis_name = "국민건강보험EDI서비스";
        /// <summary>
        /// Per-site folder under cytevel_appfolder; each company's PDFs go in a subfolder named
        /// after the trimmed company name.
        /// </summary>
        private string folder_nhis_path;


        /// <summary>
        /// Name and folder of the currently selected workplace. A row click, the run button and the
        /// continuous run set them, and bwPrintWork uses both to name and place files.
        /// </summary>
        private string companyname = "";
        private string path_companyname = "";

        // 현재 상태, 로그인전 0, 로그인후 1
        private int currentState = 0;


        /// <summary>
        /// Builds the controls, then makes sure the app folder and its per-site subfolder both
        /// exist before anything is saved.
        /// </summary>
        public FormEDINHIS()
        {
            InitializeComponent();

            if (!Directory.Exists(cytevel_appfolder))
            {
                Directory.CreateDirectory(cytevel_appfolder);
            }

            // 폴더 체크 
            folder_nhis_path = cytevel_appfolder + @"\건강연금고용EDI";
            if (!Directory.Exists(folder_nhis_path))
            {
                // 생성
                Directory.CreateDirectory(folder_nhis_path);
            }
        }

        /// <summary>
        /// Clears the placeholder label texts and reads the delay factor. When dicNHISItems.txt
        /// exists in the working directory, it also reloads the saved list into the dictionary and
        /// the grid, without needing a login.
        /// </summary>
        private void FormEDINHIS_Load(object sender, EventArgs e)
        {
            lbInfo01.Text = "";
            lbInfo02.Text = "";
            lbInfo03.Text = "";

            this.delaySpeed = AppConfiguration.GetAppConfig("delayspeed");
            this.nDelaySpeed = 10;
            // An empty setting keeps the default of 10; a non-numeric one makes Int32.Parse throw.
            if (this.delaySpeed.Length > 0)
            {
                this.nDelaySpeed = Int32.Parse(this.delaySpeed);
            }

            if (File.Exists("dicNHISItems.txt"))
            {
                // Replaces the empty dictionary with the saved one; a malformed file makes
                // deserialization throw during Load.
                dicNHISItems = JsonConvert.DeserializeObject<Dictionary<string, NhisItem>>(File.ReadAllText("dicNHISItems.txt"));

                // Same four columns as the other list builders, in the order later code reads by
                // cell index: cell 1 is the name and cell 2 the management number.
                DataTable dt1 = new DataTable();
                dt1.Columns.Add("번호", typeof(string));
                dt1.Columns.Add("사업장명", typeof(string));
                dt1.Columns.Add("사업장관리번호", typeof(string));
                dt1.Columns.Add("단위사업장기호", typeof(string));

                foreach (KeyValuePair<string, NhisItem> item in dicNHISItems)
                {
                    string[] itemArea = new string[] { item.Value.IDX.ToString()
                        , item.Value.COMPANYNAME.ToString()
                        , item.Value.COMPANYMANAGENO.ToString()
                        , item.Value.GIHO.ToString()
                    };
                    dt1.Rows.Add(itemArea);
                }
                dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                dataGridView1.DataSource = dt1;
            }
        }

        /// <summary>
        /// Only affects the next login, since the driver service reads the name when bwLogin_DoWork
        /// runs.
        /// </summary>
        public void setEdgeDrivePath(string path)
        {
            eddriver_path = path;
        }


        /// <summary>
        /// Outgoing command channel to whoever subscribes. This form sends "updateItem" after the
        /// list changes and "DeleteList" from the delete button, with empty parameters. The event
        /// is invoked without a null check, so it needs a subscriber.
        /// </summary>
        internal delegate void sendCommandDele(String cmd, object param1, object param2);
        internal event sendCommandDele sendCommand;


        /// <summary>
        /// Callable from worker threads: off the UI thread it routes the text update through
        /// Invoke, which blocks until the UI thread has run it.
        /// </summary>
        public void setLabelInfo(String msg)
        {
            if (this.lbInfo01.InvokeRequired)
            {
                this.lbInfo01.Invoke(new MethodInvoker(delegate
                {
                    this.lbInfo01.Text = msg;
                }));
            }
            else
            {
                this.lbInfo01.Text = msg;
            }
        }

        /// <summary>
        /// Opens the site's main page in the default browser through the shell, outside the
        /// Selenium session.
        /// </summary>
        private void label1_Click(object sender, EventArgs e)
        {
            Process.Start("https://edi.nhis.or.kr/homeapp/wep/m/retrieveMain.xx");
        }




        /// <summary>
        /// The login button stays disabled until bwLogin completes, so a second click cannot
        /// restart the worker while it is busy.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            button1.Enabled = false;

            setLabelInfo("로그인하기 - 시작");
            bwLogin.RunWorkerAsync();
        }

        // 위임리스트 불러오기
        private void button2_Click(object sender, EventArgs e)
        {
            // Ignores the click while a list build is running. A login is also required, because
            // the worker uses the logged-in driver.
            if (backgroundWorker1.IsBusy) return;
            if (currentState == 0)
            {
                setLabelInfo("로그인 버튼을 눌러주세요.");
                return;
            }
            setLabelInfo("위임사업자 정보를 구성합니다.");
            // The dictionary is emptied before the worker refills it, so the rebuilt list holds
            // only what the site returns.
            dicNHISItems.Clear();
            backgroundWorker1.RunWorkerAsync();
        }

        /// <summary>
        /// 건강보험 위임사업자 리스트
        /// 순서1. 위임 사업자 버튼 클릭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Opens the delegation list in a new window and switches to the last handle in
            // WindowHandles, taking it as the popup.
            try
            {
                // 위임 사업자 버튼 클릭                
                driver.FindElement(By.XPath("//*[contains(@onclick,'homeapp/wep/m/retrieveFirmList.do')]")).Click();
                // These fixed two-second pauses, unlike the scaled waits further down, give the
                // popup time to open and render.
                Thread.Sleep(2000);
                // 맨 마지막 창중 마지막 창을 활성화시키기
                driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                Thread.Sleep(2000);
                // tbody 
                var tbodys = driver.FindElement(By.TagName("tbody")).FindElements(By.TagName("tr"));
                // The first page's rows are read before the page count is parsed; each later page
                // re-reads them after its link is clicked.
                IList<IWebElement> tdElements;

                // 페이지  총 13건 | 1/1페이지
                IWebElement searchbox = driver.FindElement(By.CssSelector("div[class='search_box']"));
                // The first line of the search box reads like "총 13건 | 1/1페이지". This gives totalCount
                // "13", curPage "1" and pageCount 1. Any other layout throws, and the completed
                // handler then reports the failure and keeps the list shown and saved before.
                string[] vals = searchbox.Text.Split('\n')[0].Trim().Split('|');
                string totalCount = vals[0].Replace("총", "").Replace("건", "").Trim();
                string[] pageParts = vals[1].Replace("페이지", "").Split('/');//
                string curPage = pageParts[0];
                int pageCount = int.Parse(pageParts[1]);
                setLabelInfo("기다려 주세요. 만들고 있어요.");
                // Only logs the spans of the search box to the console; nothing from them is used.
                foreach (IWebElement item in searchbox.FindElements(By.TagName("span")))
                {
                    Console.WriteLine(item.GetAttribute("textContent"));
                }
                // Pages run from 1 to pageCount; each pass harvests the rows currently read, then
                // moves to the next page.
                for (int j = 1; j <= pageCount; j++)
                {
                    foreach (IWebElement item in tbodys)
                    {
                        tdElements = item.FindElements(By.TagName("td"));
                        // Rows without td cells, such as header rows, are skipped. Cells 1 to 4
                        // hold the number, name, management number and unit symbol. A non-numeric
                        // number cell makes Int32.Parse throw and fails the whole build.
                        if (tdElements.Count > 0)
                        {
                            NhisItem model = new NhisItem();
                            model.IDX = Int32.Parse(tdElements[1].Text);
                            model.COMPANYNAME = tdElements[2].Text;
                            model.COMPANYMANAGENO = tdElements[3].Text;
                            model.GIHO = tdElements[4].Text;

                            // Keyed by management number; when a number repeats, the first row
                            // seen is kept.
                            if (!dicNHISItems.ContainsKey(model.COMPANYMANAGENO))
                            {
                                dicNHISItems.Add(model.COMPANYMANAGENO, model);
                            }
                        }
                    }
                    // 다음 페이지로 이동
                    if (j < pageCount)
                    {
                        setLabelInfo("다음 페이지 정보를 가져오고 있습니다.");
                        // Finds the pager link whose text is the next page number, e.g. "3" when j
                        // is 2. If none matches, nothing is clicked and the same rows are read
                        // again.
                        IWebElement pageListbox = driver.FindElement(By.Id("page_list"));
                        IList<IWebElement> aElements = pageListbox.FindElements(By.TagName("a"));
                        foreach (IWebElement item in aElements)
                        {
                            if (item.GetAttribute("textContent").Equals(string.Format("{0}", j + 1)))
                            {
                                item.Click();
                                break;
                            }
                        }
                        // Scaled wait for the next page to load before its rows are re-read; at
                        // the default factor this is 1000 ms.
                        Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));
                        tbodys = driver.FindElement(By.TagName("tbody")).FindElements(By.TagName("tr"));
                    }
                }
                Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));
                // Returns to the first window so later steps start from the main page; the popup
                // is not closed.
                driver.SwitchTo().Window(driver.WindowHandles.ToList().First());
                Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));




            }
            catch (OpenQA.Selenium.ElementNotInteractableException osex)
            {
                // Exceptions are logged and rethrown so the worker reports them through e.Error.
                Console.WriteLine("osex ==>>" + osex.ToString());
                throw;
            }
            catch (Exception ex)
            {
                Console.WriteLine("ex ==>>" + ex.ToString());
                throw;
            }
        }

        // 위임사업자 리스트 완료
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Stops before touching the grid or file. The in-memory dictionary, cleared by
            // button2_Click, keeps only the rows added before the failure.
            if (e.Error != null)
            {
                setLabelInfo("문제가 발생했습니다. 멈춤");
                return;
            }
            setLabelInfo("위임사업자 정보 가져오기를 완료 하였습니다.");
            // Rebuilds the grid from the dictionary in its enumeration order, using the same four
            // columns as everywhere else.
            DataTable dt1 = new DataTable();
            dt1.Columns.Add("번호", typeof(string));
            dt1.Columns.Add("사업장명", typeof(string));
            dt1.Columns.Add("사업장관리번호", typeof(string));
            dt1.Columns.Add("단위사업장기호", typeof(string));
            foreach (KeyValuePair<string, NhisItem> item in dicNHISItems)
            {
                string[] itemArea = new string[] { item.Value.IDX.ToString()
                    , item.Value.COMPANYNAME.ToString()
                    , item.Value.COMPANYMANAGENO.ToString()
                    , item.Value.GIHO.ToString()
                };
                dt1.Rows.Add(itemArea);
            }
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // Binding replaces the earlier grid contents. The JSON file written next is what
            // FormEDINHIS_Load restores on the next start.
            dataGridView1.DataSource = dt1;

            // json 파일로 저장하기
            File.WriteAllText("dicNHISItems.txt", Newtonsoft.Json.JsonConvert.SerializeObject(dicNHISItems));

            // 위임업체 목록 갱신 알리기
            sendCommand.Invoke("updateItem", "", "");

            // 리스트 첫 번째 것을 선택하게 해주자.
            mSelectedRowIndex = 0;
            // Makes the first row the next run target; with an empty list there is no row 0 and
            // this indexing throws.
            selectedCompanyManageNo = dataGridView1.Rows[mSelectedRowIndex].Cells[2].Value.ToString();
            companyname = dataGridView1.Rows[mSelectedRowIndex].Cells[1].Value.ToString().Trim();

            lbInfo02.Text = string.Format("총 위임 사업자 수 {0} 입니다.", dicNHISItems.Count);
            lbInfo03.Text = string.Format("현재 선택된 위임사업장은 {0} 입니다.", companyname);

            MakeWindowActive("HomeTaxMaster");
        }

        /// <summary>
        /// 로그인 하기
        /// 순서1. 건강보험 EDI 이동하기
        /// 순서2. 로그인 버튼 찾기
        /// 순서3. 로그인 버튼 클릭
        /// 순서4. 공인 인증서 클릭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bwLogin_DoWork(object sender, DoWorkEventArgs e)
        {
            // Starts a new Edge session on every login. The browser binary sits at a fixed install
            // path, the driver executable comes from the current working directory, and the
            // driver's console window is hidden.
            OpenQA.Selenium.Edge.EdgeOptions options = new OpenQA.Selenium.Edge.EdgeOptions();
            options.BinaryLocation = @"C:\Program Files (x86)\Microsoft\Edge\Application\msedge.exe";
            var edgeDriverService = OpenQA.Selenium.Edge.EdgeDriverService.CreateDefaultService(Directory.GetCurrentDirectory(), eddriver_path);
            edgeDriverService.HideCommandPromptWindow = true;
            driver = new OpenQA.Selenium.Edge.EdgeDriver(edgeDriverService, options); 

            try
            {
                
                Screen[] sc;
                sc = Screen.AllScreens;

                // If the first screen in Screen.AllScreens is at most 1920 pixels wide, the
                // browser is maximized. On a wider screen it is placed at that screen's origin at
                // 1920×1080.
                if (sc[0].Bounds.Width <= 1920)
                {
                    driver.Manage().Window.Maximize();
                }
                else
                {
                    driver.Manage().Window.Position = new System.Drawing.Point(sc[0].Bounds.X, sc[0].Bounds.Y);
                    driver.Manage().Window.Size = new System.Drawing.Size(1920, 1080);
                }

                

                // Ten-second explicit wait used for the alert; the certificate table gets its own
                // 20-second wait below.
                WebDriverWait wd = new WebDriverWait(driver, TimeSpan.FromSeconds(10));

                // 건강보험 주소
                driver.Url = "https://edi.nhis.or.kr/homeapp/wep/m/retrieveMain.xx";
                // Each step here waits 3000 × factor × 0.1 ms, which is 3 s at the default, before
                // the next element is looked up.
                Thread.Sleep((int)(3000 * nDelaySpeed * 0.1));
                // 공지사항 보지 않기 닫기
                driver.FindElement(By.Id("chkTouchEn")).Click();
                Thread.Sleep((int)(3000 * nDelaySpeed * 0.1));
                // Waits up to 10 s for the alert raised after the checkbox click and accepts it.
                // If no alert appears, the wait throws and the login fails.
                wd.Until(SeleniumExtras.WaitHelpers.ExpectedConditions.AlertIsPresent());
                driver.SwitchTo().Alert().Accept();
                Thread.Sleep((int)(3000 * nDelaySpeed * 0.1));
                // 로그인 하기 버튼 찾기
                driver.FindElement(By.XPath("//*[contains(@onclick,'enableAnySignLite(false)')]")).Click();
                Thread.Sleep((int)(3000 * nDelaySpeed * 0.1));
                // Waits up to 20 s for the certificate table to exist before reading its rows.
                new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(SeleniumExtras.WaitHelpers.ExpectedConditions.ElementExists(By.Id("xwup_cert_table")));

                // 공인인증서 선택
                var InCertBox = driver.FindElement(By.Id("xwup_cert_table")).FindElements(By.TagName("tr"));
                IList<IWebElement> tdElements;

                // The certificate name and password come from the app configuration under pbid and
                // pbpw.
                string pbid = AppConfiguration.GetAppConfig("pbid");
                string pbpw = AppConfiguration.GetAppConfig("pbpw");
                // Rows with td cells are scanned in order. The row whose second cell equals pbid
                // is clicked and the scan stops; every non-matching row sends one ArrowDown, so
                // the keyboard selection moves along with the scan. With an empty pbid nothing is
                // clicked and only ArrowDown keys are sent.
                foreach (IWebElement item in InCertBox)
                {
                    tdElements = item.FindElements(By.TagName("td"));
                    if (tdElements.Count > 0)
                    {
                        Console.WriteLine($"{tdElements.Count} {tdElements[1].Text}");
                        if (pbid.Length > 0 && pbid.Equals(tdElements[1].Text.ToString()))
                        {
                            tdElements[1].Click();
                            break;
                        }
                        new Actions(driver).SendKeys(OpenQA.Selenium.Keys.ArrowDown).Perform();

                    }
                }
                Thread.Sleep((int)(1500 * nDelaySpeed * 0.1));

                // The field is cleared, sent an empty string and then the configured password,
                // with one-second gaps, before OK is pressed.
                IWebElement certPasswordbox = driver.FindElement(By.CssSelector("input[id='xwup_certselect_tek_input1']"));
                certPasswordbox.Clear();
                certPasswordbox.SendKeys("");
                Thread.Sleep(1000);
                certPasswordbox.SendKeys(pbpw);
                Thread.Sleep(1000);
                driver.FindElement(By.Id("xwup_OkButton")).Click();
                Thread.Sleep(3000);
                Console.WriteLine("=============== end");

                //닫을만한 창이 있으면 닫아주자
                int n = driver.WindowHandles.Count;
                // After login, extra windows are closed from the newest down, leaving only the
                // first; with 3 handles the loop closes two. ParentFrame then moves focus out of
                // any frame in the remaining window.
                if (n > 1)
                {
                    for (int k = 0; k < n - 1; k++)
                    {
                        driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                        driver.Close();
                        Thread.Sleep(1000);
                    }
                    driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                    Thread.Sleep(1000);
                    driver.SwitchTo().ParentFrame();
                }
                Console.WriteLine("=============== end 2");
            }
            catch (OpenQA.Selenium.ElementNotInteractableException osex)
            {
                // Logged and rethrown, so bwLogin_RunWorkerCompleted sees e.Error and leaves
                // currentState at 0.
                Console.WriteLine("osex ==>>" + osex.ToString());
                throw;
            }
            catch (Exception ex)
            {
                Console.WriteLine("ex ==>>" + ex.ToString());
                throw;
            }
        }

        // 로그인 완료하기
        private void bwLogin_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // On failure the button is re-enabled for another try, and the session is not marked
            // as logged in.
            if (e.Error != null)
            {
                setLabelInfo("문제가 발생했습니다. 멈춤");
                button1.Enabled = true;
                return;
            }
            // currentState 1 unlocks the list, row selection and run actions.
            currentState = 1;
            setLabelInfo("로그인하기 - 완료");
            button1.Enabled = true;
            MakeWindowActive("HomeTaxMaster");
        }

        // 위임사업자 정보 한건을 선택
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row clicks are ignored before login, on the header row (RowIndex -1) and while a
            // print run is busy, so the selection cannot change under a running worker.
            if (currentState == 0)
            {
                setLabelInfo("로그인 버튼을 눌러주세요.");
                return;
            }
            if (dataGridView1.Rows.Count > 0 && e.RowIndex > -1)
            {
                if (bwPrintWork.IsBusy)
                {
                    setLabelInfo("현재 동작 중입니다.");
                    return;
                }

                // Cell 2 is the management number used for the site search; cell 1 is the company
                // name used for the folder and PDF names.
                selectedCompanyManageNo = dataGridView1.Rows[e.RowIndex].Cells[2].Value.ToString();
                mSelectedRowIndex = e.RowIndex;
                companyname = dataGridView1.Rows[e.RowIndex].Cells[1].Value.ToString().Trim();
                lbInfo03.Text = string.Format("현재 선택된 위임사업장은 {0} 입니다.", companyname);

                // The company folder is created right away, so the print run can move files into
                // it.
                path_companyname = folder_nhis_path + "\\"+ companyname;
                if (!Directory.Exists(path_companyname))
                {
                    // 생성
                    Directory.CreateDirectory(path_companyname);
                }
            }
        }

        /// <summary>
        /// Runs one workplace: switches the session to the selected workplace, opens its received
        /// documents and saves each matching notice as a PDF named from its title and the company.
        /// Exceptions are caught here and turned into e.Result 1 or 2, while 0 means success; the
        /// completed handler uses this code to decide whether to continue.
        /// </summary>
        private void bwPrintWork_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {

                WebDriverWait wd = new WebDriverWait(driver, TimeSpan.FromSeconds(10));


                // Opens the delegation popup, as the list build does, and switches to its window.
                driver.FindElement(By.XPath("//*[contains(@onclick,'homeapp/wep/m/retrieveFirmList.do')]")).Click();
                Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));
                driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                setLabelInfo("위임 사업장 선택");
                Thread.Sleep((int)(2000 * nDelaySpeed * 0.1));


                // Sends the search type text to the srchType field and the selected management
                // number to srchText, then runs the search.
                driver.FindElement(By.Id("srchType")).SendKeys("사업장관리번호");
                Thread.Sleep(2000);
                IWebElement easIdtextBox = driver.FindElement(By.Id("srchText"));
                easIdtextBox.Click();
                Thread.Sleep(1000);
                easIdtextBox.Clear();
                Thread.Sleep(1000);
                easIdtextBox.SendKeys(selectedCompanyManageNo);

                setLabelInfo("위임 사업장 찾기 완료");

                Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));
                driver.FindElement(By.XPath("//*[contains(@href,'javascript:fn_search')]")).Click();
                Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));
                // Clicks the third cell of the first data row in the results, then returns to the
                // first window.
                var tbodys = driver.FindElement(By.TagName("tbody")).FindElements(By.TagName("tr"));
                IList<IWebElement> tdElements;
                foreach (IWebElement item in tbodys)
                {
                    tdElements = item.FindElements(By.TagName("td"));
                    if (tdElements.Count > 0)
                    {
                        tdElements[2].Click();
                        break;
                    }
                }
                Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));
                driver.SwitchTo().Window(driver.WindowHandles.ToList().First());
                Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));

                // The text is discarded; FindElement throws if the left panel is absent, which
                // ends the run through the catch.
                driver.FindElement(By.CssSelector("div[id='loginAfter_layout_left']")).Text.ToString();
                Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));
                // Opens the received documents link, found by a text inside its href, and moves to
                // the newest window.
                driver.FindElement(By.XPath("//*[contains(@href,'받은문서 바로가기')]")).Click();
                Thread.Sleep((int)(3000 * nDelaySpeed * 0.1));
                driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));

                // Clicks the first element with this radio item id before the grid is read.
                driver.FindElements(By.Id("mainframe_childframe_form_div_body_rdo_prog_stat_itemTextBoxElement"))[0].Click();
                Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));
                // The XPath starts with //, so Selenium searches the whole page, not just the
                // container. The code counts every 15 matching elements as one document, so 45
                // matches give 3 rows, and integer division drops any remainder.
                var tbodyElements = driver.FindElement(By.Id("mainframe_childframe_form_div_body_grid_list_bodyGridBandContainerElement_inner")).FindElements(By.XPath("//*[contains(@id,'mainframe_childframe_form_div_body_grid_list_body_gridrow_')]"));
                Console.WriteLine("document count : {0}", tbodyElements.Count / 15);
                int Count = tbodyElements.Count / 15;
                for (int i = 0; i < (Count); i++)
                {
                    // The grid container is looked up again on every pass. Cell ids embed the row
                    // index twice: for i = 2 the file name id reads gridrow_2_cell_2_3, and the
                    // date cell uses _5 in place of _3.
                    IWebElement grid_body = driver.FindElement(By.Id("mainframe_childframe_form_div_body_grid_list_bodyGridBandContainerElement_inner"));
                    string getCell_3 = "mainframe_childframe_form_div_body_grid_list_body_gridrow_"+ i.ToString() +"_cell_"+ i.ToString() +"_3GridCellTextSimpleContainerElement";
                    IWebElement fileNameObject = grid_body.FindElement(By.Id(getCell_3));
                    string fileName = fileNameObject.Text;
                    // The title is split on spaces. The saved name is the third word, then "_건강_",
                    // then the two characters starting at index 9 as the month, then the company
                    // name and the first word, plus .pdf. A title with fewer than three words
                    // makes parts[2] throw.
                    string[] parts = fileName.Split(' ');
                    string saveFileName = "";

                    // Only these two title prefixes are saved, and both branches build the name
                    // the same way; any other title goes on to the next row.
                    if (fileName.StartsWith("사업장고지내역서"))
                    {
                        string curMonth = fileName.Substring(9, 2);
                        saveFileName = parts[2] + "_건강_" + curMonth + "_" + companyname + "_" + parts[0] + ".pdf";
                    }
                    else if (fileName.StartsWith("가입자고지내역서"))
                    {
                        string curMonth = fileName.Substring(9, 2);
                        saveFileName = parts[2] + "_건강_" + curMonth + "_" + companyname + "_" + parts[0] + ".pdf";
                    }
                    else
                    {
                        continue;
                    }


                    // A document whose target file already exists is skipped entirely, so a rerun
                    // fetches only new ones.
                    string fullPathName = path_companyname + "\\" + saveFileName;
                    if (!File.Exists(fullPathName))
                    {
                        string getCell_5 = "mainframe_childframe_form_div_body_grid_list_body_gridrow_"+ i.ToString() +"_cell_"+ i.ToString() +"_5GridCellTextSimpleContainerElement";
                        string workDay = grid_body.FindElement(By.Id(getCell_5)).Text;
                        Console.WriteLine(workDay);
                        // With this-month-only on, the target month is the previous month until
                        // the 10th and the current month from the 11th: on the 5th of March it is
                        // yyyy-02, on the 15th yyyy-03. The first row whose date does not start
                        // with it ends the whole loop, so later rows are never checked.
                        if (chkThisMonth.Checked)
                        {
                            string theMonth;
                            int today = Int32.Parse(DateTime.Now.ToString("dd"));

                            if (today < 11)
                            {
                                theMonth = DateTime.Now.AddMonths(-1).ToString("yyyy-MM");
                            }
                            else
                            {
                                theMonth = DateTime.Now.ToString("yyyy-MM");
                            }

                            if (!workDay.StartsWith(theMonth))
                            {
                                break;
                            }
                        }






                        // Double-clicking the name opens the document; the print button then opens
                        // the report in a new window, which becomes the newest handle.
                        Actions builder = new Actions(driver);
                        builder.DoubleClick(fileNameObject);
                        builder.Perform();
                        Thread.Sleep((int)(3000 * nDelaySpeed * 0.1));
                        driver.FindElement(By.Id("mainframe_childframe_form_div_top_img_printImageElement")).Click();
                        Thread.Sleep((int)(3000 * nDelaySpeed * 0.1));
                        driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                        Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));
                        // Waits up to 10 s for the report frame and switches into it.
                        wd.Until(SeleniumExtras.WaitHelpers.ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("p_div_body_form_web_report_WebBrowser")));

                        Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));
                        //PDF 저장 버튼을 누르기
                        var foundBtn = driver.FindElements(By.TagName("button"));
                        foreach (var btn in foundBtn)
                        {
                            if (btn.GetAttribute("title").Equals("PDF 저장"))
                            {
                                btn.Click();
                                break;
                            }
                        }
                        // Waits 5 s at the default factor for the download to finish before the
                        // file is picked up.
                        Thread.Sleep((int)(5000 * nDelaySpeed * 0.1));

                        // Takes the most recently written PDF in the user's Downloads folder as
                        // the one just saved. With no PDF there, indexing [0] throws and the run
                        // ends.
                        DirectoryInfo hdDirectoryInWhichToSearch = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + @"\Downloads");
                        FileInfo[] filesInDir = hdDirectoryInWhichToSearch.GetFiles("*.pdf");
                        var theNewestFile = filesInDir.OrderByDescending(f => f.LastWriteTime).ToList()[0].FullName;
                        
                        // File.Move throws if the destination exists, so any file now at the
                        // target is deleted first.
                        if (File.Exists(fullPathName))
                        {
                            File.Delete(fullPathName);
                            Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));
                        }

                        File.Move(theNewestFile, fullPathName);
                        Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));
                        // Closes the report window, returns to the newest remaining window and
                        // closes the document viewer before the next row.
                        driver.Close();
                        Thread.Sleep((int)(3000 * nDelaySpeed * 0.1));
                        driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                        driver.FindElement(By.Id("mainframe_childframe_form_div_top_img_closeImageElement")).Click();
                        Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));

                    }
                }
                // After the loop, the documents window is closed, focus returns to the first
                // window and the workplace change link is clicked.
                driver.Close();
                Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));
                driver.SwitchTo().Window(driver.WindowHandles.ToList().First());







                // 위임업체 선택하기, 개인사업자
                driver.FindElement(By.XPath("//*[contains(@href,'javascript:fn_loginFirmChange')]")).Click();
                Console.WriteLine("=============== end");
            }
            catch (OpenQA.Selenium.ElementNotInteractableException ex)
            {
                // MessageBox is shown from the worker thread and blocks it until dismissed; the
                // result code then tells the completed handler to stop.
                Console.WriteLine("osex ==>>" + ex.ToString());
                MessageBox.Show(ex.ToString());
                e.Result = 1;
                return;
            }
            catch (Exception ex)
            {
                Console.WriteLine("ex ==>>" + ex.ToString());
                MessageBox.Show(ex.ToString());
                e.Result = 2;
                return;
            }
            // 0 marks success; only this path lets the continuous run advance.
            e.Result = 0;
            return;
        }

        private void bwPrintWork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Stops the label blinking that started with the run, whatever the outcome.
            timer1.Stop();
            // bwPrintWork_DoWork sets 0, 1 or 2; any error code stops the chain here.
            if ((int)e.Result > 0)
            {
                setLabelInfo("문제가 발생했습니다. 멈춤");
                return;
            }

            setLabelInfo("PDF 파일 만들기 완료");

            // 연속실행
            if (chkAutoRun.Checked)
            {
                // Moves on while the index stays below the dictionary count. With 13 items,
                // finishing row 11 runs row 12, and finishing row 12 takes the else branch.
                mSelectedRowIndex++;
                if (mSelectedRowIndex < dicNHISItems.Count)
                {
                    // Selects the new row and scrolls it into view, so progress shows in the grid.
                    dataGridView1.Rows[mSelectedRowIndex].Selected = true;
                    dataGridView1.FirstDisplayedScrollingRowIndex = dataGridView1.SelectedRows[0].Index;

                    // Same setup as btnRunScript_Click. The worker is then restarted from its own
                    // completed handler, where IsBusy is already false.
                    selectedCompanyManageNo = dataGridView1.Rows[mSelectedRowIndex].Cells[2].Value.ToString();

                    companyname = dataGridView1.Rows[mSelectedRowIndex].Cells[1].Value.ToString().Trim();
                    lbInfo03.Text = string.Format("현재 선택된 위임사업장은 {0} 입니다.", companyname);


                    path_companyname = folder_nhis_path + "\\" + companyname;
                    if (!Directory.Exists(path_companyname))
                    {
                        // 생성
                        Directory.CreateDirectory(path_companyname);
                    }
                    timer1.Start();
                    bwPrintWork.RunWorkerAsync();

                }
                else
                {
                    // Back to the last row run, the one shown as selected, which the run button takes next.
                    mSelectedRowIndex--;
                    MakeWindowActive("HomeTaxMaster");
                    Console.WriteLine("end");
                }
            }
            else
            {
                // Without continuous run, only the one workplace is processed.
                MakeWindowActive("HomeTaxMaster");
            }

        }

        // 삭제 버튼
        private void btnDeleteFile_Click(object sender, EventArgs e)
        {
            // Only when the saved list file exists does it ask the subscriber, through
            // "DeleteList", to handle removal; the form itself deletes nothing here.
            if (File.Exists("dicNHISItems.txt"))
            {
                setLabelInfo("자동생성된 리스트를 삭제합니다.");
                sendCommand.Invoke("DeleteList", "", "");
            }            
        }

        /// <summary>
        /// Unbinds the grid, leaving it empty; dicNHISItems is not changed.
        /// </summary>
        public void ClearDatagrid()
        {
            dataGridView1.DataSource = null;
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            Process.Start("https://edi.nhis.or.kr/homeapp/wep/m/retrieveMain.xx");
        }

        /// <summary>
        /// Loading starts in openFileDialog1_FileOk once a file is chosen; cancelling does nothing.
        /// </summary>
        private void btnLoadExcel_Click(object sender, EventArgs e)
        {
            openFileDialog1.ShowDialog();
        }

        private string mExcelFilePath = "";
        /// <summary>
        /// Skips the click if a load is already running. Otherwise it clears the grid, starts the
        /// load and records the path under EDINHISExcel in the app configuration; the path is
        /// stored as the load starts, before it is known to succeed.
        /// </summary>
        private void openFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (bwExcelLoad.IsBusy) return;
            mExcelFilePath = openFileDialog1.FileName;
            dataGridView1.DataSource = null;
            bwExcelLoad.RunWorkerAsync();
            AppConfiguration.SetAppConfig("EDINHISExcel", mExcelFilePath);

        }

        /// <summary>
        /// Table built on the worker thread by bwExcelLoad_DoWork and bound to the grid in its
        /// completed handler.
        /// </summary>
        private DataTable dt;
        /// <summary>
        /// Reads the first sheet through Excel interop into dt and dicNHISItems, replacing the
        /// current list. The COM objects are released in finally even when a row fails.
        /// </summary>
        private void bwExcelLoad_DoWork(object sender, DoWorkEventArgs e)
        {
            Microsoft.Office.Interop.Excel.Application xlApp = new Microsoft.Office.Interop.Excel.Application();
            Microsoft.Office.Interop.Excel.Workbook xlWorkbook = xlApp.Workbooks.Open(mExcelFilePath);
            Microsoft.Office.Interop.Excel.Worksheet xlWorksheet = xlWorkbook.Sheets[1];
            Microsoft.Office.Interop.Excel.Range xlRange = xlWorksheet.UsedRange;

            try
            {
                // Row 1 is the header, so the data rows are 2 to Rows.Count: with 14 used rows,
                // rowCount is 15 and i runs from 2 to 14.
                int rowCount = xlRange.Rows.Count + 1; // xlRange.Rows.Count 1,05,6416 까지 인식
                int colCount = xlRange.Columns.Count;

                dt = new DataTable();
                dt.Columns.Add("번호", typeof(string));
                dt.Columns.Add("사업장명", typeof(string));
                dt.Columns.Add("사업장관리번호", typeof(string));
                dt.Columns.Add("단위사업장기호", typeof(string));

                dicNHISItems.Clear();
                // row -2 는 excel의 row position과 상수를 맞추기 위해서.
                // 헤더를 읽지 않겠다는 의미
                for (int i = 2; i < rowCount; i++)
                {
                    // Empty cells leave their slot null. Columns 2 to 4 may stay null, but an
                    // empty or non-numeric first column makes Int32.Parse throw and fails the
                    // load.
                    string[] itemArea = new string[4];

                    if (xlRange.Cells[i, 1] != null && xlRange.Cells[i, 1].Value2 != null)
                    {
                        itemArea[0] = xlRange.Cells[i, 1].Value2.ToString();
                    }

                    if (xlRange.Cells[i, 2] != null && xlRange.Cells[i, 2].Value2 != null)
                    {
                        itemArea[1] = xlRange.Cells[i, 2].Value2.ToString();
                    }

                    if (xlRange.Cells[i, 3] != null && xlRange.Cells[i, 3].Value2 != null)
                    {
                        itemArea[2] = xlRange.Cells[i, 3].Value2.ToString();
                    }

                    if (xlRange.Cells[i, 4] != null && xlRange.Cells[i, 4].Value2 != null)
                    {
                        itemArea[3] = xlRange.Cells[i, 4].Value2.ToString();
                    }

                    // 정보 가입하기
                    NhisItem nItem = new NhisItem();
                    nItem.IDX = Int32.Parse(itemArea[0]);
                    nItem.COMPANYNAME = itemArea[1];
                    nItem.COMPANYMANAGENO = itemArea[2];
                    nItem.GIHO = itemArea[3];
                    // A duplicate management number keeps the first item in the dictionary but
                    // still adds a grid row. The grid can then hold more rows than dicNHISItems,
                    // which the continuous run uses as its limit.
                    if (!dicNHISItems.ContainsKey(nItem.COMPANYMANAGENO))
                    {
                        dicNHISItems.Add(nItem.COMPANYMANAGENO, nItem);
                    }

                    // 화면출력용
                    dt.Rows.Add(itemArea);//계산된 값으로 배열에 할당
                }
            }
            finally
            {
                // Forces finalization of the wrappers for the Cells objects created in the loop,
                // which have no variable of their own to release.
                GC.Collect();
                GC.WaitForPendingFinalizers();

                //rule of thumb for releasing com objects:
                //  never use two dots, all COM objects must be referenced and released individually
                //  ex: [somthing].[something].[something] is bad

                //release com objects to fully kill excel process from running in the background
                Marshal.ReleaseComObject(xlRange);
                Marshal.ReleaseComObject(xlWorksheet);

                //close and release
                xlWorkbook.Close();
                Marshal.ReleaseComObject(xlWorkbook);

                //quit and release
                xlApp.Quit();
                Marshal.ReleaseComObject(xlApp);
            }

        }

        /// <summary>
        /// On success it binds dt, makes row 0 the run target, saves the list to dicNHISItems.txt
        /// and notifies the subscriber with "updateItem". An empty sheet leaves no row 0, and the
        /// indexing throws.
        /// </summary>
        private void bwExcelLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                setLabelInfo("문제가 발생했습니다. 멈춤");
                return;
            }
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView1.DataSource = dt;
            setLabelInfo("엑셀로 부터 읽어왔습니다.");
            mSelectedRowIndex = 0;
            selectedCompanyManageNo = dataGridView1.Rows[mSelectedRowIndex].Cells[2].Value.ToString();
            companyname = dataGridView1.Rows[mSelectedRowIndex].Cells[1].Value.ToString().Trim();

            // json 파일로 저장하기
            File.WriteAllText("dicNHISItems.txt", Newtonsoft.Json.JsonConvert.SerializeObject(dicNHISItems));

            sendCommand("updateItem", "", "");

            lbInfo02.Text = string.Format("총 위임 사업자 수 {0} 입니다.", dicNHISItems.Count);
            lbInfo03.Text = string.Format("현재 선택된 위임사업장은 {0} 입니다.", companyname);
        }

        // 엑셀로 저장하기
        private void btnSaveExcel_Click(object sender, EventArgs e)
        {
            // Suggests a file name stamped with today's date as yyyyMMdd; saving starts in
            // saveFileDialog1_FileOk.
            string strDate = DateTime.Now.ToString("yyyyMMdd");
            saveFileDialog1.FileName = string.Format("건강보험EDI_{0}.xlsx", strDate);
            saveFileDialog1.ShowDialog();
        }

        private void saveFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The button stays disabled until bwExcelSave completes, so a second save cannot start
            // while the worker runs.
            btnSaveExcel.Enabled = false;
            bwExcelSave.RunWorkerAsync();
        }

        private void bwExcelSave_DoWork(object sender, DoWorkEventArgs e)
        {
            // Copies the grid into a string array with a header row and writes it in one Range
            // assignment. The array has one more row than the grid, so 13 rows fill A1:D14.
            String filePath = saveFileDialog1.FileName;

            // 엑셀 관련 객체 생성
            Microsoft.Office.Interop.Excel.Application excelApp = new Microsoft.Office.Interop.Excel.Application();
            Microsoft.Office.Interop.Excel.Workbook excelWb = excelApp.Workbooks.Add(true);
            Microsoft.Office.Interop.Excel.Worksheet excelWs = excelWb.Sheets[1];

            string[,] data = new string[1 + this.dataGridView1.Rows.Count, 4];
            try
            {
                // 헤더 
                data[0, 0] = "번호";
                data[0, 1] = "사업장명";
                data[0, 2] = "사업장관리번호";
                data[0, 3] = "단위사업장기호";

                // 시트정보
                for (int r = 0; r < this.dataGridView1.Rows.Count; r++)
                {
                    string[] itemArea = new string[4];

                    // A null cell value makes ToString throw; the catch shows the message and
                    // rethrows, and finally closes the workbook without saving.
                    data[r + 1, 0] = this.dataGridView1.Rows[r].Cells[0].Value.ToString();
                    data[r + 1, 1] = this.dataGridView1.Rows[r].Cells[1].Value.ToString();
                    data[r + 1, 2] = this.dataGridView1.Rows[r].Cells[2].Value.ToString();
                    data[r + 1, 3] = this.dataGridView1.Rows[r].Cells[3].Value.ToString();
                }
                string strArea = string.Format("A1:D{0}", 1 + this.dataGridView1.Rows.Count);
                Console.WriteLine(" strArea {0}", strArea);
                excelWs.Range[strArea].Value = data;
                excelWs.Columns.AutoFit();
                // Saves in the default workbook format to the path chosen in the dialog.
                excelWb.SaveAs(filePath, Microsoft.Office.Interop.Excel.XlFileFormat.xlWorkbookDefault, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                throw;
            }
            finally
            {
                // Runs on success and on failure: the workbook is closed without a save prompt,
                // then Excel is quit.
                excelWb.Close(false);
                excelApp.Quit();
            }
        }

        private void bwExcelSave_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            btnSaveExcel.Enabled = true;
            // On error the catch in bwExcelSave_DoWork has already shown the message, so only the
            // button is restored here.
            if (e.Error != null)
            {
                return;
            }
            setLabelInfo("엑셀로 저장되었습니다.");
        }

        /// <summary>
        /// Blink state for lbInfo01, driven by timer1 once a second while a print run is active.
        /// </summary>
        private Boolean isToggle = false;
        private String backupTxt="";
        /// <summary>
        /// Alternates on each tick: when isToggle is set, the current text is saved and the label
        /// cleared; otherwise the saved text is put back. A setLabelInfo call between ticks changes
        /// what the next save captures. Since isToggle starts false, the first tick writes
        /// backupTxt into the label.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (isToggle)
            {
                backupTxt = lbInfo01.Text.ToString();
                lbInfo01.Text = "";
                isToggle = false;
            }
            else
            {
                lbInfo01.Text = backupTxt;
                isToggle = true;
            }
        }



        /// <summary>
        /// Opens the per-site folder in Explorer; the company subfolders holding the PDFs are
        /// inside it.
        /// </summary>
        private void btnOpenFolder_Click(object sender, EventArgs e)
        {
            Process.Start("explorer.exe", folder_nhis_path);
        }



        /// <summary>
        /// Starts a print run for the row at mSelectedRowIndex, last set by a row click, a list
        /// load or the continuous run, and not necessarily the highlighted row. It needs a login
        /// and a non-empty grid, and refuses while a run is busy.
        /// </summary>
        private void btnRunScript_Click(object sender, EventArgs e)
        {
            if (currentState == 0)
            {
                setLabelInfo("로그인 버튼을 눌러주세요.");
                return;
            }
            if (dataGridView1.Rows.Count > 0)
            {
                if (bwPrintWork.IsBusy)
                {
                    setLabelInfo("현재 동작 중입니다.");
                    return;
                }

                selectedCompanyManageNo = dataGridView1.Rows[mSelectedRowIndex].Cells[2].Value.ToString();
                companyname = dataGridView1.Rows[mSelectedRowIndex].Cells[1].Value.ToString().Trim();
                lbInfo03.Text = string.Format("현재 선택된 위임사업장은 {0} 입니다.", companyname);
                setLabelInfo("PDF 파일 만들기 시작");
                // Creates the company folder before the worker moves files into it.
                path_companyname = folder_nhis_path + "\\" + companyname;
                if (!Directory.Exists(path_companyname))
                {
                    // 생성
                    Directory.CreateDirectory(path_companyname);
                }
                // Blinking starts with the run; bwPrintWork_RunWorkerCompleted stops it.
                timer1.Start();
                bwPrintWork.RunWorkerAsync();
            }
        }
    }
}
