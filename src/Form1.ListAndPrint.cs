/*
 * Loads a client list from an Excel workbook into a grid, then drives an Edge browser through a
 * HomeTax login with a certificate and starts one of ten background workers. It also holds three
 * routines that print or save a report by capturing the screen and clicking where template images
 * from the images folder are found. backgroundWorker1 fills table off the UI thread, and its
 * completion handler binds table to dataGridView1 and resets currentIndex, which CellClick later
 * moves. btnPrint_Click needs at least one option box checked and a non-empty grid. It keeps the
 * browser in the shared driver field, logs in, opens the menu for the first checked option only
 * and starts that option's worker; button2 raises isStop and swaps the buttons back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using OpenQA.Selenium;
using OpenQA.Selenium.Edge;
using OpenQA.Selenium.Interactions;
using OpenQA.Selenium.Support.UI;
using SALibrary;
using SeleniumExtras.WaitHelpers;
using Keys = OpenQA.Selenium.Keys;
using Excel = Microsoft.Office.Interop.Excel;

namespace HomeTaxMaster
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Reads the chosen client list (its first sheet, headings in the first row) into table on the
        /// worker thread, every cell as text, up to the first empty row: column 2 holds the company name
        /// and column 3 the business number. The grid is bound again in RunWorkerCompleted.
        /// </summary>
        void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // A new Excel instance opens filename through COM interop, and only the first sheet's
            // UsedRange is read; wb and excelApp are released by the Close and Quit calls at the
            // end of this method.
            Excel.Application excelApp = new Excel.Application();
            Excel.Workbook wb = excelApp.Workbooks.Open(filename);
            Excel._Worksheet workingSheet = wb.Sheets[1];
            Excel.Range range = workingSheet.UsedRange;
            // Rows.Count includes the heading row, so data rows run from 2 to iRows.
            int iRows = range.Rows.Count;
            int iCols = range.Columns.Count;

            // The column set is rebuilt on every load from the heading row of the sheet being
            // read.
            table.Columns.Clear();
            for (int j = 1; j <= iCols; j++)
            {
                var head = range.Cells[1, j].Value2;
                if (head == null)
                {
                    // A blank heading gets the Korean word for column plus its 1-based index, so
                    // the fourth blank heading cell becomes 열4 and no DataTable column is left
                    // without a name.
                    table.Columns.Add("열" + j, typeof(string));
                }
                else
                {
                    // Headings are trimmed, and every column is typed as string whatever Excel
                    // holds in it.
                    table.Columns.Add(head.ToString().Trim(), typeof(string));
                }
            }
            for (int i = 2; i <= iRows; i++)
            {
                string[] data = new string[iCols];
                bool isValid = false;
                for (int j = 1; j <= iCols; j++)
                {
                    // Value2 gives the raw cell value, so numbers arrive as doubles and dates as
                    // serial numbers; ToString turns either into text before trimming.
                    var value = range.Cells[i, j].Value2;
                    // Blank cells are stored as empty strings, never null, which lets the grid
                    // code call Value.ToString on any cell.
                    data[j - 1] = "";
                    if (value != null)
                    {
                        data[j - 1] = value.ToString().Trim();
                    }
                    // A row counts as valid as soon as any one cell has non-blank text after
                    // trimming.
                    isValid |= data[j - 1].Length > 0;
                }
                // With data in rows 2 to 5, row 6 blank and data again in row 7, only rows 2 to 5
                // are added; the loop stops at row 6.
                if (!isValid)
                    break;
                table.Rows.Add(data);
            }
            wb.Close();
            excelApp.Quit();
        }

        void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // This handler runs on the UI thread, so binding table here is where the loaded rows
            // first show up in the grid.
            this.dataGridView1.DataSource = this.table;

            this.label2.Visible = false;

            
            currentIndex = 0;
            // Shows index 0 with cells 1 and 2, the second and third columns, of the first grid
            // row.
            this.lbCurrentCompany.Text = $@"{currentIndex} {this.dataGridView1.Rows[currentIndex].Cells[1].Value.ToString()} {this.dataGridView1.Rows[currentIndex].Cells[2].Value.ToString()}";
            // The total shown is the grid's row count, the Korean label reading total number of
            // clients.
            this.lbTotal.Text = $@"총 거래처 수 : {this.dataGridView1.Rows.Count}";
            // The load button becomes usable again only once the worker has finished.
            this.btnLoadExcel.Enabled = true;
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            Console.WriteLine($"{e.RowIndex}");

            // RowIndex is -1 for a header click, so the range check keeps header clicks from
            // changing the selected client.
            if( e.RowIndex >= 0 && e.RowIndex < this.dataGridView1.Rows.Count )
            {
                // The label shows a 1-based position while currentIndex keeps the 0-based one;
                // clicking the third row shows 3 and stores 2.
                this.lbCurrentCompany.Text = $@"{e.RowIndex+1} {this.dataGridView1.Rows[e.RowIndex].Cells[1].Value.ToString()} {this.dataGridView1.Rows[e.RowIndex].Cells[2].Value.ToString()}";
                this.currentIndex = e.RowIndex;
            }
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // At least one of the ten option boxes must be checked; only the first checked one, in
            // order 01 to 10, is started further down.
            if (cbOption01.Checked == false &&
                cbOption02.Checked == false &&
                cbOption03.Checked == false &&
                cbOption04.Checked == false &&
                cbOption05.Checked == false &&
                cbOption06.Checked == false &&
                cbOption07.Checked == false &&
                cbOption08.Checked == false &&
                cbOption09.Checked == false &&
                cbOption10.Checked == false)
            {
                MessageBox.Show("체크해주세요.");
                return;
            }

            // An empty grid means no client list has been loaded yet.
            if (this.dataGridView1.Rows.Count == 0)
            {
                MessageBox.Show("기장리스트를 읽어주세요.");
                return;
            }

            // Clears the stop flag that button2_Click sets, so a new run starts unstopped.
            isStop = false;


            AppConfiguration.SetAppConfig("partner", this.tbPartner.Text.ToString().Trim());
            lbStatus01.Text = "출력하기 시작";

            // button2 stays disabled through the whole login and is enabled only after the menu is
            // reached, so a stop cannot be clicked mid-login.
            button2.Enabled = false;

            // The finally block only writes a log line; it neither catches errors nor quits the
            // driver.
            try
            {
                var option = new EdgeOptions();
                option.BinaryLocation = "C:\\Program Files (x86)\\Microsoft\\Edge\\Application\\msedge.exe";
                // Edge starts from a fixed install path, and the driver executable named by
                // eddriver_path is looked up in the current working directory.
                var service = EdgeDriverService.CreateDefaultService(Directory.GetCurrentDirectory(), this.eddriver_path);
                service.HideCommandPromptWindow = true;
                // A browser from an earlier run is quit first, so the driver field holds only one
                // session.
                if (driver != null) driver.Quit();
                driver = new EdgeDriver(service, option);
                driver.Manage().Window.Maximize();

                driver.Url = "https://www.hometax.go.kr/websquare/websquare.html?w2xPath=/ui/pp/index.xml";

                // Timing rests on fixed sleeps rather than waits; each FindElement expects its
                // element to be present when the sleep ends.
                Thread.Sleep(500);

                //첫화면 클릭
                driver.FindElement(By.Id("textbox81212912")).Click();
                Thread.Sleep(1000);

                // The site renders its content inside txppIframe, so element lookups work only
                // after switching into it.
                driver.SwitchTo().Frame("txppIframe");
                Thread.Sleep(1000);

                //로그인
                driver.FindElement(By.Id("anchor15")).Click();
                Thread.Sleep(1000);


                // The first login sends userid1 and userpw1 and submits with anchor25; the
                // five-second pause lets the certificate frame load.
                driver.FindElement(By.Id("iptUserId")).SendKeys(userid1);
                driver.FindElement(By.Id("iptUserPw")).SendKeys(userpw1);
                driver.FindElement(By.Id("anchor25")).Click();

                Thread.Sleep(5000);

                //공인인증서 선택

                driver.SwitchTo().Frame("dscert");
                Thread.Sleep(1000);

                //실행을 눌렀을 시,


                IWebElement certTable = driver.FindElement(By.Id("tabledataTable"));
                // Each tr in the certificate table is one certificate, and the row count bounds
                // how many times the selection is moved down.
                IList<IWebElement> rows = certTable.FindElements(By.TagName("tr"));


                // pbid from the app configuration names the certificate to pick; an empty value
                // takes the first branch.
                var targetCert = AppConfiguration.GetAppConfig("pbid");

                if( targetCert.Length == 0 )
                {
                    // With no configured name, a lone certificate is chosen by clicking its first
                    // cell.
                    if (rows.Count == 1)
                    {
                        // 1개만 매칭
                        foreach (IWebElement tr in rows)
                        {
                            IList<IWebElement> tds = tr.FindElements(By.TagName("td"));
                            tds[0].Click();
                            break;
                        }
                    }
                    else
                    {
                        // With several certificates and no configured name, the loop walks the
                        // list by arrow keys and logs each selected cell's text, then always shows
                        // the no-match message and quits the browser, so pbid must be set when
                        // more than one certificate exists.
                        var certList = new ArrayList();

                        for (int i = 0; i < rows.Count; i++)
                        {
                            // The selected cell is found by its grid-selected class, so after each
                            // ArrowDown the same lookup returns the next row's cell.
                            var columnNameElement = certTable.FindElement(By.ClassName("MLjqui-grid-cell-selected"));
                            certList.Add(columnNameElement.Text.ToString());

                            Console.WriteLine($"--> {i} {columnNameElement.Text.ToString()}");
                            new Actions(driver)
                                .SendKeys(Keys.ArrowDown)
                                .Perform();
                        }

                        MessageBox.Show("일치하는 인증서가 없습니다.");
                        driver.Quit();
                        return;
                    }
                }
                else
                {
                    // The walk starts at the top row and clicks the first cell whose text equals
                    // pbid exactly; with three certificates and a match on the second, the first
                    // differs, ArrowDown moves on, the second matches and the loop breaks.
                    var isOk = false;
                    var certList = new ArrayList();
                    for (int i = 0; i < rows.Count; i++)
                    {
                        var columnNameElement = certTable.FindElement(By.ClassName("MLjqui-grid-cell-selected"));
                        certList.Add(columnNameElement.Text.ToString());
                        if (targetCert.Length > 0 && targetCert.Equals(columnNameElement.Text.ToString()))
                        {
                            isOk = true;
                            columnNameElement.Click();
                            break;
                        }

                        new Actions(driver)
                            .SendKeys(Keys.ArrowDown)
                            .Perform();
                    }

                    // No exact match quits the browser and ends the click handler without starting
                    // any worker.
                    if (isOk == false)
                    {
                        MessageBox.Show("일치하는 인증서가 없습니다.");
                        driver.Quit();
                        return;
                    }
                }
                


                Thread.Sleep(1000);

                //비밀번호 입력
                driver.FindElement(By.Id("input_cert_pw")).SendKeys(pbpw);
                // After the password pbpw is confirmed, a browser alert appears that must be
                // accepted before the frames can be used again.
                driver.FindElement(By.Id("btn_confirm_iframe")).Click();
                Thread.Sleep(1000);

                //확인눌러주세요
                driver.SwitchTo().Alert().Accept();
                Thread.Sleep(2000);

                //iframe 영역 벗어나기
                driver.SwitchTo().ParentFrame();
                // The switch leaves the certificate frame for the page, and the next one re-enters
                // txppIframe for the second login step.
                Thread.Sleep(1000);
                driver.SwitchTo().Frame("txppIframe");
                Thread.Sleep(1000);

                //세부분리
                driver.FindElement(By.Id("input1")).SendKeys(userid2);
                // The second credentials, userid2 and userpw2, go into input1 and input2 and are
                // submitted with trigger41.
                driver.FindElement(By.Id("input2")).SendKeys(userpw2);
                driver.FindElement(By.Id("trigger41")).Click();
                Thread.Sleep(1000);

                // iframe 영역 벗어나기
                driver.SwitchTo().ParentFrame();
                // 주요기능 신고/납부
                driver.FindElement(By.Id("textbox81212964")).Click();

                Thread.Sleep(1000);

                // From here the print button is off and the stop button on, until button2_Click
                // swaps them back.
                this.btnPrint.Enabled = false;
                this.button2.Enabled = true;


                // isSkipPrinting copies the checkbox once per run, so toggling chkSkipPrint later
                // does not change this field, though PrintRoutine2 also reads the box directly.
                if (chkSkipPrint.Checked)
                {
                    isSkipPrinting = true;
                }
                else
                {
                    isSkipPrinting = false;
                }


                Thread.Sleep(1000);

                // Each option first re-enters txppIframe, because the menu click above was made at
                // page level, then opens its menu by element id and starts its own worker.
                if (cbOption01.Checked)
                {
                    lbStatus01.Text = "01 사업자 기본사항 조회";

                    driver.SwitchTo().Frame("txppIframe");
                    Thread.Sleep(500);
                    driver.FindElement(By.Id("sub_a_0601010000")).Click(); // 사업자 기본사항 조회

                    

                    // RunWorkerAsync returns at once, so the click handler ends while the browser
                    // work continues on the worker thread; the return keeps later checked options
                    // from starting.
                    bwOption01.RunWorkerAsync();

                    return;
                }


                if (cbOption02.Checked)
                {
                    lbStatus01.Text = "02 부가가치세 예정고지(부과) 세액조회";

                    driver.SwitchTo().Frame("txppIframe");
                    Thread.Sleep(500);
                    driver.FindElement(By.Id("sub_a_0602010000")).Click(); 
                    

                    bwOption02.RunWorkerAsync();

                    return;
                }

                if (cbOption03.Checked)
                {
                    driver.SwitchTo().Frame("txppIframe");
                    Thread.Sleep(500);
                    driver.FindElement(By.Id("sub_a_0602020000")).Click(); // 부가가치세 일반환급>조기환급신고내역서 조회
                    bwOption03.RunWorkerAsync();
                    return;
                }

                if (cbOption04.Checked)
                {
                    driver.SwitchTo().Frame("txppIframe");
                    Thread.Sleep(500);
                    driver.FindElement(By.Id("sub_a_0602060000")).Click(); // 부가가치세 일반과세자>부가가치세 신고서 조회 (내역별신고)
                    bwOption04.RunWorkerAsync();
                    return;
                }

                if (cbOption05.Checked)
                {
                    driver.SwitchTo().Frame("txppIframe");
                    Thread.Sleep(500);
                    driver.FindElement(By.Id("sub_a_0602070000")).Click(); // 부가가치세 일반/간이과세자>각종 부속서류 및 환급신청서 조회
                    bwOption05.RunWorkerAsync();
                    return;
                }

                if (cbOption06.Checked)
                {
                    driver.SwitchTo().Frame("txppIframe");
                    Thread.Sleep(500);
                    driver.FindElement(By.Id("sub_a_0602130000")).Click(); // 근로소득>원천징수이행상황신고서 조회 (원천징수이행상황신고서 조회)
                    bwOption06.RunWorkerAsync();
                    return;
                }

                if (cbOption07.Checked)
                {
                    driver.SwitchTo().Frame("txppIframe");
                    Thread.Sleep(500);
                    driver.FindElement(By.Id("sub_a_0602170000")).Click(); // 지급명세서>파일변환 신고 접수내역 조회
                    bwOption07.RunWorkerAsync();
                    return;
                }

                if (cbOption08.Checked)
                {
                    driver.SwitchTo().Frame("txppIframe");
                    Thread.Sleep(500);
                    driver.FindElement(By.Id("sub_a_0602190000")).Click(); // 지급명세서>전자신고 세액공제 신청 조회
                    bwOption08.RunWorkerAsync();
                    return;
                }

                if (cbOption09.Checked)
                {
                    driver.SwitchTo().Frame("txppIframe");
                    Thread.Sleep(500);
                    driver.FindElement(By.Id("sub_a_0602050000")).Click(); // 부가가치세 일반환급>환급통지내역서 조회
                    bwOption09.RunWorkerAsync();
                    return;
                }

                if (cbOption10.Checked)
                {
                    driver.SwitchTo().Frame("txppIframe");
                    // Option 10 waits 1000 ms before its menu click, while the others wait 500 ms.
                    Thread.Sleep(1000);
                    driver.FindElement(By.Id("sub_a_0602120000")).Click(); // 근로소득>사업소득 자진신고 납부계산서 확인 조회
                    bwOption10.RunWorkerAsync();
                    return;
                }

            }
            finally
            {
                Console.WriteLine("=== END ===");
            }

        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Only the flag and the buttons change here; the browser session in driver is left
            // running.
            isStop = true;
            this.btnPrint.Enabled = true;
            this.button2.Enabled = false;

        }


        /// <summary>
        /// Each step captures the primary screen, looks for a template image at 0.95 similarity and
        /// clicks the returned point. A result with a non-positive x or y counts as not found, and
        /// that step's click is skipped while the next step still runs after its fixed delay.
        /// </summary>
        void PrintRoutine()
        {
            // print routine 1
            var bitmap = ImageUtil.ScreenCaptureToBmp(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);

            string filename1 = $@"{Directory.GetCurrentDirectory()}\images\hometax_print_01.png";
            // filenameClose is the template for the popup's close control, used in step 4.
            string filenameClose = $@"{Directory.GetCurrentDirectory()}\images\print_popup_close_03.png";




            Console.WriteLine("Print Step 1");
            var coordinates = ImageUtil.FindPositionFromBitmap3(bitmap, filename1, 0.95);
            if (coordinates.Item1 > 0 && coordinates.Item2 > 0)
            {
                WindowHandleHelper.ClickPosition(coordinates.Item1, coordinates.Item2);
            }


            Thread.Sleep(2500);
            Console.WriteLine("Print Step 2");
            bitmap = ImageUtil.ScreenCaptureToBmp(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
            filename1 = $@"{Directory.GetCurrentDirectory()}\images\hometax_print_02.png";
            coordinates = ImageUtil.FindPositionFromBitmap3(bitmap, filename1, 0.95);
            if (coordinates.Item1 > 0 && coordinates.Item2 > 0)
            {
                WindowHandleHelper.ClickPosition(coordinates.Item1, coordinates.Item2);
            }



            Thread.Sleep(2500);
            Console.WriteLine("Print Step 3");
            bitmap = ImageUtil.ScreenCaptureToBmp(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
            // Finding hometax_print_03_01 chooses the branch that clicks near it, guided by a
            // second template; otherwise hometax_print_03 is tried instead.
            filename1 = $@"{Directory.GetCurrentDirectory()}\images\hometax_print_03_01.png";
            coordinates = ImageUtil.FindPositionFromBitmap3(bitmap, filename1, 0.95);
            if (coordinates.Item1 > 0 && coordinates.Item2 > 0)
            {
                Console.WriteLine("Print Step 3 111");
                WindowHandleHelper.ClickPosition(coordinates.Item1, coordinates.Item2);


                Thread.Sleep(1000);
                //check 
                bitmap = ImageUtil.ScreenCaptureToBmp(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
                filename1 = $@"{Directory.GetCurrentDirectory()}\images\hometax_print_03_02.png";
                var coordinatesXX = ImageUtil.FindPositionFromBitmap3(bitmap, filename1, 0.95);
                // If the second template lies above the first match, that is with a smaller y, the
                // click goes 180 pixels above the match, otherwise 30 below; with a match at y=600
                // and the check at y=400 the click lands at y=420.
                if (coordinatesXX.Item2 < coordinates.Item2)
                {
                    WindowHandleHelper.ClickPosition(coordinates.Item1, coordinates.Item2 - 180);
                }
                else
                {
                    WindowHandleHelper.ClickPosition(coordinates.Item1, coordinates.Item2 + 30);
                }



                // With PDF output on, Ctrl+V pastes the clipboard into the focused field, and once
                // the file at mTargetFilePath01 exists it is copied to mTargetFilePath02.
                if (chkPrintPdf.Checked)
                {
                    Thread.Sleep(3000);
                    Console.WriteLine("CTRL V 1111111111111111111");
                    WindowHandleHelper.CtrlV();
                    Thread.Sleep(4000);

                    if (File.Exists(mTargetFilePath01))
                    {
                        // File.Copy without the overwrite flag throws if mTargetFilePath02 already
                        // exists, so the target path must be new for each copy.
                        File.Copy(mTargetFilePath01, mTargetFilePath02);
                    }

                    Thread.Sleep(1000);
                }
                else
                {
                    Thread.Sleep(4000);
                }
            }
            else
            {
                Console.WriteLine("Print Step 3 222");
                Thread.Sleep(1000);

                bitmap = ImageUtil.ScreenCaptureToBmp(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
                filename1 = $@"{Directory.GetCurrentDirectory()}\images\hometax_print_03.png";
                coordinates = ImageUtil.FindPositionFromBitmap3(bitmap, filename1, 0.95);
                if (coordinates.Item1 > 0 && coordinates.Item2 > 0)
                {
                    Thread.Sleep(2000);
                    WindowHandleHelper.ClickPosition(coordinates.Item1, coordinates.Item2);

                    if (chkPrintPdf.Checked)
                    {
                        Thread.Sleep(3000);
                        Console.WriteLine("CTRL V 22222222222222222");
                        WindowHandleHelper.CtrlV();
                        Thread.Sleep(4000);

                        if (File.Exists(mTargetFilePath01))
                        {
                            File.Copy(mTargetFilePath01, mTargetFilePath02);
                        }

                        Thread.Sleep(1000);
                    }
                    else
                    {
                        Thread.Sleep(5000);
                    }

                }
            }


            // A five-second pause lets the print finish before the popup is closed.
            Thread.Sleep(5_000);


            // close popup
            Console.WriteLine("Print Step 4");

            bitmap = ImageUtil.ScreenCaptureToBmp(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
            var coordinates2 = ImageUtil.FindPositionFromBitmap3(bitmap, filenameClose, 0.95);
            if (coordinates2.Item1 > 0 && coordinates2.Item2 > 0)
            {
                Console.WriteLine("Print Step 4_1");
                // The close click uses the matched x but a fixed y of 30 near the top of the
                // screen, not the matched y.
                WindowHandleHelper.ClickPosition(coordinates2.Item1, 30);
            }

            Thread.Sleep(3000);
            bitmap = ImageUtil.ScreenCaptureToBmp(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
            string fn = $@"{Directory.GetCurrentDirectory()}\images\hometax_print_01.png";
            Console.WriteLine("Print Step 5");
            // Step 5 looks again for the first-step template and clicks it if it is showing once
            // more.
            coordinates = ImageUtil.FindPositionFromBitmap3(bitmap, fn, 0.95);
            if (coordinates.Item1 > 0 && coordinates.Item2 > 0)
            {
                Console.WriteLine("Print Step 5_1");
                Thread.Sleep(1000);
                WindowHandleHelper.ClickPosition(coordinates.Item1, coordinates.Item2);
            }


            Console.WriteLine("Print Step 6");
        }


        /// <summary>
        /// from is only logged. The routine returns at once when chkSkipPrint is checked; otherwise
        /// it clicks a fixed point twice, presses Ctrl+P and works the print dialog by template
        /// matching.
        /// </summary>
        void PrintRoutine2(string from)
        {
            Console.WriteLine(from);

            if (chkSkipPrint.Checked)
            {
                return;
            }


            Thread.Sleep(500);

            string filename1 = $@"{Directory.GetCurrentDirectory()}\images\hometax_print_04.png";
            string filename3 = $@"{Directory.GetCurrentDirectory()}\images\hometax_print_03.png";

            Thread.Sleep(500);
            // These clicks use a fixed screen point, unlike the captures, which follow the primary
            // screen's bounds.
            WindowHandleHelper.ClickPosition(960, 540);
            Thread.Sleep(1000);
            WindowHandleHelper.ClickPosition(960, 540);
            Thread.Sleep(1000);
            WindowHandleHelper.CtrlP();
            Thread.Sleep(2300);


            Console.WriteLine("Print Step 1");
            var bitmap = ImageUtil.ScreenCaptureToBmp(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
            // The first template uses a looser 0.90 threshold than the 0.95 used for the confirm
            // template.
            var coordinates = ImageUtil.FindPositionFromBitmap3(bitmap, filename1, 0.90);
            if (coordinates.Item1 > 0 && coordinates.Item2 > 0)
            {
                WindowHandleHelper.ClickPosition(coordinates.Item1, coordinates.Item2);
            }
            Thread.Sleep(2_000);


            // When printing is not skipped, the confirm template is found and clicked; when it is,
            // Esc dismisses the dialog instead.
            if (isSkipPrinting == false)
            {

                bitmap = ImageUtil.ScreenCaptureToBmp(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
                filename3 = $@"{Directory.GetCurrentDirectory()}\images\hometax_print_03.png";
                coordinates = ImageUtil.FindPositionFromBitmap3(bitmap, filename3, 0.95);
                if (coordinates.Item1 > 0 && coordinates.Item2 > 0)
                {
                    Thread.Sleep(1000);
                    WindowHandleHelper.ClickPosition(coordinates.Item1, coordinates.Item2);

                    if (chkPrintPdf.Checked)
                    {
                        if (File.Exists(mTargetFilePath01))
                        {
                            Thread.Sleep(1000);
                        }


                        Thread.Sleep(3000);

                        // Ctrl+V pastes the clipboard into the save dialog, and the copy below
                        // runs only if mTargetFilePath01 has appeared by then.
                        WindowHandleHelper.CtrlV();
                        Thread.Sleep(3000);

                        if (File.Exists(mTargetFilePath01))
                        {
                            File.Copy(mTargetFilePath01, mTargetFilePath02);
                        }

                        Thread.Sleep(1000);
                    }
                    else
                    {
                        Thread.Sleep(4000);
                    }
                }

            }
            else
            {
                WindowHandleHelper.SendESC();
                Thread.Sleep(3000);
            }



            Console.WriteLine("Print Step 6");
        }


        /// <summary>
        /// Returns an empty JObject when it finishes or when no save dialog is found, and resultCd
        /// 9999 with the exception text when any step throws, so failure is marked only by
        /// resultCd.
        /// </summary>
        JObject PrintRoutine3()
        {
            var resData = new JObject(); //결과 데이터

            // delayExp scales the base delays by a factor of 0.1, so with 1 a base of 5000 becomes
            // 500 ms and 10000 becomes 1000 ms.
            var delayExp = 1;

            try
            {
                Console.WriteLine("print3 -------------------------------1");

                Thread.Sleep((int)(5000 * delayExp * 0.1));
                // The routine works in the last entry of WindowHandles, the newest window the
                // driver lists.
                driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());

                Console.WriteLine("window count {0}", driver.WindowHandles.ToList().Count);


                Console.WriteLine("print3 -------------------------------2");

                // 안내문
                try
                {
                    // Entering reportFrame_0 is optional; if the frame is absent, the lookups run
                    // in the window's top document.
                    driver.SwitchTo().Frame("reportFrame_0");
                    Console.WriteLine("print3 -------------------------------2 --1");
                }
                catch (Exception)
                {
                    Console.WriteLine("print3 -------------------------------2 --2");
                }

                Console.WriteLine("print3 -------------------------------3");

                try
                {
                    // Waits up to one second for a clickable button titled 인쇄, meaning print, and
                    // clicks it; a timeout is ignored so the lookup below still runs.
                    new WebDriverWait(driver, TimeSpan.FromSeconds(1)).Until(ExpectedConditions.ElementToBeClickable(By.XPath("//button[@title='인쇄']"))).Click();
                }
                catch (WebDriverTimeoutException)
                {
                }

                Thread.Sleep((int)(1000 * delayExp * 0.1));

                var pList = driver.FindElements(By.XPath("//button[@title='인쇄']"));
                // When two or more print buttons exist the second is clicked, otherwise the first;
                // with none, pList[0] throws and the outer catch records the error.
                if (pList.Count > 1)
                {
                    Console.WriteLine("print3 -------------------------------4 1");
                    pList[1].Click();
                }
                else
                {
                    Console.WriteLine("print3 -------------------------------4 2");
                    pList[0].Click();
                }

                Thread.Sleep((int)(10000 * delayExp * 0.1));
                // Switching to the last handle again follows any window opened by the print click.
                driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());


                var bitmap = ImageUtil.ScreenCaptureToBmp(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
                string filename1 = $@"{Directory.GetCurrentDirectory()}\images\hometax_print_03.png";
                // The confirm template is matched at 0.9 here.
                var coordinates = ImageUtil.FindPositionFromBitmap3(bitmap, filename1, 0.9);
                Console.WriteLine("print3 -------------------------------5  clcik");
                if (coordinates.Item1 > 0 && coordinates.Item2 > 0)
                {
                    WindowHandleHelper.ClickPosition(coordinates.Item1, coordinates.Item2);
                }

                Console.WriteLine("print3 -------------------------------6");
                Thread.Sleep(3000);

                if (chkPrintPdf.Checked)
                {
                    // Searches the open top-level windows for one whose title contains the
                    // save-print-output-as wording and sends mTargetFilePath01 to that dialog.
                    Dictionary<IntPtr, string> lstWindow = WindowHandleHelper.GetOpenWindowHandleDictionary();
                    var bSave = false;
                    foreach (KeyValuePair<IntPtr, string> kv in lstWindow)
                    {
                        IntPtr ptrOpenWindow = kv.Key;
                        if (kv.Value.Contains("다음 이름으로 프린터 출력"))
                        {
                            bSave = true;
                            WindowHandleHelper.SendMsgSaveAsDialog(ptrOpenWindow, mTargetFilePath01);
                            break;
                        }
                    }

                    Thread.Sleep(1000);

                    // Without that dialog the routine returns early, leaving the report window
                    // open and the driver on it, with no resultCd set.
                    if (bSave == false)
                    {
                        return resData;
                    }
                }
                else
                {
                    Thread.Sleep(5000);
                }



                Console.WriteLine("print3 -------------------------------7");

                driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                Thread.Sleep(1000);
                try
                {
                    driver.SwitchTo().Frame("reportFrame_0");
                }
                catch (Exception)
                {
                }
                // Close shuts the current window, the report one, after which control goes back to
                // the first handle.
                driver.Close();


                Console.WriteLine("print3 -------------------------------8");

                driver.SwitchTo().Window(driver.WindowHandles.ToList().First());
                Thread.Sleep(500);

                driver.SwitchTo().ParentFrame();
                // Re-entering txppIframe leaves the driver in the main frame, where the site's
                // menu lookups work.
                driver.SwitchTo().Frame("txppIframe");

            }
            catch (Exception ex)
            {
                Console.WriteLine("xxxxxxxxxx");
                // 9999 is the only result code set here, and resultMsg carries the full exception
                // text.
                resData["resultCd"] = "9999";
                resData["resultMsg"] = ex.ToString();
            }
            return resData;
        }

        /// <summary>
        /// Opens the folder stored under habfolderpath in the app configuration in Explorer.
        /// </summary>
        private void btnOpenFolder_Click(object sender, EventArgs e)
        {
            // The folder path is read from configuration again on each click rather than cached.
            var folderpath = AppConfiguration.GetAppConfig("habfolderpath");
            Process.Start("explorer.exe", folderpath);
        }
    }
}
