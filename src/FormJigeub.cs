/*
 * Drives an Edge browser through Selenium to sign in to the tax portal with the configured account
 * and certificate, list the filed statements of the type chosen in the combo box, and save each
 * row's statement or receipt as a renamed PDF in the user's Downloads folder. The search button
 * starts backgroundWorkerLOGIN. Only when its completion handler sees neither an error nor a
 * cancellation does it copy the combo box text into selectedName and start backgroundWorker1,
 * which reuses the same driver field and the session the login left. Waits throughout scale with
 * the "delayspeed" setting, and the check boxes decide which documents each row yields.
 */
using OpenQA.Selenium;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SeleniumExtras.WaitHelpers;
using OpenQA.Selenium.Edge;
using OpenQA.Selenium.Support.UI;
using System.Threading;
using OpenQA.Selenium.Interactions;
using OpenQA.Selenium.Chromium;

namespace HomeTaxMaster
{
    public partial class FormJigeub : Form
    {
        /// <summary>
        /// Downloaded PDFs are searched for here, so the rename steps only find a download if the
        /// browser saves files into this folder.
        /// </summary>
        private string PATH_DOWNLOADS = System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile) + "\\Downloads";
        private string ersDataFolder = "C:\\ersData";
        private string ersDataFolerWehago = "C:\\Douzone\\Wehago\\ersData";
        private string uploadFileName = "";
        string userid1, userpw1, userid2, userpw2, pbpw;

        /// <summary>
        /// Shared by both workers. The login worker creates it, quitting any earlier instance
        /// first, and the listing worker drives the session that login left signed in. Null until
        /// the first search.
        /// </summary>
        EdgeDriver driver = null;

        /// <summary>
        /// Driver executable file name, resolved against the current working directory when the
        /// driver service is created.
        /// </summary>
        private string eddriver_path = "msedgedriver_108.exe";

        public FormJigeub()
        {
            InitializeComponent();
        }

        private void FormJigeub_Load(object sender, EventArgs e)
        {
            // Setting SelectedItem raises SelectedIndexChanged. The form therefore opens with the
            // statement box checked and the receipt box cleared, and the sole-business-income
            // notice is shown once.
            this.comboBox1.SelectedItem = "간이지급명세서(거주자의 사업소득)";
        }

        /// <summary>
        /// Takes effect on the next login run only, because the path is read when that run creates
        /// the driver service.
        /// </summary>
        public void setEdgeDrivePath(string path)
        {
            this.eddriver_path = path;
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // A click while either worker is running is ignored, since RunWorkerAsync on a busy
            // worker would throw.
            if (backgroundWorkerLOGIN.IsBusy || backgroundWorker1.IsBusy) return;
            this.lbInfo.Text = "지급명세서 조회 시작";
            // Only the login worker is started here. The listing worker is chained from the login
            // worker's completion handler.
            backgroundWorkerLOGIN.RunWorkerAsync();
        }

        private bool isLoginHomeTax = false;
        /// <summary>
        /// Opens a fresh browser, reaches the login form and signs in with the configured ID and
        /// password. It then picks a certificate from the list and submits its password, and
        /// optionally completes a second sign-in with userid2 and userpw2. The completion handler
        /// reports failure and stops the chain when e.Cancel is set (no certificate chosen) or when
        /// any exception is rethrown.
        /// </summary>
        private void backgroundWorkerLOGIN_DoWork(object sender, DoWorkEventArgs e)
        {
            // Delays of the form Thread.Sleep((int)(base * delayspeed * 0.1)) make 10 the neutral
            // value. A 1000 ms base waits 1000 ms with the default 10, 500 ms with 5 and 2000 ms
            // with 20. A non-numeric setting makes int.Parse throw, which surfaces as e.Error.
            string speed = AppConfiguration.GetAppConfig("delayspeed");
            int delayspeed = 10;
            if (speed.Length != 0)
            {
                delayspeed = int.Parse(speed);
            }
            string id1 = AppConfiguration.GetAppConfig("userid1");
            string pw1 = AppConfiguration.GetAppConfig("userpw1");
            string pbId = AppConfiguration.GetAppConfig("pbid");
            string pbPw = AppConfiguration.GetAppConfig("pbpw");
            string id2 = AppConfiguration.GetAppConfig("userid2");
            string pw2 = AppConfiguration.GetAppConfig("userpw2");

            // The browser is started from this fixed install path. If the executable is not there,
            // creating the EdgeDriver fails before any page loads.
            EdgeOptions options = new EdgeOptions();
            options.BinaryLocation = "C:\\Program Files (x86)\\Microsoft\\Edge\\Application\\msedge.exe";
            EdgeDriverService edge = EdgeDriverService.CreateDefaultService(Directory.GetCurrentDirectory(), eddriver_path);
            edge.HideCommandPromptWindow = true;

            // Quits a browser left from an earlier run so each search drives a new session.
            if (driver != null) driver.Quit();
            driver = new EdgeDriver(edge, options);

            try
            {
                Screen[] screens = Screen.AllScreens;
                System.Drawing.Rectangle screenSize = screens[0].Bounds;
                // Only the first entry of AllScreens is measured. Up to 1920 pixels wide the
                // window is maximized; on a wider screen it is placed at that screen's top-left
                // corner and sized 1920x1080.
                if (screenSize.Width <= 1920)
                {
                    driver.Manage().Window.Maximize();
                }
                else
                {
                    driver.Manage().Window.Position = new System.Drawing.Point(screens[0].Bounds.X, screens[0].Bounds.Y);
                    driver.Manage().Window.Size = new System.Drawing.Size(1920, 1080);
                }

                driver.Url = "https://www.hometax.go.kr/websquare/websquare.html?w2xPath=/ui/pp/index.xml";
                Thread.Sleep((int)(1000 * delayspeed * 0.1));
                WebDriverWait wait = new WebDriverWait(driver, TimeSpan.FromSeconds(10));
                // The login entry is clicked in the top-level document. The sign-in controls are
                // then looked for inside the txppIframe frame, so the driver switches into it
                // first.
                new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementToBeClickable(By.Id("textbox915"))).Click();
                Thread.Sleep((int)(1000 * delayspeed * 0.1));
                wait.Until(ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("txppIframe")));
                Thread.Sleep((int)(3000 * delayspeed * 0.1));
                new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementToBeClickable(By.Id("anchor15"))).Click();
                Thread.Sleep((int)(3000 * delayspeed * 0.1));

                // Extra windows are closed newest first, re-reading the handle list on each pass.
                // With 3 handles the loop runs twice and leaves one window. The driver then
                // re-enters txppIframe from that window's top document so the login fields can be
                // found.
                int windowCount = driver.WindowHandles.Count;
                if (windowCount > 1)
                {
                    for (int i = 0; i < windowCount - 1; i++)
                    {
                        driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                        driver.Close();
                        Thread.Sleep(1000);
                    }
                    driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                    Thread.Sleep(1000);
                    driver.SwitchTo().ParentFrame();
                    wait.Until(ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("txppIframe")));
                }


                // Each field is cleared before typing so leftover text is not appended to.
                new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementExists(By.Id("iptUserId"))).Clear();
                driver.FindElement(By.Id("iptUserId")).SendKeys(id1);
                var pw = driver.FindElement(By.Id("iptUserPw"));
                pw.Clear();
                pw.SendKeys(pw1);
                driver.FindElement(By.Id("anchor25")).Click();

                Thread.Sleep(5000);
                // The certificate list is read in the dscert frame, entered from within
                // txppIframe. The number of rows found here bounds the keyboard walk below.
                wait.Until(ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("dscert")));
                new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementExists(By.Id("tabledataTable")));
                var pbTable = driver.FindElement(By.Id("tabledataTable"));
                IList<IWebElement> pbList = pbTable.FindElements(By.TagName("tr"));

                //selected
                if (pbId.Length == 0)
                {
                    // With no configured certificate name, a single-row list is taken by clicking
                    // that row's first cell. Any other row count leads to the list being shown and
                    // the run cancelled.
                    if (pbList.Count == 1)
                    {
                        foreach (var pbrow in pbList)
                        {
                            var td = pbrow.FindElements(By.TagName("td"));
                            td[0].Click();
                            break;
                        }
                    }
                    else
                    {
                        // Each pass reads the text of whichever cell carries the selected-cell
                        // class, then presses ArrowDown. The walk thus collects one name per row,
                        // starting from the row selected when the dialog appeared.
                        ArrayList pbNames = new ArrayList();
                        for (int i = 0; i < pbList.Count; i++)
                        {
                            var pbRowText = pbTable.FindElement(By.ClassName("MLjqui-grid-cell-selected"));
                            pbNames.Add(pbRowText.Text.ToString());
                            Console.WriteLine("--> {0} {1}", i, pbRowText.Text.ToString());
                            new Actions(driver).SendKeys(OpenQA.Selenium.Keys.ArrowDown).Perform();
                        }
                        // The driver's current window is closed and the collected names are handed
                        // to FormPBList, shown modally. Cancel makes the completion handler report
                        // a failed login, so the listing worker never starts.
                        MessageBox.Show("일치하는 인증서가 없습니다.");
                        driver.Close();
                        FormPBList f1 = new FormPBList(pbNames);
                        f1.ShowDialog();
                        e.Cancel = true;
                        return;
                    }

                }
                else
                {
                    // The configured name must equal a row's visible text exactly. The first match
                    // is clicked and the walk stops; otherwise the selection moves down one row.
                    // For example, with three rows and pbId equal to the second row's text, the
                    // first pass presses ArrowDown and the second pass clicks.
                    bool isExistedPB = false;
                    ArrayList pbNames = new ArrayList();
                    // Waiting for the selected-cell class ensures the first FindElement in the
                    // loop has a cell to read.
                    new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementExists(By.ClassName("MLjqui-grid-cell-selected")));
                    for (int i = 0; i < pbList.Count; i++)
                    {
                        Thread.Sleep((int)(1000 * delayspeed * 0.1));
                        var pbRowText = pbTable.FindElement(By.ClassName("MLjqui-grid-cell-selected"));
                        pbNames.Add(pbRowText.Text.ToString());
                        if (pbId.Length > 0 && pbId.Equals(pbRowText.Text.ToString()))
                        {
                            isExistedPB = true;
                            pbRowText.Click();
                            break;
                        }
                        else
                        {
                            new Actions(driver).SendKeys(OpenQA.Selenium.Keys.ArrowDown).Perform();
                        }
                    }
                    if (!isExistedPB)
                    {
                        MessageBox.Show("일치하는 인증서가 없습니다.");
                        driver.Close();
                        FormPBList f1 = new FormPBList(pbNames);
                        f1.ShowDialog();
                        e.Cancel = true;

                        return;
                    }
                }
                // Reached only after a certificate row was clicked. Its password is typed and
                // confirmed in the same frame.
                driver.FindElement(By.Id("input_cert_pw")).SendKeys(pbPw);
                new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementExists(By.Id("btn_confirm_iframe"))).Click();

                // The second sign-in runs only when both userid2 and userpw2 are non-empty. It
                // first accepts the alert raised after the certificate login, then fills input1
                // and input2 in txppIframe of the newest window.
                if (id2.Length > 0 && pw2.Length > 0)
                {
                    wait.Until(ExpectedConditions.AlertIsPresent());
                    driver.SwitchTo().Alert().Accept();
                    Thread.Sleep(1000);

                    driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());

                    Thread.Sleep(1000);
                    driver.SwitchTo().ParentFrame();
                    Thread.Sleep((int)(1000 * delayspeed * 0.1));
                    wait.Until(ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("txppIframe")));
                    new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementExists(By.Id("input1"))).Clear();
                    driver.FindElement(By.Id("input1")).SendKeys(id2);
                    var input2 = driver.FindElement(By.Id("input2"));
                    input2.Clear();
                    input2.SendKeys(pw2);
                    driver.FindElement(By.Id("trigger41")).Click();
                }

                // Windows left open after sign-in are closed the same way as before the login
                // form, ending with one window and txppIframe entered.
                Thread.Sleep(3000);
                windowCount = driver.WindowHandles.Count;
                if (windowCount > 1)
                {
                    for (int i = 0; i < windowCount - 1; i++)
                    {
                        driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                        driver.Close();
                        Thread.Sleep(1000);
                    }
                    driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                    Thread.Sleep(1000);
                    driver.SwitchTo().ParentFrame();
                    wait.Until(ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("txppIframe")));
                }

            }
            catch (ElementNotInteractableException osex)
            {
                // Both handlers only log and rethrow. The rethrown exception reaches
                // RunWorkerCompleted as e.Error.
                Console.WriteLine("osex ==>>" + osex.ToString());
                throw;
            }
            catch (Exception ex)
            {
                Console.WriteLine("ex ==>>" + ex.ToString());
                throw;
            }

        }

        /// <summary>
        /// Runs on the UI thread. An error or a cancellation ends the chain with a failure message.
        /// Otherwise the combo box text is captured into selectedName here, and the listing worker
        /// then only compares and types that string.
        /// </summary>
        private void backgroundWorkerLOGIN_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null || e.Cancelled)
            {
                this.lbInfo.Text = "홈택스 로그인 실패";
                return;
            }
            this.lbInfo.Text = "홈택스 로그인 완료";
            Console.WriteLine("");
            selectedName = this.comboBox1.SelectedItem.ToString();
            backgroundWorker1.RunWorkerAsync();
        }

        int goMenu = 1;
        /// <summary>
        /// Visible text of the chosen statement type, set just before backgroundWorker1 starts. It
        /// is typed into the site's type selector and compared with two literal names to choose the
        /// per-row action, so the combo box items must match both.
        /// </summary>
        private string selectedName = "";
        /// <summary>
        /// Opens the statement list, applies the period and type, switches the grid to 20 rows per
        /// page and visits every page. For each row, the sole-business-income type saves the
        /// statement PDF when checkBox1 is set, and the labor-income type saves the receipt PDF
        /// when checkBox2 is set and then presses trigger14 in the popup. Other types are only
        /// written to the console.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            string speed = AppConfiguration.GetAppConfig("delayspeed");
            int delayspeed = 10;
            if (speed.Length != 0)
            {
                delayspeed = int.Parse(speed);
            }

            try
            {
                WebDriverWait wait = new WebDriverWait(driver, TimeSpan.FromSeconds(10));
                Thread.Sleep(1000);
                // Starts from the first window's top document, where the menu element is looked
                // up, whatever frame the login worker ended in.
                driver.SwitchTo().Window(driver.WindowHandles.ToList().First());
                Thread.Sleep(1000);
                driver.SwitchTo().ParentFrame();
                Thread.Sleep(1000);
                //지급명세서 메뉴 클릭
                driver.FindElement(By.Id("hdGroup918")).Click();

                //지급명세서 제충월 입력페이지 화면 정상 로딩 확인
                Thread.Sleep(3000);
                // After the second click, the driver returns to the first window's top document
                // and enters txppIframe again before looking for the period radios.
                wait.Until(ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("txppIframe")));
                Thread.Sleep((int)(1000 * delayspeed * 0.1));
                new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementToBeClickable(By.Id("group1516"))).Click();

                Thread.Sleep((int)(3000 * delayspeed * 0.1));
                driver.SwitchTo().Window(driver.WindowHandles.ToList().First());
                Thread.Sleep(1000);
                driver.SwitchTo().ParentFrame();
                Thread.Sleep(1000);
                wait.Until(ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("txppIframe")));
                Thread.Sleep((int)(1000 * delayspeed * 0.1));

                //제출월 선택

                if (this.rb01.Checked)
                {
                    wait.Until(ExpectedConditions.ElementExists(By.Id("radioSbmsYm_input_0"))).Click();
                }
                else if (this.rb02.Checked)
                {
                    wait.Until(ExpectedConditions.ElementExists(By.Id("radioSbmsYm_input_1"))).Click();
                }
                else if (this.rb03.Checked)
                {
                    wait.Until(ExpectedConditions.ElementExists(By.Id("radioSbmsYm_input_2"))).Click();
                }
                else if (this.rb04.Checked)
                {
                    wait.Until(ExpectedConditions.ElementExists(By.Id("radioSbmsYm_input_3"))).Click();
                    Thread.Sleep(1000);
                    var startSbmsYm = driver.FindElement(By.Id("sbmsYmStrt_input"));
                    startSbmsYm.Clear();
                    startSbmsYm.SendKeys(tbtinfo01.Text.ToString());
                    Thread.Sleep(1000);
                    var endSdmsYm = driver.FindElement(By.Id("sbmsYmEnd_input"));
                    endSdmsYm.Clear();
                    endSdmsYm.SendKeys(tbtinfo02.Text.ToString());

                }

                // The type is chosen by typing the option text followed by Enter, so the choice
                // depends on selectedName matching the site's option text.
                driver.FindElement(By.Id("mateKndCd_UWEICAAD16")).SendKeys(selectedName + OpenQA.Selenium.Keys.Enter);

                Thread.Sleep((int)(3000 * delayspeed * 0.1));

                wait.Until(ExpectedConditions.ElementExists(By.Id("btnSearch_UWEICAAD16"))).Click();

                Thread.Sleep(5000);
                // Sets the page size to 20 rows, which the page count below assumes.
                driver.FindElement(By.Id("edtGrdRowNum1_UWEICAAD16")).SendKeys("20개씩 보기" + OpenQA.Selenium.Keys.Enter);

                wait.Until(ExpectedConditions.ElementExists(By.Id("btnPageSizeApply1_UWEICAAD16"))).Click();

                Thread.Sleep(5000);
                //page count 
                int maxPageCount = (int.Parse(driver.FindElement(By.Id("pglNavi10_totalCount")).GetAttribute("textContent")) + 19) / 20;

                for (int k = 0; k < maxPageCount; k++)
                {
                    // Rows are found again on each page, and their count bounds the row index used
                    // to build cell ids.
                    var tabobject = driver.FindElements(By.ClassName("grid_body_row"));
                    Console.WriteLine("--> page {0} rowselements {1}", k, tabobject.Count);

                    for (int i = 0; i < tabobject.Count; i++)
                    {
                        // Cell ids follow gridList01_UWEICAAD16_cell_{row}_{column} within the
                        // current page. For example, row 2, column 5 gives
                        // gridList01_UWEICAAD16_cell_2_5.
                        string s1 = String.Format("gridList01_UWEICAAD16_cell_{0}_1", i);
                        string s2 = String.Format("gridList01_UWEICAAD16_cell_{0}_2", i);
                        string s4 = String.Format("gridList01_UWEICAAD16_cell_{0}_4", i); ;
                        string s5 = String.Format("gridList01_UWEICAAD16_cell_{0}_5", i);
                        string s6 = String.Format("gridList01_UWEICAAD16_cell_{0}_6", i);
                        string s7 = String.Format("gridList01_UWEICAAD16_cell_{0}_7", i);
                        string s8 = String.Format("gridList01_UWEICAAD16_cell_{0}_8", i);
                        string s10 = String.Format("gridList01_UWEICAAD16_cell_{0}_10", i);
                        // Column 1 is also the link that opens the statement, and column 2 the
                        // link that opens the receipt popup. Columns 5 to 8 supply the parts of
                        // the saved file name.
                        var receiptNumber = driver.FindElement(By.Id(s1));
                        string receiptNumber_txt = receiptNumber.GetAttribute("textContent");
                        driver.FindElement(By.Id(s4)).GetAttribute("textContent");
                        var dataName = driver.FindElement(By.Id(s5));
                        string dataName_txt = dataName.GetAttribute("textContent");
                        string bizcode1_txt = driver.FindElement(By.Id(s6)).GetAttribute("textContent");
                        string bizcode2_txt = driver.FindElement(By.Id(s7)).GetAttribute("textContent");
                        var payDateInfo1 = driver.FindElement(By.Id(s8));
                        string payDateInfo1_txt = payDateInfo1.GetAttribute("textContent");
                        driver.FindElement(By.Id(s10)).GetAttribute("textContent");


                        Console.WriteLine("접수번호 {0}", receiptNumber_txt);
                        Console.WriteLine("자료명 {0}", dataName_txt);
                        Console.WriteLine("사업자 번호 {0} {1}", bizcode1_txt, bizcode2_txt);
                        Console.WriteLine("지급(귀속)연월  {0}", payDateInfo1_txt);

                        // A row with an empty data name ends this page's row loop. Paging still
                        // continues to the next page.
                        if (dataName_txt.Length ==0)
                        {
                            break;
                        }
                        Console.WriteLine("==================== {0}", i);
                        if (selectedName.Equals("간이지급명세서(거주자의 사업소득)"))
                        {
                            if (this.checkBox1.Checked)//명세서
                            {
                                // Clicking the receipt-number cell opens the report in a new
                                // window, whose viewer sits in frame reportFrame_0. A timeout on
                                // the PDF button is swallowed, so that row is simply left without
                                // a file.
                                driver.FindElement(By.Id(s1)).Click();
                                Thread.Sleep((int)(5000 * delayspeed * 0.1));

                                driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                                Thread.Sleep((int)(1000 * delayspeed * 0.1));
                                driver.SwitchTo().Frame("reportFrame_0");
                                Thread.Sleep((int)(1000 * delayspeed * 0.1));
                                // Taken before the PDF click so only files written after it count
                                // as this row's download.
                                DateTime saveTime = DateTime.Now;
                                try
                                {
                                    new WebDriverWait(driver, TimeSpan.FromSeconds(10)).Until(ExpectedConditions.ElementToBeClickable(By.XPath("//button[@title='PDF 저장']"))).Click();
                                }
                                catch (WebDriverTimeoutException)
                                {

                                }
                                //pdf파일
                                Thread.Sleep((int)(5000 * delayspeed * 0.1));
                                // Picks the newest PDF in Downloads written at or after saveTime,
                                // or null if none arrived during the wait.
                                string downloadFilepath = new DirectoryInfo(PATH_DOWNLOADS).GetFiles("*.pdf").Where(f => f.LastWriteTime >= saveTime).OrderByDescending(f => f.LastWriteTime).Select(f => f.FullName).FirstOrDefault();
                                // The name joins the payment month, data name and the two
                                // business-number parts with underscores. With cells "A", "B", "1"
                                // and "2" the file becomes A_B_1_2.pdf.
                                string newFilename = PATH_DOWNLOADS + "\\" + payDateInfo1_txt + "_" + dataName_txt + "_" + bizcode1_txt + "_" + bizcode2_txt + ".pdf";
                                // A file already using the target name is deleted and replaced, so
                                // a rerun refreshes the statement. With no download, nothing is
                                // moved or deleted.
                                if (downloadFilepath != null && File.Exists(newFilename) == false)
                                {
                                    Thread.Sleep((int)(1000 * delayspeed * 0.1));
                                    File.Move(downloadFilepath, newFilename);
                                }
                                else if (downloadFilepath != null)
                                {
                                    File.Delete(newFilename);
                                    Thread.Sleep((int)(1000 * delayspeed * 0.1));
                                    File.Move(downloadFilepath, newFilename);
                                }


                                // Closes the report window and returns to txppIframe in the first
                                // window, where the next row's cells are looked up.
                                driver.Close();
                                driver.SwitchTo().Window(driver.WindowHandles.ToList().First());
                                Thread.Sleep(1000);
                                driver.SwitchTo().ParentFrame();
                                Thread.Sleep(1000);
                                wait.Until(ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("txppIframe")));
                            }

                        }
                        else if (selectedName.Equals("간이지급명세서(근로소득)"))
                        {
                            // A receipt already saved under the target name is skipped before any
                            // browser action, so a rerun only fetches the missing rows.
                            if (this.checkBox2.Checked == true)
                            {
                                string newFilename0 = PATH_DOWNLOADS + "\\" + payDateInfo1_txt + "_" + dataName_txt + "_" + bizcode1_txt + "_" + bizcode2_txt + ".pdf";
                                if (File.Exists(newFilename0))
                                {
                                    Console.WriteLine("exist file {0}", newFilename0);
                                    continue;
                                }
                                else
                                {
                                    //접수증쌍희기
                                    driver.FindElement(By.Id(s2)).Click();
                                    Thread.Sleep((int)(1000 * delayspeed * 0.1));
                                    // The receipt options open in the
                                    // smpDsdTxtnMateTfrPopup_iframe frame inside txppIframe. If
                                    // chbOpt100 is checked, the ntplInfpYn_input_0 option is
                                    // ticked before trigger16 opens the report window.
                                    driver.SwitchTo().Frame("smpDsdTxtnMateTfrPopup_iframe");
                                    Thread.Sleep((int)(1000 * delayspeed * 0.1));
                                    if (chbOpt100.Checked == true)  //텍스트파일(TXT) 중개대상액이 100% 이거ㅣ외 금액에 포함된 경우 탸기힉
                                    {
                                        new WebDriverWait(driver, TimeSpan.FromSeconds(10)).Until(ExpectedConditions.ElementToBeClickable(By.Id("ntplInfpYn_input_0"))).Click();
                                        Thread.Sleep((int)(1000 * delayspeed * 0.1));
                                    }


                                    new WebDriverWait(driver, TimeSpan.FromSeconds(10)).Until(ExpectedConditions.ElementToBeClickable(By.Id("trigger16"))).Click();
                                    Thread.Sleep((int)(5000 * delayspeed * 0.1));
                                    driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                                    Thread.Sleep((int)(2000 * delayspeed * 0.1));
                                    // Captured before the PDF click, for the same time filter as
                                    // in the statement path.
                                    DateTime saveTime = DateTime.Now;
                                    try
                                    {
                                        new WebDriverWait(driver, TimeSpan.FromSeconds(10)).Until(ExpectedConditions.ElementToBeClickable(By.XPath("//button[@title='PDF 저장']"))).Click();
                                    }
                                    catch (WebDriverTimeoutException)
                                    {

                                    }
                                    //pdf파일
                                    Thread.Sleep((int)(5000 * delayspeed * 0.1));
                                    // Only files matching the "(지급)*.pdf" pattern count here.
                                    // Unlike the statement path, an existing target is never
                                    // overwritten; rows with a saved receipt were already skipped
                                    // above.
                                    string downloadFilepath1 = new DirectoryInfo(PATH_DOWNLOADS).GetFiles("(지급)*.pdf").Where(f => f.LastWriteTime >= saveTime).OrderByDescending(f => f.LastWriteTime).Select(f => f.FullName).FirstOrDefault();
                                    if (downloadFilepath1 != null && File.Exists(newFilename0) == false)
                                    {
                                        Thread.Sleep((int)(1000 * delayspeed * 0.1));
                                        File.Move(downloadFilepath1, newFilename0);
                                    }

                                    // After the report window closes, the driver re-enters the
                                    // popup frame and clicks trigger14, then goes back to
                                    // txppIframe for the next row.
                                    driver.Close();
                                    driver.SwitchTo().Window(driver.WindowHandles.ToList().First());
                                    Thread.Sleep(1000);
                                    driver.SwitchTo().ParentFrame();
                                    Thread.Sleep(1000);
                                    wait.Until(ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("txppIframe")));
                                    Thread.Sleep((int)(1000 * delayspeed * 0.1));

                                    //명세서
                                    wait.Until(ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("smpDsdTxtnMateTfrPopup_iframe")));
                                    Thread.Sleep((int)(1000 * delayspeed * 0.1));
                                    new WebDriverWait(driver, TimeSpan.FromSeconds(10)).Until(ExpectedConditions.ElementToBeClickable(By.Id("trigger14"))).Click();
                                    Thread.Sleep((int)(1000 * delayspeed * 0.1));
                                    driver.SwitchTo().Window(driver.WindowHandles.ToList().First());
                                    Thread.Sleep(1000);
                                    driver.SwitchTo().ParentFrame();
                                    Thread.Sleep(1000);
                                    wait.Until(ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("txppIframe")));

                                }
                            }
                        }

                    }
                    // After every page except the last, the link numbered k + 2 is clicked;
                    // leaving the first page (k = 0) clicks pglNavi10_page_2. The driver then
                    // re-enters txppIframe before the next page's rows are read.
                    if (k < maxPageCount - 1)
                    {
                        string pageString = String.Format("pglNavi10_page_{0}", k + 2);
                        driver.FindElement(By.Id(pageString)).Click();
                        Thread.Sleep(2000);
                        driver.SwitchTo().ParentFrame();
                        Thread.Sleep(1000);
                        wait.Until(ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("txppIframe")));
                        Thread.Sleep(1000);
                    }

                }


            }
            catch (Exception er)
            {
                // Logged and rethrown so the failure reaches RunWorkerCompleted as e.Error.
                Console.WriteLine("{0}", er.ToString());
                throw;
            }




        }

        /// <summary>
        /// Only a failure changes the label, appending the exception message. On success the
        /// login-complete text stays.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                this.lbInfo.Text = "지급명세서 조회 실패: " + e.Error.Message;
            }
        }

        private void btnWoncheonInfoUpdate_Click(object sender, EventArgs e)
        {

        }

        private void openFileDialog1_FileOk(object sender, CancelEventArgs e)
        {

        }

        private void bwUpateWoncheon_DoWork(object sender, DoWorkEventArgs e)
        {

        }

        private void bwUpateWoncheon_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        /// <summary>
        /// Every change first checks the receipt box. The sole-business-income type then switches
        /// to statement only and shows a notice, and the labor-income type switches to receipt
        /// only. Other types keep checkBox1 as it was, with checkBox2 checked.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.checkBox2.Checked = true;
            if (this.comboBox1.SelectedItem.Equals("간이지급명세서(거주자의 사업소득)"))
            {
                this.checkBox1.Checked = true;
                this.checkBox2.Checked = false;
                MessageBox.Show("거주자의 사업소득은 명세서만 가능");
            }
            else if (this.comboBox1.SelectedItem.Equals("간이지급명세서(근로소득)"))
            {
                this.checkBox1.Checked = false;
                this.checkBox2.Checked = true;
            }
        }

    }
}
