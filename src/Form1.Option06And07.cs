/*
 * Automates two lookup screens in a browser driven by Selenium and saves each result through
 * PrintRoutine2, one company row of dataGridView1 at a time. Each DoWork handler runs on a
 * BackgroundWorker thread: it fills the search fields from the current row and form controls,
 * clicks the query button, then builds two target PDF paths under mTargetPathStep1 on the UI
 * thread and puts the first on the clipboard before printing. The RunWorkerCompleted handlers
 * chain the workers: later options run for the same row, and earlier options advance currentIndex
 * to the next row. The shared state is driver, currentIndex, mTargetFilePath01 and
 * mTargetFilePath02.
 */
using OpenQA.Selenium;
using OpenQA.Selenium.Interactions;
using System;
using System.IO;
using System.Threading;
using System.Windows.Automation;
using System.Windows.Forms;
using SALibrary;

namespace HomeTaxMaster
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Worker body for option 06. It enters the current row's business number, picks quarter or
        /// half-year mode from radioButton61, fills the period from comboBox2, runs the query, and
        /// prints with the built file paths. It expects driver to already be inside the target
        /// frame with the screen open, which the completed handlers arrange before calling
        /// RunWorkerAsync.
        /// </summary>
        private void bwOption06_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                // The screen opened just before RunWorkerAsync needs time to render before
                // inputBsno can be found.
                System.Threading.Thread.Sleep(1000);

                // Hyphens are stripped before typing, so a cell value of 123-45-67890 is sent as
                // 1234567890. A null cell value throws here and the catch below reports it.
                string businessNumber = dataGridView1.Rows[currentIndex].Cells[mCompanyNoIndex].Value.ToString().Replace("-", "");

                IWebElement bsnoInput = driver.FindElement(By.Id("inputBsno"));
                // Clearing first stops the previous row's number from being joined to the new one,
                // because SendKeys appends to whatever the field holds.
                bsnoInput.Clear();
                bsnoInput.SendKeys(businessNumber);
                Thread.Sleep(2000);

                // radioButton61 selects the quarter input (edtQrt); otherwise the half-year input
                // (edtHt) is used. The matching mode radio on the page is clicked before the field
                // is filled.
                if (radioButton61.Checked)
                {
                    driver.FindElement(By.Id("shpnYmGubun_input_1")).Click();
                    Thread.Sleep(1000);
                    // comboBox2 is a UI control, so its selection is read on the UI thread; the
                    // Selenium calls inside the lambda also run there and block the worker until
                    // they finish.
                    comboBox2.Invoke(new MethodInvoker(() =>
                    {
                        // Indexes 0 to 3 are sent as typed text. For example, index 2 sends that
                        // item's text followed by Enter.
                        if (comboBox2.SelectedIndex < 4)
                        {
                            driver.FindElement(By.Id("edtQrt")).SendKeys(comboBox2.SelectedItem.ToString() + OpenQA.Selenium.Keys.Enter);
                        }
                        else
                        {
                            // Any index of 4 or above falls back to the fixed text 3분기 when
                            // quarter mode is on.
                            driver.FindElement(By.Id("edtQrt")).SendKeys("3분기" + OpenQA.Selenium.Keys.Enter);
                        }
                    }));
                }
                else
                {
                    driver.FindElement(By.Id("shpnYmGubun_input_2")).Click();
                    Thread.Sleep(1000);
                    comboBox2.Invoke(new MethodInvoker(() =>
                    {
                        // This is the mirror of the quarter rule: index 4 and above is sent as is,
                        // and indexes 0 to 3 fall back to 하반기.
                        if (comboBox2.SelectedIndex > 3)
                        {
                            driver.FindElement(By.Id("edtHt")).SendKeys(comboBox2.SelectedItem.ToString() + OpenQA.Selenium.Keys.Enter);
                        }
                        else
                        {
                            driver.FindElement(By.Id("edtHt")).SendKeys("하반기" + OpenQA.Selenium.Keys.Enter);
                        }
                    }));
                }

                // 조회
                Thread.Sleep(1000);
                IWebElement triggerBtn = driver.FindElement(By.Id("trigger93"));
                triggerBtn.Click();

                // This fixed three-second pause is the only wait for the query results before the
                // output paths are prepared and printing starts.
                Thread.Sleep(3000);

                // PDF 확인
                this.Invoke(new MethodInvoker(() =>
                {
                    // The block runs on the UI thread because it reads tbPartner and dataGridView1
                    // and writes the clipboard. Each folder level is created only if it is
                    // missing, so repeated runs reuse the existing tree.
                    string partnerPath = mTargetPathStep1 + "\\" + tbPartner.Text.ToString().Trim();
                    if (!Directory.Exists(partnerPath))
                    {
                        Directory.CreateDirectory(partnerPath);
                    }

                    // Two parallel trees are built under the partner folder: one grouped by
                    // company (사업자명별) and one grouped by item (항목별). Every saved PDF gets one path
                    // in each tree.
                    string targetPath_Office = partnerPath + "\\" + "사업자명별";
                    if (!Directory.Exists(targetPath_Office))
                    {
                        Directory.CreateDirectory(targetPath_Office);
                    }

                    string targetPath_Item = partnerPath + "\\" + "항목별";
                    if (!Directory.Exists(targetPath_Item))
                    {
                        Directory.CreateDirectory(targetPath_Item);
                    }

                    // This item folder is shared by every company, so the file name placed in it
                    // must carry the company name to stay distinct.
                    string targetPath_Item_sub = targetPath_Item + "\\" + "06수출실적명세서조회";
                    if (!Directory.Exists(targetPath_Item_sub))
                    {
                        Directory.CreateDirectory(targetPath_Item_sub);
                    }

                    // Spaces in the company name become underscores before SAUtil.ReplaceFileName
                    // is applied. For example, ABC Trading becomes ABC_Trading, and that value
                    // names both the company folder and the item-tree file prefix.
                    string cname = SAUtil.ReplaceFileName(dataGridView1.Rows[currentIndex].Cells[mCompanyNameIndex].Value.ToString().Replace(" ", "_"));
                    string targetPath_Office_sub = targetPath_Office + "\\" + cname;
                    if (!Directory.Exists(targetPath_Office_sub))
                    {
                        Directory.CreateDirectory(targetPath_Office_sub);
                    }

                    // With partner P and company ABC_Trading, the two paths are
                    // ...\P\사업자명별\ABC_Trading\06수출실적명세서조회.pdf and
                    // ...\P\항목별\06수출실적명세서조회\ABC_Trading_06수출실적명세서조회.pdf.
                    mTargetFilePath01 = targetPath_Office_sub + "\\" + "06수출실적명세서조회" + ".pdf";
                    mTargetFilePath02 = targetPath_Item_sub + "\\" + cname + "_" + "06수출실적명세서조회" + ".pdf";

                    Thread.Sleep(1000);

                    // A path is passed through SAUtil.NextAvailableFilename only when a file
                    // already exists there; otherwise the built path is kept unchanged.
                    if (File.Exists(mTargetFilePath01))
                        mTargetFilePath01 = SAUtil.NextAvailableFilename(mTargetFilePath01);
                    if (File.Exists(mTargetFilePath02))
                        mTargetFilePath02 = SAUtil.NextAvailableFilename(mTargetFilePath02);

                    // These pauses run on the UI thread, so the form stays unresponsive for them
                    // while the worker waits for Invoke to return.
                    Thread.Sleep(1500);

                    // Clipboard.SetText needs an STA thread, which the UI thread provides and the
                    // worker thread does not. The clipboard holds mTargetFilePath01 when
                    // PrintRoutine2 runs next.
                    Clipboard.SetText(mTargetFilePath01);
                }));

                // PrintRoutine2 runs on the worker thread after the Invoke above has returned, so
                // both path fields and the clipboard are already set for this row.
                Thread.Sleep(1000);
                // PDF 확인
                PrintRoutine2("6.수출실적명세서 조회");

                Thread.Sleep(1000);
            }
            catch (Exception ex)
            {
                // Every exception is caught here, so the completed handler sees a normal finish
                // with no error and continues the chain to the next option or row.
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Runs on the UI thread after option 06 ends and decides what to run next. Options 07 to
        /// 10 continue on the same row, in that order of priority. Options 01 to 05 mean the whole
        /// sequence restarts on the next row. Only the first checked branch runs.
        /// </summary>
        private void bwOption06_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // A cancelled run ends the browser session and starts nothing else.
            if (e.Cancelled)
            {
                driver.Close();
                return;
            }

            // Each branch follows the same steps: reload the page, enter the txppIframe frame,
            // click the menu link for the next screen, then start that option's worker, which
            // expects the screen to be open.
            if (cbOption07.Checked)
            {
                driver.Navigate().Refresh();
                Thread.Sleep(1000);

                lbStatus01.Text = "07 내국신용장·구매확인서 전자발급명세서 조회";
                // The reload returns the driver to the top-level page, so it must enter the frame
                // again before the menu link can be found.
                driver.SwitchTo().Frame("txppIframe");
                Thread.Sleep(500);
                driver.FindElement(By.Id("sub_a_0602170000")).Click();
                bwOption07.RunWorkerAsync();
            }
            else if (cbOption08.Checked)
            {
                driver.Navigate().Refresh();
                Thread.Sleep(1000);

                lbStatus01.Text = "08 부가가치세 신고자료 통합조회 서비스";
                driver.SwitchTo().Frame("txppIframe");
                Thread.Sleep(500);
                driver.FindElement(By.Id("sub_a_0602190000")).Click();
                bwOption08.RunWorkerAsync();
            }
            else if (cbOption09.Checked)
            {
                driver.Navigate().Refresh();
                Thread.Sleep(1000);

                lbStatus01.Text = "09 전자(세금)계산서 합계표조회";
                driver.SwitchTo().Frame("txppIframe");
                Thread.Sleep(500);
                driver.FindElement(By.Id("sub_a_0602050000")).Click();
                bwOption09.RunWorkerAsync();
            }
            else if (cbOption10.Checked)
            {
                driver.Navigate().Refresh();
                Thread.Sleep(1000);

                lbStatus01.Text = "10 부가세 신고용 합계표조회";
                driver.SwitchTo().Frame("txppIframe");
                Thread.Sleep(1000);
                driver.FindElement(By.Id("sub_a_0602120000")).Click();
                bwOption10.RunWorkerAsync();
            }
            else if (cbOption01.Checked)
            {
                // Reaching an earlier option means this row is done. For example, with three rows
                // and currentIndex 2, the increment gives 3, which equals Rows.Count, so the run
                // stops here.
                currentIndex += 1;
                if (currentIndex == dataGridView1.Rows.Count)
                {
                    // When the last row is finished, only the label changes. The driver is left
                    // open and no worker starts.
                    lbCurrentCompany.Text = "출력종료";
                }
                else
                {
                    // The label shows the new index with cells 1 and 2 of that row, and selecting
                    // the row marks the company now being processed.
                    lbCurrentCompany.Text = String.Format("{0} {1} {2}", currentIndex, dataGridView1.Rows[currentIndex].Cells[1].Value.ToString(), dataGridView1.Rows[currentIndex].Cells[2].Value.ToString());
                    dataGridView1.Rows[currentIndex].Selected = true;

                    driver.Navigate().Refresh();
                    Thread.Sleep(1000);

                    lbStatus01.Text = "01 사업자 기본사항 조회";
                    driver.SwitchTo().Frame("txppIframe");
                    Thread.Sleep(1000);
                    driver.FindElement(By.Id("sub_a_0601010000")).Click();
                    bwOption01.RunWorkerAsync();
                }
            }
            else if (cbOption02.Checked)
            {
                currentIndex += 1;
                if (currentIndex == dataGridView1.Rows.Count)
                {
                    lbCurrentCompany.Text = "출력종료";
                }
                else
                {
                    lbCurrentCompany.Text = String.Format("{0} {1} {2}", currentIndex, dataGridView1.Rows[currentIndex].Cells[1].Value.ToString(), dataGridView1.Rows[currentIndex].Cells[2].Value.ToString());
                    dataGridView1.Rows[currentIndex].Selected = true;

                    driver.Navigate().Refresh();
                    Thread.Sleep(1000);

                    lbStatus01.Text = "02 부가가치세 예정고지(부과) 세액조회";
                    driver.SwitchTo().Frame("txppIframe");
                    Thread.Sleep(500);
                    driver.FindElement(By.Id("sub_a_0602010000")).Click();
                    bwOption02.RunWorkerAsync();
                }
            }
            else if (cbOption03.Checked)
            {
                currentIndex += 1;
                if (currentIndex == dataGridView1.Rows.Count)
                {
                    lbCurrentCompany.Text = "출력종료";
                }
                else
                {
                    lbCurrentCompany.Text = String.Format("{0} {1} {2}", currentIndex, dataGridView1.Rows[currentIndex].Cells[1].Value.ToString(), dataGridView1.Rows[currentIndex].Cells[2].Value.ToString());
                    dataGridView1.Rows[currentIndex].Selected = true;

                    driver.Navigate().Refresh();
                    Thread.Sleep(1000);

                    lbStatus01.Text = "03 부가가치세 신고도움 서비스";
                    driver.SwitchTo().Frame("txppIframe");
                    Thread.Sleep(500);
                    driver.FindElement(By.Id("sub_a_0602020000")).Click();
                    bwOption03.RunWorkerAsync();
                }
            }
            else if (cbOption04.Checked)
            {
                currentIndex += 1;
                if (currentIndex == dataGridView1.Rows.Count)
                {
                    lbCurrentCompany.Text = "출력종료";
                }
                else
                {
                    lbCurrentCompany.Text = String.Format("{0} {1} {2}", currentIndex, dataGridView1.Rows[currentIndex].Cells[1].Value.ToString(), dataGridView1.Rows[currentIndex].Cells[2].Value.ToString());
                    dataGridView1.Rows[currentIndex].Selected = true;


                    driver.Navigate().Refresh();
                    Thread.Sleep(1000);

                    lbStatus01.Text = "04 신용카드/판매(결제)대행매출자료조회";
                    driver.SwitchTo().Frame("txppIframe");
                    Thread.Sleep(500);
                    driver.FindElement(By.Id("sub_a_0602060000")).Click();
                    bwOption04.RunWorkerAsync();
                }
            }
            else if (cbOption05.Checked)
            {
                currentIndex += 1;
                if (currentIndex == dataGridView1.Rows.Count)
                {
                    lbCurrentCompany.Text = "출력종료";
                }
                else
                {
                    lbCurrentCompany.Text = String.Format("{0} {1} {2}", currentIndex, dataGridView1.Rows[currentIndex].Cells[1].Value.ToString(), dataGridView1.Rows[currentIndex].Cells[2].Value.ToString());
                    dataGridView1.Rows[currentIndex].Selected = true;


                    driver.Navigate().Refresh();
                    Thread.Sleep(1000);

                    lbStatus01.Text = "05 현금영수증 매출총액 조회";
                    driver.SwitchTo().Frame("txppIframe");
                    Thread.Sleep(500);
                    driver.FindElement(By.Id("sub_a_0602070000")).Click();
                    bwOption05.RunWorkerAsync();
                }
            }
            else if (chkAutoRun.Checked)
            {
                // With only option 06 checked and auto-run on, option 06 restarts on the next row
                // without a reload or menu click. It reuses the screen already open from the
                // previous row.
                currentIndex += 1;
                if (currentIndex == dataGridView1.Rows.Count)
                {
                    lbCurrentCompany.Text = "출력종료";
                }
                else
                {
                    lbCurrentCompany.Text = String.Format("{0} {1} {2}", currentIndex, dataGridView1.Rows[currentIndex].Cells[1].Value.ToString(), dataGridView1.Rows[currentIndex].Cells[2].Value.ToString());
                    dataGridView1.Rows[currentIndex].Selected = true;

                    bwOption06.RunWorkerAsync();
                }
            }
            else
            {
                // Nothing further is checked, so all three labels show the end text and the
                // browser is closed.
                lbStatus01.Text = "출력종료";
                lbStatus02.Text = "출력종료";
                lbCurrentCompany.Text = "출력종료";

                driver.Close();
            }
        }

        /// <summary>
        /// Worker body for option 07. It fills the business number, current year and period, runs
        /// the query, and prints twice: once for the first result view and once after switching to
        /// the purchase tab. Each print gets its own pair of paths.
        /// </summary>
        private void bwOption07_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                Thread.Sleep(1000);

                // 상단 펼치기 버튼 클릭
                driver.FindElement(By.Id("btnExpand")).Click();

                Thread.Sleep(1000);

                // 부가사업자 항목 입력
                string businessNumber = dataGridView1.Rows[currentIndex].Cells[mCompanyNoIndex].Value.ToString().Replace("-", "");

                IWebElement bsnoInput = driver.FindElement(By.Id("inputBsno"));
                bsnoInput.Clear();
                bsnoInput.SendKeys(businessNumber);
                Thread.Sleep(500);

                IWebElement edtYear = driver.FindElement(By.Id("edtYear"));
                edtYear.Clear();
                // The year is always the current calendar year from the local clock, not a form
                // value.
                edtYear.SendKeys(DateTime.Today.Year.ToString());
                Thread.Sleep(500);

                comboBox3.Invoke(new MethodInvoker(() =>
                {
                    // If comboBox3 has no selection, the null-conditional gives null, which
                    // concatenates as empty, so only Enter is sent to edtHt.
                    driver.FindElement(By.Id("edtHt")).SendKeys(comboBox3.SelectedItem?.ToString() + OpenQA.Selenium.Keys.Enter);
                }));
                Thread.Sleep(500);

                //  조건 선택
                if (radioButton73.Checked)
                {
                    // radioButton73 picks the plan option on the page. The same radio later sets
                    // the 예정 or 확정 suffix in the file names, so the page choice and the saved name
                    // stay in step.
                    driver.FindElement(By.Id("radioPlan")).Click();
                }
                else
                {
                    driver.FindElement(By.Id("radioConfirm")).Click();
                }

                Thread.Sleep(1000);

                //  조회
                IWebElement triggerBtn = driver.FindElement(By.Id("trigger93"));
                triggerBtn.Click();

                // This fixed wait is the only delay before the first set of results is printed.
                Thread.Sleep(3000);

                //  PDF 확인- 예정
                this.Invoke(new MethodInvoker(() =>
                {
                    // The same folder tree as option 06 is built, with 07내국신용장구매확인서전자발급명세서 as the
                    // item subfolder.
                    string partnerPath = mTargetPathStep1 + "\\" + tbPartner.Text.ToString().Trim();
                    if (!Directory.Exists(partnerPath))
                    {
                        Directory.CreateDirectory(partnerPath);
                    }

                    string targetPath_Office = partnerPath + "\\" + "사업자명별";
                    if (!Directory.Exists(targetPath_Office))
                    {
                        Directory.CreateDirectory(targetPath_Office);
                    }

                    string targetPath_Item = partnerPath + "\\" + "항목별";
                    if (!Directory.Exists(targetPath_Item))
                    {
                        Directory.CreateDirectory(targetPath_Item);
                    }

                    string targetPath_Item_sub = targetPath_Item + "\\" + "07내국신용장구매확인서전자발급명세서";
                    if (!Directory.Exists(targetPath_Item_sub))
                    {
                        Directory.CreateDirectory(targetPath_Item_sub);
                    }

                    string cname = SAUtil.ReplaceFileName(dataGridView1.Rows[currentIndex].Cells[mCompanyNameIndex].Value.ToString().Replace(" ", "_"));
                    string targetPath_Office_sub = targetPath_Office + "\\" + cname;
                    if (!Directory.Exists(targetPath_Office_sub))
                    {
                        Directory.CreateDirectory(targetPath_Office_sub);
                    }

                    // The suffix defaults to 예정 and becomes 확정 when radioButton73 is unchecked,
                    // matching the radio clicked on the page.
                    string planOrConfirm = "예정";
                    if (radioButton73.Checked == false)
                    {
                        planOrConfirm = "확정";
                    }
                    // With comboBox3 text T, the plan radio checked and company C, the paths end
                    // in ...\C\07내국신용장구매확인서전자발급명세서_조회_T_예정.pdf and
                    // ...\07내국신용장구매확인서전자발급명세서\C_조회_07내국신용장구매확인서전자발급명세서_T_예정.pdf.
                    mTargetFilePath01 = targetPath_Office_sub + "\\" + "07내국신용장구매확인서전자발급명세서" + "_" + "조회" + "_" + comboBox3.SelectedItem?.ToString() + "_" + planOrConfirm + ".pdf";
                    mTargetFilePath02 = targetPath_Item_sub + "\\" + cname + "_" + "조회" + "_" + "07내국신용장구매확인서전자발급명세서" + "_" + comboBox3.SelectedItem?.ToString() + "_" + planOrConfirm + ".pdf";

                    Thread.Sleep(1000);

                    if (File.Exists(mTargetFilePath01))
                        mTargetFilePath01 = SAUtil.NextAvailableFilename(mTargetFilePath01);
                    if (File.Exists(mTargetFilePath02))
                        mTargetFilePath02 = SAUtil.NextAvailableFilename(mTargetFilePath02);

                    Thread.Sleep(1500);

                    // The first print's company-tree path is placed on the clipboard on the UI
                    // thread, as in option 06.
                    Clipboard.SetText(mTargetFilePath01);
                }));

                Thread.Sleep(1000);
                // PDF 확인- 예정
                PrintRoutine2("7. 내국신용장 구매확인서 전자발급명세서 조회 1");

                Thread.Sleep(1000);

                // 구매 탭 클릭
                driver.FindElement(By.Id("tabPurchase")).Click();
                Thread.Sleep(1000);

                // 조회 클릭
                triggerBtn.Click();

                // The query button element found before the first print is clicked again after the
                // tab change. It is not looked up again.
                Thread.Sleep(3000);

                // PDF 확인- 구매 예정, 구매 확정
                this.Invoke(new MethodInvoker(() =>
                {
                    // The folders rebuilt here already exist from the first block, so this pass
                    // only recomputes the company name and the paths.
                    string partnerPath = mTargetPathStep1 + "\\" + tbPartner.Text.ToString().Trim();
                    if (!Directory.Exists(partnerPath))
                    {
                        Directory.CreateDirectory(partnerPath);
                    }

                    string targetPath_Office = partnerPath + "\\" + "사업자명별";
                    if (!Directory.Exists(targetPath_Office))
                    {
                        Directory.CreateDirectory(targetPath_Office);
                    }

                    string targetPath_Item = partnerPath + "\\" + "항목별";
                    if (!Directory.Exists(targetPath_Item))
                    {
                        Directory.CreateDirectory(targetPath_Item);
                    }

                    string targetPath_Item_sub = targetPath_Item + "\\" + "07내국신용장구매확인서전자발급명세서";
                    if (!Directory.Exists(targetPath_Item_sub))
                    {
                        Directory.CreateDirectory(targetPath_Item_sub);
                    }

                    string cname = SAUtil.ReplaceFileName(dataGridView1.Rows[currentIndex].Cells[mCompanyNameIndex].Value.ToString().Replace(" ", "_"));
                    string targetPath_Office_sub = targetPath_Office + "\\" + cname;
                    if (!Directory.Exists(targetPath_Office_sub))
                    {
                        Directory.CreateDirectory(targetPath_Office_sub);
                    }

                    // Both branches set the suffix, giving the same result as the first block: 예정
                    // when radioButton73 is checked, 확정 otherwise.
                    string planOrConfirm = "예정";
                    if (radioButton73.Checked)
                    {
                        planOrConfirm = "예정";
                    }
                    else
                    {
                        planOrConfirm = "확정";
                    }
                    // The names match the first print except that 구매 replaces 조회, so the two PDFs
                    // for one company and period do not collide.
                    mTargetFilePath01 = targetPath_Office_sub + "\\" + "07내국신용장구매확인서전자발급명세서" + "_" + "구매" + "_" + comboBox3.SelectedItem?.ToString() + "_" + planOrConfirm + ".pdf";
                    mTargetFilePath02 = targetPath_Item_sub + "\\" + cname + "_" + "구매" + "_" + "07내국신용장구매확인서전자발급명세서" + "_" + comboBox3.SelectedItem?.ToString() + "_" + planOrConfirm + ".pdf";

                    Thread.Sleep(1000);

                    if (File.Exists(mTargetFilePath01))
                        mTargetFilePath01 = SAUtil.NextAvailableFilename(mTargetFilePath01);
                    if (File.Exists(mTargetFilePath02))
                        mTargetFilePath02 = SAUtil.NextAvailableFilename(mTargetFilePath02);

                    Thread.Sleep(1500);

                    Clipboard.SetText(mTargetFilePath01);
                }));
                // Unlike the first print, no pause comes between the Invoke and this call.
                PrintRoutine2("7. 내국신용장 구매확인서 전자발급명세서 조회 2");
                Thread.Sleep(1000);
            }
            catch (Exception ex)
            {
                // As in option 06, exceptions end here, so the completed handler continues the
                // chain even after a failed row.
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Runs after option 07 and picks the next step. Options 08 to 10 continue on the same row.
        /// Options 01 to 06 advance to the next row, and 06 is now included because it comes before
        /// 07 in the sequence.
        /// </summary>
        private void bwOption07_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                driver.Close();
                return;
            }

            // Same-row branches change no row state: currentIndex and the selection stay as they
            // are.
            if (cbOption08.Checked)
            {
                driver.Navigate().Refresh();
                Thread.Sleep(1000);

                lbStatus01.Text = "08 부가가치세 신고자료 통합조회 서비스";
                driver.SwitchTo().Frame("txppIframe");
                Thread.Sleep(1000);
                driver.FindElement(By.Id("sub_a_0602190000")).Click();
                bwOption08.RunWorkerAsync();
            }
            else if (cbOption09.Checked)
            {
                driver.Navigate().Refresh();
                Thread.Sleep(1000);

                lbStatus01.Text = "09 전자(세금)계산서 합계표조회";
                driver.SwitchTo().Frame("txppIframe");
                Thread.Sleep(1000);
                driver.FindElement(By.Id("sub_a_0602050000")).Click();
                bwOption09.RunWorkerAsync();
            }
            else if (cbOption10.Checked)
            {
                driver.Navigate().Refresh();
                Thread.Sleep(1000);

                lbStatus01.Text = "10 부가세 신고용 합계표조회";
                driver.SwitchTo().Frame("txppIframe");
                Thread.Sleep(1000);
                driver.FindElement(By.Id("sub_a_0602120000")).Click();
                bwOption10.RunWorkerAsync();
            }
            else if (cbOption01.Checked)
            {
                // Moving to option 01 means starting the full sequence again for the next company,
                // so the index is advanced first.
                currentIndex += 1;
                if (currentIndex == dataGridView1.Rows.Count)
                {
                    lbCurrentCompany.Text = "출력종료";
                }
                else
                {
                    lbCurrentCompany.Text = String.Format("{0} {1} {2}", currentIndex, dataGridView1.Rows[currentIndex].Cells[1].Value.ToString(), dataGridView1.Rows[currentIndex].Cells[2].Value.ToString());
                    dataGridView1.Rows[currentIndex].Selected = true;

                    driver.Navigate().Refresh();
                    Thread.Sleep(1000);

                    lbStatus01.Text = "01 사업자 기본사항 조회";
                    driver.SwitchTo().Frame("txppIframe");
                    Thread.Sleep(1000);
                    driver.FindElement(By.Id("sub_a_0601010000")).Click();

                    bwOption01.RunWorkerAsync();
                }
            }
            else if (cbOption02.Checked)
            {
                currentIndex += 1;
                if (currentIndex == dataGridView1.Rows.Count)
                {
                    lbCurrentCompany.Text = "출력종료";
                }
                else
                {
                    lbCurrentCompany.Text = String.Format("{0} {1} {2}", currentIndex, dataGridView1.Rows[currentIndex].Cells[1].Value.ToString(), dataGridView1.Rows[currentIndex].Cells[2].Value.ToString());
                    dataGridView1.Rows[currentIndex].Selected = true;

                    driver.Navigate().Refresh();
                    Thread.Sleep(1000);

                    lbStatus01.Text = "02 부가가치세 예정고지(부과) 세액조회";
                    driver.SwitchTo().Frame("txppIframe");
                    Thread.Sleep(500);
                    driver.FindElement(By.Id("sub_a_0602010000")).Click();
                    bwOption02.RunWorkerAsync();
                }
            }
            else if (cbOption03.Checked)
            {
                currentIndex += 1;
                if (currentIndex == dataGridView1.Rows.Count)
                {
                    lbCurrentCompany.Text = "출력종료";
                }
                else
                {
                    lbCurrentCompany.Text = String.Format("{0} {1} {2}", currentIndex, dataGridView1.Rows[currentIndex].Cells[1].Value.ToString(), dataGridView1.Rows[currentIndex].Cells[2].Value.ToString());
                    dataGridView1.Rows[currentIndex].Selected = true;

                    driver.Navigate().Refresh();
                    Thread.Sleep(1000);

                    lbStatus01.Text = "03 부가가치세 신고도움 서비스";
                    driver.SwitchTo().Frame("txppIframe");
                    Thread.Sleep(500);
                    driver.FindElement(By.Id("sub_a_0602020000")).Click();
                    bwOption03.RunWorkerAsync();
                }
            }
            else if (cbOption04.Checked)
            {
                currentIndex += 1;
                if (currentIndex == dataGridView1.Rows.Count)
                {
                    lbCurrentCompany.Text = "출력종료";
                }
                else
                {
                    lbCurrentCompany.Text = String.Format("{0} {1} {2}", currentIndex, dataGridView1.Rows[currentIndex].Cells[1].Value.ToString(), dataGridView1.Rows[currentIndex].Cells[2].Value.ToString());
                    dataGridView1.Rows[currentIndex].Selected = true;


                    driver.Navigate().Refresh();
                    Thread.Sleep(1000);

                    lbStatus01.Text = "04 신용카드/판매(결제)대행매출자료조회";
                    driver.SwitchTo().Frame("txppIframe");
                    Thread.Sleep(500);
                    driver.FindElement(By.Id("sub_a_0602060000")).Click();
                    bwOption04.RunWorkerAsync();
                }
            }
            else if (cbOption05.Checked)
            {
                currentIndex += 1;
                if (currentIndex == dataGridView1.Rows.Count)
                {
                    lbCurrentCompany.Text = "출력종료";
                }
                else
                {
                    lbCurrentCompany.Text = String.Format("{0} {1} {2}", currentIndex, dataGridView1.Rows[currentIndex].Cells[1].Value.ToString(), dataGridView1.Rows[currentIndex].Cells[2].Value.ToString());
                    dataGridView1.Rows[currentIndex].Selected = true;


                    driver.Navigate().Refresh();
                    Thread.Sleep(1000);

                    lbStatus01.Text = "05 현금영수증 매출총액 조회";
                    driver.SwitchTo().Frame("txppIframe");
                    Thread.Sleep(500);
                    driver.FindElement(By.Id("sub_a_0602070000")).Click();
                    bwOption05.RunWorkerAsync();
                }
            }
            else if (cbOption06.Checked)
            {
                // When 06 is the earliest checked option, the next row begins at option 06 after a
                // reload and menu click.
                currentIndex += 1;
                if (currentIndex == dataGridView1.Rows.Count)
                {
                    lbCurrentCompany.Text = "출력종료";
                }
                else
                {
                    lbCurrentCompany.Text = String.Format("{0} {1} {2}", currentIndex, dataGridView1.Rows[currentIndex].Cells[1].Value.ToString(), dataGridView1.Rows[currentIndex].Cells[2].Value.ToString());
                    dataGridView1.Rows[currentIndex].Selected = true;


                    driver.Navigate().Refresh();
                    Thread.Sleep(1000);

                    lbStatus01.Text = "06 수출실적명세서 조회";
                    driver.SwitchTo().Frame("txppIframe");
                    Thread.Sleep(1000);
                    driver.FindElement(By.Id("sub_a_0602130000")).Click();
                    bwOption06.RunWorkerAsync();
                }
            }
            else if (chkAutoRun.Checked)
            {
                // With only option 07 checked and auto-run on, option 07 restarts on the next row
                // on the screen already open, without a reload.
                currentIndex += 1;
                if (currentIndex == dataGridView1.Rows.Count)
                {
                    lbCurrentCompany.Text = "출력종료";
                }
                else
                {
                    lbCurrentCompany.Text = String.Format("{0} {1} {2}", currentIndex, dataGridView1.Rows[currentIndex].Cells[1].Value.ToString(), dataGridView1.Rows[currentIndex].Cells[2].Value.ToString());
                    dataGridView1.Rows[currentIndex].Selected = true;

                    bwOption07.RunWorkerAsync();
                }
            }
            else
            {
                // No later option and no auto-run remain, so processing ends and the browser
                // session is closed.
                lbStatus01.Text = "출력종료";
                lbStatus02.Text = "출력종료";
                lbCurrentCompany.Text = "출력종료";

                driver.Close();
            }
        }
    }
}
