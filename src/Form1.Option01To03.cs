/*
 * Drives a browser session through the first three lookup steps for the company row at
 * currentIndex in dataGridView1. Each step is a BackgroundWorker: its DoWork fills the page's
 * form, prepares output folders and file paths, and prints, and its RunWorkerCompleted handler
 * picks the next step. DoWork runs off the UI thread, so folder creation, clipboard access and
 * label updates are marshalled onto the form with Invoke, and fixed Thread.Sleep calls give the
 * page time to react. The completion handlers start only the first checked later option after
 * refreshing the page, switching into the txppIframe frame and clicking that option's menu item.
 * When no later option is checked, they advance currentIndex to the next row or end the run and
 * close the driver.
 */
using HomeTaxMaster.Properties;
using Newtonsoft.Json;
using OpenQA.Selenium;
using OpenQA.Selenium.Edge;
using PDFtoImage;
using RestSharp;
using SALibrary;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace HomeTaxMaster
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Runs on a worker thread for the row at currentIndex: types the business number into
        /// three inputs, searches, accepts the resulting alert, prepares the output paths, then
        /// prints. Unlike steps 02 and 03 it honours isStop and lets exceptions escape, and that is
        /// what gives its completion handler an error path and a cancel path.
        /// </summary>
        private void bwOption01_DoWork(object sender, DoWorkEventArgs e)
        {
            // The label is updated through Invoke only when InvokeRequired reports a cross-thread
            // call, so the status text changes before any browser work starts.
            if (lbStatus02.InvokeRequired)
            {
                lbStatus02.Invoke((MethodInvoker)(() =>
                {
                    lbStatus02.Text = "01 사업자 기본사항 조회 시작 ";
                }));
            }
            try
            {
                // isStop is checked between steps so a stop request takes effect within a few
                // seconds. Returning here cancels the worker, so the completion handler ends the
                // chain.
                if (this.isStop == true) { e.Cancel = true; return; }       // 취소

                // Gives the current page time to settle before its inputs are looked up, since
                // FindElement throws when an id is not present yet.
                Thread.Sleep(1000);

                // Hyphens are removed and the ten digits are split 3/2/5 across the three inputs.
                // For example, "123-45-67890" gives "123", "45" and "67890". A value shorter than
                // ten characters makes Substring throw, and the catch below then ends the run.
                string businessNumber = dataGridView1.Rows[currentIndex].Cells[this.mCompanyNoIndex].Value.ToString().Replace("-", "");
                // Each input is cleared first because SendKeys appends, and text left from the
                // previous company's search would otherwise be kept.
                IWebElement w01 = driver.FindElement(By.Id("bsno1"));
                w01.Clear();
                w01.SendKeys(businessNumber.Substring(0, 3));            // 사업자번호 1

                IWebElement w02 = driver.FindElement(By.Id("bsno2"));
                w02.Clear();
                w02.SendKeys(businessNumber.Substring(3, 2));            // 사업자번호 2

                IWebElement w03 = driver.FindElement(By.Id("bsno3"));
                w03.Clear();
                w03.SendKeys(businessNumber.Substring(5, 5));            // 사업자번호 3

                // A second stop check, so a stop requested while typing still leaves before the
                // page is queried.
                if (this.isStop == true) { e.Cancel = true; return; }       // 취소

                Thread.Sleep(500);
                // After this click the code waits three seconds for the alert that the search
                // raises.
                driver.FindElement(By.Id("btnSearch")).Click(); // 조회

                Thread.Sleep(3000);
                // This throws if no alert is open after the wait, and the catch then ends the run
                // before anything is printed.
                driver.SwitchTo().Alert().Accept();             //alert Ok

                // Third check, made after the alert is accepted and before any folder is created.
                if (this.isStop == true) { e.Cancel = true; return; }       // 취소

                // Waits for the result view after the alert closes, before the output paths are
                // prepared.
                Thread.Sleep(3000);
                // Invoke blocks this worker until the delegate finishes on the UI thread, so the
                // folders and both file paths exist before PrintRoutine2 runs. Clipboard.SetText
                // needs an STA thread, which the UI thread is and a BackgroundWorker thread is
                // not. The sleeps inside the delegate hold the UI thread, so the form does not
                // respond for about three seconds.
                lbStatus02.Invoke((MethodInvoker)(() =>
                {
                    lbStatus02.Text = "출력설정";

                    // Output layout under mTargetPathStep1 is a partner folder holding a
                    // per-company branch and a per-item branch. For partner "A" and company "B C"
                    // (if SAUtil.ReplaceFileName leaves "B_C" as is), this gives
                    // A\사업자명별\B_C\01사업자기본사항조회.pdf and A\항목별\01사업자기본사항조회\B_C_01사업자기본사항조회.pdf.
                    string mTargetPathFolder = mTargetPathStep1 + "\\" + this.tbPartner.Text.ToString().Trim();
                    if (Directory.Exists(mTargetPathFolder) == false)
                    {
                        Directory.CreateDirectory(mTargetPathFolder);
                    }

                    string mTargetPathFolder2 = mTargetPathFolder + "\\사업자명별";
                    if (Directory.Exists(mTargetPathFolder2) == false)
                    {
                        Directory.CreateDirectory(mTargetPathFolder2);
                    }

                    string mTargetPathFolder3 = mTargetPathFolder + "\\항목별";
                    if (Directory.Exists(mTargetPathFolder3) == false)
                    {
                        Directory.CreateDirectory(mTargetPathFolder3);
                    }

                    string mTargetPathFolder4 = mTargetPathFolder3 + "\\01사업자기본사항조회";
                    if (Directory.Exists(mTargetPathFolder4) == false)
                    {
                        Directory.CreateDirectory(mTargetPathFolder4);
                    }

                    // Spaces become underscores before SAUtil.ReplaceFileName. The result names
                    // both the company folder and the prefix of the per-item file, so the two
                    // copies of one report carry the same company name.
                    string mCompanyName = SAUtil.ReplaceFileName(dataGridView1.Rows[currentIndex].Cells[this.mCompanyNameIndex].Value.ToString().Replace( " ", "_"));

                    string mTargetPathFolder5 = mTargetPathFolder2 + "\\" + mCompanyName;
                    if (Directory.Exists(mTargetPathFolder5) == false)
                    {
                        Directory.CreateDirectory(mTargetPathFolder5);
                    }

                    // mTargetFilePath01 and mTargetFilePath02 are form fields rather than locals,
                    // so their values outlive this delegate and each step overwrites them with its
                    // own report names.
                    mTargetFilePath01 = mTargetPathFolder5 + "\\01사업자기본사항조회.pdf";
                    mTargetFilePath02 = mTargetPathFolder4 + "\\" + mCompanyName + "_01사업자기본사항조회.pdf";

                    Thread.Sleep(1000);
                    // The clipboard receives mTargetFilePath01 as it stands here, which is before
                    // the existing-file check below can pass it through
                    // SAUtil.NextAvailableFilename.
                    Clipboard.SetText(mTargetFilePath01);
                    Thread.Sleep(1000);

                    // An earlier file at the same path is deleted and the path is then handed to
                    // SAUtil.NextAvailableFilename. When no file exists, the path is kept exactly
                    // as built.
                    if (File.Exists(mTargetFilePath01))
                    {
                        File.Delete(mTargetFilePath01);
                        mTargetFilePath01 = SAUtil.NextAvailableFilename(mTargetFilePath01);        // 동일파일명인 경우 처리한다.
                    }

                    Thread.Sleep(1000);
                    if (File.Exists(mTargetFilePath02))
                    {
                        File.Delete(mTargetFilePath02);
                        mTargetFilePath02 = SAUtil.NextAvailableFilename(mTargetFilePath02);        // 동일파일명인 경우 처리한다.
                    }

                }));

                // Pause after the folders and paths are in place, before printing begins.
                Thread.Sleep(1000);

                // Last stop check. Once PrintRoutine2 starts, isStop is not read again in this
                // method.
                if (this.isStop == true) { e.Cancel = true; return; }       // 취소

                // PrintRoutine2 runs on this worker thread with the step title, and any exception
                // it throws reaches the catch below.
                PrintRoutine2("1. 사업자 기본사항 조회");

                Thread.Sleep(1000);

            }
            catch (Exception ex)
            {
                // Failures are written to the console and thrown on, so the completion handler
                // sees them in e.Error and ends the chain.
                Console.WriteLine(ex.ToString());
                throw;
            }
        }


        /// <summary>
        /// Runs on the UI thread after step 01 and decides what happens next. It stops on error,
        /// closes the browser on cancel, and otherwise starts the first checked option from 02 to
        /// 10, or, with chkAutoRun set, repeats step 01 for the next row. At most one worker is
        /// started per call, and that worker's own completion handler continues the chain.
        /// </summary>
        private void bwOption01_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // On error the buttons are reset so the user can start again. The driver stays open
            // and currentIndex stays on the failing row.
            if (e.Error != null)
            {
                // Shows the full exception text, including the stack trace.
                MessageBox.Show(e.Error.ToString());
                this.btnPrint.Enabled = true;
                this.button2.Enabled = false;
                return;
            }

            // Cancellation comes only from an isStop check in DoWork. The browser window is closed
            // and the chain ends here.
            if (e.Cancelled)
            {
                driver.Close();
                return;
            }

            // 02
            if (cbOption02.Checked == true)
            {
                // Refresh returns the driver to the top-level document, so it has to switch into
                // the txppIframe frame again before the menu item inside it can be found. The
                // checks run in option order, so the lowest checked option from 02 upward runs
                // first.
                driver.Navigate().Refresh();
                Thread.Sleep(1000);
                // lbStatus01 is set directly because this handler runs on the UI thread.
                lbStatus01.Text = "02 부가가치세 예정고지(부과) 세액조회";
                driver.SwitchTo().Frame("txppIframe"); // 수정 iframe 로딩 필요함
                Thread.Sleep(500);
                driver.FindElement(By.Id("sub_a_0602010000")).Click(); // 부가가치세

                // The worker starts after the menu click, so its DoWork begins on the page that
                // the click opens.
                bwOption02.RunWorkerAsync();
                return;
            }

            // 03
            if (cbOption03.Checked == true)
            {
                driver.Navigate().Refresh();
                Thread.Sleep(1000);
                lbStatus01.Text = "03 부가가치세 신고도움 서비스";
                driver.SwitchTo().Frame("txppIframe"); // 수정 iframe 로딩 필요함
                Thread.Sleep(500);
                driver.FindElement(By.Id("sub_a_0602020000")).Click(); // 부가가치세

                bwOption03.RunWorkerAsync();
                return;
            }
            // 04
            if (cbOption04.Checked == true)
            {
                driver.Navigate().Refresh();
                Thread.Sleep(1000);
                lbStatus01.Text = "04 신용카드/판매(결제)대행매출자료조회";
                driver.SwitchTo().Frame("txppIframe"); // 수정 iframe 로딩 필요함
                Thread.Sleep(500);
                driver.FindElement(By.Id("sub_a_0602060000")).Click(); // 부가가치세

                bwOption04.RunWorkerAsync();
                return;
            }
            // 05
            if (cbOption05.Checked == true)
            {
                driver.Navigate().Refresh();
                Thread.Sleep(1000);
                lbStatus01.Text = "05 현금영수증 매출총액 조회";
                driver.SwitchTo().Frame("txppIframe"); // 수정 iframe 로딩 필요함
                Thread.Sleep(500);
                driver.FindElement(By.Id("sub_a_0602070000")).Click(); // 부가가치세

                bwOption05.RunWorkerAsync();
                return;
            }
            // 06
            if (cbOption06.Checked == true)
            {
                driver.Navigate().Refresh();
                Thread.Sleep(1000);
                lbStatus01.Text = "06 수출실적명세서 조회";
                driver.SwitchTo().Frame("txppIframe"); // 수정 iframe 로딩 필요함
                Thread.Sleep(500);
                driver.FindElement(By.Id("sub_a_0602130000")).Click(); // 부가가치세

                bwOption06.RunWorkerAsync();
                return;
            }
            // 07
            if (cbOption07.Checked == true)
            {
                driver.Navigate().Refresh();
                Thread.Sleep(1000);
                lbStatus01.Text = "07 내국신용장·구매확인서 전자발급명세서 조회";
                driver.SwitchTo().Frame("txppIframe"); // 수정 iframe 로딩 필요함
                Thread.Sleep(500);
                driver.FindElement(By.Id("sub_a_0602170000")).Click(); // 부가가치세

                bwOption07.RunWorkerAsync();
                return;
            }
            // 08
            if (cbOption08.Checked == true)
            {
                driver.Navigate().Refresh();
                Thread.Sleep(1000);
                lbStatus01.Text = "08 부가가치세 신고자료 통합조회 서비스";
                driver.SwitchTo().Frame("txppIframe"); // 수정 iframe 로딩 필요함
                Thread.Sleep(500);
                driver.FindElement(By.Id("sub_a_0602190000")).Click(); // 부가가치세

                bwOption08.RunWorkerAsync();
                return;
            }
            // 09
            if (cbOption09.Checked == true)
            {
                driver.Navigate().Refresh();
                Thread.Sleep(1000);
                lbStatus01.Text = "09 전자(세금)계산서 합계표조회";
                driver.SwitchTo().Frame("txppIframe"); // 수정 iframe 로딩 필요함
                Thread.Sleep(500);
                driver.FindElement(By.Id("sub_a_0602050000")).Click(); // 부가가치세

                bwOption09.RunWorkerAsync();
                return;
            }
            // 10
            if (cbOption10.Checked == true)
            {
                driver.Navigate().Refresh();
                Thread.Sleep(1000);
                lbStatus01.Text = "10 부가세 신고용 합계표조회";
                driver.SwitchTo().Frame("txppIframe"); // 수정 iframe 로딩 필요함
                // Option 10 waits a full second inside the frame before its menu click, twice the
                // 500 ms used for the other options.
                Thread.Sleep(1000);
                driver.FindElement(By.Id("sub_a_0602120000")).Click(); // 부가가치세

                bwOption10.RunWorkerAsync();
                return;
            }

            // Reached only when no option from 02 to 10 is checked. With chkAutoRun set, step 01
            // runs again for the next row. Without it nothing further happens and the driver is
            // left open.
            if (chkAutoRun.Checked == true)
            {
                this.currentIndex++;
                // With 3 rows, finishing row 2 makes currentIndex 3, which equals Rows.Count, so
                // the run stops. currentIndex is left at 3 on this path.
                if (currentIndex >= dataGridView1.Rows.Count)
                {
                    lbStatus02.Text = "출력종료";
                    return;
                }

                // Cells 1 and 2 are read by fixed position, not through mCompanyNoIndex or
                // mCompanyNameIndex. A null cell value makes ToString throw on the UI thread.
                lbCurrentCompany.Text = currentIndex + " " + dataGridView1.Rows[currentIndex].Cells[1].Value.ToString() + " " + dataGridView1.Rows[currentIndex].Cells[2].Value.ToString();

                dataGridView1.Rows[currentIndex].Selected = true;

                // No refresh or menu click comes first, so step 01 reruns on the page the previous
                // search left open. The worker is no longer busy while its completion handler
                // runs, so restarting it here is allowed.
                bwOption01.RunWorkerAsync();

            }
        }


        /// <summary>
        /// Step 02 for the row at currentIndex: enters the business number in one field, searches,
        /// prepares output paths and prints with PrintRoutine2. It has no isStop checks, and its
        /// catch shows the exception and swallows it, so a failure does not stop the chain.
        /// </summary>
        private void bwOption02_DoWork(object sender, DoWorkEventArgs e)
        {
            Console.WriteLine("부가가치세 예정고지(부과) 세액조회");
            try
            {
                Thread.Sleep(1000);

                // Unlike steps 01 and 03, the hyphens are kept, so the number is typed exactly as
                // it appears in the grid cell.
                string businessNumber = dataGridView1.Rows[currentIndex].Cells[this.mCompanyNoIndex].Value.ToString();

                IWebElement w01 = driver.FindElement(By.Id("bmanNo1"));
                w01.Clear();
                w01.SendKeys(businessNumber); // 사업자등록번호

                Thread.Sleep(1000);
                // No alert is accepted after this search, unlike step 01.
                driver.FindElement(By.Id("trigger8")).Click(); // 조회

                Thread.Sleep(3000);
                // Marshalled to the form with this.Invoke, which blocks until the folders exist
                // and both paths are set. That includes the three-second sleep inside, which holds
                // the UI thread.
                this.Invoke((MethodInvoker)(() =>
                {
                    string mTargetPathFolder = mTargetPathStep1 + "\\" + this.tbPartner.Text.ToString().Trim();
                    if (Directory.Exists(mTargetPathFolder) == false)
                    {
                        Directory.CreateDirectory(mTargetPathFolder);
                    }

                    string mTargetPathFolder2 = mTargetPathFolder + "\\사업자명별";
                    if (Directory.Exists(mTargetPathFolder2) == false)
                    {
                        Directory.CreateDirectory(mTargetPathFolder2);
                    }

                    string mTargetPathFolder3 = mTargetPathFolder + "\\항목별";
                    if (Directory.Exists(mTargetPathFolder3) == false)
                    {
                        Directory.CreateDirectory(mTargetPathFolder3);
                    }

                    // Per-item folder for this step. The per-company file and the per-item file
                    // share one base name, and the per-item copy adds the company prefix.
                    string mTargetPathFolder4 = mTargetPathFolder3 + "\\02_부가가치세예정고지";
                    if (Directory.Exists(mTargetPathFolder4) == false)
                    {
                        Directory.CreateDirectory(mTargetPathFolder4);
                    }

                    string mCompanyName = SAUtil.ReplaceFileName(dataGridView1.Rows[currentIndex].Cells[this.mCompanyNameIndex].Value.ToString().Replace(" ", "_"));

                    string mTargetPathFolder5 = mTargetPathFolder2 + "\\" + mCompanyName;
                    if (Directory.Exists(mTargetPathFolder5) == false)
                    {
                        Directory.CreateDirectory(mTargetPathFolder5);
                    }

                    mTargetFilePath01 = mTargetPathFolder5 + "\\02_부가가치세예정고지.pdf";
                    mTargetFilePath02 = mTargetPathFolder4 + "\\" + mCompanyName + "_02_부가가치세예정고지.pdf";

                    // Three-second pause on the UI thread before the clipboard is set.
                    Thread.Sleep(3000);
                    Clipboard.SetText(mTargetFilePath01);
                    Thread.Sleep(1000);

                    // An existing file at either path is deleted and the same path is reused, so a
                    // rerun replaces the previous PDF instead of choosing a new name as step 01
                    // does.
                    if (File.Exists(mTargetFilePath01))
                    {
                        File.Delete(mTargetFilePath01);
                    }

                    Thread.Sleep(1000);
                    if (File.Exists(mTargetFilePath02))
                    {
                        File.Delete(mTargetFilePath02);
                    }

                }));

                Thread.Sleep(1000);      // 목적저장소 만들기를 기다려 줌

                // Runs on the worker thread once Invoke has returned and the one-second pause has
                // passed.
                PrintRoutine2("2. 부가가치세 예정고지(부과) 세액조회");

                Thread.Sleep(1000);           // 출력종료 대기
            }
            catch (Exception ex)
            {
                // MessageBox.Show is called from the worker thread and blocks it until the box is
                // dismissed, so RunWorkerCompleted fires only afterwards.
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Continues after step 02. The first checked option from 03 to 10 runs next. Otherwise the
        /// row advances and the chain restarts at step 01 if cbOption01 is checked, or at step 02
        /// if only chkAutoRun is set. With none of these, the run ends and the browser closes.
        /// </summary>
        private void bwOption02_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                driver.Close();
                return;
            }

            // 03
            if (cbOption03.Checked == true)
            {
                // Same pattern as after step 01: refresh, re-enter the txppIframe frame, click the
                // option's menu item, then start its worker.
                driver.Navigate().Refresh();
                Thread.Sleep(1000);
                lbStatus01.Text = "03 부가가치세 신고도움 서비스";
                driver.SwitchTo().Frame("txppIframe"); // 수정 iframe 로딩 필요함
                Thread.Sleep(500);
                driver.FindElement(By.Id("sub_a_0602020000")).Click(); // 부가가치세

                bwOption03.RunWorkerAsync();
                return;
            }
            // 04
            if (cbOption04.Checked == true)
            {
                driver.Navigate().Refresh();
                Thread.Sleep(1000);
                lbStatus01.Text = "04 신용카드/판매(결제)대행매출자료조회";
                driver.SwitchTo().Frame("txppIframe"); // 수정 iframe 로딩 필요함
                Thread.Sleep(500);
                driver.FindElement(By.Id("sub_a_0602060000")).Click(); // 부가가치세

                bwOption04.RunWorkerAsync();
                return;
            }
            // 05
            if (cbOption05.Checked == true)
            {
                driver.Navigate().Refresh();
                Thread.Sleep(1000);
                lbStatus01.Text = "05 현금영수증 매출총액 조회";
                driver.SwitchTo().Frame("txppIframe"); // 수정 iframe 로딩 필요함
                Thread.Sleep(500);
                driver.FindElement(By.Id("sub_a_0602070000")).Click(); // 부가가치세

                bwOption05.RunWorkerAsync();
                return;
            }
            // 06
            if (cbOption06.Checked == true)
            {
                driver.Navigate().Refresh();
                Thread.Sleep(1000);
                lbStatus01.Text = "06 수출실적명세서 조회";
                driver.SwitchTo().Frame("txppIframe"); // 수정 iframe 로딩 필요함
                Thread.Sleep(500);
                driver.FindElement(By.Id("sub_a_0602130000")).Click(); // 부가가치세

                bwOption06.RunWorkerAsync();
                return;
            }
            // 07
            if (cbOption07.Checked == true)
            {
                driver.Navigate().Refresh();
                Thread.Sleep(1000);
                lbStatus01.Text = "07 내국신용장·구매확인서 전자발급명세서 조회";
                driver.SwitchTo().Frame("txppIframe"); // 수정 iframe 로딩 필요함
                Thread.Sleep(500);
                driver.FindElement(By.Id("sub_a_0602170000")).Click(); // 부가가치세

                bwOption07.RunWorkerAsync();
                return;
            }
            // 08
            if (cbOption08.Checked == true)
            {
                driver.Navigate().Refresh();
                Thread.Sleep(1000);
                lbStatus01.Text = "08 부가가치세 신고자료 통합조회 서비스";
                driver.SwitchTo().Frame("txppIframe"); // 수정 iframe 로딩 필요함
                Thread.Sleep(500);
                driver.FindElement(By.Id("sub_a_0602190000")).Click(); // 부가가치세

                bwOption08.RunWorkerAsync();
                return;
            }
            // 09
            if (cbOption09.Checked == true)
            {
                driver.Navigate().Refresh();
                Thread.Sleep(1000);
                lbStatus01.Text = "09 전자(세금)계산서 합계표조회";
                driver.SwitchTo().Frame("txppIframe"); // 수정 iframe 로딩 필요함
                Thread.Sleep(500);
                driver.FindElement(By.Id("sub_a_0602050000")).Click(); // 부가가치세

                bwOption09.RunWorkerAsync();
                return;
            }
            // 10
            if (cbOption10.Checked == true)
            {
                driver.Navigate().Refresh();
                Thread.Sleep(1000);
                lbStatus01.Text = "10 부가세 신고용 합계표조회";
                driver.SwitchTo().Frame("txppIframe"); // 수정 iframe 로딩 필요함
                Thread.Sleep(1000);
                driver.FindElement(By.Id("sub_a_0602120000")).Click(); // 부가가치세

                bwOption10.RunWorkerAsync();
                return;
            }
            // cbOption01 takes priority over chkAutoRun here, so the next company begins again
            // with step 01.
            if (cbOption01.Checked == true)
            {
                currentIndex++;
                // Past the last row the index is reset to 0, so a later start begins at the first
                // row. The driver is not closed on this path.
                if (currentIndex >= dataGridView1.Rows.Count)
                {
                    lbCurrentCompany.Text = "출력종료";
                    this.currentIndex = 0;
                    return;
                }

                lbCurrentCompany.Text = currentIndex + " " + dataGridView1.Rows[currentIndex].Cells[1].Value.ToString() + " " + dataGridView1.Rows[currentIndex].Cells[2].Value.ToString();
                dataGridView1.Rows[currentIndex].Selected = true;
                // Step 01 sits under a different menu item, so the page is refreshed and the frame
                // re-entered before that item is clicked.
                driver.Navigate().Refresh();
                Thread.Sleep(1000);
                lbStatus01.Text = "01 사업자 기본사항 조회";
                driver.SwitchTo().Frame("txppIframe");
                Thread.Sleep(1000);
                driver.FindElement(By.Id("sub_a_0601010000")).Click();
                bwOption01.RunWorkerAsync();
                return;
            }

            // Reached only when step 01 is unchecked. chkAutoRun then repeats step 02 for the next
            // row without refreshing the page.
            if (chkAutoRun.Checked == true)
            {
                currentIndex++;
                if (currentIndex >= dataGridView1.Rows.Count)
                {
                    lbCurrentCompany.Text = "출력종료";
                    this.currentIndex = 0;
                    return;
                }

                lbCurrentCompany.Text = currentIndex + " " + dataGridView1.Rows[currentIndex].Cells[1].Value.ToString() + " " + dataGridView1.Rows[currentIndex].Cells[2].Value.ToString();

                dataGridView1.Rows[currentIndex].Selected = true;

                bwOption02.RunWorkerAsync();
                return;
            }

            // No option after 02 is checked, and neither cbOption01 nor chkAutoRun is set. The
            // status labels show the end text and the browser window is closed.
            lbStatus01.Text = "출력종료";
            lbStatus02.Text = "출력종료";
            lbCurrentCompany.Text = "출력종료";
            driver.Close();
        }


        /// <summary>
        /// Step 03 for the row at currentIndex: enters the hyphen-free number, picks one of two
        /// radio options from radioButton31, searches, prepares output paths, clicks a follow-up
        /// button and prints with PrintRoutine. Like step 02, it catches and displays its own
        /// exceptions, so the chain continues after a failure.
        /// </summary>
        private void bwOption03_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Thread.Sleep(1000);
                string businessNumber = dataGridView1.Rows[currentIndex].Cells[this.mCompanyNoIndex].Value.ToString().Replace("-", "");

                IWebElement w01 = driver.FindElement(By.Id("inputBsno"));
                w01.Clear();
                w01.SendKeys(businessNumber); // 사업자등록번호

                Thread.Sleep(1000);

                // When radioButton31 is checked, radio8_input_0 is clicked; in every other case
                // radio8_input_1 is, so exactly one of the two is clicked each run.
                if (radioButton31.Checked)
                {
                    driver.FindElement(By.Id("radio8_input_0")).Click(); // 사업소득
                }
                else
                {
                    driver.FindElement(By.Id("radio8_input_1")).Click(); // 기타소득
                }


                Thread.Sleep(1000);
                driver.FindElement(By.Id("trigger113")).Click(); // 버튼 조회 클릭

                Thread.Sleep(3000);
                // The paths and clipboard are prepared before the follow-up button below is
                // clicked, so they are in place by the time PrintRoutine runs.
                this.Invoke((MethodInvoker)(() =>
                {
                    string mTargetPathFolder = mTargetPathStep1 + "\\" + this.tbPartner.Text.ToString().Trim();
                    if (Directory.Exists(mTargetPathFolder) == false)
                    {
                        Directory.CreateDirectory(mTargetPathFolder);
                    }

                    string mTargetPathFolder2 = mTargetPathFolder + "\\사업자명별";
                    if (Directory.Exists(mTargetPathFolder2) == false)
                    {
                        Directory.CreateDirectory(mTargetPathFolder2);
                    }

                    string mTargetPathFolder3 = mTargetPathFolder + "\\항목별";
                    if (Directory.Exists(mTargetPathFolder3) == false)
                    {
                        Directory.CreateDirectory(mTargetPathFolder3);
                    }

                    string mTargetPathFolder4 = mTargetPathFolder3 + "\\03부가가치세신고도움서비스";
                    if (Directory.Exists(mTargetPathFolder4) == false)
                    {
                        Directory.CreateDirectory(mTargetPathFolder4);
                    }

                    string mCompanyName = SAUtil.ReplaceFileName(dataGridView1.Rows[currentIndex].Cells[this.mCompanyNameIndex].Value.ToString().Replace(" ", "_"));

                    string mTargetPathFolder5 = mTargetPathFolder2 + "\\" + mCompanyName;
                    if (Directory.Exists(mTargetPathFolder5) == false)
                    {
                        Directory.CreateDirectory(mTargetPathFolder5);
                    }

                    mTargetFilePath01 = mTargetPathFolder5 + "\\03부가가치세신고도움서비스.pdf";
                    mTargetFilePath02 = mTargetPathFolder4 + "\\" + mCompanyName + "_03부가가치세신고도움서비스.pdf";

                    // Shows the per-company path in lbStatus02. It is set directly because this
                    // delegate runs on the UI thread.
                    lbStatus02.Text = mTargetFilePath01;

                    Thread.Sleep(2000);
                    Clipboard.SetText(mTargetFilePath01);
                    Thread.Sleep(1000);

                    if (File.Exists(mTargetFilePath01))
                    {
                        File.Delete(mTargetFilePath01);
                    }


                    Thread.Sleep(1000);
                    if (File.Exists(mTargetFilePath02))
                    {
                        File.Delete(mTargetFilePath02);
                    }

                }));

                Thread.Sleep(1000);
                // Clicked from the worker thread after Invoke returns, followed by a three-second
                // wait before printing.
                driver.FindElement(By.Id("trigger1131")).Click(); // 버튼 "예" 클릭

                Thread.Sleep(3000);

                // Calls PrintRoutine without a title argument, unlike steps 01 and 02, which call
                // PrintRoutine2 with the step title.
                PrintRoutine();

                Thread.Sleep(1000);           // 출력종료 대기
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Continues after step 03. The first checked option from 04 to 10 runs next. Otherwise, on
        /// the next row, step 01 runs if cbOption01 is checked, step 02 if cbOption02 is, and step
        /// 03 again with chkAutoRun. If none applies, the run ends and the browser closes.
        /// </summary>
        private void bwOption03_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                driver.Close();
                return;
            }

            // 04
            if (cbOption04.Checked == true)
            {
                driver.Navigate().Refresh();
                Thread.Sleep(1000);

                lbStatus01.Text = "04 신용카드/판매(결제)대행매출자료조회";
                driver.SwitchTo().Frame("txppIframe"); // 수정 iframe 로딩 필요함
                Thread.Sleep(500);
                driver.FindElement(By.Id("sub_a_0602060000")).Click(); // 부가가치세

                bwOption04.RunWorkerAsync();
                return;
            }
            // 05
            if (cbOption05.Checked == true)
            {
                driver.Navigate().Refresh();
                Thread.Sleep(1000);

                lbStatus01.Text = "05 현금영수증 매출총액 조회";
                driver.SwitchTo().Frame("txppIframe"); // 수정 iframe 로딩 필요함
                Thread.Sleep(500);
                driver.FindElement(By.Id("sub_a_0602070000")).Click(); // 부가가치세

                bwOption05.RunWorkerAsync();
                return;
            }
            // 06
            if (cbOption06.Checked == true)
            {
                driver.Navigate().Refresh();
                Thread.Sleep(1000);

                lbStatus01.Text = "06 수출실적명세서 조회";
                driver.SwitchTo().Frame("txppIframe"); // 수정 iframe 로딩 필요함
                Thread.Sleep(500);
                driver.FindElement(By.Id("sub_a_0602130000")).Click(); // 부가가치세

                bwOption06.RunWorkerAsync();
                return;
            }
            // 07
            if (cbOption07.Checked == true)
            {
                driver.Navigate().Refresh();
                Thread.Sleep(1000);

                lbStatus01.Text = "07 내국신용장·구매확인서 전자발급명세서 조회";
                driver.SwitchTo().Frame("txppIframe"); // 수정 iframe 로딩 필요함
                Thread.Sleep(500);
                driver.FindElement(By.Id("sub_a_0602170000")).Click(); // 부가가치세

                bwOption07.RunWorkerAsync();
                return;
            }
            // 08
            if (cbOption08.Checked == true)
            {
                driver.Navigate().Refresh();
                Thread.Sleep(1000);

                lbStatus01.Text = "08 부가가치세 신고자료 통합조회 서비스";
                driver.SwitchTo().Frame("txppIframe"); // 수정 iframe 로딩 필요함
                Thread.Sleep(500);
                driver.FindElement(By.Id("sub_a_0602190000")).Click(); // 부가가치세

                bwOption08.RunWorkerAsync();
                return;
            }
            // 09
            if (cbOption09.Checked == true)
            {
                driver.Navigate().Refresh();
                Thread.Sleep(1000);

                lbStatus01.Text = "09 전자(세금)계산서 합계표조회";
                driver.SwitchTo().Frame("txppIframe"); // 수정 iframe 로딩 필요함
                Thread.Sleep(500);
                driver.FindElement(By.Id("sub_a_0602050000")).Click(); // 부가가치세

                bwOption09.RunWorkerAsync();
                return;
            }
            // 10
            if (cbOption10.Checked == true)
            {
                driver.Navigate().Refresh();
                Thread.Sleep(1000);

                lbStatus01.Text = "10 부가세 신고용 합계표조회";
                driver.SwitchTo().Frame("txppIframe"); // 수정 iframe 로딩 필요함
                Thread.Sleep(1000);
                driver.FindElement(By.Id("sub_a_0602120000")).Click(); // 부가가치세

                bwOption10.RunWorkerAsync();
                return;
            }

            if (cbOption01.Checked == true)
            {
                currentIndex++;
                // The end test uses equality: with 4 rows, currentIndex 3 becomes 4 and stops the
                // run. currentIndex is not reset and the driver stays open on this path.
                if (currentIndex == dataGridView1.Rows.Count)
                {
                    lbCurrentCompany.Text = "출력종료";
                    return;
                }

                lbCurrentCompany.Text = currentIndex + " " + dataGridView1.Rows[currentIndex].Cells[1].Value.ToString() + " " + dataGridView1.Rows[currentIndex].Cells[2].Value.ToString();
                dataGridView1.Rows[currentIndex].Selected = true;
                driver.Navigate().Refresh();
                Thread.Sleep(1000);
                lbStatus01.Text = "01 사업자 기본사항 조회";
                driver.SwitchTo().Frame("txppIframe");
                Thread.Sleep(1000);
                driver.FindElement(By.Id("sub_a_0601010000")).Click();
                bwOption01.RunWorkerAsync();
                return;
            }

            // Reached only when cbOption01 is unchecked, so the next row starts at step 02.
            if (cbOption02.Checked == true)
            {
                currentIndex++;
                if (currentIndex == dataGridView1.Rows.Count)
                {
                    lbCurrentCompany.Text = "출력종료";
                    return;
                }

                lbCurrentCompany.Text = currentIndex + " " + dataGridView1.Rows[currentIndex].Cells[1].Value.ToString() + " " + dataGridView1.Rows[currentIndex].Cells[2].Value.ToString();
                dataGridView1.Rows[currentIndex].Selected = true;
                driver.Navigate().Refresh();
                Thread.Sleep(1000);
                lbStatus01.Text = "02 부가가치세 예정고지(부과) 세액조회";
                driver.SwitchTo().Frame("txppIframe"); // 수정 iframe 로딩 필요함
                Thread.Sleep(500);
                driver.FindElement(By.Id("sub_a_0602010000")).Click(); // 부가가치세

                bwOption02.RunWorkerAsync();
                return;
            }

            // With neither 01 nor 02 checked, chkAutoRun repeats step 03 for the next row on the
            // current page.
            if (chkAutoRun.Checked == true)
            {
                currentIndex++;
                if (currentIndex == dataGridView1.Rows.Count)
                {
                    lbCurrentCompany.Text = "출력종료";
                    return;
                }

                lbCurrentCompany.Text = currentIndex + " " + dataGridView1.Rows[currentIndex].Cells[1].Value.ToString() + " " + dataGridView1.Rows[currentIndex].Cells[2].Value.ToString();

                dataGridView1.Rows[currentIndex].Selected = true;

                bwOption03.RunWorkerAsync();

            }
            else
            {
                // Final stop: every status label shows the end text and the browser window is
                // closed.
                lbStatus01.Text = "출력종료";
                lbStatus02.Text = "출력종료";
                lbCurrentCompany.Text = "출력종료";
                driver.Close();
            }


        }
    }
}
