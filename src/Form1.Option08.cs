/*
 * Automates one lookup-and-print step in a Selenium-driven Edge session for the business in row
 * currentIndex of dataGridView1, then chains to the next step. bwOption08_DoWork runs on a
 * BackgroundWorker thread. It picks a page mode, types the row's business number, and triggers the
 * search. On the UI thread it then builds the output folders and two PDF paths in
 * mTargetFilePath01 and mTargetFilePath02, copies the first path to the clipboard, and calls
 * PrintRoutine2. bwOption08_RunWorkerCompleted then starts the next checked option for the same
 * business (09, 10), moves to the next business (01–07, or 08 again under chkAutoRun), or ends the
 * run. The driver, currentIndex and the target-path fields are shared with the other option
 * handlers.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using OpenQA.Selenium;
using OpenQA.Selenium.Edge;
using SALibrary;

namespace HomeTaxMaster
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Any exception is caught and only shown in a message box, so DoWork ends normally and the
        /// completed handler still continues the chain with the next step or business.
        /// </summary>
        private void bwOption08_DoWork(object sender, DoWorkEventArgs e) // 08 부가세 신고 도움 서비스(부가율 조회)
        {
            try
            {
                // Fixed sleeps stand in for explicit waits throughout. Each pause gives the page
                // time to render before the next FindElement, which would otherwise throw if the
                // element is not there yet.
                System.Threading.Thread.Sleep(1000);

                // radioButton81 on the form chooses which of the two page radio buttons is clicked
                // before searching.
                if (radioButton81.Checked)
                {
                    //도움
                    driver.FindElement(By.Id("radioHelp")).Click();
                }
                else
                {
                    // 비교
                    driver.FindElement(By.Id("radioCompare")).Click();
                }

                System.Threading.Thread.Sleep(1000);

                // Dashes are stripped before typing, so a grid value such as 123-45-67890 is
                // entered as 1234567890. A null cell value would throw here and land in the catch.
                string mCompanyNo = dataGridView1.Rows[currentIndex].Cells[mCompanyNoIndex].Value.ToString().Replace("-", "");
                var txtCompanyNo = driver.FindElement(By.Id("inputBsno"));
                // Clear runs first so text left over from a previous business is not appended to.
                txtCompanyNo.Clear();
                txtCompanyNo.SendKeys(mCompanyNo);

                System.Threading.Thread.Sleep(1000);

                driver.FindElement(By.Id("trigger113")).Click();

                System.Threading.Thread.Sleep(3000);

                // The folder and clipboard work runs through Invoke on the UI thread. Clipboard
                // access needs an STA thread, which a BackgroundWorker thread is not, and
                // tbPartner is a UI control. Invoke blocks until this block finishes, so the paths
                // are set before PrintRoutine2 runs.
                this.Invoke(new MethodInvoker(() =>
                {
                    string mPartner = tbPartner.Text.ToString().Trim();

                    // 폴더 생성
                    string strFolder01 = mTargetPathStep1 + "\\" + mPartner;
                    if (Directory.Exists(strFolder01) == false)
                    {
                        Directory.CreateDirectory(strFolder01);
                    }

                    string strFolder02 = strFolder01 + "\\사업자명별";
                    if (Directory.Exists(strFolder02) == false)
                    {
                        Directory.CreateDirectory(strFolder02);
                    }

                    string strFolder03 = strFolder01 + "\\항목별";
                    if (Directory.Exists(strFolder03) == false)
                    {
                        Directory.CreateDirectory(strFolder03);
                    }

                    // One fixed name serves as both the per-item folder name and the PDF file name
                    // suffix.
                    string mFileNameFormat = "08부가가치세신고자료통합조회서비스";
                    string strFolder04 = strFolder03 + "\\" + mFileNameFormat;
                    if (Directory.Exists(strFolder04) == false)
                    {
                        Directory.CreateDirectory(strFolder04);
                    }

                    // Spaces in the company name become underscores, and SAUtil.ReplaceFileName
                    // then further transforms the result before it is used as a folder and file
                    // name.
                    string mCompanyName = dataGridView1.Rows[currentIndex].Cells[mCompanyNameIndex].Value.ToString().Replace(" ", "_");
                    mCompanyName = SAUtil.ReplaceFileName(mCompanyName);

                    string strFolder05 = strFolder02 + "\\" + mCompanyName;
                    if (Directory.Exists(strFolder05) == false)
                    {
                        Directory.CreateDirectory(strFolder05);
                    }

                    // Two copies are addressed: one grouped by business and one grouped by item.
                    // For company "My Co" these become ...\사업자명별\My_Co\08부가가치세신고자료통합조회서비스.pdf and
                    // ...\항목별\08부가가치세신고자료통합조회서비스\My_Co_08부가가치세신고자료통합조회서비스.pdf.
                    mTargetFilePath01 = strFolder05 + "\\" + mFileNameFormat + ".pdf";
                    mTargetFilePath02 = strFolder04 + "\\" + mCompanyName + "_" + mFileNameFormat + ".pdf";

                    System.Threading.Thread.Sleep(1000);

                    // If a file already exists at either path, that path is replaced with the
                    // value SAUtil.NextAvailableFilename returns, so the earlier PDF is not
                    // reused.
                    if (File.Exists(mTargetFilePath01))
                    {
                        mTargetFilePath01 = SAUtil.NextAvailableFilename(mTargetFilePath01);
                    }

                    if (File.Exists(mTargetFilePath02))
                    {
                        mTargetFilePath02 = SAUtil.NextAvailableFilename(mTargetFilePath02);
                    }

                    System.Threading.Thread.Sleep(1500);
                    // Only the first path goes to the clipboard; the second remains in
                    // mTargetFilePath02 for other code to use.
                    Clipboard.SetText(mTargetFilePath01);
                }));

                System.Threading.Thread.Sleep(1000);

                PrintRoutine2("8. 부가가치세 신고자료 통합조회 서비스");

                System.Threading.Thread.Sleep(1000);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

        }

        /// <summary>
        /// Runs when bwOption08 finishes and decides the next step. The checks run in a fixed
        /// order: cancellation, then 09 and 10 for the same business, then the first checked option
        /// among 01–07, then chkAutoRun. If none applies, the run ends.
        /// </summary>
        private void bwOption08_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled == true)
            {
                // On cancellation the browser window is closed and the chain stops.
                driver.Close();
            }
            else if (cbOption09.Checked == true) // 09 전자(세금)계산서 합계표조회                                
            {
                // The refresh returns Selenium to the top-level document, so the frame switch
                // below is needed before the menu element inside txppIframe can be found.
                driver.Navigate().Refresh();
                System.Threading.Thread.Sleep(1000);

                lbStatus01.Text = "09 전자(세금)계산서 합계표조회";

                driver.SwitchTo().Frame("txppIframe");

                System.Threading.Thread.Sleep(500);

                driver.FindElement(By.Id("sub_a_0602050000")).Click();
                // Options 09 and 10 leave currentIndex unchanged, because they continue with the
                // same business that option 08 just handled.
                bwOption09.RunWorkerAsync();
            }
            else if (cbOption10.Checked == true) // 10 부가세 신고용 합계표조회                                
            {
                driver.Navigate().Refresh();
                System.Threading.Thread.Sleep(1000);

                lbStatus01.Text = "10 부가세 신고용 합계표조회";

                driver.SwitchTo().Frame("txppIframe");

                System.Threading.Thread.Sleep(1000);

                driver.FindElement(By.Id("sub_a_0602120000")).Click();
                bwOption10.RunWorkerAsync();
            }
            // 다음 사업자로 넘어가기
            else if (cbOption01.Checked == true) // 01. 사업자 기본사항 조회
            {
                // From here on each branch moves to the next business and restarts the chain at
                // the first checked option. With 5 rows, index 4 becomes 5, which equals
                // Rows.Count, so the run stops without touching a row.
                currentIndex++;

                // 출력 종료
                if (currentIndex == dataGridView1.Rows.Count)
                {
                    lbCurrentCompany.Text = "출력종료";
                    return;
                }

                // The status label shows the new index followed by the values of grid columns 1
                // and 2 for that row.
                lbCurrentCompany.Text = currentIndex + " " + dataGridView1.Rows[currentIndex].Cells[1].Value.ToString() + " " + dataGridView1.Rows[currentIndex].Cells[2].Value.ToString();
                // The new row is selected in the grid to show which business is being processed.
                dataGridView1.Rows[currentIndex].Selected = true;

                driver.Navigate().Refresh();
                System.Threading.Thread.Sleep(1000);

                lbStatus01.Text = "01 사업자 기본사항 조회";

                driver.SwitchTo().Frame("txppIframe");

                System.Threading.Thread.Sleep(1000);

                driver.FindElement(By.Id("sub_a_0601010000")).Click();

                // Each of the branches for 01–07 follows the same pattern: refresh, enter the
                // frame, click that option's menu entry, then start its worker.
                bwOption01.RunWorkerAsync();
            }
            else if (cbOption02.Checked == true) // 02. 부가가치세 예정고지(부과) 세액조회
            {
                currentIndex++;

                // 출력 종료
                if (currentIndex == dataGridView1.Rows.Count)
                {
                    lbCurrentCompany.Text = "출력종료";
                    return;
                }

                lbCurrentCompany.Text = currentIndex + " " + dataGridView1.Rows[currentIndex].Cells[1].Value.ToString() + " " + dataGridView1.Rows[currentIndex].Cells[2].Value.ToString();
                dataGridView1.Rows[currentIndex].Selected = true;

                driver.Navigate().Refresh();
                System.Threading.Thread.Sleep(1000);

                lbStatus01.Text = "02 부가가치세 예정고지(부과) 세액조회";

                driver.SwitchTo().Frame("txppIframe");

                System.Threading.Thread.Sleep(500);

                driver.FindElement(By.Id("sub_a_0602010000")).Click();

                bwOption02.RunWorkerAsync();
            }
            else if (cbOption03.Checked == true) // 03. 부가가치세 신고도움 서비스
            {
                currentIndex++;

                // 출력 종료
                if (currentIndex == dataGridView1.Rows.Count)
                {
                    lbCurrentCompany.Text = "출력종료";
                    return;
                }

                lbCurrentCompany.Text = currentIndex + " " + dataGridView1.Rows[currentIndex].Cells[1].Value.ToString() + " " + dataGridView1.Rows[currentIndex].Cells[2].Value.ToString();
                dataGridView1.Rows[currentIndex].Selected = true;

                driver.Navigate().Refresh();
                System.Threading.Thread.Sleep(1000);

                lbStatus01.Text = "03 부가가치세 신고도움 서비스";

                driver.SwitchTo().Frame("txppIframe");

                System.Threading.Thread.Sleep(500);

                driver.FindElement(By.Id("sub_a_0602020000")).Click();

                bwOption03.RunWorkerAsync();
            }
            else if (cbOption04.Checked == true) // 04. 신용카드/판매(결제)대행매출자료조회
            {
                currentIndex++;

                // 출력 종료
                if (currentIndex == dataGridView1.Rows.Count)
                {
                    lbCurrentCompany.Text = "출력종료";
                    return;
                }

                lbCurrentCompany.Text = currentIndex + " " + dataGridView1.Rows[currentIndex].Cells[1].Value.ToString() + " " + dataGridView1.Rows[currentIndex].Cells[2].Value.ToString();
                dataGridView1.Rows[currentIndex].Selected = true;

                driver.Navigate().Refresh();
                System.Threading.Thread.Sleep(1000);

                lbStatus01.Text = "04 신용카드/판매(결제)대행매출자료조회";

                driver.SwitchTo().Frame("txppIframe");

                System.Threading.Thread.Sleep(500);

                driver.FindElement(By.Id("sub_a_0602060000")).Click();

                bwOption04.RunWorkerAsync();
            }
            else if (cbOption05.Checked == true) // 05. 현금영수증 매출총액 조회
            {
                currentIndex++;

                // 출력 종료
                if (currentIndex == dataGridView1.Rows.Count)
                {
                    lbCurrentCompany.Text = "출력종료";
                    return;
                }

                lbCurrentCompany.Text = currentIndex + " " + dataGridView1.Rows[currentIndex].Cells[1].Value.ToString() + " " + dataGridView1.Rows[currentIndex].Cells[2].Value.ToString();
                dataGridView1.Rows[currentIndex].Selected = true;

                driver.Navigate().Refresh();
                System.Threading.Thread.Sleep(1000);

                lbStatus01.Text = "05 현금영수증 매출총액 조회";

                driver.SwitchTo().Frame("txppIframe");

                System.Threading.Thread.Sleep(500);

                driver.FindElement(By.Id("sub_a_0602070000")).Click();

                bwOption05.RunWorkerAsync();
            }
            else if (cbOption06.Checked == true) // 06 수출실적명세서 조회
            {
                currentIndex++;

                // 출력 종료
                if (currentIndex == dataGridView1.Rows.Count)
                {
                    lbCurrentCompany.Text = "출력종료";
                    return;
                }

                lbCurrentCompany.Text = currentIndex + " " + dataGridView1.Rows[currentIndex].Cells[1].Value.ToString() + " " + dataGridView1.Rows[currentIndex].Cells[2].Value.ToString();
                dataGridView1.Rows[currentIndex].Selected = true;

                driver.Navigate().Refresh();
                System.Threading.Thread.Sleep(1000);

                lbStatus01.Text = "06 수출실적명세서 조회";

                driver.SwitchTo().Frame("txppIframe");

                System.Threading.Thread.Sleep(1000);

                driver.FindElement(By.Id("sub_a_0602130000")).Click();

                bwOption06.RunWorkerAsync();
            }
            else if (cbOption07.Checked == true) // 07 내국신용장·구매확인서 전자발급명세서 조회
            {
                currentIndex++;

                // 출력 종료
                if (currentIndex == dataGridView1.Rows.Count)
                {
                    lbCurrentCompany.Text = "출력종료";
                    return;
                }

                lbCurrentCompany.Text = currentIndex + " " + dataGridView1.Rows[currentIndex].Cells[1].Value.ToString() + " " + dataGridView1.Rows[currentIndex].Cells[2].Value.ToString();
                dataGridView1.Rows[currentIndex].Selected = true;

                driver.Navigate().Refresh();
                System.Threading.Thread.Sleep(1000);

                lbStatus01.Text = "07 내국신용장·구매확인서 전자발급명세서 조회";

                driver.SwitchTo().Frame("txppIframe");

                System.Threading.Thread.Sleep(1000);

                driver.FindElement(By.Id("sub_a_0602170000")).Click();

                bwOption07.RunWorkerAsync();
            }
            else if (chkAutoRun.Checked == true) // 전체 수행 체크시 08 부가세 신고 도움 서비스(부가율 조회)
            {
                currentIndex++;

                // 출력 종료
                if (currentIndex == dataGridView1.Rows.Count)
                {
                    lbCurrentCompany.Text = "출력종료";
                    return;
                }

                lbCurrentCompany.Text = currentIndex + " " + dataGridView1.Rows[currentIndex].Cells[1].Value.ToString() + " " + dataGridView1.Rows[currentIndex].Cells[2].Value.ToString();
                dataGridView1.Rows[currentIndex].Selected = true;

                // The same worker is started again from inside its own completion handler.
                bwOption08.RunWorkerAsync();
            }
            else
            {
                // With no further option selected, all three status labels show the end marker,
                // and the browser window is closed.
                lbStatus01.Text = "출력종료";
                lbStatus02.Text = "출력종료";
                lbCurrentCompany.Text = "출력종료";

                driver.Close();
                return;
            }


        }
    }
}
