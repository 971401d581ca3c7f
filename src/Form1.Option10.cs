/*
 * Drives a browser, one grid row at a time, through a tax-invoice summary lookup for the business
 * in that row. When the worker finishes, it chooses which option worker runs next. DoWork takes
 * the business number from the row at currentIndex and finds that business through a search popup
 * inside an iframe. It then runs up to four checked query sections. Each section picks a period,
 * runs the query, reads two totals and prints either the summary or detail lists. Before each
 * print a synchronous Invoke builds the folders, sets mTargetFilePath01 and mTargetFilePath02 and
 * puts the first path on the clipboard; RunWorkerCompleted then advances currentIndex and starts
 * the next worker or ends the run.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace HomeTaxMaster
{
    using System.ComponentModel;

    using OpenQA.Selenium;
    using OpenQA.Selenium.Chrome;
    using OpenQA.Selenium.Support.UI;

    public partial class Form1 : Form
    {
        /// <summary>
        /// Runs on the BackgroundWorker's thread. The browser is driven directly, while folder
        /// setup, status labels and the clipboard go through Invoke. Any exception not caught
        /// inside leaves the method and reaches bwOption10_RunWorkerCompleted as e.Error, which
        /// stops the whole chain. The method switches frames itself: it enters the search popup's
        /// iframe and switches back to the parent frame both on the early return and before the
        /// query sections.
        /// </summary>
        private void bwOption10_DoWork(object sender, DoWorkEventArgs e)
        {
            // The try has only a finally, so a failed FindElement, wait or Invoke still propagates
            // to the worker, after the end marker is written to the console.
            try
            {
                // Gives the page a second before the first element lookup, whether it follows a
                // page refresh from the completion handler or the previous business's run.
                Thread.Sleep(1000);


                string windowName = (string)driver.ExecuteScript("return self.name");
                // windowName is only written to the console; nothing later in the method reads it.
                Console.WriteLine("xxxxxxxxxxxxxxxxxxx {0}", windowName);

                // Opens the business search popup. Its content lives in the iframe entered next,
                // so every lookup until ParentFrame searches inside that frame.
                driver.FindElement(By.Id("trigger501")).Click();
                Thread.Sleep(500);
                // If the popup's frame hasn't loaded within the half-second pause,
                // SwitchTo().Frame throws and the worker ends with e.Error.
                driver.SwitchTo().Frame("UTEETZZA21_iframe");
                Thread.Sleep(500);

                // Picks the search criterion by typing the option's visible text plus Enter into
                // the dropdown instead of using SelectElement as selectbox7 does. The typed text
                // has to match an option label as the page shows it.
                driver.FindElement(By.Id("selectbox5")).SendKeys("사업자등록번호" + OpenQA.Selenium.Keys.Enter);
                IWebElement element = driver.FindElement(By.Id("inputBsnoSearch"));
                // The business number comes from column mCompanyNoIndex of the row at
                // currentIndex. A cell whose Value is null makes ToString throw, so the worker
                // fails before any search.
                element.SendKeys(dataGridView1.Rows[currentIndex].Cells[mCompanyNoIndex].Value.ToString());

                Thread.Sleep(500);
                // Runs the search with the number just typed; the half-second pause after it is
                // all the time the result grid gets.
                driver.FindElement(By.Id("trigger85")).Click();

                Thread.Sleep(500);

                // Records whether the search returned a row. It decides between selecting the
                // business and giving up on it.
                var isExist = true;

                try
                {
                    // Clicking the first cell of the result grid selects the first match. Any
                    // exception here, such as no cell being found, counts as "no result" rather
                    // than as a failure.
                    driver.FindElement(By.Id("grdResult_cell_0_0")).Click();
                }
                catch (Exception ex)
                {
                    // The full exception text goes to the console; the only other effect is
                    // clearing isExist.
                    Console.WriteLine(ex.ToString());
                    isExist = false;
                }

                // No match: the popup is closed and its iframe left, and the method returns
                // normally. RunWorkerCompleted therefore sees no error and moves on to the next
                // row, and none of the query sections run for this business.
                if (!isExist)
                {
                    Thread.Sleep(500);
                    // btnClose belongs to the popup, so it has to be clicked while the driver is
                    // still inside the popup's iframe.
                    driver.FindElement(By.Id("btnClose")).Click();
                    Thread.Sleep(1000);
                    // Going back to the parent frame here leaves the driver on the main page for
                    // the next business, the same state the normal path reaches below.
                    driver.SwitchTo().ParentFrame();
                    return;
                }

                // Confirms the selected business; the section queries below run against the
                // business chosen here.
                driver.FindElement(By.Id("btnProcess")).Click();

                Thread.Sleep(500);
                // Back to the parent frame so the radio buttons, dropdowns and total fields below
                // are looked up on the main page and not inside the popup's frame.
                driver.SwitchTo().ParentFrame();


                // These three pauses add up to 2.5 seconds and let the main page settle for the
                // chosen business before the first section clicks anything.
                Thread.Sleep(1000);

                Thread.Sleep(500);

                Thread.Sleep(1000);

                // 합계표 자동신고용
                if (chkboxAuto11.Checked)
                {
                    // First section, run only when chkboxAuto11 is checked. It uses input_0 of
                    // radioEtxivClsfCd and input_0 of radio2, which the file names below record as
                    // 전자세금계산서 and 매출. The other three sections change these two radio picks, the
                    // detail trigger ids, the pauses and the file name parts, but follow the same
                    // steps.
                    driver.FindElement(By.Id("radioEtxivClsfCd_input_0")).Click();
                    Thread.Sleep(500);

                    driver.FindElement(By.Id("radio2_input_0")).Click();
                    Thread.Sleep(500);

                    // Period label used only in the PDF file names. If none of radioButton11 to
                    // radioButton16 is checked, it stays empty, selectbox3 keeps whatever period
                    // it already showed, and every name ends in "_.pdf", e.g. ..._매출_합_.pdf.
                    var tempBungi = "";

                    // radioButton11 to radioButton16 map in order to 1기 예정, 1기 확정, 1기 (예정+확정), 2기
                    // 예정, 2기 확정 and 2기 (예정+확정). Because this is an else-if chain, only the first
                    // checked button counts.
                    if (this.radioButton11.Checked)
                    {
                        tempBungi = "1기예정";
                        // The dropdown gets the period with a space, "1기 예정", while tempBungi
                        // keeps it without the space, "1기예정". The dropdown text and the file name
                        // text differ only in that space.
                        driver.FindElement(By.Id("selectbox3")).SendKeys("1기 예정" + OpenQA.Selenium.Keys.Enter);
                        Thread.Sleep(500);
                    }
                    else if (this.radioButton12.Checked)
                    {
                        tempBungi = "1기확정";
                        driver.FindElement(By.Id("selectbox3")).SendKeys("1기 확정" + OpenQA.Selenium.Keys.Enter);
                        Thread.Sleep(500);
                    }
                    else if (this.radioButton13.Checked)
                    {
                        tempBungi = "1기(예정+확정)";
                        driver.FindElement(By.Id("selectbox3")).SendKeys("1기 (예정+확정)" + OpenQA.Selenium.Keys.Enter);
                        Thread.Sleep(500);
                    }
                    else if (this.radioButton14.Checked)
                    {
                        tempBungi = "2기예정";
                        driver.FindElement(By.Id("selectbox3")).SendKeys("2기 예정" + OpenQA.Selenium.Keys.Enter);
                        Thread.Sleep(500);
                    }
                    else if (this.radioButton15.Checked)
                    {
                        tempBungi = "2기확정";
                        driver.FindElement(By.Id("selectbox3")).SendKeys("2기 확정" + OpenQA.Selenium.Keys.Enter);
                        Thread.Sleep(500);
                    }
                    else if (this.radioButton16.Checked)
                    {
                        tempBungi = "2기(예정+확정)";
                        // The parentheses and plus sign stay in tempBungi, so a file name can end
                        // in "_2기(예정+확정).pdf".
                        driver.FindElement(By.Id("selectbox3")).SendKeys("2기 (예정+확정)" + OpenQA.Selenium.Keys.Enter);
                        Thread.Sleep(500);
                    }

                    // Runs the query for the chosen kind, direction and period. The two totals
                    // read next come from its result, and the half-second pause is all the time
                    // the page gets to fill them.
                    driver.FindElement(By.Id("trigger24")).Click();

                    Thread.Sleep(500);
                    // Both totals are compared as raw element text with Equals("0"), so only the
                    // exact text 0 counts as zero. "0.00", an empty string or a formatted amount
                    // such as "1,200" counts as non-zero and sends the run to the detail branch.
                    var tempSaup = driver.FindElement(By.Id("textbox1512")).Text; // 신고서 반영 10. 과세_금액 
                    Thread.Sleep(500);
                    // textbox1520's text is used twice: in the zero test just below, and in this
                    // section and the second one to decide whether a second detail list follows.
                    var tempMyunse = driver.FindElement(By.Id("textbox1520")).Text;  // 신고서 반영 14. 면세_매출금액
                    Thread.Sleep(500);


                    // When both totals are "0" there is nothing to list, so only the summary is
                    // printed through PrintRoutine2. Otherwise the first detail list is printed,
                    // and a second follows when textbox1520 is non-zero. Example: tempSaup "0"
                    // with tempMyunse "5,000" takes the else branch and prints both lists.
                    if (tempSaup.Equals("0") && tempMyunse.Equals("0"))
                    {
                        // Invoke is synchronous, so the worker waits here until the folders exist,
                        // both target paths are set and the clipboard holds mTargetFilePath01;
                        // PrintRoutine2 below depends on that order. The block runs on the UI
                        // thread because it reads form controls and Clipboard.SetText needs an STA
                        // thread, which a BackgroundWorker thread is not.
                        this.Invoke(
                                   new MethodInvoker(
                                       () =>
                                       {
                                           this.lbStatus02.Text = string.Format("{0} ", "합계표만 출력");  // 단계 설명 추가 

                                           // Folder layout, rebuilt the same way before every
                                           // print: <mTargetPathStep1>\<trimmed tbPartner
                                           // text>\사업자명별\<company> holds files per business, and
                                           // the same root with \항목별\10부가세신고용합계표조회 holds files per
                                           // item. Each level is created only when missing.
                                           var tempPartnerPath = this.mTargetPathStep1 + @"\" + this.tbPartner.Text.ToString().Trim();
                                           if (!System.IO.Directory.Exists(tempPartnerPath))
                                           {
                                               System.IO.Directory.CreateDirectory(tempPartnerPath);
                                           }

                                           var tempFolder = tempPartnerPath + @"\" + "사업자명별";
                                           if (!System.IO.Directory.Exists(tempFolder)) // 폴더 존재 여부 확인
                                           {
                                               System.IO.Directory.CreateDirectory(tempFolder);
                                           }

                                           var tempFolderItemBy = tempPartnerPath + @"\" + "항목별";
                                           if (!System.IO.Directory.Exists(tempFolderItemBy)) // 폴더 존재 여부 확인
                                           {
                                               System.IO.Directory.CreateDirectory(tempFolderItemBy);
                                           }


                                           // The item folder name is the same in every section of
                                           // this option. Section, direction, and summary versus
                                           // detail are told apart only by the file name.
                                           var tempFolderItemByGubun = "10부가세신고용합계표조회";
                                           var tempFolderItemByType = tempFolderItemBy + @"\" + tempFolderItemByGubun;
                                           if (!System.IO.Directory.Exists(tempFolderItemByType)) // 폴더 존재 여부 확인
                                           {
                                               System.IO.Directory.CreateDirectory(tempFolderItemByType);
                                           }

                                           // Company name from column mCompanyNameIndex of the
                                           // current row. Spaces become underscores before
                                           // SAUtil.ReplaceFileName is applied, e.g. "a b c"
                                           // becomes "a_b_c" before that call. The result names
                                           // the per-business folder and prefixes the per-item
                                           // file.
                                           var tempCompanyName = SALibrary.SAUtil.ReplaceFileName(dataGridView1.Rows[currentIndex].Cells[mCompanyNameIndex].Value.ToString().Replace(" ", "_"));
                                           var tempFolderPerson = tempFolder + @"\" + tempCompanyName;
                                           if (!System.IO.Directory.Exists(tempFolderPerson)) // 폴더 존재 여부 확인
                                           {
                                               System.IO.Directory.CreateDirectory(tempFolderPerson);
                                           }

                                           // Example with mTargetPathStep1 R, partner P, company
                                           // a_b and period 1기예정. Path 01 is
                                           // R\P\사업자명별\a_b\10부가세신고용합계표조회_전자세금계산서_매출_합_1기예정.pdf.
                                           // Path 02 is
                                           // R\P\항목별\10부가세신고용합계표조회\a_b_10부가세신고용합계표조회_전자세금계산서_매출_합_1기예정.pdf.
                                           // 합 marks the summary file; the detail files use 명.
                                           this.mTargetFilePath01 = tempFolderPerson + @"\" + tempFolderItemByGubun + "_전자세금계산서_매출_합_" + tempBungi + ".pdf";
                                           this.mTargetFilePath02 = tempFolderItemByType + @"\" + tempCompanyName + "_" + tempFolderItemByGubun + "_전자세금계산서_매출_합_" + tempBungi + ".pdf";

                                           System.Threading.Thread.Sleep(1000);

                                           // When a file already exists at either path, that path
                                           // is replaced with what SAUtil.NextAvailableFilename
                                           // returns for it. The two paths are checked separately,
                                           // so one can change while the other does not.
                                           if (System.IO.File.Exists(mTargetFilePath01))
                                           {
                                               mTargetFilePath01 = SALibrary.SAUtil.NextAvailableFilename(mTargetFilePath01);
                                           }

                                           if (System.IO.File.Exists(mTargetFilePath02))
                                           {
                                               mTargetFilePath02 = SALibrary.SAUtil.NextAvailableFilename(mTargetFilePath02);
                                           }

                                           System.Threading.Thread.Sleep(2000);

                                           // Only mTargetFilePath01 goes to the clipboard;
                                           // mTargetFilePath02 stays in its field. The sleeps
                                           // inside this block run on the UI thread, so the form
                                           // does not respond during them.
                                           Clipboard.SetText(mTargetFilePath01);

                                       }));


                        Thread.Sleep(500);
                        // Runs once the clipboard holds the summary path. The argument differs
                        // between sections: "10. 신고용" here, "10." in the second and third sections
                        // and an empty string in the fourth.
                        this.PrintRoutine2("10. 신고용"); // 합계표 FROM to Cliboard 
                        // A 1.5-second pause before the second section starts clicking on the
                        // page.
                        Thread.Sleep(1500);
                    }
                    else
                    {
                        // Detail branch. When chkbox10_1 is checked, selectbox7 is set to
                        // "거래처등록번호" through SelectElement. SelectElement throws if the element is
                        // not a real select, and SelectByText throws if no option has that exact
                        // text.
                        if (this.chkbox10_1.Checked)
                        {
                            SelectElement selTaxType = new SelectElement(driver.FindElement(By.Id("selectbox7")));
                            selTaxType.SelectByText("거래처등록번호");
                        }

                        // Two seconds after the optional list choice before the first detail list
                        // is opened.
                        Thread.Sleep(1000);
                        Thread.Sleep(1000);

                        // Opens the first detail list for this section. The trigger ids differ by
                        // section: 301 and then 30 here, 201 and 30 in the second section, 25 in
                        // the third and 301 in the fourth.
                        driver.FindElement(By.Id("trigger301")).Click();

                        Thread.Sleep(2000);


                        // With chkSkipPrint checked, the list is still opened, but no paths or
                        // clipboard are set and nothing is printed.
                        if (!this.chkSkipPrint.Checked)
                        {
                            // The same synchronous UI-thread setup as the summary case, with a
                            // different status text. trigger33 is clicked only after this call
                            // returns.
                            this.Invoke(
                                   new MethodInvoker(
                                       () =>
                                       {
                                           this.lbStatus02.Text = string.Format("{0} ", "면세서 조회");  // 단계 설명 추가 

                                           var tempPartnerPath = this.mTargetPathStep1 + @"\" + this.tbPartner.Text.ToString().Trim();
                                           if (!System.IO.Directory.Exists(tempPartnerPath))
                                           {
                                               System.IO.Directory.CreateDirectory(tempPartnerPath);
                                           }

                                           var tempFolder = tempPartnerPath + @"\" + "사업자명별";
                                           if (!System.IO.Directory.Exists(tempFolder)) // 폴더 존재 여부 확인
                                           {
                                               System.IO.Directory.CreateDirectory(tempFolder);
                                           }

                                           var tempFolderItemBy = tempPartnerPath + @"\" + "항목별";
                                           if (!System.IO.Directory.Exists(tempFolderItemBy)) // 폴더 존재 여부 확인
                                           {
                                               System.IO.Directory.CreateDirectory(tempFolderItemBy);
                                           }

                                           var tempFolderItemByGubun = "10부가세신고용합계표조회";
                                           var tempFolderItemByType = tempFolderItemBy + @"\" + tempFolderItemByGubun;
                                           if (!System.IO.Directory.Exists(tempFolderItemByType)) // 폴더 존재 여부 확인
                                           {
                                               System.IO.Directory.CreateDirectory(tempFolderItemByType);
                                           }

                                           // The company name is read from the grid again in every
                                           // setup. It always comes from the row at currentIndex,
                                           // which only changes in RunWorkerCompleted after this
                                           // worker ends.
                                           var tempCompanyName = SALibrary.SAUtil.ReplaceFileName(dataGridView1.Rows[currentIndex].Cells[mCompanyNameIndex].Value.ToString().Replace(" ", "_"));
                                           var tempFolderPerson = tempFolder + @"\" + tempCompanyName;
                                           if (!System.IO.Directory.Exists(tempFolderPerson)) // 폴더 존재 여부 확인
                                           {
                                               System.IO.Directory.CreateDirectory(tempFolderPerson);
                                           }

                                           // Same layout as the summary case, but the names carry
                                           // 명 instead of 합, e.g. ..._전자세금계산서_매출_명_2기확정.pdf. The
                                           // summary and detail PDFs of one period can therefore
                                           // sit side by side.
                                           this.mTargetFilePath01 = tempFolderPerson + @"\" + tempFolderItemByGubun + "_전자세금계산서_매출_명_" + tempBungi + ".pdf";
                                           this.mTargetFilePath02 = tempFolderItemByType + @"\" + tempCompanyName + "_" + tempFolderItemByGubun + "_전자세금계산서_매출_명_" + tempBungi + ".pdf";

                                           System.Threading.Thread.Sleep(1000);

                                           if (System.IO.File.Exists(mTargetFilePath01))
                                           {
                                               mTargetFilePath01 = SALibrary.SAUtil.NextAvailableFilename(mTargetFilePath01);
                                           }

                                           if (System.IO.File.Exists(mTargetFilePath02))
                                           {
                                               mTargetFilePath02 = SALibrary.SAUtil.NextAvailableFilename(mTargetFilePath02);
                                           }

                                           System.Threading.Thread.Sleep(2000);

                                           Clipboard.SetText(mTargetFilePath01);

                                       }));

                            Thread.Sleep(1000);

                            // trigger33 opens the print step. PrintRoutine runs three seconds
                            // later and only after the Invoke above has set both paths and the
                            // clipboard.
                            driver.FindElement(By.Id("trigger33")).Click();
                            Thread.Sleep(3000);

                            // The detail lists in every section are printed through PrintRoutine;
                            // PrintRoutine2 is used only for summaries.
                            PrintRoutine();
                        }

                        // A non-zero textbox1520 total leads to a second list through trigger30.
                        // This test sits inside the else branch, so it never runs when both totals
                        // were "0". It uses the same exact "0" comparison as above.
                        if (!tempMyunse.Equals("0"))
                        {
                            Thread.Sleep(1000);
                            Thread.Sleep(1000);

                            // trigger30 is clicked even with chkSkipPrint checked; only the file
                            // setup and the print are skipped.
                            driver.FindElement(By.Id("trigger30")).Click();

                            Thread.Sleep(2000);

                            if (!this.chkSkipPrint.Checked)
                            {
                                this.Invoke(
                                   new MethodInvoker(
                                       () =>
                                       {
                                           this.lbStatus02.Text = string.Format("{0} ", "면세서 조회");  // 단계 설명 추가 

                                           var tempPartnerPath = this.mTargetPathStep1 + @"\" + this.tbPartner.Text.ToString().Trim();
                                           if (!System.IO.Directory.Exists(tempPartnerPath))
                                           {
                                               System.IO.Directory.CreateDirectory(tempPartnerPath);
                                           }

                                           var tempFolder = tempPartnerPath + @"\" + "사업자명별";
                                           if (!System.IO.Directory.Exists(tempFolder)) // 폴더 존재 여부 확인
                                           {
                                               System.IO.Directory.CreateDirectory(tempFolder);
                                           }

                                           var tempFolderItemBy = tempPartnerPath + @"\" + "항목별";
                                           if (!System.IO.Directory.Exists(tempFolderItemBy)) // 폴더 존재 여부 확인
                                           {
                                               System.IO.Directory.CreateDirectory(tempFolderItemBy);
                                           }

                                           var tempFolderItemByGubun = "10부가세신고용합계표조회";
                                           var tempFolderItemByType = tempFolderItemBy + @"\" + tempFolderItemByGubun;
                                           if (!System.IO.Directory.Exists(tempFolderItemByType)) // 폴더 존재 여부 확인
                                           {
                                               System.IO.Directory.CreateDirectory(tempFolderItemByType);
                                           }

                                           var tempCompanyName = SALibrary.SAUtil.ReplaceFileName(dataGridView1.Rows[currentIndex].Cells[mCompanyNameIndex].Value.ToString().Replace(" ", "_"));
                                           var tempFolderPerson = tempFolder + @"\" + tempCompanyName;
                                           if (!System.IO.Directory.Exists(tempFolderPerson)) // 폴더 존재 여부 확인
                                           {
                                               System.IO.Directory.CreateDirectory(tempFolderPerson);
                                           }

                                           // The second list's names add "_2_", e.g.
                                           // ..._매출_명_2_1기예정.pdf, which keeps them apart from the
                                           // first list's ..._매출_명_1기예정.pdf.
                                           this.mTargetFilePath01 = tempFolderPerson + @"\" + tempFolderItemByGubun + "_전자세금계산서_매출_명_2_" + tempBungi + ".pdf";
                                           this.mTargetFilePath02 = tempFolderItemByType + @"\" + tempCompanyName + "_" + tempFolderItemByGubun + "_전자세금계산서_매출_명_2_" + tempBungi + ".pdf";

                                           System.Threading.Thread.Sleep(1000);

                                           if (System.IO.File.Exists(mTargetFilePath01))
                                           {
                                               mTargetFilePath01 = SALibrary.SAUtil.NextAvailableFilename(mTargetFilePath01);
                                           }

                                           if (System.IO.File.Exists(mTargetFilePath02))
                                           {
                                               mTargetFilePath02 = SALibrary.SAUtil.NextAvailableFilename(mTargetFilePath02);
                                           }

                                           System.Threading.Thread.Sleep(2000);

                                           Clipboard.SetText(mTargetFilePath01);

                                       }));
                                Thread.Sleep(1000);

                                // Same print sequence as the first list: set the paths and
                                // clipboard, click trigger33, wait three seconds, call
                                // PrintRoutine.
                                driver.FindElement(By.Id("trigger33")).Click();
                                Thread.Sleep(3000);

                                PrintRoutine();
                            }
                        }
                    }
                }

                // 1. 전자세금계산서 2) 매입
                if (this.InvokeRequired)
                {
                    // On the worker thread InvokeRequired is true, so the section label is updated
                    // through Invoke. If this ran on the UI thread, the label would stay
                    // unchanged.
                    this.Invoke(
                               new MethodInvoker(
                                   () =>
                                   {
                                       this.lbStatus01.Text = string.Format("{0} ", "1. 전자계산서  2) 매입");  // 단계 설명 추가 
                                   }));
                }

                if (chkboxAuto12.Checked)
                {

                    // One second before the second section's first click, after any printing in
                    // the first section.
                    Thread.Sleep(1000);

                    // Second section, run only when chkboxAuto12 is checked. It uses the same kind
                    // radio as the first section but input_1 of radio2, which the file names
                    // record as 매입. The pauses after each pick are one second here.
                    driver.FindElement(By.Id("radioEtxivClsfCd_input_0")).Click();

                    Thread.Sleep(1000);

                    driver.FindElement(By.Id("radio2_input_1")).Click();
                    Thread.Sleep(1000);

                    // tempBungi is recomputed from the same radio buttons, so every section in one
                    // run uses the same period.
                    var tempBungi = "";

                    if (this.radioButton11.Checked)
                    {
                        tempBungi = "1기예정";
                        // Same period mapping as the first section, with a one-second pause after
                        // each pick.
                        driver.FindElement(By.Id("selectbox3")).SendKeys("1기 예정" + OpenQA.Selenium.Keys.Enter);
                        Thread.Sleep(1000);
                    }
                    else if (this.radioButton12.Checked)
                    {
                        tempBungi = "1기확정";
                        driver.FindElement(By.Id("selectbox3")).SendKeys("1기 확정" + OpenQA.Selenium.Keys.Enter);
                        Thread.Sleep(1000);
                    }
                    else if (this.radioButton13.Checked)
                    {
                        tempBungi = "1기(예정+확정)";
                        driver.FindElement(By.Id("selectbox3")).SendKeys("1기 (예정+확정)" + OpenQA.Selenium.Keys.Enter);
                        Thread.Sleep(1000);
                    }
                    else if (this.radioButton14.Checked)
                    {
                        tempBungi = "2기예정";
                        driver.FindElement(By.Id("selectbox3")).SendKeys("2기 예정" + OpenQA.Selenium.Keys.Enter);
                        Thread.Sleep(1000);
                    }
                    else if (this.radioButton15.Checked)
                    {
                        tempBungi = "2기확정";
                        driver.FindElement(By.Id("selectbox3")).SendKeys("2기 확정" + OpenQA.Selenium.Keys.Enter);
                        Thread.Sleep(1000);
                    }
                    else if (this.radioButton16.Checked)
                    {
                        tempBungi = "2기(예정+확정)";
                        driver.FindElement(By.Id("selectbox3")).SendKeys("2기 (예정+확정)" + OpenQA.Selenium.Keys.Enter);
                        Thread.Sleep(1000);
                    }

                    driver.FindElement(By.Id("trigger24")).Click();

                    Thread.Sleep(1000);

                    // The totals are read again after this section's own query, so each section
                    // chooses between summary and detail on its own numbers.
                    var tempSaup = driver.FindElement(By.Id("textbox1512")).Text; // 신고서 반영 10. 과세_금액 
                    Thread.Sleep(500);
                    var tempMyunse = driver.FindElement(By.Id("textbox1520")).Text;  // 신고서 반영 14. 면세_매출금액
                    Thread.Sleep(500);
                    // Summary-only case, as in the first section. Here PrintRoutine2 gets "10.".
                    if ((tempSaup.Equals("0") && tempMyunse.Equals("0")))
                    {

                        // Same UI-thread setup as the first section's summary case; PrintRoutine2
                        // starts only after it returns.
                        this.Invoke(
                                   new MethodInvoker(
                                       () =>
                                       {
                                           this.lbStatus02.Text = string.Format("{0} ", "합계표만 출력");  // 단계 설명 추가 

                                           // tbPartner is read again in every setup, so a change
                                           // to its text during a run moves the next files to
                                           // another folder.
                                           var tempPartnerPath = this.mTargetPathStep1 + @"\" + this.tbPartner.Text.ToString().Trim();
                                           if (!System.IO.Directory.Exists(tempPartnerPath))
                                           {
                                               System.IO.Directory.CreateDirectory(tempPartnerPath);
                                           }

                                           var tempFolder = tempPartnerPath + @"\" + "사업자명별";
                                           if (!System.IO.Directory.Exists(tempFolder)) // 폴더 존재 여부 확인
                                           {
                                               System.IO.Directory.CreateDirectory(tempFolder);
                                           }

                                           var tempFolderItemBy = tempPartnerPath + @"\" + "항목별";
                                           if (!System.IO.Directory.Exists(tempFolderItemBy)) // 폴더 존재 여부 확인
                                           {
                                               System.IO.Directory.CreateDirectory(tempFolderItemBy);
                                           }

                                           var tempFolderItemByGubun = "10부가세신고용합계표조회";
                                           var tempFolderItemByType = tempFolderItemBy + @"\" + tempFolderItemByGubun;
                                           if (!System.IO.Directory.Exists(tempFolderItemByType)) // 폴더 존재 여부 확인
                                           {
                                               System.IO.Directory.CreateDirectory(tempFolderItemByType);
                                           }

                                           var tempCompanyName = SALibrary.SAUtil.ReplaceFileName(dataGridView1.Rows[currentIndex].Cells[mCompanyNameIndex].Value.ToString().Replace(" ", "_"));
                                           var tempFolderPerson = tempFolder + @"\" + tempCompanyName;
                                           if (!System.IO.Directory.Exists(tempFolderPerson)) // 폴더 존재 여부 확인
                                           {
                                               System.IO.Directory.CreateDirectory(tempFolderPerson);
                                           }

                                           // The same name built from separate parts, e.g.
                                           // ..._전자세금계산서_매입_합_1기확정.pdf.
                                           this.mTargetFilePath01 = tempFolderPerson + @"\" + tempFolderItemByGubun + "_" + "전자세금계산서" + "_" + "매입" + "_" + "합" + "_" + tempBungi + ".pdf";
                                           this.mTargetFilePath02 = tempFolderItemByType + @"\" + tempCompanyName + "_" + tempFolderItemByGubun + "_" + "전자세금계산서" + "_" + "매입" + "_" + "합" + "_" + tempBungi + ".pdf";

                                           System.Threading.Thread.Sleep(1000);

                                           if (System.IO.File.Exists(mTargetFilePath01))
                                           {
                                               mTargetFilePath01 = SALibrary.SAUtil.NextAvailableFilename(mTargetFilePath01);
                                           }

                                           if (System.IO.File.Exists(mTargetFilePath02))
                                           {
                                               mTargetFilePath02 = SALibrary.SAUtil.NextAvailableFilename(mTargetFilePath02);
                                           }

                                           System.Threading.Thread.Sleep(1500);

                                           Clipboard.SetText(mTargetFilePath01);

                                       }));


                        // 1.5 seconds before the summary print, where the first section waits half
                        // a second.
                        Thread.Sleep(1500);
                        this.PrintRoutine2("10."); // 합계표 FROM to Cliboard 
                        Thread.Sleep(1500);
                    }
                    else
                    {
                        if (this.chkbox10_1.Checked)
                        {
                            SelectElement selTaxType = new SelectElement(driver.FindElement(By.Id("selectbox7")));
                            selTaxType.SelectByText("거래처등록번호");
                        }

                        Thread.Sleep(1000);

                        // trigger201 opens the purchase detail list, after the optional selectbox7
                        // choice.
                        driver.FindElement(By.Id("trigger201")).Click();

                        // Two seconds for the list to load before the UI-thread setup.
                        Thread.Sleep(2000);
                        if (!this.chkSkipPrint.Checked)
                        {
                            this.Invoke(
                                   new MethodInvoker(
                                       () =>
                                       {
                                           this.lbStatus02.Text = string.Format("{0} ", "면세서 조회");  // 단계 설명 추가 

                                           var tempPartnerPath = this.mTargetPathStep1 + @"\" + this.tbPartner.Text.ToString().Trim();
                                           if (!System.IO.Directory.Exists(tempPartnerPath))
                                           {
                                               System.IO.Directory.CreateDirectory(tempPartnerPath);
                                           }

                                           var tempFolder = tempPartnerPath + @"\" + "사업자명별";
                                           if (!System.IO.Directory.Exists(tempFolder)) // 폴더 존재 여부 확인
                                           {
                                               System.IO.Directory.CreateDirectory(tempFolder);
                                           }

                                           var tempFolderItemBy = tempPartnerPath + @"\" + "항목별";
                                           if (!System.IO.Directory.Exists(tempFolderItemBy)) // 폴더 존재 여부 확인
                                           {
                                               System.IO.Directory.CreateDirectory(tempFolderItemBy);
                                           }

                                           var tempFolderItemByGubun = "10부가세신고용합계표조회";
                                           var tempFolderItemByType = tempFolderItemBy + @"\" + tempFolderItemByGubun;
                                           if (!System.IO.Directory.Exists(tempFolderItemByType)) // 폴더 존재 여부 확인
                                           {
                                               System.IO.Directory.CreateDirectory(tempFolderItemByType);
                                           }

                                           var tempCompanyName = SALibrary.SAUtil.ReplaceFileName(dataGridView1.Rows[currentIndex].Cells[mCompanyNameIndex].Value.ToString().Replace(" ", "_"));
                                           var tempFolderPerson = tempFolder + @"\" + tempCompanyName;
                                           if (!System.IO.Directory.Exists(tempFolderPerson)) // 폴더 존재 여부 확인
                                           {
                                               System.IO.Directory.CreateDirectory(tempFolderPerson);
                                           }

                                           // Purchase detail names use 매입_명, e.g.
                                           // ..._전자세금계산서_매입_명_2기예정.pdf.
                                           this.mTargetFilePath01 = tempFolderPerson + @"\" + tempFolderItemByGubun + "_전자세금계산서_매입_명_" + tempBungi + ".pdf";
                                           this.mTargetFilePath02 = tempFolderItemByType + @"\" + tempCompanyName + "_" + tempFolderItemByGubun + "_전자세금계산서_매입_명_" + tempBungi + ".pdf";

                                           System.Threading.Thread.Sleep(1000);

                                           if (System.IO.File.Exists(mTargetFilePath01))
                                           {
                                               mTargetFilePath01 = SALibrary.SAUtil.NextAvailableFilename(mTargetFilePath01);
                                           }

                                           if (System.IO.File.Exists(mTargetFilePath02))
                                           {
                                               mTargetFilePath02 = SALibrary.SAUtil.NextAvailableFilename(mTargetFilePath02);
                                           }

                                           System.Threading.Thread.Sleep(2000);

                                           // This call replaces whatever path an earlier print in
                                           // the run left on the clipboard.
                                           Clipboard.SetText(mTargetFilePath01);
                                       }));

                            Thread.Sleep(1000);

                            driver.FindElement(By.Id("trigger33")).Click();
                            Thread.Sleep(3000);

                            PrintRoutine();
                        }


                        // Half a second after the first purchase list before the optional second
                        // one.
                        Thread.Sleep(500);

                        if (!tempMyunse.Equals("0"))
                        {
                            Thread.Sleep(1000);
                            Thread.Sleep(1000);

                            // Opened through trigger30, as the first section's second list is. The
                            // file names tell the two sections apart by 매출 and 매입.
                            driver.FindElement(By.Id("trigger30")).Click();

                            Thread.Sleep(2000);

                            if (!this.chkSkipPrint.Checked)
                            {
                                this.Invoke(
                                   new MethodInvoker(
                                       () =>
                                       {
                                           this.lbStatus02.Text = string.Format("{0} ", "면세서 조회");  // 단계 설명 추가 

                                           var tempPartnerPath = this.mTargetPathStep1 + @"\" + this.tbPartner.Text.ToString().Trim();
                                           if (!System.IO.Directory.Exists(tempPartnerPath))
                                           {
                                               System.IO.Directory.CreateDirectory(tempPartnerPath);
                                           }

                                           var tempFolder = tempPartnerPath + @"\" + "사업자명별";
                                           if (!System.IO.Directory.Exists(tempFolder)) // 폴더 존재 여부 확인
                                           {
                                               System.IO.Directory.CreateDirectory(tempFolder);
                                           }

                                           var tempFolderItemBy = tempPartnerPath + @"\" + "항목별";
                                           if (!System.IO.Directory.Exists(tempFolderItemBy)) // 폴더 존재 여부 확인
                                           {
                                               System.IO.Directory.CreateDirectory(tempFolderItemBy);
                                           }

                                           var tempFolderItemByGubun = "10부가세신고용합계표조회";
                                           var tempFolderItemByType = tempFolderItemBy + @"\" + tempFolderItemByGubun;
                                           if (!System.IO.Directory.Exists(tempFolderItemByType)) // 폴더 존재 여부 확인
                                           {
                                               System.IO.Directory.CreateDirectory(tempFolderItemByType);
                                           }

                                           var tempCompanyName = SALibrary.SAUtil.ReplaceFileName(dataGridView1.Rows[currentIndex].Cells[mCompanyNameIndex].Value.ToString().Replace(" ", "_"));
                                           var tempFolderPerson = tempFolder + @"\" + tempCompanyName;
                                           if (!System.IO.Directory.Exists(tempFolderPerson)) // 폴더 존재 여부 확인
                                           {
                                               System.IO.Directory.CreateDirectory(tempFolderPerson);
                                           }

                                           // The second purchase list's names add "_2_", e.g.
                                           // ..._매입_명_2_1기예정.pdf.
                                           this.mTargetFilePath01 = tempFolderPerson + @"\" + tempFolderItemByGubun + "_전자세금계산서_매입_명_2_" + tempBungi + ".pdf";
                                           this.mTargetFilePath02 = tempFolderItemByType + @"\" + tempCompanyName + "_" + tempFolderItemByGubun + "_전자세금계산서_매입_명_2_" + tempBungi + ".pdf";
                                           
                                           System.Threading.Thread.Sleep(1000);

                                           if (System.IO.File.Exists(mTargetFilePath01))
                                           {
                                               mTargetFilePath01 = SALibrary.SAUtil.NextAvailableFilename(mTargetFilePath01);
                                           }

                                           if (System.IO.File.Exists(mTargetFilePath02))
                                           {
                                               mTargetFilePath02 = SALibrary.SAUtil.NextAvailableFilename(mTargetFilePath02);
                                           }

                                           System.Threading.Thread.Sleep(2000);

                                           Clipboard.SetText(mTargetFilePath01);

                                       }));
                                Thread.Sleep(1000);

                                driver.FindElement(By.Id("trigger33")).Click();
                                Thread.Sleep(3000);

                                PrintRoutine();
                            }

                            // A half-second pause after the second purchase list, before the third
                            // section.
                            Thread.Sleep(500);
                        }

                    }
                }

                // 2. 전자계산서 1) 매출
                if (this.InvokeRequired)
                {
                    this.Invoke(
                               new MethodInvoker(
                                   () =>
                                   {
                                       this.lbStatus01.Text = string.Format("{0} ", "2. 전자계산서 1) 매입");  // 단계 설명 추가 
                                   }));
                }

                if (chkboxAuto13.Checked)
                {
                    try
                    {
                        // Third section, run only when chkboxAuto13 is checked. It first waits up
                        // to 30 seconds, polling until input_1 of radioEtxivClsfCd is found and
                        // displayed. A timeout raises WebDriverTimeoutException, which the catch
                        // rethrows unchanged, so the worker ends with e.Error.
                        var wait = new WebDriverWait(driver, new TimeSpan(0, 0, 30));

                        wait.Until(webDriver => driver.FindElement(By.Id("radioEtxivClsfCd_input_1")).Displayed);

                    }
                    catch (Exception)
                    {
                        throw;
                    }

                    try
                    {
                        // Clicks through JavaScript instead of IWebElement.Click, so the click
                        // event fires even where a native click would be refused, for example on a
                        // covered element. One retry follows.
                        IWebElement radioItemElement = driver.FindElement(By.Id("radioEtxivClsfCd_input_1"));
                        driver.ExecuteScript("arguments[0].click()", radioItemElement);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.ToString());
                        // After a failed attempt: one second, then the element is looked up again
                        // from scratch and clicked the same way. A second failure is not caught
                        // and ends the worker.
                        Thread.Sleep(1000);
                        
                        IWebElement radioItemElement = driver.FindElement(By.Id("radioEtxivClsfCd_input_1"));
                        driver.ExecuteScript("arguments[0].click()", radioItemElement);
                    }

                    Thread.Sleep(1000);

                    // radio2 input_0, which the file names record as 매출, is also clicked through
                    // JavaScript, but without a retry.
                    IWebElement radioElement = driver.FindElement(By.Id("radio2_input_0"));
                    driver.ExecuteScript("arguments[0].click()", radioElement);

                    Thread.Sleep(1000);


                    var tempBungi = "";

                    if (this.radioButton11.Checked)
                    {
                        tempBungi = "1기예정";
                        driver.FindElement(By.Id("selectbox3")).SendKeys("1기 예정" + OpenQA.Selenium.Keys.Enter);
                        Thread.Sleep(1000);
                    }
                    else if (this.radioButton12.Checked)
                    {
                        tempBungi = "1기확정";
                        driver.FindElement(By.Id("selectbox3")).SendKeys("1기 확정" + OpenQA.Selenium.Keys.Enter);
                        Thread.Sleep(1000);
                    }
                    else if (this.radioButton13.Checked)
                    {
                        tempBungi = "1기(예정+확정)";
                        driver.FindElement(By.Id("selectbox3")).SendKeys("1기 (예정+확정)" + OpenQA.Selenium.Keys.Enter);
                        Thread.Sleep(1000);
                    }
                    else if (this.radioButton14.Checked)
                    {
                        tempBungi = "2기예정";
                        driver.FindElement(By.Id("selectbox3")).SendKeys("2기 예정" + OpenQA.Selenium.Keys.Enter);
                        Thread.Sleep(1000);
                    }
                    else if (this.radioButton15.Checked)
                    {
                        tempBungi = "2기확정";
                        driver.FindElement(By.Id("selectbox3")).SendKeys("2기 확정" + OpenQA.Selenium.Keys.Enter);
                        Thread.Sleep(1000);
                    }
                    else if (this.radioButton16.Checked)
                    {
                        tempBungi = "2기(예정+확정)";
                        driver.FindElement(By.Id("selectbox3")).SendKeys("2기 (예정+확정)" + OpenQA.Selenium.Keys.Enter);
                        Thread.Sleep(1000);
                    }

                    // Same query and totals as the other sections, now for the kind picked by
                    // input_1, which the names record as 전자계산서.
                    driver.FindElement(By.Id("trigger24")).Click();

                    Thread.Sleep(1000);

                    var tempSaup = driver.FindElement(By.Id("textbox1512")).Text; // 신고서 반영 10. 과세_금액 
                    Thread.Sleep(500);
                    var tempMyunse = driver.FindElement(By.Id("textbox1520")).Text;  // 신고서 반영 14. 면세_매출금액
                    Thread.Sleep(500);
                    // Zero totals mean summary only. This Invoke goes through lbStatus02 instead
                    // of the form; both marshal to the UI thread, so the effect is the same.
                    if ((tempSaup.Equals("0") && tempMyunse.Equals("0")))
                    {
                        this.lbStatus02.Invoke(
                       new MethodInvoker(
                           () =>
                           {
                               this.lbStatus02.Text = string.Format("{0} ", "합계표만 출력"); // 단계 설명 추가 

                               var tempPartnerPath = mTargetPathStep1 + @"\" + this.tbPartner.Text.ToString().Trim();
                               if (!System.IO.Directory.Exists(tempPartnerPath))
                               {
                                   System.IO.Directory.CreateDirectory(tempPartnerPath);
                               }

                               var tempFolder = tempPartnerPath + @"\" + "사업자명별";
                               if (!System.IO.Directory.Exists(tempFolder)) // 폴더 존재 여부 확인
                               {
                                   System.IO.Directory.CreateDirectory(tempFolder);
                               }

                               var tempFolderItemBy = tempPartnerPath + @"\" + "항목별";
                               if (!System.IO.Directory.Exists(tempFolderItemBy)) // 폴더 존재 여부 확인
                               {
                                   System.IO.Directory.CreateDirectory(tempFolderItemBy);
                               }

                               var tempFolderItemByGubun = "10부가세신고용합계표조회";
                               var tempFolderItemByType = tempFolderItemBy + @"\" + tempFolderItemByGubun;
                               if (!System.IO.Directory.Exists(tempFolderItemByType)) // 폴더 존재 여부 확인
                               {
                                   System.IO.Directory.CreateDirectory(tempFolderItemByType);
                               }

                               var tempCompanyName = SALibrary.SAUtil.ReplaceFileName(dataGridView1.Rows[currentIndex].Cells[mCompanyNameIndex].Value.ToString().Replace(" ", "_"));
                               var tempFolderPerson = tempFolder + @"\" + tempCompanyName;
                               if (!System.IO.Directory.Exists(tempFolderPerson)) // 폴더 존재 여부 확인
                               {
                                   System.IO.Directory.CreateDirectory(tempFolderPerson);
                               }

                               // The names use 전자계산서 instead of 전자세금계산서, e.g.
                               // ..._전자계산서_매출_합_1기예정.pdf, so they do not collide with the first
                               // section's files in the same folders.
                               this.mTargetFilePath01 = tempFolderPerson + @"\" + tempFolderItemByGubun + "_" + "전자계산서" + "_" + "매출" + "_" + "합" + "_" + tempBungi + ".pdf";
                               this.mTargetFilePath02 = tempFolderItemByType + @"\" + tempCompanyName + "_" + tempFolderItemByGubun + "_" + "전자계산서" + "_" + "매출" + "_" + "합" + "_" + tempBungi + ".pdf";

                               System.Threading.Thread.Sleep(1000);

                               if (System.IO.File.Exists(mTargetFilePath01))
                               {
                                   mTargetFilePath01 = SALibrary.SAUtil.NextAvailableFilename(mTargetFilePath01);
                               }

                               if (System.IO.File.Exists(mTargetFilePath02))
                               {
                                   mTargetFilePath02 = SALibrary.SAUtil.NextAvailableFilename(mTargetFilePath02);
                               }

                               // Three seconds on the UI thread before the clipboard is set, one
                               // more than the detail setups use.
                               System.Threading.Thread.Sleep(3000);

                               Clipboard.SetText(mTargetFilePath01);

                           }));
                        Thread.Sleep(1500);

                        // Summary print with "10.", as in the second section.
                        this.PrintRoutine2("10."); // 합계표 FROM to Cliboard
                        Thread.Sleep(1000);
                    }
                    else
                    {
                        if (this.chkbox10_1.Checked)
                        {
                            SelectElement selTaxType = new SelectElement(driver.FindElement(By.Id("selectbox7")));
                            selTaxType.SelectByText("거래처등록번호");
                        }

                        Thread.Sleep(1000);

                        // trigger25 opens this section's detail list. Unlike the first two
                        // sections, there is no second list here for a non-zero textbox1520 total.
                        driver.FindElement(By.Id("trigger25")).Click();

                        Thread.Sleep(2000);

                        // As in the other sections, chkSkipPrint skips only the file setup and the
                        // print; the list has already been opened.
                        if (!this.chkSkipPrint.Checked)
                        {
                            this.Invoke(
                               new MethodInvoker(
                                   () =>
                                   {
                                       this.lbStatus02.Text = string.Format("{0} ", "면세서 조회");  // 단계 설명 추가 

                                       var tempPartnerPath = this.mTargetPathStep1 + @"\" + this.tbPartner.Text.ToString().Trim();
                                       if (!System.IO.Directory.Exists(tempPartnerPath))
                                       {
                                           System.IO.Directory.CreateDirectory(tempPartnerPath);
                                       }

                                       var tempFolder = tempPartnerPath + @"\" + "사업자명별";
                                       if (!System.IO.Directory.Exists(tempFolder)) // 폴더 존재 여부 확인
                                       {
                                           System.IO.Directory.CreateDirectory(tempFolder);
                                       }

                                       var tempFolderItemBy = tempPartnerPath + @"\" + "항목별";
                                       if (!System.IO.Directory.Exists(tempFolderItemBy)) // 폴더 존재 여부 확인
                                       {
                                           System.IO.Directory.CreateDirectory(tempFolderItemBy);
                                       }

                                       var tempFolderItemByGubun = "10부가세신고용합계표조회";
                                       var tempFolderItemByType = tempFolderItemBy + @"\" + tempFolderItemByGubun;
                                       if (!System.IO.Directory.Exists(tempFolderItemByType)) // 폴더 존재 여부 확인
                                       {
                                           System.IO.Directory.CreateDirectory(tempFolderItemByType);
                                       }

                                       var tempCompanyName = SALibrary.SAUtil.ReplaceFileName(dataGridView1.Rows[currentIndex].Cells[mCompanyNameIndex].Value.ToString().Replace(" ", "_"));
                                       var tempFolderPerson = tempFolder + @"\" + tempCompanyName;
                                       if (!System.IO.Directory.Exists(tempFolderPerson)) // 폴더 존재 여부 확인
                                       {
                                           System.IO.Directory.CreateDirectory(tempFolderPerson);
                                       }

                                       // Detail names here read ..._전자계산서_매출_명_<period>.pdf.
                                       this.mTargetFilePath01 = tempFolderPerson + @"\" + tempFolderItemByGubun + "_전자계산서_매출_명_" + tempBungi + ".pdf";
                                       this.mTargetFilePath02 = tempFolderItemByType + @"\" + tempCompanyName + "_" + tempFolderItemByGubun + "_전자계산서_매출_명_" + tempBungi + ".pdf";

                                       System.Threading.Thread.Sleep(1000);

                                       if (System.IO.File.Exists(mTargetFilePath01))
                                       {
                                           mTargetFilePath01 = SALibrary.SAUtil.NextAvailableFilename(mTargetFilePath01);
                                       }

                                       if (System.IO.File.Exists(mTargetFilePath02))
                                       {
                                           mTargetFilePath02 = SALibrary.SAUtil.NextAvailableFilename(mTargetFilePath02);
                                       }

                                       System.Threading.Thread.Sleep(2000);

                                       Clipboard.SetText(mTargetFilePath01);

                                   }));
                            Thread.Sleep(1000);

                            driver.FindElement(By.Id("trigger33")).Click();
                            Thread.Sleep(3000);

                            PrintRoutine();
                            // An extra second after the print before the fourth section starts.
                            Thread.Sleep(1000);
                        }
                    }
                }

                // 2. 전자계산서 2) 매입
                if (this.InvokeRequired)
                {
                    this.Invoke(
                               new MethodInvoker(
                                   () =>
                                   {
                                       this.lbStatus01.Text = string.Format("{0} ", "2. 전자계산서 2) 매입");  // 단계 설명 추가 
                                   }));
                }

                if (chkboxAuto14.Checked)
                {
                    try
                    {
                        // Fourth section, run only when chkboxAuto14 is checked. It uses a native
                        // click; on failure it logs, waits a second and rethrows, so the worker
                        // ends with e.Error and makes no second attempt as the third section does.
                        driver.FindElement(By.Id("radioEtxivClsfCd_input_1")).Click();
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.ToString());
                        Thread.Sleep(1000);
                        throw;
                    }

                    // input_1 of radio2, recorded as 매입 in this section's file names.
                    driver.FindElement(By.Id("radio2_input_1")).Click();
                    Thread.Sleep(1000);

                    var tempBungi = "";

                    if (this.radioButton11.Checked)
                    {
                        tempBungi = "1기예정";
                        driver.FindElement(By.Id("selectbox3")).SendKeys("1기 예정" + OpenQA.Selenium.Keys.Enter);
                        Thread.Sleep(1000);
                    }
                    else if (this.radioButton12.Checked)
                    {
                        tempBungi = "1기확정";
                        driver.FindElement(By.Id("selectbox3")).SendKeys("1기 확정" + OpenQA.Selenium.Keys.Enter);
                        Thread.Sleep(1000);
                    }
                    else if (this.radioButton13.Checked)
                    {
                        tempBungi = "1기(예정+확정)";
                        driver.FindElement(By.Id("selectbox3")).SendKeys("1기 (예정+확정)" + OpenQA.Selenium.Keys.Enter);
                        Thread.Sleep(1000);
                    }
                    else if (this.radioButton14.Checked)
                    {
                        tempBungi = "2기예정";
                        driver.FindElement(By.Id("selectbox3")).SendKeys("2기 예정" + OpenQA.Selenium.Keys.Enter);
                        Thread.Sleep(1000);
                    }
                    else if (this.radioButton15.Checked)
                    {
                        tempBungi = "2기확정";
                        driver.FindElement(By.Id("selectbox3")).SendKeys("2기 확정" + OpenQA.Selenium.Keys.Enter);
                        Thread.Sleep(1000);
                    }
                    else if (this.radioButton16.Checked)
                    {
                        tempBungi = "2기(예정+확정)";
                        driver.FindElement(By.Id("selectbox3")).SendKeys("2기 (예정+확정)" + OpenQA.Selenium.Keys.Enter);
                        Thread.Sleep(1000);
                    }

                    // Two more seconds after the period pick before the query, longer than the
                    // other sections wait.
                    Thread.Sleep(2000);

                    driver.FindElement(By.Id("trigger24")).Click();

                    Thread.Sleep(1000);

                    // Totals read after this section's query, compared below with the same
                    // exact-text test.
                    var tempSaup = driver.FindElement(By.Id("textbox1512")).Text; // 신고서 반영 10. 과세_금액 
                    Thread.Sleep(500);
                    var tempMyunse = driver.FindElement(By.Id("textbox1520")).Text;  // 신고서 반영 14. 면세_매출금액
                    Thread.Sleep(500);
                    if ((tempSaup.Equals("0") && tempMyunse.Equals("0")))
                    {
                        // Summary-only case through lbStatus02.Invoke, as in the third section.
                        this.lbStatus02.Invoke(
                       new MethodInvoker(
                           () =>
                           {
                               this.lbStatus02.Text = string.Format("{0} ", "합계표만 출력"); // 단계 설명 추가 

                               var tempPartnerPath = mTargetPathStep1 + @"\" + this.tbPartner.Text.ToString().Trim();
                               if (!System.IO.Directory.Exists(tempPartnerPath))
                               {
                                   System.IO.Directory.CreateDirectory(tempPartnerPath);
                               }

                               var tempFolder = tempPartnerPath + @"\" + "사업자명별";
                               if (!System.IO.Directory.Exists(tempFolder)) // 폴더 존재 여부 확인
                               {
                                   System.IO.Directory.CreateDirectory(tempFolder);
                               }

                               var tempFolderItemBy = tempPartnerPath + @"\" + "항목별";
                               if (!System.IO.Directory.Exists(tempFolderItemBy)) // 폴더 존재 여부 확인
                               {
                                   System.IO.Directory.CreateDirectory(tempFolderItemBy);
                               }

                               var tempFolderItemByGubun = "10부가세신고용합계표조회";
                               var tempFolderItemByType = tempFolderItemBy + @"\" + tempFolderItemByGubun;
                               if (!System.IO.Directory.Exists(tempFolderItemByType)) // 폴더 존재 여부 확인
                               {
                                   System.IO.Directory.CreateDirectory(tempFolderItemByType);
                               }

                               var tempCompanyName = SALibrary.SAUtil.ReplaceFileName(dataGridView1.Rows[currentIndex].Cells[mCompanyNameIndex].Value.ToString().Replace(" ", "_"));
                               var tempFolderPerson = tempFolder + @"\" + tempCompanyName;
                               if (!System.IO.Directory.Exists(tempFolderPerson)) // 폴더 존재 여부 확인
                               {
                                   System.IO.Directory.CreateDirectory(tempFolderPerson);
                               }

                               // Summary names here read ..._전자계산서_매입_합_<period>.pdf.
                               this.mTargetFilePath01 = tempFolderPerson + @"\" + tempFolderItemByGubun + "_전자계산서_매입_합_" + tempBungi + ".pdf";
                               this.mTargetFilePath02 = tempFolderItemByType + @"\" + tempCompanyName + "_" + tempFolderItemByGubun + "_전자계산서_매입_합_" + tempBungi + ".pdf";

                               System.Threading.Thread.Sleep(1000);

                               if (System.IO.File.Exists(mTargetFilePath01))
                               {
                                   mTargetFilePath01 = SALibrary.SAUtil.NextAvailableFilename(mTargetFilePath01);
                               }

                               if (System.IO.File.Exists(mTargetFilePath02))
                               {
                                   mTargetFilePath02 = SALibrary.SAUtil.NextAvailableFilename(mTargetFilePath02);
                               }

                               System.Threading.Thread.Sleep(3000);

                               Clipboard.SetText(mTargetFilePath01);

                           }));
                        Thread.Sleep(1500);

                        // In this section the summary print gets an empty string as its argument.
                        this.PrintRoutine2("");
                        Thread.Sleep(1500);
                    }
                    else
                    {
                        if (this.chkbox10_1.Checked)
                        {
                            SelectElement selTaxType = new SelectElement(driver.FindElement(By.Id("selectbox7")));
                            selTaxType.SelectByText("거래처등록번호");
                        }

                        Thread.Sleep(1000);

                        // The detail list opens through trigger301, the same id the first section
                        // uses for its first list.
                        driver.FindElement(By.Id("trigger301")).Click();

                        Thread.Sleep(2000);

                        if (!this.chkSkipPrint.Checked)
                        {
                            this.Invoke(
                               new MethodInvoker(
                                   () =>
                                   {
                                       this.lbStatus02.Text = string.Format("{0} ", "면세서 조회");  // 단계 설명 추가 

                                       var tempPartnerPath = this.mTargetPathStep1 + @"\" + this.tbPartner.Text.ToString().Trim();
                                       if (!System.IO.Directory.Exists(tempPartnerPath))
                                       {
                                           System.IO.Directory.CreateDirectory(tempPartnerPath);
                                       }

                                       var tempFolder = tempPartnerPath + @"\" + "사업자명별";
                                       if (!System.IO.Directory.Exists(tempFolder)) // 폴더 존재 여부 확인
                                       {
                                           System.IO.Directory.CreateDirectory(tempFolder);
                                       }

                                       var tempFolderItemBy = tempPartnerPath + @"\" + "항목별";
                                       if (!System.IO.Directory.Exists(tempFolderItemBy)) // 폴더 존재 여부 확인
                                       {
                                           System.IO.Directory.CreateDirectory(tempFolderItemBy);
                                       }

                                       var tempFolderItemByGubun = "10부가세신고용합계표조회";
                                       var tempFolderItemByType = tempFolderItemBy + @"\" + tempFolderItemByGubun;
                                       if (!System.IO.Directory.Exists(tempFolderItemByType)) // 폴더 존재 여부 확인
                                       {
                                           System.IO.Directory.CreateDirectory(tempFolderItemByType);
                                       }

                                       var tempCompanyName = SALibrary.SAUtil.ReplaceFileName(dataGridView1.Rows[currentIndex].Cells[mCompanyNameIndex].Value.ToString().Replace(" ", "_"));
                                       var tempFolderPerson = tempFolder + @"\" + tempCompanyName;
                                       if (!System.IO.Directory.Exists(tempFolderPerson)) // 폴더 존재 여부 확인
                                       {
                                           System.IO.Directory.CreateDirectory(tempFolderPerson);
                                       }

                                       // Detail names here read ..._전자계산서_매입_명_<period>.pdf.
                                       this.mTargetFilePath01 = tempFolderPerson + @"\" + tempFolderItemByGubun + "_전자계산서_매입_명_" + tempBungi + ".pdf";
                                       this.mTargetFilePath02 = tempFolderItemByType + @"\" + tempCompanyName + "_" + tempFolderItemByGubun + "_전자계산서_매입_명_" + tempBungi + ".pdf";

                                       System.Threading.Thread.Sleep(1000);

                                       if (System.IO.File.Exists(mTargetFilePath01))
                                       {
                                           mTargetFilePath01 = SALibrary.SAUtil.NextAvailableFilename(mTargetFilePath01);
                                       }

                                       if (System.IO.File.Exists(mTargetFilePath02))
                                       {
                                           mTargetFilePath02 = SALibrary.SAUtil.NextAvailableFilename(mTargetFilePath02);
                                       }

                                       System.Threading.Thread.Sleep(2000);

                                       Clipboard.SetText(mTargetFilePath01);

                                   }));
                            Thread.Sleep(1000);

                            driver.FindElement(By.Id("trigger33")).Click();
                            Thread.Sleep(3000);

                            // The last print of the run. When it returns, DoWork ends and the
                            // finally block writes its marker.
                            PrintRoutine();
                        }
                    }
                }
            }
            finally
            {
                // Written on every exit from DoWork: a normal end, the early return when no
                // business matched, and any exception.
                Console.WriteLine("=== END ===");
            }
        }

        /// <summary>
        /// Runs on the UI thread once worker 10, the last option, finishes. The first checked option
        /// from 01 to 09 starts the next business, auto-run repeats 10 for it, and with none of these
        /// the run ends, as after option 09.
        /// </summary>
        private void bwOption10_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A failure in DoWork stops the chain. The error is shown, btnPrint is enabled again
            // and button2 disabled, and no next row or option starts.
            if (e.Error != null)
            {
                // MessageBox.Show blocks until it is dismissed; the button states change only
                // after that.
                MessageBox.Show(e.Error.ToString());
                this.btnPrint.Enabled = true;
                this.button2.Enabled = false;
                return;
            }

            if (e.Cancelled == true)
            {
                // Close shuts only the browser window the driver currently has, and nothing else
                // starts.
                driver.Close();
                return;
            }

            // Example: with 5 rows and currentIndex 4, the increment gives 5, which equals
            // Rows.Count, so the run ends. With currentIndex 2 the next row is 3. Every branch
            // below increments first, so the row just finished is never repeated.
            if (cbOption01.Checked)
            {
                currentIndex++;
                // This is an equality test against Rows.Count, read fresh each time, so it needs
                // currentIndex to stay below the count before the increment.
                if (currentIndex == dataGridView1.Rows.Count)
                {
                    // When the last row is done, only lbCurrentCompany shows 출력종료 and the browser
                    // stays open, unlike in the final else branch.
                    lbCurrentCompany.Text = "출력종료";
                    return;
                }
                // Shows the new index with the values of cells 1 and 2 of that row. A null Value
                // there throws inside this handler, on the UI thread.
                lbCurrentCompany.Text = string.Format("{0} {1} {2}", currentIndex, dataGridView1.Rows[currentIndex].Cells[1].Value.ToString(), dataGridView1.Rows[currentIndex].Cells[2].Value.ToString());
                // Selecting the row only marks it in the grid; this worker reads its row through
                // currentIndex, not through the selection.
                dataGridView1.Rows[currentIndex].Selected = true;

                // After the refresh WebDriver works in the top-level page, so the frame txppIframe
                // is entered again before the menu link inside it is clicked. These sleeps run on
                // the UI thread and hold the form while they last.
                driver.Navigate().Refresh();
                Thread.Sleep(1000);
                // The status text is set on the UI thread before the menu click, so it stays
                // visible while the next worker runs.
                lbStatus01.Text = "01 사업자 기본사항 조회";
                driver.SwitchTo().Frame("txppIframe");
                Thread.Sleep(1000);
                // Each option opens its own menu entry by id before its worker starts, so that
                // worker begins on its own page.
                driver.FindElement(By.Id("sub_a_0601010000")).Click();
                // Starting the worker is the last step, after the menu click. The handler returns
                // at once without waiting for the worker.
                bwOption01.RunWorkerAsync();
                return;
            }
            else if (cbOption02.Checked)
            {
                // Same steps as option 01, with option 02's label, menu id and worker. Only these
                // values and the pause after entering the frame change between the branches that
                // follow.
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
                // Half a second after entering the frame here, as for options 03 to 05; options 01
                // and 06 to 09 wait a full second.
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
                // Options 03, 04 and 05 open menu ids sub_a_0602020000, sub_a_0602060000 and
                // sub_a_0602070000 in turn before their workers.
                driver.FindElement(By.Id("sub_a_0602020000")).Click();
                bwOption03.RunWorkerAsync();
                return;
            }
            else if (cbOption04.Checked)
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
                // Options 06 to 09 open their menu ids in the same way, each with a one-second
                // pause after entering the frame.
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
            else if (cbOption09.Checked)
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
                lbStatus01.Text = "09 전자(세금)계산서 합계표조회";
                driver.SwitchTo().Frame("txppIframe");
                Thread.Sleep(1000);
                driver.FindElement(By.Id("sub_a_0602050000")).Click();
                bwOption09.RunWorkerAsync();
                return;
            }
            else if (chkAutoRun.Checked)
            {
                // Auto-run without any of options 01 to 09 repeats option 10 for the next row
                // without a refresh or menu click. The next DoWork therefore starts from the page
                // this run left, with the driver already back in the parent frame.
                currentIndex++;
                if (currentIndex == dataGridView1.Rows.Count)
                {
                    lbCurrentCompany.Text = "출력종료";
                    return;
                }
                // Same label format as the other branches: the index, then cells 1 and 2 of the
                // new row.
                lbCurrentCompany.Text = string.Format("{0} {1} {2}", currentIndex, dataGridView1.Rows[currentIndex].Cells[1].Value.ToString(), dataGridView1.Rows[currentIndex].Cells[2].Value.ToString());
                dataGridView1.Rows[currentIndex].Selected = true;
                // Restarting bwOption10 from its own completion handler works because a
                // BackgroundWorker is no longer busy when RunWorkerCompleted is raised.
                bwOption10.RunWorkerAsync();
                return;
            }
            else
            {
                // Nothing more to run: all three labels show 출력종료 and the browser window the
                // driver is on is closed.
                lbStatus01.Text = "출력종료";
                lbStatus02.Text = "출력종료";
                lbCurrentCompany.Text = "출력종료";
                driver.Close();
                return;
            }
        }
    }
}
