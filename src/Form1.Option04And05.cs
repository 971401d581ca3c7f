/*
 * Drives an Edge browser through Selenium to print two query screens for the company in the
 * current grid row, and then chains to whichever step comes next. Each DoWork handler types the
 * 10-digit company number into three boxes and picks a quarter. On the UI thread it builds two
 * target PDF paths, which it stores in mTargetFilePath01 and mTargetFilePath02 and puts on the
 * clipboard, before calling PrintRoutine2. Each RunWorkerCompleted handler runs on the UI thread
 * and decides the next step. It looks first at the later checked options, then at the earlier ones
 * with currentIndex moved to the next row, then at chkAutoRun, and otherwise it closes the
 * browser.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows.Forms;
using HomeTaxMaster.Properties;
using Newtonsoft.Json;
using OpenQA.Selenium;
using OpenQA.Selenium.Edge;
using OpenQA.Selenium.Interactions;
using OpenQA.Selenium.Support.UI;
using RestSharp;
using SALibrary;
using Keys = OpenQA.Selenium.Keys;

namespace HomeTaxMaster
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Runs on the BackgroundWorker thread, so any grid, textbox or clipboard access that
        /// follows is wrapped in Invoke. Any exception, including a company number shorter than 10
        /// characters, is caught and shown in a message box. The completed handler therefore still
        /// runs and the chain continues.
        /// </summary>
        private void bwOption04_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Fixed pauses stand in for waits on the page throughout; the page is given time
                // to settle before each lookup.
                Thread.Sleep(1000);

                // Dashes are stripped and the digits are split 3/2/5. For example, "123-45-67890"
                // becomes "1234567890", which is typed as "123", "45" and "67890".
                var mTempCompanyNo = dataGridView1.Rows[currentIndex].Cells[mCompanyNoIndex].Value.ToString()
                    .Replace("-", "");
                var companyNo1 = driver.FindElement(By.Id("bsnoPart1"));
                // Each box is cleared first so that text left from the previous company is not
                // appended to.
                companyNo1.Clear();
                companyNo1.SendKeys(mTempCompanyNo.Substring(0, 3));

                var companyNo2 = driver.FindElement(By.Id("bsnoPart2"));
                companyNo2.Clear();
                companyNo2.SendKeys(mTempCompanyNo.Substring(3, 2));

                var companyNo3 = driver.FindElement(By.Id("bsnoPart3"));
                companyNo3.Clear();
                companyNo3.SendKeys(mTempCompanyNo.Substring(5, 5));

                Thread.Sleep(1000);

                // The month comes from the local date as a number from 1 to 12. Only 7 and 10 lead
                // to a query. In any other month the number is typed, nothing is printed, and the
                // completed handler still moves on.
                var mCurrentMonth = int.Parse(DateTime.Today.ToString("MM"));
                var mTargetMonth = int.Parse(mTempCompanyNo.Substring(3, 2));

                // In month 7 two PDFs are made, one for the 1분기 range and then one for the 2분기
                // range, each with start and end set to the same quarter.
                if (mCurrentMonth == 7)
                    // 기간지정으로 시작일자, 종료일자 지정하기
                    // PDF 출력하기
                {
                    var firstQrt = driver.FindElement(By.Id("selectQrtFrom"));
                    // The quarter is chosen by typing its label into the dropdown followed by
                    // Enter.
                    firstQrt.SendKeys("1분기" + Keys.Enter);

                    Thread.Sleep(1000);
                    var lastQrt = driver.FindElement(By.Id("selectQrtTo"));
                    lastQrt.SendKeys("1분기" + Keys.Enter);

                    Thread.Sleep(1000);
                    // This button runs the query. The 3-second pause after it gives the results
                    // time to load before printing.
                    var okButton = driver.FindElement(By.Id("trigger163"));
                    okButton.Click();

                    Thread.Sleep(3000);
                    // Invoke moves this block onto the UI thread. It reads tbPartner and the grid
                    // there, and Clipboard.SetText needs an STA thread, which a BackgroundWorker
                    // thread is not.
                    Invoke(new MethodInvoker(delegate
                    {
                        // Folders are laid out as mTargetPathStep1\partner\사업자명별\company and
                        // mTargetPathStep1\partner\항목별\item. The same report is saved once per
                        // company and once per item.
                        var savePath = mTargetPathStep1 + "\\" + tbPartner.Text.ToString().Trim();
                        if (!Directory.Exists(savePath)) Directory.CreateDirectory(savePath);

                        var savePath1 = savePath + "\\사업자명별";
                        if (!Directory.Exists(savePath1)) Directory.CreateDirectory(savePath1);

                        var savePath2 = savePath + "\\항목별";
                        if (!Directory.Exists(savePath2)) Directory.CreateDirectory(savePath2);

                        var folderName1 = "04_신용카드판매(결제)대행매출자료조회";
                        var savePath3 = savePath2 + "\\" + folderName1;
                        if (!Directory.Exists(savePath3)) Directory.CreateDirectory(savePath3);

                        // Spaces in the company name become underscores before
                        // SAUtil.ReplaceFileName is applied. For example, "A B" is passed on as
                        // "A_B".
                        var folderName2 = SAUtil.ReplaceFileName(dataGridView1.Rows[currentIndex]
                            .Cells[mCompanyNameIndex].Value.ToString().Replace(" ", "_"));
                        var savePath4 = savePath1 + "\\" + folderName2;
                        if (!Directory.Exists(savePath4)) Directory.CreateDirectory(savePath4);

                        // The first path lies in the company folder and holds only the item name
                        // and quarter. The second lies in the item folder and is prefixed with the
                        // company name, so that files from different companies do not collide
                        // there.
                        mTargetFilePath01 = savePath4 + "\\" + folderName1 + "_1분기.pdf";
                        mTargetFilePath02 = savePath3 + "\\" + folderName2 + "_" + folderName1 + "_1분기.pdf";

                        Thread.Sleep(1000);
                        // File name Clipboard
                        Clipboard.SetText(mTargetFilePath01);

                        // 파일이 이미 있다면 내용삭제
                        Thread.Sleep(1000);
                        // In this branch existing files with the same names are deleted, so a
                        // rerun overwrites the earlier quarter PDFs rather than adding numbered
                        // copies.
                        if (File.Exists(mTargetFilePath01)) File.Delete(mTargetFilePath01);

                        Thread.Sleep(1000);
                        if (File.Exists(mTargetFilePath02)) File.Delete(mTargetFilePath02);
                    }));

                    // PrintRoutine2 is reached only after both path fields and the clipboard have
                    // been set for this quarter. The label passed in differs per call.
                    PrintRoutine2("4. 신용카드/판매(결제) 대행매출자료조회");

                    //Print Routine 이후 새로운 PDF 파일 설정하고 다시하기
                    Thread.Sleep(1000);
                    // The element references found for the 1분기 query are reused here. This relies
                    // on the page keeping those same elements after printing.
                    firstQrt.SendKeys("2분기" + Keys.Enter);

                    Thread.Sleep(1000);
                    lastQrt.SendKeys("2분기" + Keys.Enter);

                    Thread.Sleep(1000);
                    okButton.Click();

                    Thread.Sleep(3000);
                    // The folder set-up is repeated for the 2분기 file. Only the quarter suffix in
                    // both paths changes.
                    Invoke(new MethodInvoker(delegate
                    {
                        var savePath = mTargetPathStep1 + "\\" + tbPartner.Text.ToString()
                            .Trim();
                        if (!Directory.Exists(savePath)) Directory.CreateDirectory(savePath);

                        var savePath1 = savePath + "\\사업자명별";
                        if (!Directory.Exists(savePath1)) Directory.CreateDirectory(savePath1);

                        var savePath2 = savePath + "\\항목별";
                        if (!Directory.Exists(savePath2)) Directory.CreateDirectory(savePath2);

                        var folderName1 = "04_신용카드판매(결제)대행매출자료조회";
                        var savePath3 = savePath2 + "\\" + folderName1;
                        if (!Directory.Exists(savePath3)) Directory.CreateDirectory(savePath3);

                        var folderName2 = SAUtil.ReplaceFileName(dataGridView1.Rows[currentIndex]
                            .Cells[mCompanyNameIndex].Value.ToString().Replace(" ", "_"));
                        var savePath4 = savePath1 + "\\" + folderName2;
                        if (!Directory.Exists(savePath4)) Directory.CreateDirectory(savePath4);

                        mTargetFilePath01 = savePath4 + "\\" + folderName1 + "_2분기.pdf";
                        mTargetFilePath02 = savePath3 + "\\" + folderName2 + "_" + folderName1 + "_2분기.pdf";

                        Thread.Sleep(1000);
                        // File name Clipboard
                        Clipboard.SetText(mTargetFilePath01);

                        // 파일이 이미 있다면 내용삭제
                        Thread.Sleep(1000);
                        if (File.Exists(mTargetFilePath01)) File.Delete(mTargetFilePath01);

                        Thread.Sleep(1000);
                        if (File.Exists(mTargetFilePath02)) File.Delete(mTargetFilePath02);
                    }));

                    // The second print uses a label ending in " 2", which tells it apart from the
                    // 1분기 call.
                    PrintRoutine2("4. 신용카드/판매(결제) 대행매출자료조회 2");

                    Thread.Sleep(1000);
                }
                else if (mCurrentMonth == 10)
                {
                    // In month 10 only 3분기 is queried, and the elements are looked up fresh rather
                    // than kept in variables.
                    driver.FindElement(By.Id("selectQrtFrom")).SendKeys("3분기" + Keys.Enter);
                    Thread.Sleep(1000);
                    driver.FindElement(By.Id("selectQrtTo")).SendKeys("3분기" + Keys.Enter);

                    Thread.Sleep(1000);
                    driver.FindElement(By.Id("trigger163")).Click();

                    Thread.Sleep(3000);
                    Invoke(new MethodInvoker(delegate
                    {
                        var savePath = mTargetPathStep1 + "\\" + tbPartner.Text.ToString().Trim();
                        if (!Directory.Exists(savePath)) Directory.CreateDirectory(savePath);

                        var savePath1 = savePath + "\\사업자명별";
                        if (!Directory.Exists(savePath1)) Directory.CreateDirectory(savePath1);

                        var savePath2 = savePath + "\\항목별";
                        if (!Directory.Exists(savePath2)) Directory.CreateDirectory(savePath2);

                        var folderName1 = "04_신용카드판매(결제)대행매출자료조회";
                        var savePath3 = savePath2 + "\\" + folderName1;
                        if (!Directory.Exists(savePath3)) Directory.CreateDirectory(savePath3);

                        var folderName2 = SAUtil.ReplaceFileName(dataGridView1.Rows[currentIndex]
                            .Cells[mCompanyNameIndex].Value.ToString().Replace(" ", "_"));
                        var savePath4 = savePath1 + "\\" + folderName2;
                        if (!Directory.Exists(savePath4)) Directory.CreateDirectory(savePath4);

                        mTargetFilePath01 = savePath4 + "\\" + folderName1 + "_3분기.pdf";
                        mTargetFilePath02 = savePath3 + "\\" + folderName2 + "_" + folderName1 + "_3분기.pdf";

                        // Unlike the month-7 branch, an existing file is kept. The path is
                        // replaced by the name SAUtil.NextAvailableFilename returns, and the check
                        // is made separately for each of the two paths.
                        Thread.Sleep(1000);
                        // 파일이 이미 있다면 다음 파일명 사용
                        if (File.Exists(mTargetFilePath01))
                            mTargetFilePath01 = SAUtil.NextAvailableFilename(mTargetFilePath01);

                        if (File.Exists(mTargetFilePath02))
                            mTargetFilePath02 = SAUtil.NextAvailableFilename(mTargetFilePath02);

                        // The clipboard is set last so that it holds the possibly renamed first
                        // path when PrintRoutine2 runs.
                        Thread.Sleep(1500);
                        // File name Clipboard
                        Clipboard.SetText(mTargetFilePath01);
                    }));
                    Thread.Sleep(1000);
                    PrintRoutine2("4. 신용카드/판매(결제) 대행매출자료조회 3");

                    Thread.Sleep(1000);
                }
            }
            catch (Exception exception)
            {
                // The message box is shown from the worker thread and blocks it until dismissed.
                // Only after that does RunWorkerCompleted fire.
                MessageBox.Show(exception.ToString());
            }
        }

        /// <summary>
        /// Runs on the UI thread once bwOption04 finishes. It starts exactly one next worker, or
        /// ends the run. Options 05 to 10 run for the same company, while options 01 to 03 and
        /// auto-run first advance currentIndex to the next row.
        /// </summary>
        private void bwOption04_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A cancelled run closes the browser window and starts nothing further.
            if (e.Cancelled)
            {
                driver.Close();
                return;
            }

            if (cbOption05.Checked)
            {
                // The refresh returns the driver to the top-level page. The menu link then has to
                // be found inside txppIframe, so the driver switches into that frame before
                // clicking.
                driver.Navigate().Refresh();
                Thread.Sleep(1000);

                lbStatus01.Text = "05 현금영수증 매출총액 조회";
                driver.SwitchTo().Frame("txppIframe");
                Thread.Sleep(500);
                driver.FindElement(By.Id("sub_a_0602070000")).Click();

                // The menu click must come before the worker starts, because the worker expects
                // the new screen's company-number boxes to be present.
                bwOption05.RunWorkerAsync();
                return;
            }

            //다음 대상
            if (cbOption06.Checked)
            {
                driver.Navigate().Refresh();
                Thread.Sleep(1000);

                lbStatus01.Text = "06 수출실적명세서 조회";
                driver.SwitchTo().Frame("txppIframe");
                Thread.Sleep(500);
                driver.FindElement(By.Id("sub_a_0602130000")).Click();

                bwOption06.RunWorkerAsync();
                return;
            }

            //다음 대상
            if (cbOption07.Checked)
            {
                driver.Navigate().Refresh();
                Thread.Sleep(1000);

                lbStatus01.Text = "07 내국신용장·구매확인서 전자발급명세서 조회";
                driver.SwitchTo().Frame("txppIframe");
                Thread.Sleep(500);
                driver.FindElement(By.Id("sub_a_0602170000")).Click();

                bwOption07.RunWorkerAsync();
                return;
            }

            //다음 대상
            if (cbOption08.Checked)
            {
                driver.Navigate().Refresh();
                Thread.Sleep(1000);

                lbStatus01.Text = "08 부가가치세 신고자료 통합조회 서비스";
                driver.SwitchTo().Frame("txppIframe");
                Thread.Sleep(500);
                driver.FindElement(By.Id("sub_a_0602190000")).Click();

                bwOption08.RunWorkerAsync();
                return;
            }

            //다음 대상
            if (cbOption09.Checked)
            {
                driver.Navigate().Refresh();
                Thread.Sleep(1000);

                lbStatus01.Text = "09 전자(세금)계산서 합계표조회";
                driver.SwitchTo().Frame("txppIframe");
                Thread.Sleep(500);
                driver.FindElement(By.Id("sub_a_0602050000")).Click();

                bwOption09.RunWorkerAsync();
                return;
            }

            //다음 대상
            if (cbOption10.Checked)
            {
                driver.Navigate().Refresh();
                Thread.Sleep(1000);

                lbStatus01.Text = "10 부가세 신고용 합계표조회";
                driver.SwitchTo().Frame("txppIframe");
                Thread.Sleep(1000);
                driver.FindElement(By.Id("sub_a_0602120000")).Click();

                bwOption10.RunWorkerAsync();
                return;
            }

            // 이전 대상
            if (cbOption01.Checked)
            {
                // Reaching option 01 here means every later step for this company is unchecked, so
                // processing wraps to the next row. When the index equals the row count, there are
                // no rows left. The run stops with only the company label set, and the browser is
                // left open.
                currentIndex++;
                if (currentIndex == dataGridView1.Rows.Count)
                {
                    lbCurrentCompany.Text = "출력종료";
                    return;
                }

                // Cells 1 and 2 of the new row are shown next to its index, for example "3 <cell1>
                // <cell2>". The row is also selected in the grid.
                lbCurrentCompany.Text = currentIndex + " " + dataGridView1.Rows[currentIndex].Cells[1]
                                            .Value.ToString() + " " + dataGridView1.Rows[currentIndex]
                                            .Cells[2].Value.ToString();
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

            //이전 대상
            if (cbOption02.Checked)
            {
                // This is the same advance-and-check as option 01, taken only when 01 is unchecked
                // and 02 is the earliest checked step.
                currentIndex++;
                if (currentIndex == dataGridView1.Rows.Count)
                {
                    lbCurrentCompany.Text = "출력종료";
                    return;
                }

                lbCurrentCompany.Text = currentIndex + " " + dataGridView1.Rows[currentIndex].Cells[1]
                                            .Value.ToString() + " " + dataGridView1.Rows[currentIndex]
                                            .Cells[2].Value.ToString();
                dataGridView1.Rows[currentIndex].Selected = true;

                driver.Navigate().Refresh();
                Thread.Sleep(1000);

                lbStatus01.Text = "02 부가가치세 예정고지(부과) 세액조회";
                driver.SwitchTo().Frame("txppIframe");
                Thread.Sleep(500);
                driver.FindElement(By.Id("sub_a_0602010000")).Click();

                bwOption02.RunWorkerAsync();
                return;
            }

            //이전 대상
            if (cbOption03.Checked)
            {
                // Taken when 03 is the earliest checked step. It advances to the next row in the
                // same way.
                currentIndex++;
                if (currentIndex == dataGridView1.Rows.Count)
                {
                    lbCurrentCompany.Text = "출력종료";
                    return;
                }

                lbCurrentCompany.Text = currentIndex + " " + dataGridView1.Rows[currentIndex].Cells[1]
                                            .Value.ToString() + " " + dataGridView1.Rows[currentIndex]
                                            .Cells[2].Value.ToString();
                dataGridView1.Rows[currentIndex].Selected = true;

                driver.Navigate().Refresh();
                Thread.Sleep(1000);

                lbStatus01.Text = "03 부가가치세 신고도움 서비스";
                driver.SwitchTo().Frame("txppIframe");
                Thread.Sleep(500);
                driver.FindElement(By.Id("sub_a_0602020000")).Click();

                bwOption03.RunWorkerAsync();
                return;
            }

            //다음 대상
            if (chkAutoRun.Checked)
            {
                // When no other option is checked, auto-run repeats option 04 on the next row.
                // There is no refresh or menu click, so the browser stays on the current screen,
                // and only the company-number boxes are retyped.
                currentIndex++;
                if (currentIndex == dataGridView1.Rows.Count)
                {
                    lbCurrentCompany.Text = "출력종료";
                    return;
                }

                lbCurrentCompany.Text = currentIndex + " " + dataGridView1.Rows[currentIndex].Cells[1]
                                            .Value.ToString() + " " + dataGridView1.Rows[currentIndex]
                                            .Cells[2].Value.ToString();
                dataGridView1.Rows[currentIndex].Selected = true;

                bwOption04.RunWorkerAsync();
                return;
            }

            // Reached when nothing else is checked and auto-run is off. All three labels are set
            // to "출력종료" and the browser window is closed.
            lbStatus01.Text = "출력종료";
            lbStatus02.Text = "출력종료";
            lbCurrentCompany.Text = "출력종료";
            driver.Close();
        }

        /// <summary>
        /// Has the same structure as bwOption04_DoWork but makes a single PDF. The quarter comes
        /// from comboBox1 rather than from the current month, so this step runs in any month.
        /// </summary>
        private void bwOption05_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Thread.Sleep(1000);

                var mTempCompanyNo = dataGridView1.Rows[currentIndex].Cells[mCompanyNoIndex].Value.ToString()
                    .Replace("-", "");
                var companyNo1 = driver.FindElement(By.Id("bsnoPart1"));
                companyNo1.Clear();
                companyNo1.SendKeys(mTempCompanyNo.Substring(0, 3));

                var companyNo2 = driver.FindElement(By.Id("bsnoPart2"));
                companyNo2.Clear();
                companyNo2.SendKeys(mTempCompanyNo.Substring(3, 2));

                var companyNo3 = driver.FindElement(By.Id("bsnoPart3"));
                companyNo3.Clear();
                companyNo3.SendKeys(mTempCompanyNo.Substring(5, 5));

                Thread.Sleep(1000);

                // comboBox1.SelectedItem is read on the UI thread through Invoke, and the dropdown
                // is typed from there too. If no item is selected, the ToString call throws and
                // the outer catch shows the error.
                comboBox1.Invoke(new MethodInvoker(delegate
                {
                    driver.FindElement(By.Id("selectQrt")).SendKeys(comboBox1.SelectedItem.ToString() + Keys.Enter);
                }));
                Thread.Sleep(1000);
                // This query button is pressed after the quarter is set. The 3-second pause that
                // follows lets the results load before the paths are prepared and printing starts.
                driver.FindElement(By.Id("trigger1")).Click();


                Thread.Sleep(3000);
                Invoke(new MethodInvoker(delegate
                {
                    var savePath = mTargetPathStep1 + "\\" + tbPartner.Text.ToString().Trim();
                    if (!Directory.Exists(savePath)) Directory.CreateDirectory(savePath);

                    var savePath1 = savePath + "\\사업자명별";
                    if (!Directory.Exists(savePath1)) Directory.CreateDirectory(savePath1);

                    var savePath2 = savePath + "\\항목별";
                    if (!Directory.Exists(savePath2)) Directory.CreateDirectory(savePath2);

                    // The item folder name here has no underscore after the step number, unlike
                    // the 04 folder name.
                    var folderName1 = "05현금영수증매출총액조회";
                    var savePath3 = savePath2 + "\\" + folderName1;
                    if (!Directory.Exists(savePath3)) Directory.CreateDirectory(savePath3);


                    var folderName2 = SAUtil.ReplaceFileName(dataGridView1.Rows[currentIndex]
                        .Cells[mCompanyNameIndex].Value.ToString().Replace(" ", "_"));
                    var savePath4 = savePath1 + "\\" + folderName2;
                    if (!Directory.Exists(savePath4)) Directory.CreateDirectory(savePath4);

                    // Neither file name carries a quarter suffix. The same names are reused on
                    // every run, and NextAvailableFilename is what keeps earlier files from being
                    // overwritten.
                    mTargetFilePath01 = savePath4 + "\\" + folderName1 + ".pdf";
                    mTargetFilePath02 = savePath3 + "\\" + folderName2 + "_" + folderName1 + ".pdf";

                    Thread.Sleep(1000);
                    // 파일이 이미 있다면 다음 파일명 사용
                    if (File.Exists(mTargetFilePath01))
                        mTargetFilePath01 = SAUtil.NextAvailableFilename(mTargetFilePath01);

                    if (File.Exists(mTargetFilePath02))
                        mTargetFilePath02 = SAUtil.NextAvailableFilename(mTargetFilePath02);

                    // The clipboard is filled with the final first path only after any renaming,
                    // just before PrintRoutine2 runs.
                    Thread.Sleep(1500);
                    // File name Clipboard
                    Clipboard.SetText(mTargetFilePath01);
                }));
                Thread.Sleep(1000);
                // Only one print call is made for option 05, which uses a single quarter from the
                // combo box.
                PrintRoutine2("5.현금영수증 매출총액 조회");
                Thread.Sleep(1000);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString());
            }
        }

        /// <summary>
        /// This follows the same chaining rules as the option-04 handler, but the forward search
        /// starts at option 06. An option-04 branch is added among the earlier steps that move on
        /// to the next row.
        /// </summary>
        private void bwOption05_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                driver.Close();
                return;
            }

            //다음 대상
            if (cbOption06.Checked)
            {
                // Here the wait after switching into txppIframe is 1000 ms, where the option-04
                // handler waits 500 ms for this same step.
                driver.Navigate().Refresh();
                Thread.Sleep(1000);

                lbStatus01.Text = "06 수출실적명세서 조회";
                driver.SwitchTo().Frame("txppIframe");
                Thread.Sleep(1000);
                driver.FindElement(By.Id("sub_a_0602130000")).Click();

                bwOption06.RunWorkerAsync();
                return;
            }

            //다음 대상
            if (cbOption07.Checked)
            {
                driver.Navigate().Refresh();
                Thread.Sleep(1000);

                lbStatus01.Text = "07 내국신용장·구매확인서 전자발급명세서 조회";
                driver.SwitchTo().Frame("txppIframe");
                Thread.Sleep(1000);
                driver.FindElement(By.Id("sub_a_0602170000")).Click();

                bwOption07.RunWorkerAsync();
                return;
            }

            //다음 대상
            if (cbOption08.Checked)
            {
                driver.Navigate().Refresh();
                Thread.Sleep(1000);

                lbStatus01.Text = "08 부가가치세 신고자료 통합조회 서비스";
                driver.SwitchTo().Frame("txppIframe");
                Thread.Sleep(500);
                driver.FindElement(By.Id("sub_a_0602190000")).Click();

                bwOption08.RunWorkerAsync();
                return;
            }

            //다음 대상
            if (cbOption09.Checked)
            {
                driver.Navigate().Refresh();
                Thread.Sleep(1000);

                lbStatus01.Text = "09 전자(세금)계산서 합계표조회";
                driver.SwitchTo().Frame("txppIframe");
                Thread.Sleep(500);
                driver.FindElement(By.Id("sub_a_0602050000")).Click();

                bwOption09.RunWorkerAsync();
                return;
            }

            //다음 대상
            if (cbOption10.Checked)
            {
                driver.Navigate().Refresh();
                Thread.Sleep(1000);

                lbStatus01.Text = "10 부가세 신고용 합계표조회";
                driver.SwitchTo().Frame("txppIframe");
                Thread.Sleep(1000);
                driver.FindElement(By.Id("sub_a_0602120000")).Click();

                bwOption10.RunWorkerAsync();
                return;
            }

            // 이전 대상
            if (cbOption01.Checked)
            {
                // Reaching option 01 means options 06 to 10 are all unchecked, so the run wraps to
                // the next company row. If that row would be past the end, it stops with only the
                // company label set.
                currentIndex++;
                if (currentIndex == dataGridView1.Rows.Count)
                {
                    lbCurrentCompany.Text = "출력종료";
                    return;
                }

                lbCurrentCompany.Text = currentIndex + " " + dataGridView1.Rows[currentIndex].Cells[1]
                                            .Value.ToString() + " " + dataGridView1.Rows[currentIndex]
                                            .Cells[2].Value.ToString();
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

            //이전 대상
            if (cbOption02.Checked)
            {
                currentIndex++;
                if (currentIndex == dataGridView1.Rows.Count)
                {
                    lbCurrentCompany.Text = "출력종료";
                    return;
                }

                lbCurrentCompany.Text = currentIndex + " " + dataGridView1.Rows[currentIndex].Cells[1]
                                            .Value.ToString() + " " + dataGridView1.Rows[currentIndex]
                                            .Cells[2].Value.ToString();
                dataGridView1.Rows[currentIndex].Selected = true;

                driver.Navigate().Refresh();
                Thread.Sleep(1000);

                lbStatus01.Text = "02 부가가치세 예정고지(부과) 세액조회";
                driver.SwitchTo().Frame("txppIframe");
                Thread.Sleep(500);
                driver.FindElement(By.Id("sub_a_0602010000")).Click();

                bwOption02.RunWorkerAsync();
                return;
            }

            //이전 대상
            if (cbOption03.Checked)
            {
                currentIndex++;
                if (currentIndex == dataGridView1.Rows.Count)
                {
                    lbCurrentCompany.Text = "출력종료";
                    return;
                }

                lbCurrentCompany.Text = currentIndex + " " + dataGridView1.Rows[currentIndex].Cells[1]
                                            .Value.ToString() + " " + dataGridView1.Rows[currentIndex]
                                            .Cells[2].Value.ToString();
                dataGridView1.Rows[currentIndex].Selected = true;

                driver.Navigate().Refresh();
                Thread.Sleep(1000);

                lbStatus01.Text = "03 부가가치세 신고도움 서비스";
                driver.SwitchTo().Frame("txppIframe");
                Thread.Sleep(500);
                driver.FindElement(By.Id("sub_a_0602020000")).Click();

                bwOption03.RunWorkerAsync();
                return;
            }

            // 이전 대상
            if (cbOption04.Checked)
            {
                // When 04 is the earliest checked step, the next row starts with option 04. That
                // run then chains into 05 again through bwOption04_RunWorkerCompleted if 05 is
                // still checked.
                currentIndex++;
                if (currentIndex == dataGridView1.Rows.Count)
                {
                    lbCurrentCompany.Text = "출력종료";
                    return;
                }

                lbCurrentCompany.Text = currentIndex + " " + dataGridView1.Rows[currentIndex].Cells[1]
                                            .Value.ToString() + " " + dataGridView1.Rows[currentIndex]
                                            .Cells[2].Value.ToString();
                dataGridView1.Rows[currentIndex].Selected = true;

                driver.Navigate().Refresh();
                Thread.Sleep(1000);

                lbStatus01.Text = "04 신용카드/판매(결제)대행매출자료조회";
                driver.SwitchTo().Frame("txppIframe");
                Thread.Sleep(500);
                driver.FindElement(By.Id("sub_a_0602060000")).Click();

                bwOption04.RunWorkerAsync();
                return;
            }

            //다음 대상
            if (chkAutoRun.Checked)
            {
                // Auto-run with no other option repeats option 05 on the next row, staying on the
                // current screen without a refresh or menu click.
                currentIndex++;
                if (currentIndex == dataGridView1.Rows.Count)
                {
                    lbCurrentCompany.Text = "출력종료";
                    return;
                }

                lbCurrentCompany.Text = currentIndex + " " + dataGridView1.Rows[currentIndex].Cells[1]
                                            .Value.ToString() + " " + dataGridView1.Rows[currentIndex]
                                            .Cells[2].Value.ToString();
                dataGridView1.Rows[currentIndex].Selected = true;

                bwOption05.RunWorkerAsync();
                return;
            }

            // This is the final stop when no step and no auto-run applies. The labels are set to
            // "출력종료" and the browser window is closed.
            lbStatus01.Text = "출력종료";
            lbStatus02.Text = "출력종료";
            lbCurrentCompany.Text = "출력종료";
            driver.Close();
        }
    }
}
