/*
 * Drives a Microsoft Edge browser through Selenium to log in to the tax portal and then open its
 * tax-agent consent menu. On load, the form picks a driver executable that matches the installed
 * Edge major version and reads the login settings from app configuration. The login button runs
 * backgroundWorkerLOGIN, which creates the browser session kept in the shared driver field. The
 * consent button runs backgroundWorker1, which reuses that same session, so a login has to finish
 * first. Both workers rethrow their errors, and each completion handler shows the message in a
 * message box.
 */
using Microsoft.Win32;
using OpenQA.Selenium;
using OpenQA.Selenium.Edge;
using OpenQA.Selenium.Interactions;
using OpenQA.Selenium.Support.UI;
using SALibrary;
using SeleniumExtras.WaitHelpers;
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace HomeTaxMaster
{
    public partial class FormSuim : Form
    {
        /// <summary>
        /// Shared browser session: the login worker replaces it each time it runs, and the consent
        /// worker drives whatever session is stored here.
        /// </summary>
        EdgeDriver driver = null;
        /// <summary>
        /// These fields are filled in FormSuim_Load from app configuration, and the login worker
        /// reads the same keys again into its own locals.
        /// </summary>
        String userid1;
        String userpw1;
        String userid2;
        String userpw2;
        String pbpw;

        /// <summary>
        /// The default driver file is kept unless the installed Edge is 113 to 117. It is resolved
        /// against the current directory when the driver service is created.
        /// </summary>
        string eddriver_path = "msedgedriver_108.exe";

        public FormSuim()
        {
            InitializeComponent();
        }

        private void FormSuim_Load(object sender, EventArgs e)
        {
            try
            {
                // Edge stores its installed version under this per-user key. If the key or its
                // value is missing, the default driver name is kept.
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Edge\BLBeacon"))
                {
                    if (key != null)
                    {
                        Object o = key.GetValue("version"); // 버전확인
                        if (o != null)
                        {
                            String edgeVersion = o.ToString();
                            // Only the leading major number is compared, so any version string
                            // starting with 115 selects msedgedriver_115.exe.
                            if (edgeVersion.StartsWith("113"))
                                eddriver_path = "msedgedriver_113.exe";
                            else if (edgeVersion.StartsWith("114"))
                                eddriver_path = "msedgedriver_114.exe";
                            else if (edgeVersion.StartsWith("115"))
                                eddriver_path = "msedgedriver_115.exe";
                            else if (edgeVersion.StartsWith("116"))
                                eddriver_path = "msedgedriver_116.exe";
                            else if (edgeVersion.StartsWith("117"))
                                eddriver_path = "msedgedriver_117.exe";

                            // This runs when no newer driver matched and the version is not 108
                            // either, so no bundled driver fits. The user is shown the download
                            // page, the form closes, and the return skips the configuration reads.
                            if (eddriver_path.Equals("msedgedriver_108.exe") && !edgeVersion.StartsWith("108"))
                            {
                                MessageBox.Show("홈페이지에서 최신 버전을 받아 주세요!!!");
                                System.Diagnostics.Process.Start("https://cytevel.biz");
                                this.Close();
                                return;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception while reading the registry is ignored, which keeps the default
                // driver name and lets loading continue.
                ;
            }

            userid1 = AppConfiguration.GetAppConfig("userid1");
            userpw1 = AppConfiguration.GetAppConfig("userpw1");
            userid2 = AppConfiguration.GetAppConfig("userid2");
            userpw2 = AppConfiguration.GetAppConfig("userpw2");
            pbpw = AppConfiguration.GetAppConfig("pbpw");
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // RunWorkerAsync throws InvalidOperationException on a busy worker, so a second click
            // during a login is ignored instead.
            if (backgroundWorkerLOGIN.IsBusy) return;
            backgroundWorkerLOGIN.RunWorkerAsync();
        }

        private void btnAgree_Click(object sender, EventArgs e)
        {
            if (backgroundWorker1.IsBusy) return;
            backgroundWorker1.RunWorkerAsync();
        }

        private void backgroundWorkerLOGIN_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Each scaled sleep lasts base ms × delayspped × 0.1. The default of 10 keeps the
            // base, so 1000 gives 1000 ms, and a setting of 5 halves every wait. A non-numeric
            // setting makes Int32.Parse throw, and the worker then ends with that error.
            int delayspped = 10;
            String s = AppConfiguration.GetAppConfig("delayspeed");
            if (s.Length > 0)
                delayspped = Int32.Parse(s);
            String userid1 = AppConfiguration.GetAppConfig("userid1");
            String userpw1 = AppConfiguration.GetAppConfig("userpw1");
            String pbid = AppConfiguration.GetAppConfig("pbid");
            String pbpw = AppConfiguration.GetAppConfig("pbpw");
            String userid2 = AppConfiguration.GetAppConfig("userid2");
            String userpw2 = AppConfiguration.GetAppConfig("userpw2");

            EdgeOptions options = new EdgeOptions();
            options.BinaryLocation = @"C:\Program Files (x86)\Microsoft\Edge\Application\msedge.exe";
            EdgeDriverService service = EdgeDriverService.CreateDefaultService(System.IO.Directory.GetCurrentDirectory(), eddriver_path);
            service.HideCommandPromptWindow = true;
            // The previous browser is quit before a new one is created, so repeated logins leave
            // only one session open.
            if (driver != null) driver.Quit();
            driver = new EdgeDriver(service, options);

            try
            {
                Screen[] sc;
                sc = Screen.AllScreens;
                // Only the first screen is checked. Screens up to 1920 wide get a maximized
                // window; wider ones get a 1920×1080 window placed at that screen's top-left
                // corner.
                if (sc[0].Bounds.Width <= 1920)
                    driver.Manage().Window.Maximize();
                else
                {
                    driver.Manage().Window.Position = new System.Drawing.Point(sc[0].Bounds.X, sc[0].Bounds.Y);
                    driver.Manage().Window.Size = new System.Drawing.Size(1920, 1080);
                }

                driver.Navigate().GoToUrl("https://www.hometax.go.kr/websquare/websquare.html?w2xPath=/ui/pp/index.xml");

                Thread.Sleep((int)(1000 * delayspped * .1));

                // After the login entry is clicked, the page content lives inside the txppIframe
                // frame, and the lookups that follow run inside it.
                new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementToBeClickable(By.Id("textbox915"))).Click();

                var wait = new WebDriverWait(driver, TimeSpan.FromSeconds(10));
                wait.Until(ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("txppIframe")));
                Thread.Sleep((int)(3000 * delayspped * .1));

                new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementToBeClickable(By.Id("anchor15"))).Click();
                Thread.Sleep((int)(3000 * delayspped * .1));

                // Extra popup windows are closed by repeatedly closing the last handle, down to
                // one window. For example, with 3 windows the loop runs twice. Switching windows
                // resets the frame context, so the code re-enters txppIframe afterwards.
                int windowCount = driver.WindowHandles.Count;
                if (windowCount > 1) // 창이 많이 떴을 경우
                {
                    // 1건 닫기
                    for (int j = 0; j < windowCount - 1; j++)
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

                // The first ID and password are entered and submitted. The 5 s pause that follows
                // is fixed and does not scale with delayspeed.
                new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementExists(By.Id("iptUserId"))).Clear();
                driver.FindElement(By.Id("iptUserId")).SendKeys(userid1);

                var userPW = driver.FindElement(By.Id("iptUserPw"));
                userPW.Clear();
                userPW.SendKeys(userpw1);
                driver.FindElement(By.Id("anchor25")).Click();

                Thread.Sleep(5000);

                // The certificate picker opens in the dscert frame, and each tr of tabledataTable
                // is one candidate certificate.
                wait.Until(ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("dscert")));

                new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementExists(By.Id("tabledataTable")));
                IWebElement pbTable = driver.FindElement(By.Id("tabledataTable"));
                var pbRows = pbTable.FindElements(By.TagName("tr"));

                // With no configured certificate name, a single row is clicked directly. With
                // several rows, the names are collected, a no-match message is shown, the window
                // is closed and the names are listed in FormPBList. The worker then returns
                // without an error.
                if (pbid.Length == 0) // 공인인실서를 입력하지 않으면 첫번째 인증서 선택
                {
                    if (pbRows.Count == 1)
                    {
                        foreach (IWebElement row in pbRows)
                        {
                            row.FindElements(By.TagName("td"))[0].Click();
                            break;
                        }
                    }
                    else
                    {
                        ArrayList pbNames = new ArrayList();
                        for (int i = 0; i < pbRows.Count; i++)
                        {
                            // The currently selected grid cell is read and ArrowDown moves the
                            // selection on, so the loop records one name per row in display order.
                            IWebElement tElement = pbTable.FindElement(By.ClassName("MLjqui-grid-cell-selected"));
                            pbNames.Add(tElement.Text.ToString());
                            Console.WriteLine("--> {0} {1}", i, tElement.Text.ToString());
                            new Actions(driver).SendKeys(OpenQA.Selenium.Keys.ArrowDown).Perform();
                        }
                        MessageBox.Show("일치하는 인증서가 없습니다.");

                        driver.Close();
                        FormPBList fpb = new FormPBList(pbNames);
                        fpb.ShowDialog();
                        return;
                    }
                }
                else
                {
                    // Rows are walked the same way until a cell's text equals pbid exactly, and
                    // that cell is clicked. For example, with rows A, B, C and pbid B, the loop
                    // reads A, moves down, reads and clicks B, and stops with pbNames holding A
                    // and B.
                    bool id_exist = false;
                    ArrayList pbNames = new ArrayList();
                    new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementExists(By.ClassName("MLjqui-grid-cell-selected")));
                    for (int i = 0; i < pbRows.Count; i++)
                    {
                        Thread.Sleep((int)(1000 * delayspped * .1));
                        IWebElement tElement = pbTable.FindElement(By.ClassName("MLjqui-grid-cell-selected"));
                        pbNames.Add(tElement.Text.ToString());
                        if (pbid.Length > 0 && pbid.Equals(tElement.Text.ToString()))
                        {
                            id_exist = true;
                            tElement.Click();
                            break;
                        }
                        else
                            new Actions(driver).SendKeys(OpenQA.Selenium.Keys.ArrowDown).Perform();
                    }

                    // On no match, pbNames holds every row's name for the selection dialog, and
                    // the worker ends without an error.
                    if (!id_exist)
                    {
                        MessageBox.Show("일치하는 인증서가 없습니다.");
                        driver.Close();

                        FormPBList fpb = new FormPBList(pbNames);
                        fpb.ShowDialog();
                        return;
                    }
                }

                driver.FindElement(By.Id("input_cert_pw")).SendKeys(pbpw);
                new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementExists(By.Id("btn_confirm_iframe"))).Click();

                // The second login runs only when both userid2 and userpw2 are set. The code
                // accepts the alert that appears after certificate confirmation, goes back out one
                // frame, and re-enters txppIframe to reach the input1 and input2 fields.
                if (userid2.Length > 0 && userpw2.Length > 0)
                {
                    wait.Until(ExpectedConditions.AlertIsPresent());
                    driver.SwitchTo().Alert().Accept();

                    driver.SwitchTo().ParentFrame();
                    Thread.Sleep((int)(1000 * delayspped * .1));
                    wait.Until(ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("txppIframe")));

                    new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementExists(By.Id("input1"))).Clear();
                    driver.FindElement(By.Id("input1")).SendKeys(userid2);

                    var userPW2 = driver.FindElement(By.Id("input2"));
                    userPW2.Clear();
                    userPW2.SendKeys(userpw2);

                    driver.FindElement(By.Id("trigger41")).Click();
                }

                // Popups that opened after login are closed with the same close-last-handle loop,
                // leaving one window inside txppIframe.
                Thread.Sleep(3000);
                windowCount = driver.WindowHandles.Count;
                if (windowCount > 1) // 창이 많이 떴을 경우
                {
                    // 1건 닫기
                    for (var j = 0; j < windowCount - 1; j++)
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
                // Each handler logs to the console and rethrows, so the BackgroundWorker passes
                // the exception to the completion handler as e.Error.
                Console.WriteLine("osex ==>>" + osex.ToString());
                throw;
            }
            catch (Exception ex)
            {
                Console.WriteLine("ex ==>>" + ex.ToString());
                throw;
            }
        }

        private void backgroundWorkerLOGIN_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // This runs after DoWork ends and shows only the exception message. The returns taken
            // on a certificate mismatch leave e.Error null.
            if (e.Error != null)
                MessageBox.Show(e.Error.Message);
        }

        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            int delayspped = 10;
            String s = AppConfiguration.GetAppConfig("delayspeed");
            if (s.Length > 0)
                delayspped = Int32.Parse(s);

            // This uses the session from the login worker and expects the browser to be inside
            // txppIframe. ParentFrame steps out so the top-level menu can be clicked, and the code
            // then re-enters the frame for the consent link.
            var wait = new WebDriverWait(driver, TimeSpan.FromSeconds(10));

            driver.SwitchTo().ParentFrame();

            new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementToBeClickable(By.Id("menuTaxAgent"))).Click(); // 세무대리·납세관리 메뉴
            wait.Until(ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("txppIframe")));

            new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementToBeClickable(By.Id("a_2701120000"))).Click(); // 국세청으로 수임동의 대상자 신청
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Errors from the consent navigation, such as a menu that never becomes clickable
            // within 20 s, appear here as their message.
            if (e.Error != null)
                MessageBox.Show(e.Error.Message);
        }
    }
}
