/*
 * Drives an Edge browser through Selenium to log into the tax site and run one of two jobs: saving
 * withholding-tax payment slips as PDF files, or submitting an electronic withholding-tax file.
 * Each button handler sets goMenu and starts backgroundWorkerLOGIN, whose completion handler then
 * starts bwPrintWoncheon (goMenu 1) or backgroundWorker2 (goMenu 2); all three workers share the
 * single driver field and its current window and frame. The stop buttons only set isStopPrint or
 * isStopPayment, which the workers poll between steps, so a stop takes effect at the next check.
 * Credentials, the delay factor and the file password come from AppConfiguration. Parts of the
 * submission work outside the browser by capturing the screen, matching template images and
 * sending clicks and a paste.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;

using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using OpenQA.Selenium.Edge;

using SeleniumExtras.WaitHelpers;
using OpenQA.Selenium.Support.UI;
using SALibrary;
using System.Threading;
using OpenQA.Selenium.Interactions;

namespace HomeTaxMaster
{
    public partial class FormWoncheon : Form
    {
        /// <summary>
        /// Cancellation flags that worker threads poll and the stop buttons set.
        /// btnPrintWoncheon_Click clears isStopPrint and btnSendWoncheon_Click clears isStopPayment
        /// before a run, so a stop from an earlier run does not carry over.
        /// </summary>
        bool isStopPayment = false;
        bool isStopPrint = false;

        /// <summary>
        /// Filled from configuration on Load; the login worker reads the same keys again into its
        /// own locals when it runs.
        /// </summary>
        private string userid1 = "";
        private string userpw1 = "";
        private string userid2 = "";
        private string userpw2 = "";
        private string pbpw = "";

        /// <summary>
        /// Downloads folder of the current user profile; the print worker deletes any PDF of the
        /// same name here before saving a slip, and the folder-opening code opens the same path.
        /// </summary>
        private string PATH_DOWNLOADS = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + @"\Downloads";
        /// <summary>
        /// Both folders are created on Load if missing; the Wehago folder is also scanned there for
        /// its newest file to prefill the upload path.
        /// </summary>
        private string ersDataFolder = @"C:\ersData";
        private string ersDataFolerWehago = @"C:\Douzone\Wehago\ersData";

        /// <summary>
        /// The one browser session used by every worker. The login worker quits any earlier session
        /// and replaces it, so the print and submit workers rely on running after a successful
        /// login and on the window and frame state it leaves behind.
        /// </summary>
        private EdgeDriver driver = null;

        private SerialPort serialPort1 = null;

        /// <summary>
        /// Set true only when a login completes for goMenu 1, and reset to false when a login fails
        /// or is cancelled; btnPrintWoncheon_Click uses it to skip logging in again and reuse the
        /// open session.
        /// </summary>
        private bool isLoginHomeTax = false;

        /// <summary>
        /// File name of the Edge driver executable, looked up in the current directory when the
        /// login worker creates the driver service.
        /// </summary>
        private string eddriver_path = "msedgedriver_108.exe";

        /// <summary>
        /// Path that backgroundWorker2 places on the clipboard and pastes into the site's file
        /// dialog. Load sets it from the newest Wehago file; btnSendWoncheon_Click overwrites it
        /// from tbFilePath.
        /// </summary>
        private string uploadFileName = "";

        public FormWoncheon()
        {
            InitializeComponent();
        }

        public void setSerialPort(SerialPort serialport)
        {
            this.serialPort1 = serialport;

        }

        /// <summary>
        /// Only affects sessions created after the call, because eddriver_path is read when the
        /// login worker builds the driver service.
        /// </summary>
        public void setEdgeDrivePath(string path)
        {
            this.eddriver_path = path;
        }

        /// <summary>
        /// Loads the stored credentials, makes sure both data folders exist, prefills the upload
        /// path and the file password. The password box gets the stored filepass value, or a fixed
        /// default when that value is empty; btnSendWoncheon_Click writes the box's value back to
        /// filepass.
        /// </summary>
        private void FormWoncheon_Load(object sender, EventArgs e)
        {
            userid1 = AppConfiguration.GetAppConfig("userid1");
            userpw1 = AppConfiguration.GetAppConfig("userpw1");
            userid2 = AppConfiguration.GetAppConfig("userid2");
            userpw2 = AppConfiguration.GetAppConfig("userpw2");

            pbpw = AppConfiguration.GetAppConfig("pbpw");

            if (!Directory.Exists(ersDataFolder))
            {
                Directory.CreateDirectory(ersDataFolder);
            }
           
            if (!Directory.Exists(ersDataFolerWehago))
            {
                Directory.CreateDirectory(ersDataFolerWehago);
            }

            // Sorted newest-first by last write time so index 0 is the most recently written file;
            // with an empty folder the path box keeps its current text.
            List<FileInfo> filelist = new DirectoryInfo(ersDataFolerWehago).GetFiles()
    .OrderByDescending(f => f.LastWriteTime).ToList();
         
            if (filelist.Count > 0)
            {
                this.uploadFileName = filelist[0].FullName;
                this.tbFilePath.Text = this.uploadFileName;
            }

            string filepass = AppConfiguration.GetAppConfig("filepass");
            if(filepass.Length == 0)
            {
                this.tbFilePass.Text = "12345678";
            }
            else
            {
                this.tbFilePass.Text = filepass;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
       
        }
   

        /// <summary>
        /// Print job: from the logged-in main page it opens the filing lookup, applies the search
        /// condition chosen by the radio buttons, shows 20 rows per page, then for every page and
        /// every row that has a payment slip opens the slip list and saves each slip from the print
        /// preview as a PDF named from the row's data. Exceptions are logged and rethrown so
        /// RunWorkerCompleted receives them in e.Error.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            
            // Delay factor in tenths: most pauses are base * nDelaySpeed / 10, so the default 10
            // keeps the base, "5" turns 1000 ms into 500 ms and "20" into 2000 ms. A missing or
            // non-numeric setting leaves 10. Multiplying before dividing keeps small factors from
            // rounding to zero, e.g. 1000 * 3 / 10 = 300.
            string delayspeed = AppConfiguration.GetAppConfig("delayspeed");
            int nDelaySpeed = 10;
            if (delayspeed.Length > 0 && int.TryParse(delayspeed, out int parsedSpeed))
            {
                nDelaySpeed = parsedSpeed;
            }


            try
            {
                // Ten-second wait used for frames and alerts; element clicks below create their
                // own 20-second waits.
                WebDriverWait wait = new WebDriverWait(driver, TimeSpan.FromSeconds(10));
                
                Thread.Sleep(1000);
                
                // Returns to the first window and steps out one frame level so the top-level menu
                // element can be found, whatever frame a previous job left focus in.
                driver.SwitchTo().Window(driver.WindowHandles.ToList().First());
                Thread.Sleep(1000);
                driver.SwitchTo().ParentFrame();
                Thread.Sleep(1000);

                // group878 is on the top-level page; the work area afterwards lives inside
                // txppIframe, so focus is moved back into that frame before clicking the tab and
                // the menu entry.
                new WebDriverWait(driver, TimeSpan.FromSeconds(20))
                    .Until(ExpectedConditions.ElementToBeClickable(By.Id("group878"))).Click();

                Thread.Sleep(1000*nDelaySpeed/10);

                driver.SwitchTo().Window(driver.WindowHandles.ToList().First());
                Thread.Sleep(1000 * nDelaySpeed / 10);
                wait.Until(ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("txppIframe")));
                Thread.Sleep(1000 * nDelaySpeed / 10);



                new WebDriverWait(driver, TimeSpan.FromSeconds(20))
                   .Until(ExpectedConditions.ElementToBeClickable(By.Id("tabControl8_tab_tabs_03"))).Click();

                
                Thread.Sleep(1000 * nDelaySpeed / 10);
                new WebDriverWait(driver, TimeSpan.FromSeconds(20))
                .Until(ExpectedConditions.ElementToBeClickable(By.Id("grpMenuAtag_41_4106010000"))).Click();

                Thread.Sleep(3000 * nDelaySpeed / 10);
                

                // Closes popups the menu click may open: it closes the last handle windowCount - 1
                // times, leaving one window, then re-enters txppIframe. With 3 windows, two are
                // closed.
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

                Thread.Sleep(1000);

                // Re-anchors on the first window and txppIframe regardless of whether popups were
                // closed, so the next lookups start from a known frame.
                driver.SwitchTo().Window(driver.WindowHandles.ToList().First());
                Thread.Sleep(1000);
                driver.SwitchTo().ParentFrame();

                Thread.Sleep(1000);
                wait.Until(ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("txppIframe")));
                Thread.Sleep(1000 * nDelaySpeed / 10);

                // Waits only for the element to exist, not to be clickable, before clicking the
                // tab.
                new WebDriverWait(driver, TimeSpan.FromSeconds(20))
                    .Until(ExpectedConditions.ElementExists(By.Id("tabControl1_UTERNAAZ11_tab_tabs2_UTERNAAZ11"))).Click();


                // DoWork runs off the UI thread, so the status label is updated through Invoke.
                if (lbInfo2.InvokeRequired)
                {
                    lbInfo2.Invoke(new MethodInvoker(delegate ()
                    {
                        this.lbInfo2.Text = "검색 기간 설정하기";
                    }));
                }

                // The radio buttons are read directly from the worker thread. radioButton1 starts
                // checked, so one of these branches normally runs; the date range and business
                // number are typed exactly as entered, with no format check here.
                if (this.radioButton1.Checked)//당일
                {
                    new WebDriverWait(driver, TimeSpan.FromSeconds(20))
                        .Until(ExpectedConditions.ElementExists(By.Id("trgPrintDt_UTERNAAZ31"))).Click();
                }
                else if (this.radioButton2.Checked)
                {
                    new WebDriverWait(driver, TimeSpan.FromSeconds(20))
                        .Until(ExpectedConditions.ElementExists(By.Id("btnSchWeek_UTERNAAZ31"))).Click();
                }
                else if (this.radioButton3.Checked)
                {
                    new WebDriverWait(driver, TimeSpan.FromSeconds(20))
                        .Until(ExpectedConditions.ElementExists(By.Id("btnSch1Month_UTERNAAZ31"))).Click();
                }
                else if (this.radioButton4.Checked)
                {
                    IWebElement webEditfield1 = driver.FindElement(By.Id("input_rtnDtBgng_UTERNAAZ31_input"));
                    webEditfield1.Clear();
                    webEditfield1.SendKeys(this.tbtinfo01.Text.ToString());

                    IWebElement webEditfield2 = driver.FindElement(By.Id("rtnDtEnd_UTERNAAZ31_input"));
                    webEditfield2.Clear();
                    webEditfield2.SendKeys(this.tbtinfo02.Text.ToString());
                }
                else if (this.radioButton5.Checked)
                {
                    IWebElement webEditfield1 = driver.FindElement(By.Id("input_txprRgtNo_UTERNAAZ31"));
                    webEditfield1.Clear();
                    webEditfield1.SendKeys(this.tbInputCompany.Text.ToString());
                }
                // Returning from DoWork ends the worker as a normal completion, so the completion
                // handler shows its end message rather than an error.
                if (isStopPrint) return;


                // The search click raises an alert that must be accepted before the grid can be
                // used.
                new WebDriverWait(driver, TimeSpan.FromSeconds(20))
                    .Until(ExpectedConditions.ElementExists(By.Id("trigger70_UTERNAAZ31"))).Click();

                wait.Until(ExpectedConditions.AlertIsPresent());
                driver.SwitchTo().Alert().Accept();

                // Sets 20 rows per page, then derives the page count as a ceiling division: 41
                // results give (41 + 19) / 20 = 3 pages, 40 give 59 / 20 = 2, and 0 give 0 pages
                // so the loop below never runs. A total that is not a plain integer makes
                // int.Parse throw, which ends the worker with an error.
                driver.FindElement(By.Id("edtGrdRowNum")).SendKeys("20건" + OpenQA.Selenium.Keys.Enter);

                IWebElement webViewTotalRows = driver.FindElement(By.Id("txtTotal887"));
                int totalPage = (int.Parse(webViewTotalRows.GetAttribute("textContent")) + 19) / 20;
                Console.WriteLine("Total Page :: {0}", totalPage);

                if (isStopPrint) return;

                // Second trigger, again followed by an alert that has to be accepted.
                driver.FindElement(By.Id("trigger6_UTERNAAZ31")).Click();
                wait.Until(ExpectedConditions.AlertIsPresent());
                driver.SwitchTo().Alert().Accept();

          

                // Here popups are closed only when more than two windows are open; the loop still
                // closes windowCount - 1 windows, so 3 windows become 1, while exactly 2 are left
                // as they are.
                windowCount = driver.WindowHandles.Count;
                if (windowCount > 2)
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


                // Names already used in this run, so each saved PDF gets a distinct name; only the
                // keys are consulted.
                Dictionary<string, string> dictFilename = new Dictionary<string, string>();

                for (int i = 0; i < totalPage; i++)
                {
                    if (isStopPrint) return;

                    // Rows are counted by class name on the current page, and the cell ids below
                    // are built from the row index within that count.
                    ReadOnlyCollection<IWebElement> rowselements = driver.FindElements(By.ClassName("grid_body_row"));

                    Console.WriteLine("--> rowselements {0}", rowselements.Count);

                    for (int row = 0; row < rowselements.Count; row++)
                    {
                        if (isStopPrint) return;

                        // Cell ids by column: 2, 6 and 7 supply the title, company and
                        // registration-number text used in file names, 13 is the cell clicked to
                        // open the slips, and 38 holds the marker checked for a slip.
                        string id_back_titlename = string.Format("ttirnam101DVOListDes_cell_{0}_2", row);
                        string id_add_companyname = string.Format("ttirnam101DVOListDes_cell_{0}_6", row);
                        string id_add_regnumber = string.Format("ttirnam101DVOListDes_cell_{0}_7", row);
                        string id_td_button = string.Format("ttirnam101DVOListDes_cell_{0}_13", row);
                        string id_td_panbu_title = string.Format("ttirnam101DVOListDes_cell_{0}_38", row);

                        string webViewTitle = driver.FindElement(By.Id(id_back_titlename)).GetAttribute("textContent");
                        string webViewComapny = driver.FindElement(By.Id(id_add_companyname)).GetAttribute("textContent");
                        string webViewButton = driver.FindElement(By.Id(id_td_panbu_title)).GetAttribute("textContent");
                        string webViewREgnumber = driver.FindElement(By.Id(id_add_regnumber)).GetAttribute("textContent");

                        Console.WriteLine("사업자번호 {0}", webViewREgnumber);

                        bool isFileClose = false;

                        // A "-" in column 38 means the row has no slip, so it is skipped without
                        // opening anything.
                        if (webViewButton.Equals("-"))//납부서가 없음.
                        {
                            Console.WriteLine("exist ==================== NOT EXIST {0} ", row);
                            continue;
                        }else
                        {
                            Console.WriteLine("exist ====================  EXIST {0} {1} ", row, webViewButton);
                        }

                        // If the slip cell cannot be interacted with, the remaining rows of this
                        // page are abandoned and the code moves on to page navigation.
                        try
                        {
                            driver.FindElement(By.Id(id_td_button)).Click();
                        }catch(ElementNotInteractableException ex)
                        {
                            break;
                        }
                      
                        // The slip list opens in UTERNAAB40_iframe; textbox1580 holds how many
                        // slips it lists, and int.Parse throws if that text is not an integer.
                        wait.Until(ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("UTERNAAB40_iframe")));

                        Thread.Sleep(1000 * nDelaySpeed / 10);

                        IWebElement webViewListCount = driver.FindElement(By.Id("textbox1580"));

                        int nListCount = int.Parse(webViewListCount.GetAttribute("textContent"));

                        for (int iList = 0; iList < nListCount; iList++)
                        {

                            string id_ttirnal111DVOListDes_cell_x_5 = string.Format("ttirnal111DVOListDes_cell_{0}_5", iList);

                            string title = driver.FindElement(By.Id(id_ttirnal111DVOListDes_cell_x_5)).GetAttribute("textContent");

                            string id_ttirnal111DVOListDes_cell_x_aprv = string.Format("ttirnal111DVOListDes_cell_{0}_6", iList);

                            // Only slip rows whose column 6 contains an image are opened; a
                            // missing image throws NoSuchElementException and that slip is
                            // skipped. Clicking the cell opens the print preview in a new window.
                            try
                            {
                                string imgsrc = driver.FindElement(By.XPath(string.Format("//*[@id='{0}']/img", id_ttirnal111DVOListDes_cell_x_aprv))).GetAttribute("src");
                                Console.WriteLine("--> {0}", imgsrc);

                                driver.FindElement(By.Id(id_ttirnal111DVOListDes_cell_x_aprv)).Click();
                            }
                            catch (NoSuchElementException ex)
                            {
                                Console.WriteLine(ex.ToString());
                                continue;
                            }

                            // Base name is title_company_원천징수[국세]_slip title, with spaces in the
                            // company name replaced by underscores. A clash appends the
                            // registration number, and further clashes append _2, _3 and so on:
                            // the first save uses the base name, the second base_123, the third
                            // base_123_2, when the registration number is 123.
                            string filename = string.Format("{0}_{2}_원천징수[국세]_{1}", webViewTitle, title, webViewComapny.Replace(" ","_"));
                            if (dictFilename.ContainsKey(filename))
                            {
                                filename = string.Format("{0}_{2}_원천징수[국세]_{1}_{3}", webViewTitle, title, webViewComapny.Replace(" ", "_"), webViewREgnumber);
                            }

                            for (int n = 2; dictFilename.ContainsKey(filename); n++)
                            {
                                filename = string.Format("{0}_{2}_원천징수[국세]_{1}_{3}_{4}", webViewTitle, title, webViewComapny.Replace(" ", "_"), webViewREgnumber, n);
                            }

                            dictFilename.Add(filename, filename);

                            //if File exist
                            if (System.IO.File.Exists(PATH_DOWNLOADS +"\\" + filename +".pdf"))
                            {
                                 System.IO.File.Delete(PATH_DOWNLOADS + "\\" + filename + ".pdf");
                            }

                            // The else branch updates the label directly when no marshalling is
                            // needed.
                            if (lbInfo2.InvokeRequired)
                            {
                                lbInfo2.Invoke(new MethodInvoker(delegate ()
                                {
                                    this.lbInfo2.Text = string.Format("출력 {0}.pdf", filename);
                                }));
                            }
                            else
                            {
                                this.lbInfo2.Text = string.Format("출력 {0}.pdf", filename);
                            }
                           

                           

                            // After the preview has had time to open, focus moves to the last
                            // window, where the save button titled 저장 is looked for; if it is
                            // missing the preview is only closed.
                            Thread.Sleep(3000);
                            driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                            Thread.Sleep(1000 * nDelaySpeed / 10);
                            try
                            {
                                driver.FindElement(By.XPath("//button[@title='저장']")).Click();

                            }
                            catch (NoSuchElementException ex)
                            {
                                Console.WriteLine("{0}", ex.ToString());
                                Console.WriteLine("{0}", ex.ToString());
                                Console.WriteLine("{0}", ex.ToString());
                                Console.WriteLine("{0}", ex.ToString());
                                Console.WriteLine("{0}", ex.ToString());
                                Console.WriteLine("{0}", ex.ToString());
                                isFileClose = true;
                            }

                            
                            // Either way the preview window is closed and focus is rebuilt from
                            // the first window down through txppIframe into UTERNAAB40_iframe,
                            // because the next slip cell is inside that nested frame.
                            if (isFileClose)
                            {
                                driver.Close();
                                Thread.Sleep(3000);

                                driver.SwitchTo().Window(driver.WindowHandles.ToList().First());
                                Thread.Sleep(1000 * nDelaySpeed / 10);
                                driver.SwitchTo().ParentFrame();
                                Thread.Sleep(1000 * nDelaySpeed / 10);
                                driver.SwitchTo().Frame("txppIframe");
                                Thread.Sleep(1000 * nDelaySpeed / 10);
                                driver.SwitchTo().Frame("UTERNAAB40_iframe");
                                Thread.Sleep(1000 * nDelaySpeed / 10);

                            }
                            else
                            {
                                Thread.Sleep(1000 * nDelaySpeed / 10);

                                // Types the computed name into the file-name box and clicks the
                                // second 저장 button, index 1 of the matches; the 5-second pause
                                // gives the save time to finish before the window is closed.
                                IWebElement webEditfield1 = driver.FindElement(By.XPath("//input[@title='파일명']"));
                                webEditfield1.Clear();
                                webEditfield1.SendKeys(filename);
                                Thread.Sleep(1000 * nDelaySpeed / 10);
                                driver.FindElements(By.XPath("//button[@title='저장']"))[1].Click();

                                Thread.Sleep(5000);

                                driver.Close();
                                Thread.Sleep(3000);

                                driver.SwitchTo().Window(driver.WindowHandles.ToList().First());
                                driver.SwitchTo().ParentFrame();
                                driver.SwitchTo().Frame("txppIframe");
                                driver.SwitchTo().Frame("UTERNAAB40_iframe");
                            }
                        }


                        // Clicks trigger7 inside the slip frame, then steps up to txppIframe so
                        // the next row's cells can be found.
                        driver.FindElement(By.Id("trigger7")).Click();
                        Thread.Sleep(1000 * nDelaySpeed / 10);

                        driver.SwitchTo().ParentFrame();
                        Thread.Sleep(1000 * nDelaySpeed / 10);

                    }

                    // Page buttons are numbered from 1 while i counts from 0, so after page i the
                    // button for page i + 2 is clicked: after the first page (i = 0),
                    // pglNavi887_page_2. No click follows the last page, and each page change
                    // raises an alert that is accepted.
                    if (i < totalPage - 1)
                    {
                        string id_pagebutton = String.Format("pglNavi887_page_{0}", (i + 2));
                        //page 2 button id
                        driver.FindElement(By.Id(id_pagebutton)).Click();
                        //alert
                        Thread.Sleep(1000 * nDelaySpeed / 10);
                        driver.SwitchTo().Alert().Accept();
                        Thread.Sleep(1000 * nDelaySpeed / 10);

                    }
                    Console.WriteLine("end page {0}", i);
                }

                
            }
            catch (Exception ex)
            {
                // Rethrowing lets BackgroundWorker put the exception into e.Error for the
                // completion handler.
                Console.WriteLine("{0}", ex.ToString());
                throw;
            }

        }


        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

        }

        /// <summary>
        /// Runs on the UI thread. An error only shows its message. Otherwise, including after a
        /// stop request, the label turns red with the end message and the Downloads folder is
        /// opened when the folder checkbox is ticked.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                return;
            }
           
                    this.lbInfo2.ForeColor = Color.Red;
                    this.lbInfo2.Text = "납부서 출력을 종료합니다.";

            if (this.chboxOpenFolder.Checked)//폴더열기
            {
                string pathDownloads = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + @"\Downloads";
                System.Diagnostics.Process.Start("explorer.exe", pathDownloads);
            }


        }

        private void btnOpenFolder_Click(object sender, EventArgs e)
        {
            string pathDownloads = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + @"\Downloads";
            System.Diagnostics.Process.Start("explorer.exe", pathDownloads);
        }

        /// <summary>
        /// Submission job: opens the filing menu, opens the file upload, finds the file-name field
        /// on screen by image matching and pastes uploadFileName, runs the format check with the
        /// file password, runs the content check, submits unless chkBeforePayment is ticked, and
        /// prints through the system print dialog when checkBox1 is ticked. There is no catch, so
        /// any exception ends the worker and reaches e.Error.
        /// </summary>
        private void backgroundWorker2_DoWork(object sender, DoWorkEventArgs e)
        {

            if (lbInfoPayment.InvokeRequired)
            {
                lbInfoPayment.Invoke(new MethodInvoker(delegate ()
                {
                    this.lbInfoPayment.Text = "원천세 납부서 신고하기 시작";
                }));
            }

            string delayspeed = AppConfiguration.GetAppConfig("delayspeed");
            int nDelaySpeed = 10;
            if (delayspeed.Length > 0 && int.TryParse(delayspeed, out int parsedSpeed))
            {
                nDelaySpeed = parsedSpeed;
            }
            WebDriverWait wait = new WebDriverWait(driver, TimeSpan.FromSeconds(10));
            

            // Unlike the print job it does not switch windows first; it steps out one frame from
            // wherever the login left focus before clicking the top-level menu.
            driver.SwitchTo().ParentFrame();

            new WebDriverWait(driver, TimeSpan.FromSeconds(20))
                 .Until(ExpectedConditions.ElementToBeClickable(By.Id("group878"))).Click();

            Thread.Sleep(1000 * nDelaySpeed / 10);

            driver.SwitchTo().Window(driver.WindowHandles.ToList().First());
            Thread.Sleep(1000 * nDelaySpeed / 10);
            wait.Until(ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("txppIframe")));
            Thread.Sleep(1000 * nDelaySpeed / 10);


            new WebDriverWait(driver, TimeSpan.FromSeconds(20))
               .Until(ExpectedConditions.ElementToBeClickable(By.Id("tabControl8_tab_tabs_03"))).Click();


            Thread.Sleep(1000 * nDelaySpeed / 10);
            new WebDriverWait(driver, TimeSpan.FromSeconds(20))
            .Until(ExpectedConditions.ElementToBeClickable(By.Id("grpMenuAtag_41_4106010000"))).Click();
            // Three scaled 3-second pauses in a row, 9 seconds at the default factor, before
            // popups are checked.
            Thread.Sleep(3000 * nDelaySpeed / 10);


            Thread.Sleep(3000 * nDelaySpeed / 10);

            Thread.Sleep(3000 * nDelaySpeed / 10);

            // Same popup cleanup as in the print job: close the last window until one remains,
            // then re-enter txppIframe.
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

            Thread.Sleep(1000 * nDelaySpeed / 10);

            driver.SwitchTo().Window(driver.WindowHandles.ToList().First());
            Thread.Sleep(1000);
            driver.SwitchTo().ParentFrame();

            wait.Until(ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("txppIframe")));
            Thread.Sleep(1000);


            // Opens the filing entry and clicks trigger111, which raises an alert that is accepted
            // after a scaled pause.
            new WebDriverWait(driver, TimeSpan.FromSeconds(20))
               .Until(ExpectedConditions.ElementToBeClickable(By.Id("group14469"))).Click();

         
            new WebDriverWait(driver, TimeSpan.FromSeconds(20))
                .Until(ExpectedConditions.ElementToBeClickable(By.Id("trigger111"))).Click();

            Thread.Sleep(1000 * nDelaySpeed / 10);
            //alert
            driver.SwitchTo().Alert().Accept();

            Thread.Sleep(1000 * nDelaySpeed / 10);


            if (isStopPayment) return;


            if (lbInfoPayment.InvokeRequired)
            {
                lbInfoPayment.Invoke(new MethodInvoker(delegate ()
                {
                    this.lbInfoPayment.Text = "전자 파일 선택하기 ";
                }));
            }
            Thread.Sleep(1000 * nDelaySpeed / 10);

            // Captures the whole primary screen and looks for images\hometax_filename_header.png
            // under the current directory at a 0.95 match threshold; only when both returned
            // coordinates are positive is that spot clicked. Without a match nothing is clicked
            // and the paste below goes to whatever has focus.
            Bitmap currentScreenBitmap = ImageUtil.ScreenCaptureToBmp(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);

            String targetPath = Directory.GetCurrentDirectory() + @"\images\hometax_filename_header.png";
            Tuple<int, int> pos = ImageUtil.FindPositionFromBitmap3(currentScreenBitmap, targetPath, 0.95);
            if (pos.Item1 > 0 && pos.Item2 > 0)
            {
               SALibrary.WindowHandleHelper.ClickPosition(pos.Item1, pos.Item2);

            }


            // Clipboard calls need an STA thread, which the worker thread is not, so the clipboard
            // is set and Ctrl+V sent on the UI thread; the two sleeps inside the delegate hold the
            // UI thread for about 2 seconds.
            if (InvokeRequired)
            {
               this.Invoke(new MethodInvoker(delegate ()
               {
                    Clipboard.SetText(uploadFileName);
                   Thread.Sleep(1000);
                    SALibrary.WindowHandleHelper.CtrlV();
                    Thread.Sleep(1000);

                }));
            }
            else
            {
                Clipboard.SetText(uploadFileName);
                Thread.Sleep(1000);
                SALibrary.WindowHandleHelper.CtrlV();
                Thread.Sleep(1000);
            }

            if (isStopPayment) return;

            // Moves focus back out to txppIframe, where the check buttons are.
            driver.SwitchTo().ParentFrame();
            Thread.Sleep(1000 * nDelaySpeed / 10);
            driver.SwitchTo().Frame("txppIframe");

            if (lbInfoPayment.InvokeRequired)
            {
                lbInfoPayment.Invoke(new MethodInvoker(delegate ()
                {
                    this.lbInfoPayment.Text = "형식검증하기 ";
                }));
            }
            Thread.Sleep(1000 * nDelaySpeed / 10);

            // Starts the format check; its password prompt lives in UTERNAAZ65_iframe, where the
            // trimmed file password is typed and trigger12 confirms it.
            driver.FindElement(By.Id("trigger93")).Click();

            if (isStopPayment) return;


            Thread.Sleep(1000 * nDelaySpeed / 10);

            driver.SwitchTo().Frame("UTERNAAZ65_iframe");

            //passwd input
            driver.FindElement(By.Id("input1")).SendKeys(this.tbFilePass.Text.ToString().Trim());

            //check button
            driver.FindElement(By.Id("trigger12")).Click();
            Thread.Sleep(1000);

            driver.SwitchTo().ParentFrame();
            Thread.Sleep(2000);

            if (isStopPayment) return;
            
            // Set when the format-result button cannot be found or clicked; the content check
            // click is then skipped, but the flow still continues to the content-result step.
            bool isErrorAction = false;

            if (lbInfoPayment.InvokeRequired)
            {
                lbInfoPayment.Invoke(new MethodInvoker(delegate ()
                {
                    this.lbInfoPayment.Text = "형식검증결과확인";
                }));
            }


            try
            {
                // The result button is clicked twice with 2-second pauses between.
                IWebElement imgButton = driver.FindElement(By.Id("trigger120"));
                imgButton.Click();
                Thread.Sleep(2000);
                imgButton.Click();
                Thread.Sleep(2000);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                isErrorAction = true;
            }

            if (!isErrorAction)
            {
                if (lbInfoPayment.InvokeRequired)
                {
                    lbInfoPayment.Invoke(new MethodInvoker(delegate ()
                    {
                        this.lbInfoPayment.Text = "내용검증하기";
                    }));
                }
                driver.FindElement(By.Id("trigger96")).Click();
                Thread.Sleep(5000);

            }

            if (isStopPayment) return;


            if (lbInfoPayment.InvokeRequired)
            {
                lbInfoPayment.Invoke(new MethodInvoker(delegate ()
                {
                    this.lbInfoPayment.Text = "내용검증결과확인 ";
                }));
            }

            // No catch here: if trigger121 is missing the worker ends with an error.
            IWebElement imgButton2 = driver.FindElement(By.Id("trigger121"));
            imgButton2.Click();
            Thread.Sleep(2000);
            imgButton2.Click();
            Thread.Sleep(2000);

            //내용검증결과확인
            driver.FindElement(By.Id("trigger97")).Click();

            if (lbInfoPayment.InvokeRequired)
            {
                lbInfoPayment.Invoke(new MethodInvoker(delegate ()
                {
                    this.lbInfoPayment.Text = "전자파일 제출 ";
                }));
            }

            if (isStopPayment) return;
            Thread.Sleep(2000);
            if (isStopPayment) return;

            // With chkBeforePayment ticked the job stops after the content check without
            // submitting, and the completion handler still shows its done message.
            if (chkBeforePayment.Checked)
            {
                return;//멈춤
            }

            //내용검증후에 전자파일제출
            try
            {
                driver.FindElement(By.Id("trigger104_UTERNAAZ48")).Click();
                Thread.Sleep(1000 * nDelaySpeed / 10);
                driver.SwitchTo().Alert().Accept();
                Thread.Sleep(1000 * nDelaySpeed / 10);
                driver.SwitchTo().Alert().Accept();
                Thread.Sleep(4000);
            }
            catch (UnhandledAlertException ex)
            {
            }
       
            if (isStopPayment) return;
            Thread.Sleep(3000);
            if (isStopPayment) return;
            //접수증 및 납부서 출력할까요?
            if (!this.checkBox1.Checked)
            {
                driver.SwitchTo().Window(driver.WindowHandles.ToList().First());
                return;//멈춤
            }
           

            //납부서 출력

            driver.SwitchTo().Frame("UTERNAAZ02_iframe");
            // Opens the print step inside UTERNAAZ02_iframe; trigger3 raises an alert, and the
            // print dialog that follows is reached through the last window handle.
            Thread.Sleep(2000);
            if (isStopPayment) return;
            driver.FindElement(By.Id("trigger3")).Click();
            driver.SwitchTo().Alert().Accept();
            Thread.Sleep(3000);
            //Print Dialog
            driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());

            // Each print-dialog step captures the screen on the UI thread, matches its template
            // image and clicks it if found. The delegates reuse currentScreenBitmap, targetPath
            // and pos from the upload step.
            this.Invoke(new MethodInvoker(delegate ()
            {
                currentScreenBitmap = ImageUtil.ScreenCaptureToBmp(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
                targetPath = Directory.GetCurrentDirectory() + @"\images\hometax_print_01.png";
                pos = ImageUtil.FindPositionFromBitmap3(currentScreenBitmap, targetPath, 0.95);
                if (pos.Item1 > 0 && pos.Item2 > 0)
                {
                    SALibrary.WindowHandleHelper.ClickPosition(pos.Item1, pos.Item2);
                }

            }));

            Thread.Sleep(2000);
            this.Invoke(new MethodInvoker(delegate ()
            {
                currentScreenBitmap = ImageUtil.ScreenCaptureToBmp(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
                targetPath = Directory.GetCurrentDirectory() + @"\images\hometax_print_02.png";
                pos = ImageUtil.FindPositionFromBitmap3(currentScreenBitmap, targetPath, 0.95);
                if (pos.Item1 > 0 && pos.Item2 > 0)
                {
                    SALibrary.WindowHandleHelper.ClickPosition(pos.Item1, pos.Item2);
                }

            }));

            Thread.Sleep(3000);
            // Only when the third template is found is the print window closed and focus returned
            // to the first window; otherwise the worker ends with the print window still focused.
            this.Invoke(new MethodInvoker(delegate ()
            {
                currentScreenBitmap = ImageUtil.ScreenCaptureToBmp(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
                targetPath = Directory.GetCurrentDirectory() + @"\images\hometax_print_03.png";
                pos = ImageUtil.FindPositionFromBitmap3(currentScreenBitmap, targetPath, 0.95);
                if (pos.Item1 > 0 && pos.Item2 > 0)
                {
                    SALibrary.WindowHandleHelper.ClickPosition(pos.Item1, pos.Item2);

                    Thread.Sleep(3000);
                    driver.Close();
                    Thread.Sleep(1000 * nDelaySpeed / 10);

                    driver.SwitchTo().Window(driver.WindowHandles.ToList().First());
                }

            }));

            //프린터 출력창 

            return;

        }

        private void backgroundWorker2_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

        }

        /// <summary>
        /// Re-enables the send button first so a new submission can start after any outcome; an
        /// error shows its message, otherwise a done message is shown.
        /// </summary>
        private void backgroundWorker2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.btnSendWoncheon.Enabled = true;
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                return;
            }
            MessageBox.Show("끝");
        }

        /// <summary>
        /// Shows the file dialog; openFileDialog1_FileOk writes the chosen path into tbFilePath,
        /// and uploadFileName picks it up only when the send button is clicked.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            openFileDialog1.ShowDialog();
        }

        private void openFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.tbFilePath.Text = openFileDialog1.FileName;

        }

        /// <summary>
        /// Sets the flag and re-enables the send button right away; the running worker stops at its
        /// next flag check, and the IsBusy guard in btnSendWoncheon_Click keeps a new run from
        /// starting before then.
        /// </summary>
        private void btnPaymentStop_Click(object sender, EventArgs e)
        {
            isStopPayment = true;

            this.btnSendWoncheon.Enabled = true;

        }

        private void btnPrintStop_Click(object sender, EventArgs e)
        {
            isStopPrint = true;
        }

        /// <summary>
        /// Creates a new Edge session and logs in: opens the site, goes to the login page, enters
        /// the first ID and password, picks a certificate from the certificate dialog, enters its
        /// password, optionally completes a second login, then closes extra windows leaving focus
        /// in txppIframe. Setting e.Cancel makes the completion handler treat the run as cancelled.
        /// </summary>
        private void backgroundWorkerLOGIN_DoWork(object sender, DoWorkEventArgs e)
        {
            string delayspeed = AppConfiguration.GetAppConfig("delayspeed");
            int nDelaySpeed = 10;
            if (delayspeed.Length > 0 && int.TryParse(delayspeed, out int parsedSpeed))
            {
                nDelaySpeed = parsedSpeed;
            }
            string userid1 = AppConfiguration.GetAppConfig("userid1");
            string userpw1 = AppConfiguration.GetAppConfig("userpw1");
            string pbid = AppConfiguration.GetAppConfig("pbid");
            string pbpw = AppConfiguration.GetAppConfig("pbpw");
            string userid2 = AppConfiguration.GetAppConfig("userid2");
            string userpw2 = AppConfiguration.GetAppConfig("userpw2");



            EdgeOptions options = new EdgeOptions();
            options.BinaryLocation = @"C:\Program Files (x86)\Microsoft\Edge\Application\msedge.exe";
            // The driver service looks in the current directory for the eddriver_path executable
            // and hides its console window.
            EdgeDriverService service = EdgeDriverService.CreateDefaultService(Directory.GetCurrentDirectory(), this.eddriver_path);
            service.HideCommandPromptWindow = true;

            // Any earlier session is quit before the field is replaced, so only one browser
            // session is held at a time.
            if (driver != null) driver.Quit();
            driver = new EdgeDriver(service, options);

            try
            {

                // When the first screen in Screen.AllScreens is wider than 1920 pixels, the window
                // is placed at that screen's origin at 1920x1080; otherwise it is maximized.
                Screen[] screens = Screen.AllScreens;
                if (screens[0].Bounds.Width > 1920)
                {
                    driver.Manage().Window.Position = new System.Drawing.Point(screens[0].Bounds.X, screens[0].Bounds.Y);
                    driver.Manage().Window.Size = new System.Drawing.Size(1920, 1080);
                }
                else
                {
                    driver.Manage().Window.Maximize();
                }

                driver.Url = "https://www.hometax.go.kr/websquare/websquare.html?w2xPath=/ui/pp/index.xml";
                Thread.Sleep(1000 * nDelaySpeed / 10);

                WebDriverWait wait = new WebDriverWait(driver, TimeSpan.FromSeconds(10));

                new WebDriverWait(driver, TimeSpan.FromSeconds(20))
             .Until(ExpectedConditions.ElementToBeClickable(By.Id("textbox915"))).Click();

                Thread.Sleep(1000 * nDelaySpeed / 10);

                wait.Until(ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("txppIframe")));

                Thread.Sleep(3000 * nDelaySpeed / 10);

                new WebDriverWait(driver, TimeSpan.FromSeconds(20))
                    .Until(ExpectedConditions.ElementToBeClickable(By.Id("anchor15"))).Click();

                Thread.Sleep(3000 * nDelaySpeed / 10);

                // Closes login popups the same way as the jobs, closing the last window until one
                // remains and then re-entering txppIframe.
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

                new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementExists(By.Id("iptUserId"))).Clear();

                driver.FindElement(By.Id("iptUserId")).SendKeys(userid1);

                IWebElement webEditfield2 = driver.FindElement(By.Id("iptUserPw"));
                webEditfield2.Clear();
                webEditfield2.SendKeys(userpw1);

                driver.FindElement(By.Id("anchor25")).Click();

                Thread.Sleep(5000);

                // The certificate list is in the dscert frame; its table rows give how many
                // certificates to step through.
                wait.Until(ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("dscert")));

                new WebDriverWait(driver, TimeSpan.FromSeconds(20))
                  .Until(ExpectedConditions.ElementExists(By.Id("tabledataTable")));

                IWebElement table = driver.FindElement(By.Id("tabledataTable"));

                IList<IWebElement> rows = table.FindElements(By.TagName("tr"));

                // With no configured pbid, a single certificate is clicked directly. With any
                // other count, including zero rows, the names are collected, a message is shown,
                // the window is closed, FormPBList lists the names and the login is cancelled.
                if (pbid.Length == 0)
                {
                    if (rows.Count == 1)
                    {
                        foreach (IWebElement row in rows)
                        {
                            IList<IWebElement> cols = row.FindElements(By.TagName("td"));
                            cols[0].Click();
                            break;
                        }
                    }
                    else
                    {
                        ArrayList pblist = new ArrayList();

                        for (int r = 0; r < rows.Count; r++)
                        {
                            // Each pass reads the currently selected cell, then ArrowDown moves
                            // the selection, so successive passes read successive certificates.
                            IWebElement col = table.FindElement(By.ClassName("MLjqui-grid-cell-selected"));

                            pblist.Add(col.Text.ToString());
                            Console.WriteLine("--> {0} {1}", r, col.Text.ToString());

                            new Actions(driver).SendKeys(OpenQA.Selenium.Keys.ArrowDown).Perform();

                        }

                        MessageBox.Show("일치하는 인증서가 없습니다.");
                        driver.Close();

                        FormPBList formpblist = new FormPBList(pblist);
                        formpblist.ShowDialog();

                        e.Cancel = true;
                        return;
                    }
                }
                else//check == pbid
                {
                    // With a configured pbid, the selected cell's text is compared exactly against
                    // pbid while stepping down; the first match is clicked. If no row matches, the
                    // same message, name list and cancellation follow.
                    bool pbin = false;
                    ArrayList pblist = new ArrayList();

                    new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementExists(By.ClassName("MLjqui-grid-cell-selected")));

                    for (int r = 0; r < rows.Count; r++)
                    {
                        Thread.Sleep(1000 * nDelaySpeed / 10);
                        IWebElement col = table.FindElement(By.ClassName("MLjqui-grid-cell-selected"));

                        pblist.Add(col.Text.ToString());

                        if (pbid.Length > 0 && pbid.Equals(col.Text.ToString()))
                        {
                            pbin = true;
                            col.Click();
                            break;
                        }

                        new Actions(driver).SendKeys(OpenQA.Selenium.Keys.ArrowDown).Perform();

                    }

                    if (!pbin)
                    {
                        MessageBox.Show("일치하는 인증서가 없습니다.");
                        driver.Close();

                        FormPBList formpblist = new FormPBList(pblist);
                        formpblist.ShowDialog();
                        e.Cancel = true;
                        return;
                    }
                }

                // Enters the certificate password and confirms inside the certificate frame.
                driver.FindElement(By.Id("input_cert_pw")).SendKeys(pbpw);
                new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementExists(By.Id("btn_confirm_iframe"))).Click();



                // The second login runs only when both userid2 and userpw2 are non-empty: it
                // accepts the alert, moves to the last window and txppIframe, fills input1 and
                // input2 and clicks trigger41.
                if (userid2.Length > 0 && userpw2.Length > 0)
                {
                    wait.Until(ExpectedConditions.AlertIsPresent());
                    driver.SwitchTo().Alert().Accept();
                    Thread.Sleep(1000);
                    driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                    Thread.Sleep(1000);
                    driver.SwitchTo().ParentFrame();

                    Thread.Sleep(1000 * nDelaySpeed / 10);

                    wait.Until(ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("txppIframe")));


                    new WebDriverWait(driver, TimeSpan.FromSeconds(20))
                  .Until(ExpectedConditions.ElementExists(By.Id("input1"))).Clear();

                    driver.FindElement(By.Id("input1")).SendKeys(userid2);
                    IWebElement webEditfield3 = driver.FindElement(By.Id("input2"));
                    webEditfield3.Clear();
                    webEditfield3.SendKeys(userpw2);

                    driver.FindElement(By.Id("trigger41")).Click();
                }

                Thread.Sleep(3000);

                // Final popup cleanup so the session is left with one window and focus in
                // txppIframe for the job that follows.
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
            catch (ElementNotInteractableException ex)
            {
                Console.WriteLine("osex ==>>" + ex.ToString());
                throw;
            }
            catch (Exception ex)
            {
                Console.WriteLine("ex ==>>" + ex.ToString());
                throw;
            }

           
        }

        /// <summary>
        /// On an error or cancellation the login flag is cleared, the send button re-enabled and no
        /// job is started. Otherwise goMenu picks the job; only the print path marks the session as
        /// logged in for reuse.
        /// </summary>
        private void backgroundWorkerLOGIN_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null || e.Cancelled)
            {
                if (e.Error != null)
                    MessageBox.Show(e.Error.Message);
                this.isLoginHomeTax = false;
                this.btnSendWoncheon.Enabled = true;
                return;
            }

            if (goMenu == 1)
            {
                this.isLoginHomeTax = true;
                this.bwPrintWoncheon.RunWorkerAsync();
            }
            else if(goMenu == 2)
            {
                this.backgroundWorker2.RunWorkerAsync();
            }
        }

        private void button3_Click_1(object sender, EventArgs e)
        {

           
        }

        /// <summary>
        /// Ignores clicks while a login or submission is running. With a non-empty path it stores
        /// the trimmed password as filepass, disables the button, clears the stop flag and always
        /// starts a fresh login with goMenu 2; an empty path only shows a message.
        /// </summary>
        private void btnSendWoncheon_Click(object sender, EventArgs e)
        {
            if (backgroundWorkerLOGIN.IsBusy || backgroundWorker2.IsBusy) return;
            //원천세전자파일경로
          
            uploadFileName = this.tbFilePath.Text.ToString();

            if (uploadFileName.Length > 0)
            {
                AppConfiguration.SetAppConfig("filepass", this.tbFilePass.Text.ToString().Trim());

                this.btnSendWoncheon.Enabled = false;
            
            isStopPayment = false;
                goMenu = 2;
                this.backgroundWorkerLOGIN.RunWorkerAsync();
            }
            else
            {
                MessageBox.Show("전자신고파일을 설정해 주세요.");

            }
        }

        /// <summary>
        /// Chooses which job backgroundWorkerLOGIN_RunWorkerCompleted starts: 1 for slip printing,
        /// 2 for electronic submission. Each button sets it before starting the login.
        /// </summary>
        int goMenu = 1;//1 = 원천세 2=원천세전자신고
        /// <summary>
        /// Ignores clicks while a login or print is running. It resets the label color and the stop
        /// flag, then reuses the session when a previous print login succeeded and logs in first
        /// otherwise.
        /// </summary>
        private void btnPrintWoncheon_Click(object sender, EventArgs e)
        {
            if (backgroundWorkerLOGIN.IsBusy || bwPrintWoncheon.IsBusy) return;

            this.lbInfo2.ForeColor = System.Drawing.Color.Black;
            isStopPrint = false;

            goMenu = 1;
            if (isLoginHomeTax)
            {
                this.bwPrintWoncheon.RunWorkerAsync();
            }
            else
            {
                this.backgroundWorkerLOGIN.RunWorkerAsync();

            }
        }
    }
}
