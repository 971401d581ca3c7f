/*
 * Runs when the option 09 background worker finishes, and decides what the browser automation does
 * next. An error or a cancellation ends the run. Otherwise the first checked option in a fixed
 * order wins. Option 10 continues with the same company. Options 01 to 08 and auto-run move to the
 * next row of dataGridView1 and start their worker, so a run for one company leads into the run
 * for the next. The shared currentIndex and the Selenium driver carry the state from one worker to
 * the next, and the chain stops once currentIndex reaches the row count.
 */
using System;
using System.Windows.Forms;
using Newtonsoft.Json;
using OpenQA.Selenium;
using Newtonsoft.Json.Linq;
using OpenQA.Selenium.Edge;
using System.Threading;
using OpenQA.Selenium.Support.UI;
using System.Linq;
using OpenQA.Selenium.Interactions;

namespace HomeTaxMaster
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// The branch order sets the priority when several boxes are checked. For example, with
        /// cbOption10 and cbOption01 both checked, option 10 runs for the current company, and
        /// option 01 is not reached here.
        /// </summary>
        private void bwOption09_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // A worker exception stops the chain. btnPrint is enabled again so a new run can
            // start, and button2 is disabled.
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.ToString());
                this.btnPrint.Enabled = true;
                this.button2.Enabled = false;
                return;
            }

            // On cancellation the browser window is closed and no further worker is started.
            if (e.Cancelled == true)
            {
                driver.Close();
                return;
            }

            // Option 10 does not advance currentIndex, so it runs for the same company option 09
            // just handled.
            if (cbOption10.Checked)
            {
                // After Refresh, Selenium works on the top-level document again, so the txppIframe
                // frame is selected anew before the menu element is searched. Without the frame
                // switch, FindElement would look outside the frame. The fixed pauses give the page
                // time to load, and they run on the thread that handles this completion event.
                driver.Navigate().Refresh();
                Thread.Sleep(1000);
                lbStatus01.Text = "10 부가세 신고용 합계표조회";
                driver.SwitchTo().Frame("txppIframe");
                Thread.Sleep(1000);
                // The menu entry is clicked before the worker starts, so the worker begins on the
                // page this click opens.
                driver.FindElement(By.Id("sub_a_0602120000")).Click();
                bwOption10.RunWorkerAsync();
                return;
            }
            else if (cbOption01.Checked)
            {
                // Moving to the next company restarts the chain at option 01. currentIndex is
                // advanced before the bounds check.
                currentIndex++;
                // With 5 rows and currentIndex at 4, the increment gives 5, which equals
                // Rows.Count. The end text is shown and nothing more runs.
                if (currentIndex == dataGridView1.Rows.Count)
                {
                    lbCurrentCompany.Text = "출력종료";
                    return;
                }                
                // The label shows the row index followed by the values of cells 1 and 2. The row
                // is then selected in the grid so the user can see which company is being
                // processed.
                lbCurrentCompany.Text = string.Format("{0} {1} {2}", currentIndex, dataGridView1.Rows[currentIndex].Cells[1].Value.ToString(), dataGridView1.Rows[currentIndex].Cells[2].Value.ToString());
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
            else if (cbOption02.Checked)
            {
                // Same step as the option 01 branch, but it starts option 02's worker on its own
                // menu element. It waits 500 ms after the frame switch instead of 1000 ms.
                currentIndex++;
                if (currentIndex == dataGridView1.Rows.Count)
                {
                    lbCurrentCompany.Text = "출력종료";
                    return;
                }
                lbCurrentCompany.Text = string.Format("{0} {1} {2}", currentIndex, dataGridView1.Rows[currentIndex].Cells[1].Value.ToString(), dataGridView1.Rows[currentIndex].Cells[2].Value.ToString());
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
            else if (cbOption03.Checked)
            {
                currentIndex++;
                if (currentIndex == dataGridView1.Rows.Count)
                {
                    lbCurrentCompany.Text = "출력종료";
                    return;
                }
                lbCurrentCompany.Text = string.Format("{0} {1} {2}", currentIndex, dataGridView1.Rows[currentIndex].Cells[1].Value.ToString(), dataGridView1.Rows[currentIndex].Cells[2].Value.ToString());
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
            else if (cbOption04.Checked)
            {
                // Option 04 follows the same advance-and-check pattern for the next row.
                currentIndex++;
                if (currentIndex == dataGridView1.Rows.Count)
                {
                    lbCurrentCompany.Text = "출력종료";
                    return;
                }
                lbCurrentCompany.Text = string.Format("{0} {1} {2}", currentIndex, dataGridView1.Rows[currentIndex].Cells[1].Value.ToString(), dataGridView1.Rows[currentIndex].Cells[2].Value.ToString());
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
            else if (cbOption05.Checked)
            {
                currentIndex++;
                if (currentIndex == dataGridView1.Rows.Count)
                {
                    lbCurrentCompany.Text = "출력종료";
                    return;
                }
                lbCurrentCompany.Text = string.Format("{0} {1} {2}", currentIndex, dataGridView1.Rows[currentIndex].Cells[1].Value.ToString(), dataGridView1.Rows[currentIndex].Cells[2].Value.ToString());
                dataGridView1.Rows[currentIndex].Selected = true;

                driver.Navigate().Refresh();
                Thread.Sleep(1000);
                lbStatus01.Text = "05 현금영수증 매출총액 조회";
                driver.SwitchTo().Frame("txppIframe");
                Thread.Sleep(500);
                driver.FindElement(By.Id("sub_a_0602070000")).Click();
                bwOption05.RunWorkerAsync();
                return;
            }
            else if (cbOption06.Checked)
            {
                // For options 06 to 08 the wait after the frame switch goes back to 1000 ms.
                currentIndex++;
                if (currentIndex == dataGridView1.Rows.Count)
                {
                    lbCurrentCompany.Text = "출력종료";
                    return;
                }
                lbCurrentCompany.Text = string.Format("{0} {1} {2}", currentIndex, dataGridView1.Rows[currentIndex].Cells[1].Value.ToString(), dataGridView1.Rows[currentIndex].Cells[2].Value.ToString());
                dataGridView1.Rows[currentIndex].Selected = true;

                driver.Navigate().Refresh();
                Thread.Sleep(1000);
                lbStatus01.Text = "06 수출실적명세서 조회";
                driver.SwitchTo().Frame("txppIframe");
                Thread.Sleep(1000);
                driver.FindElement(By.Id("sub_a_0602130000")).Click();
                bwOption06.RunWorkerAsync();
                return;
            }
            else if (cbOption07.Checked)
            {
                currentIndex++;
                if (currentIndex == dataGridView1.Rows.Count)
                {
                    lbCurrentCompany.Text = "출력종료";
                    return;
                }
                lbCurrentCompany.Text = string.Format("{0} {1} {2}", currentIndex, dataGridView1.Rows[currentIndex].Cells[1].Value.ToString(), dataGridView1.Rows[currentIndex].Cells[2].Value.ToString());
                dataGridView1.Rows[currentIndex].Selected = true;

                driver.Navigate().Refresh();
                Thread.Sleep(1000);
                lbStatus01.Text = "07 내국신용장·구매확인서 전자발급명세서 조회";
                driver.SwitchTo().Frame("txppIframe");
                Thread.Sleep(1000);
                driver.FindElement(By.Id("sub_a_0602170000")).Click();
                bwOption07.RunWorkerAsync();
                return;
            }
            else if (cbOption08.Checked)
            {
                // Option 08 is the last checkbox option tried before auto-run.
                currentIndex++;
                if (currentIndex == dataGridView1.Rows.Count)
                {
                    lbCurrentCompany.Text = "출력종료";
                    return;
                }
                lbCurrentCompany.Text = string.Format("{0} {1} {2}", currentIndex, dataGridView1.Rows[currentIndex].Cells[1].Value.ToString(), dataGridView1.Rows[currentIndex].Cells[2].Value.ToString());
                dataGridView1.Rows[currentIndex].Selected = true;

                driver.Navigate().Refresh();
                Thread.Sleep(1000);
                lbStatus01.Text = "08 부가가치세 신고자료 통합조회 서비스";
                driver.SwitchTo().Frame("txppIframe");
                Thread.Sleep(1000);
                driver.FindElement(By.Id("sub_a_0602190000")).Click();
                bwOption08.RunWorkerAsync();
                return;
            }
            else if (chkAutoRun.Checked)
            {
                // Auto-run with no option checkbox selected moves to the next row and repeats
                // option 09.
                currentIndex++;
                if (currentIndex == dataGridView1.Rows.Count)
                {
                    lbCurrentCompany.Text = "출력종료";
                    return;
                }
                lbCurrentCompany.Text = string.Format("{0} {1} {2}", currentIndex, dataGridView1.Rows[currentIndex].Cells[1].Value.ToString(), dataGridView1.Rows[currentIndex].Cells[2].Value.ToString());      
                dataGridView1.Rows[currentIndex].Selected = true;
                // Unlike the other branches, there is no refresh, frame switch or menu click here.
                // Option 09's worker is restarted directly on the page the driver is already on.
                bwOption09.RunWorkerAsync();
                return;
            }
            else
            {
                // With nothing selected, every status label shows the end text, and the browser
                // window is closed.
                lbStatus01.Text = "출력종료";
                lbStatus02.Text = "출력종료";
                lbCurrentCompany.Text = "출력종료";
                driver.Close();
                return;
            }
        }
    }
}
