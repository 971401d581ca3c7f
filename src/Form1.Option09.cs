/*
 * Runs as a BackgroundWorker DoWork handler that steers the shared Selenium driver through the
 * electronic (tax) invoice summary lookup for the company in grid row currentIndex. It first finds
 * the company by registration number inside the UTEETZZA21_iframe frame, then returns to the
 * parent document and runs up to four sections gated by chkboxAuto01 to chkboxAuto04: tax-invoice
 * sales and purchases, then plain-invoice sales and purchases. Each section picks a period from
 * radioButton1 to radioButton6, queries, and reads the count in textbox1478. A count of "0" leads
 * to summary output through PrintRoutine2, and any other count leads to detail output through
 * trigger33 and PrintRoutine unless chkSkipPrint is set. Before each output, code run on the UI
 * thread fills mTargetFilePath01 and mTargetFilePath02 and puts the first path on the clipboard.
 */
using RestSharp;
using SALibrary;
using Newtonsoft.Json;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using OpenQA.Selenium.Interactions;
using OpenQA.Selenium.Support.UI;
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using PDFtoImage;
using OpenQA.Selenium.Support.Extensions;
using Keys = OpenQA.Selenium.Keys;

namespace HomeTaxMaster
{
    /// <summary>
    ///  홈택스 자동 수집 메인 폼
    /// </summary>
    public partial class Form1 : Form
    {
        // === 인쇄 전용: 9번 메뉴 ===
        private void bwOption09_DoWork(object sender, DoWorkEventArgs e)
        {
            // The try has no catch, only a finally, so any Selenium exception thrown below ends
            // the handler and reaches the BackgroundWorker as the work's error. Early returns and
            // normal completion also pass through the finally.
            try
            {
                // Holds the search input element so the registration number can be typed into the
                // same element that was located.
                OpenQA.Selenium.IWebElement element;
                // Set false only when the first result row cannot be clicked, which means the
                // registration number found nothing.
                bool isExist = true;

                // 9. 전자(세금)계산서 : 합계표조회---------------------------------------------------
                Thread.Sleep(1000);
                // Opens the invoice menu from the top page. The fixed pauses before and after give
                // the page time to load, because FindElement fails if the target element is not
                // there yet.
                driver.FindElement(By.Id("trigger501")).Click(); //전자세금계산서
                Thread.Sleep(1000);

                // 홈택스 iframe 진입
                driver.SwitchTo().Frame("UTEETZZA21_iframe");
                // The frame switch must come before any lookup of the search controls, because
                // those ids exist only inside this iframe and FindElement searches only the
                // current frame.
                Thread.Sleep(1000);

                // Typing the visible option text and then Enter selects the registration-number
                // search type in the dropdown, instead of choosing the option by index.
                driver.FindElement(By.Id("selectbox5")).SendKeys("사업자등록번호" + Keys.Enter);
                element = driver.FindElement(By.Id("inputBsnoSearch"));
                // Reads the number from the grid column mCompanyNoIndex of the row being
                // processed. A null cell value throws here, and that exception ends the whole
                // handler through the outer finally.
                String SELECT_ETAX_SN_NTPLC_REG_NO = dataGridView1.Rows[currentIndex].Cells[mCompanyNoIndex].Value.ToString();
                // The number is sent exactly as the grid holds it, without trimming or
                // reformatting.
                element.SendKeys(SELECT_ETAX_SN_NTPLC_REG_NO);
                Thread.Sleep(1000);
                // Runs the company search. The pause afterwards lets the result grid fill before
                // its first cell is looked up.
                driver.FindElement(By.Id("trigger85")).Click();
                Thread.Sleep(1000);

                //2020.12.21 추가     
                isExist = true;
                // Clicking the first cell of the result grid selects the found company. When the
                // search returned no row, FindElement throws, and that is how a missing company is
                // detected.
                try
                {
                    driver.FindElement(By.Id("grdResult_cell_0_0")).Click();
                }
                catch (Exception ex)
                {
                    // Every exception type is caught here, so a click that fails for any other
                    // reason is also treated as "company not found".
                    Console.WriteLine(ex.ToString());
                    isExist = false;
                }

                // Without a selected company, the rest of the menu cannot be driven, so the popup
                // is closed and the whole option is skipped for this row.
                if (!isExist)
                {
                    Thread.Sleep(1000);
                    // Closes the search popup so the page is not left with the dialog open.
                    driver.FindElement(By.Id("btnClose")).Click();
                    Thread.Sleep(1000);
                    // Leaves the iframe before returning, so the driver is back on the parent
                    // document for whatever runs next.
                    driver.SwitchTo().ParentFrame();
                    // Returns without touching any status label or output path, so
                    // mTargetFilePath01 and mTargetFilePath02 keep their earlier values.
                    return;
                }

                // 전자세금계산서 > 매출
                driver.FindElement(By.Id("btnProcess")).Click();
                // The selected company is confirmed with btnProcess while still inside the iframe.
                // Only after that does the code switch back out.
                Thread.Sleep(1000);
                // Every control used below (radio buttons, selectbox8, trigger23, textbox1478,
                // trigger25, trigger33) is looked up in the parent document, so this switch must
                // come first.
                driver.SwitchTo().ParentFrame();
                Thread.Sleep(1000);

                // Updates the status label only when called off the UI thread. Because DoWork
                // normally runs on a pool thread, this goes through Invoke. On the UI thread the
                // label would be left unchanged.
                if (InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        lbStatus01.Text = String.Format("{0} ", "1. 전자계산서 1) 매출");
                    }));
                }

                // First section: tax invoices on the sales side. The checkbox is read on the
                // worker thread when this point is reached, not captured when the worker starts.
                if (chkboxAuto01.Checked)
                {
                    // Sections one and two click radioEtxivClsfCd_input_0 and put 전자세금계산서 in their
                    // file names. Sections three and four click radioEtxivClsfCd_input_1 and use
                    // 전자계산서.
                    driver.FindElement(By.Id("radioEtxivClsfCd_input_0")).Click(); //수신            
                    Thread.Sleep(1000);
                    // Sections that write 매출 file names click radio7_input_0, and those that write
                    // 매입 names click radio7_input_1.
                    driver.FindElement(By.Id("radio7_input_0")).Click();   //월별
                    // All four sections click radio5_input_2 before choosing the period.
                    driver.FindElement(By.Id("radio5_input_2")).Click();  //마감/확정건 출력
                    Thread.Sleep(1000);

                    // 기간 선택
                    string tempBungi = "";

                    // The radio buttons are tested in order from 1 to 6, and the first checked one
                    // sets both the dropdown text and the file label tempBungi. If none is
                    // checked, selectbox8 is left as it is and tempBungi stays empty, so the file
                    // names end in "_.pdf".
                    if (radioButton1.Checked == true)
                    {
                        tempBungi = "1기예정";
                        // The dropdown text contains a space ("1기 예정"), while the file label has
                        // none ("1기예정"). The two strings are kept separately for that reason.
                        driver.FindElement(By.Id("selectbox8")).SendKeys("1기 예정" + Keys.Enter);  //1기예정                      
                        Thread.Sleep(1000);
                    }
                    else if (radioButton2.Checked == true)
                    {
                        tempBungi = "1기확정";
                        driver.FindElement(By.Id("selectbox8")).SendKeys("1기 확정" + Keys.Enter);  //1기확정
                        Thread.Sleep(1000);
                    }
                    else if (radioButton3.Checked == true)
                    {
                        tempBungi = "1기(예정+확정)";
                        driver.FindElement(By.Id("selectbox8")).SendKeys("1기 (예정+확정)" + Keys.Enter);  //1기(예정+확정)
                        Thread.Sleep(1000);
                    }
                    else if (radioButton4.Checked == true)
                    {
                        tempBungi = "2기예정";
                        driver.FindElement(By.Id("selectbox8")).SendKeys("2기 예정" + Keys.Enter);  //2기예정                    
                        Thread.Sleep(1000);
                    }
                    else if (radioButton5.Checked == true)
                    {
                        tempBungi = "2기확정";
                        driver.FindElement(By.Id("selectbox8")).SendKeys("2기 확정" + Keys.Enter);  //2기확정                    
                        Thread.Sleep(1000);
                    }
                    else if (radioButton6.Checked == true)
                    {
                        tempBungi = "2기(예정+확정)";
                        driver.FindElement(By.Id("selectbox8")).SendKeys("2기 (예정+확정)" + Keys.Enter);  //2기(예정+확정)                    
                        Thread.Sleep(1000);
                    }

                    // 전자세금계산서 > 매출 > 조회완료
                    driver.FindElement(By.Id("trigger23")).Click(); //조회하기          
                    Thread.Sleep(1000);

                    // The count is compared to exactly "0". Any other text, such as "12" or a
                    // value with extra characters, takes the detail branch below.
                    if (driver.FindElement(By.Id("textbox1478")).Text.Equals("0"))
                    {
                        // The path building below reads the form controls tbPartner and
                        // dataGridView1 and sets the clipboard, which needs an STA thread. That is
                        // why it is marshalled onto the UI thread, which is the thread Invoke runs
                        // it on.
                        this.Invoke(new MethodInvoker(() =>
                        {
                            lbStatus02.Text = String.Format("{0} ", "합계표만 출력");
                            // The partner text box is trimmed, so leading or trailing spaces never
                            // end up in the folder name.
                            string partnerName = tbPartner.Text.ToString().Trim();
                            // All output goes under mTargetPathStep1\partner. Each CreateDirectory
                            // call is made only when the folder is missing.
                            string path1 = this.mTargetPathStep1 + "\\" + partnerName + "";
                            if (!System.IO.Directory.Exists(path1))
                            {
                                System.IO.Directory.CreateDirectory(path1);
                            }
                            // Two parallel folder trees are kept. The 사업자명별 tree groups files by
                            // company, and the 항목별 tree groups them by menu.
                            string subpath1 = path1 + "\\사업자명별";
                            if (!System.IO.Directory.Exists(subpath1))
                            {
                                System.IO.Directory.CreateDirectory(subpath1);
                            }
                            string subpath2 = path1 + "\\항목별";
                            if (!System.IO.Directory.Exists(subpath2))
                            {
                                System.IO.Directory.CreateDirectory(subpath2);
                            }

                            // The same menu name is used in all four sections, both as the folder
                            // under 항목별 and as a prefix in every file name.
                            string menuName = "09전자(세금)계산서합계표조회";
                            string path3 = subpath2 + "\\" + menuName;
                            if (!System.IO.Directory.Exists(path3)) System.IO.Directory.CreateDirectory(path3);
                            // Spaces in the company name become underscores before
                            // SAUtil.ReplaceFileName is applied. For example, "AB Trading" first
                            // becomes "AB_Trading".
                            string cName = SAUtil.ReplaceFileName(dataGridView1.Rows[currentIndex].Cells[mCompanyNameIndex].Value.ToString().Replace(" ", "_"));
                            string path4 = subpath1 + "\\" + cName;
                            if (!System.IO.Directory.Exists(path4)) System.IO.Directory.CreateDirectory(path4);

                            // Example with mTargetPathStep1 = D:\out, partner P1, company
                            // AB_Trading and radioButton2: file 01 is
                            // D:\out\P1\사업자명별\AB_Trading\09전자(세금)계산서합계표조회_전자세금계산서_매출_합_1기확정.pdf,
                            // and file 02 is
                            // D:\out\P1\항목별\09전자(세금)계산서합계표조회\AB_Trading_09전자(세금)계산서합계표조회_전자세금계산서_매출_합_1기확정.pdf.
                            this.mTargetFilePath01 = path4 + "\\" + menuName + "_전자세금계산서_매출_합_" + tempBungi + ".pdf";
                            this.mTargetFilePath02 = path3 + "\\" + cName + "_" + menuName + "_전자세금계산서_매출_합_" + tempBungi + ".pdf";

                            Thread.Sleep(1000);
                            // Each path is checked separately. When a file already exists, the
                            // field is replaced by what SAUtil.NextAvailableFilename returns, so
                            // the two names can end up different.
                            if (File.Exists(this.mTargetFilePath01))
                                this.mTargetFilePath01 = SAUtil.NextAvailableFilename(this.mTargetFilePath01);
                            if (File.Exists(this.mTargetFilePath02))
                                this.mTargetFilePath02 = SAUtil.NextAvailableFilename(this.mTargetFilePath02);
                            Thread.Sleep(1500);

                            // The clipboard receives mTargetFilePath01 only, after any renaming,
                            // not the 항목별 path.
                            Clipboard.SetText(mTargetFilePath01);
                        }));
                        // Invoke blocks until the UI-thread work has finished, so both path fields
                        // and the clipboard are already set when this pause begins.
                        Thread.Sleep(1500);
                        // The zero-count branch goes straight to PrintRoutine2 with an empty
                        // argument. It never clicks trigger25 or trigger33.
                        PrintRoutine2(""); //함수 분리
                        Thread.Sleep(1500);
                    }
                    else
                    {
                        // 수정 2020.12.18
                        Thread.Sleep(1000);
                        // The non-zero branch always clicks trigger25, even when chkSkipPrint is
                        // checked. The skip setting only suppresses the steps after it.
                        driver.FindElement(By.Id("trigger25")).Click(); //엑셀인쇄
                        Thread.Sleep(2000);

                        // With chkSkipPrint checked, no path is built and the path fields keep
                        // their values from an earlier section or row.
                        if (chkSkipPrint.Checked == false)
                        {
                            // Same folder layout as the zero-count branch, but the file names use
                            // _명_ instead of _합_ and the status text differs.
                            this.Invoke(new MethodInvoker(() =>
                            {
                                lbStatus02.Text = String.Format("{0} ", "면세서 조회");
                                string partnerName = tbPartner.Text.ToString().Trim();
                                string path1 = this.mTargetPathStep1 + "\\" + partnerName + "";
                                if (!System.IO.Directory.Exists(path1))
                                {
                                    System.IO.Directory.CreateDirectory(path1);
                                }
                                string subpath1 = path1 + "\\사업자명별";
                                if (!System.IO.Directory.Exists(subpath1))
                                {
                                    System.IO.Directory.CreateDirectory(subpath1);
                                }
                                string subpath2 = path1 + "\\항목별";
                                if (!System.IO.Directory.Exists(subpath2))
                                {
                                    System.IO.Directory.CreateDirectory(subpath2);
                                }

                                string menuName = "09전자(세금)계산서합계표조회";
                                string path3 = subpath2 + "\\" + menuName;
                                if (!System.IO.Directory.Exists(path3)) System.IO.Directory.CreateDirectory(path3);
                                string cName = SAUtil.ReplaceFileName(dataGridView1.Rows[currentIndex].Cells[mCompanyNameIndex].Value.ToString().Replace(" ", "_"));
                                string path4 = subpath1 + "\\" + cName;
                                if (!System.IO.Directory.Exists(path4)) System.IO.Directory.CreateDirectory(path4);

                                // The _명_ tag marks the detail output, and the _합_ tag in the
                                // zero-count branch marks the summary. The other parts of the name
                                // are built the same way.
                                this.mTargetFilePath01 = path4 + "\\" + menuName + "_전자세금계산서_매출_명_" + tempBungi + ".pdf";
                                this.mTargetFilePath02 = path3 + "\\" + cName + "_" + menuName + "_전자세금계산서_매출_명_" + tempBungi + ".pdf";

                                Thread.Sleep(1000);
                                if (File.Exists(this.mTargetFilePath01))
                                    this.mTargetFilePath01 = SAUtil.NextAvailableFilename(this.mTargetFilePath01);
                                if (File.Exists(this.mTargetFilePath02))
                                    this.mTargetFilePath02 = SAUtil.NextAvailableFilename(this.mTargetFilePath02);
                                Thread.Sleep(2000);
                                // The clipboard and both path fields are set before trigger33 is
                                // clicked and PrintRoutine is called. This order holds in every
                                // detail branch.
                                Clipboard.SetText(mTargetFilePath01);
                            }));
                            Thread.Sleep(1000);
                            // Clicking trigger33 starts the page's print step. The three-second
                            // pause that follows runs before PrintRoutine is entered.
                            driver.FindElement(By.Id("trigger33")).Click(); //인쇄하기
                            Thread.Sleep(3000);

                            // PrintRoutine takes no argument, unlike PrintRoutine2(""), so any
                            // information it needs must come from form state such as the fields
                            // set above.
                            PrintRoutine();
                        }

                    }
                }

                // Status update before the second section, again only when off the UI thread.
                if (InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        lbStatus01.Text = String.Format("{0} ", "1. 전자계산서  2) 매입");
                    }));
                }

                // 9.02 전자세금계산서 :  매입------------------- 
                if (chkboxAuto02.Checked)
                {
                    // Second section: tax invoices on the purchase side. It starts with its own
                    // pause because the first section may have just finished a print step.
                    Thread.Sleep(1000);
                    // The same class radio as in section one is clicked again, so this section
                    // does not depend on what the previous one left selected.
                    driver.FindElement(By.Id("radioEtxivClsfCd_input_0")).Click(); //수신                   
                    Thread.Sleep(1000);
                    // radio7_input_1 is what separates this purchase section from the sales
                    // section above. The rest of the setup is the same.
                    driver.FindElement(By.Id("radio7_input_1")).Click();               
                    Thread.Sleep(1000);
                    driver.FindElement(By.Id("radio5_input_2")).Click();  //마감/확정건 출력
                    Thread.Sleep(1000);

                    // periodic
                    string tempBungi = "";
                    // Same period selection as section one. tempBungi is a new local in each
                    // section, so the labels never carry over between sections.
                    if (radioButton1.Checked == true)
                    {
                        tempBungi = "1기예정";
                        driver.FindElement(By.Id("selectbox8")).SendKeys("1기 예정" + Keys.Enter);  //1기예정                      
                        Thread.Sleep(1000);
                    }
                    else if (radioButton2.Checked == true)
                    {
                        tempBungi = "1기확정";
                        driver.FindElement(By.Id("selectbox8")).SendKeys("1기 확정" + Keys.Enter);  //1기확정                    
                        Thread.Sleep(1000);
                    }
                    else if (radioButton3.Checked == true)
                    {
                        tempBungi = "1기(예정+확정)";
                        driver.FindElement(By.Id("selectbox8")).SendKeys("1기 (예정+확정)" + Keys.Enter);  //1기(예정+확정)                    
                        Thread.Sleep(1000);
                    }
                    else if (radioButton4.Checked == true)
                    {
                        tempBungi = "2기예정";
                        driver.FindElement(By.Id("selectbox8")).SendKeys("2기 예정" + Keys.Enter);  //2기예정     
                        Thread.Sleep(1000);
                    }
                    else if (radioButton5.Checked == true)
                    {
                        tempBungi = "2기확정";
                        driver.FindElement(By.Id("selectbox8")).SendKeys("2기 확정" + Keys.Enter);  //2기확정                    
                        Thread.Sleep(1000);
                    }
                    else if (radioButton6.Checked == true)
                    {
                        tempBungi = "2기(예정+확정)";
                        driver.FindElement(By.Id("selectbox8")).SendKeys("2기 (예정+확정)" + Keys.Enter);  //2기(예정+확정)                    
                        Thread.Sleep(1000);
                    }

                    // 조회완료
                    driver.FindElement(By.Id("trigger23")).Click(); //조회하기          
                    Thread.Sleep(1000);

                    // The count is read again after this section's own query, so a zero here
                    // applies only to purchases.
                    if (driver.FindElement(By.Id("textbox1478")).Text.Equals("0"))
                    {
                        // Summary-only output for purchases. Only the 매입 tag in the file names
                        // differs from section one.
                        this.Invoke(new MethodInvoker(() =>
                        {
                            lbStatus02.Text = String.Format("{0} ", "합계표만 출력");
                            string partnerName = tbPartner.Text.ToString().Trim();
                            string path1 = this.mTargetPathStep1 + "\\" + partnerName + "";
                            if (!System.IO.Directory.Exists(path1)) System.IO.Directory.CreateDirectory(path1);
                            string subpath1 = path1 + "\\사업자명별";
                            if (!System.IO.Directory.Exists(subpath1)) System.IO.Directory.CreateDirectory(subpath1);
                            string subpath2 = path1 + "\\항목별";
                            if (!System.IO.Directory.Exists(subpath2)) System.IO.Directory.CreateDirectory(subpath2);

                            string menuName = "09전자(세금)계산서합계표조회";
                            string path3 = subpath2 + "\\" + menuName;
                            if (!System.IO.Directory.Exists(path3)) System.IO.Directory.CreateDirectory(path3);
                            string cName = SAUtil.ReplaceFileName(dataGridView1.Rows[currentIndex].Cells[mCompanyNameIndex].Value.ToString().Replace(" ", "_"));
                            string path4 = subpath1 + "\\" + cName;
                            if (!System.IO.Directory.Exists(path4)) System.IO.Directory.CreateDirectory(path4);

                            // The file names carry 매입 and _합_, so they do not collide with the
                            // sales files from section one in the same folder.
                            this.mTargetFilePath01 = path4 + "\\" + menuName + "_전자세금계산서_매입_합_" + tempBungi + ".pdf";
                            this.mTargetFilePath02 = path3 + "\\" + cName + "_" + menuName + "_전자세금계산서_매입_합_" + tempBungi + ".pdf";

                            Thread.Sleep(1000);
                            if (File.Exists(this.mTargetFilePath01))
                                this.mTargetFilePath01 = SAUtil.NextAvailableFilename(this.mTargetFilePath01);
                            if (File.Exists(this.mTargetFilePath02))
                                this.mTargetFilePath02 = SAUtil.NextAvailableFilename(this.mTargetFilePath02);
                            Thread.Sleep(1500);

                            Clipboard.SetText(mTargetFilePath01);
                        }));
                        Thread.Sleep(1500);
                        // Same order as in section one: the paths and the clipboard are set under
                        // Invoke, and PrintRoutine2 runs afterwards on the worker thread.
                        PrintRoutine2(""); //함수 분리
                        Thread.Sleep(1500);
                    }
                    else
                    {
                        Thread.Sleep(1000);
                        // The trigger25 click happens whether or not printing is skipped.
                        driver.FindElement(By.Id("trigger25")).Click(); //엑셀인쇄
                        Thread.Sleep(2000);

                        // Skipping printing leaves this section with only the trigger25 click
                        // done.
                        if (chkSkipPrint.Checked == false)
                        {
                            this.Invoke(new MethodInvoker(() =>
                            {
                                lbStatus02.Text = String.Format("{0} ", "면세서 조회");
                                string partnerName = tbPartner.Text.ToString().Trim();
                                string path1 = this.mTargetPathStep1 + "\\" + partnerName + "";
                                if (!System.IO.Directory.Exists(path1)) System.IO.Directory.CreateDirectory(path1);
                                string subpath1 = path1 + "\\사업자명별";
                                if (!System.IO.Directory.Exists(subpath1)) System.IO.Directory.CreateDirectory(subpath1);
                                string subpath2 = path1 + "\\항목별";
                                if (!System.IO.Directory.Exists(subpath2)) System.IO.Directory.CreateDirectory(subpath2);

                                string menuName = "09전자(세금)계산서합계표조회";
                                string path3 = subpath2 + "\\" + menuName;
                                if (!System.IO.Directory.Exists(path3)) System.IO.Directory.CreateDirectory(path3);
                                string cName = SAUtil.ReplaceFileName(dataGridView1.Rows[currentIndex].Cells[mCompanyNameIndex].Value.ToString().Replace(" ", "_"));
                                string path4 = subpath1 + "\\" + cName;
                                if (!System.IO.Directory.Exists(path4)) System.IO.Directory.CreateDirectory(path4);

                                // The detail file names for purchases use 매입 with _명_.
                                this.mTargetFilePath01 = path4 + "\\" + menuName + "_전자세금계산서_매입_명_" + tempBungi + ".pdf";
                                this.mTargetFilePath02 = path3 + "\\" + cName + "_" + menuName + "_전자세금계산서_매입_명_" + tempBungi + ".pdf";

                                Thread.Sleep(1000);
                                if (File.Exists(this.mTargetFilePath01))
                                    this.mTargetFilePath01 = SAUtil.NextAvailableFilename(this.mTargetFilePath01);
                                if (File.Exists(this.mTargetFilePath02))
                                    this.mTargetFilePath02 = SAUtil.NextAvailableFilename(this.mTargetFilePath02);
                                Thread.Sleep(2000);
                         
                                Clipboard.SetText(mTargetFilePath01);

                            }));
                            Thread.Sleep(1000);
                            // Print step for the purchase detail, followed by the same
                            // three-second pause before PrintRoutine.
                            driver.FindElement(By.Id("trigger33")).Click(); //인쇄하기
                            Thread.Sleep(3000);

                            // 프린트
                            PrintRoutine();
                        }
                    }
                }

                // Status update before the third section, shown only when off the UI thread.
                if (InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        lbStatus01.Text = String.Format("{0} ", "2. 전자계산서 1) 매입");
                    }));
                }

                // 10. 전자(세금)계산서 :  -------------------------------------------------------------
                // 10.01 전자세금계산서 :  전자계산서 매출 ---------------------------------------------
                if (chkboxAuto03.Checked)
                {
                    // Third section: plain invoices on the sales side. Only here is the class
                    // radio click wrapped, so a failure is logged before it propagates.
                    try
                    {
                        // radioEtxivClsfCd_input_1 switches to the plain-invoice class, which is
                        // shared with section four.
                        driver.FindElement(By.Id("radioEtxivClsfCd_input_1")).Click(); //이 부분에서 예외가 발생할 경우 설정을 바꾸라는 주문
                    }
                    catch (Exception ex)
                    {
                        // The exception text is written to the console and, after a one-second
                        // pause, rethrown as it is. The handler then stops through the outer
                        // finally and skips section four as well.
                        Console.WriteLine(ex.ToString());
                        Thread.Sleep(1000);
                        throw;
                    }

                    Thread.Sleep(1000);
                    // The radio7_input_0 choice follows the sales pattern of section one.
                    driver.FindElement(By.Id("radio7_input_0")).Click(); //월별
                    Thread.Sleep(1000);
                    driver.FindElement(By.Id("radio5_input_2")).Click();  //마감/확정건 출력
                    Thread.Sleep(1000);

                    // The period label used in this section's 전자계산서 file names.
                    string tempBungi = "";

                    if (radioButton1.Checked == true)
                    {
                        tempBungi = "1기예정";
                        driver.FindElement(By.Id("selectbox8")).SendKeys("1기 예정" + Keys.Enter);  //1기예정                      
                        Thread.Sleep(1000);
                    }
                    else if (radioButton2.Checked == true)
                    {
                        tempBungi = "1기확정";
                        driver.FindElement(By.Id("selectbox8")).SendKeys("1기 확정" + Keys.Enter);  //1기확정                    
                        Thread.Sleep(1000);
                    }
                    else if (radioButton3.Checked == true)
                    {
                        tempBungi = "1기(예정+확정)";
                        driver.FindElement(By.Id("selectbox8")).SendKeys("1기 (예정+확정)" + Keys.Enter);  //1기(예정+확정)                    
                        Thread.Sleep(1000);
                    }
                    else if (radioButton4.Checked == true)
                    {
                        tempBungi = "2기예정";
                        driver.FindElement(By.Id("selectbox8")).SendKeys("2기 예정" + Keys.Enter);  //2기예정                    
                        Thread.Sleep(1000);
                    }
                    else if (radioButton5.Checked == true)
                    {
                        tempBungi = "2기확정";
                        driver.FindElement(By.Id("selectbox8")).SendKeys("2기 확정" + Keys.Enter);  //2기확정                    
                        Thread.Sleep(1000);
                    }
                    else if (radioButton6.Checked == true)
                    {
                        tempBungi = "2기(예정+확정)";
                        driver.FindElement(By.Id("selectbox8")).SendKeys("2기 (예정+확정)" + Keys.Enter);  //2기(예정+확정)                    
                        Thread.Sleep(1000);
                    }

                    // 조회완료          
                    driver.FindElement(By.Id("trigger23")).Click(); //조회하기          
                    Thread.Sleep(1000);

                    // The count is read once into a local, so the value logged and the value
                    // tested are the same text.
                    string tempCount1 = driver.FindElement(By.Id("textbox1478")).Text;
                    System.Console.WriteLine("사업자등록번호 발급분 {0}", tempCount1);
                    Thread.Sleep(1000);

                    // Same rule as before: only the exact text "0" selects summary-only output.
                    if (tempCount1.Equals("0"))
                    {
                        // 합계표 출력
                        this.lbStatus02.Invoke(new MethodInvoker(() =>
                        {
                            lbStatus02.Text = String.Format("{0} ", "합계표만 출력");

                            string partnerName = tbPartner.Text.ToString().Trim();
                            string path1 = this.mTargetPathStep1 + "\\" + partnerName + "";
                            if (!System.IO.Directory.Exists(path1)) System.IO.Directory.CreateDirectory(path1);
                            string subpath1 = path1 + "\\사업자명별";
                            if (!System.IO.Directory.Exists(subpath1)) System.IO.Directory.CreateDirectory(subpath1);
                            string subpath2 = path1 + "\\항목별";
                            if (!System.IO.Directory.Exists(subpath2)) System.IO.Directory.CreateDirectory(subpath2);

                            string menuName = "09전자(세금)계산서합계표조회";
                            string path3 = subpath2 + "\\" + menuName;
                            if (!System.IO.Directory.Exists(path3)) System.IO.Directory.CreateDirectory(path3);
                            string cName = SAUtil.ReplaceFileName(dataGridView1.Rows[currentIndex].Cells[mCompanyNameIndex].Value.ToString().Replace(" ", "_"));
                            string path4 = subpath1 + "\\" + cName;
                            if (!System.IO.Directory.Exists(path4)) System.IO.Directory.CreateDirectory(path4);

                            // The 전자계산서 tag keeps these files apart from the 전자세금계산서 files of
                            // sections one and two.
                            this.mTargetFilePath01 = path4 + "\\" + menuName + "_전자계산서_매출_합_" + tempBungi + ".pdf";
                            this.mTargetFilePath02 = path3 + "\\" + cName + "_" + menuName + "_전자계산서_매출_합_" + tempBungi + ".pdf";

                            Thread.Sleep(1000);
                            if (File.Exists(this.mTargetFilePath01))
                                this.mTargetFilePath01 = SAUtil.NextAvailableFilename(this.mTargetFilePath01);
                            if (File.Exists(this.mTargetFilePath02))
                                this.mTargetFilePath02 = SAUtil.NextAvailableFilename(this.mTargetFilePath02);

                            // This branch pauses three seconds on the UI thread before setting the
                            // clipboard, longer than the 1.5 seconds used in sections one and two.
                            Thread.Sleep(3000);
                            Clipboard.SetText(mTargetFilePath01);
                        }));
                        Thread.Sleep(1500);
                        PrintRoutine2(""); //함수 분리
                        Thread.Sleep(1500);
                    }
                    else
                    {
                        Thread.Sleep(1000);
                        // The trigger25 click for plain-invoice sales, made before the skip
                        // setting is checked.
                        driver.FindElement(By.Id("trigger25")).Click(); //엑셀인쇄

                        Thread.Sleep(2000);

                        // As in the other sections, checking chkSkipPrint stops the work here for
                        // this section.
                        if (chkSkipPrint.Checked == false)
                        {
                            this.Invoke(new MethodInvoker(() =>
                            {
                                lbStatus02.Text = String.Format("{0} ", "면세서 조회");

                                string partnerName = tbPartner.Text.ToString().Trim();
                                string path1 = this.mTargetPathStep1 + "\\" + partnerName + "";
                                if (!System.IO.Directory.Exists(path1)) System.IO.Directory.CreateDirectory(path1);
                                string subpath1 = path1 + "\\사업자명별";
                                if (!System.IO.Directory.Exists(subpath1)) System.IO.Directory.CreateDirectory(subpath1);
                                string subpath2 = path1 + "\\항목별";
                                if (!System.IO.Directory.Exists(subpath2)) System.IO.Directory.CreateDirectory(subpath2);

                                string menuName = "09전자(세금)계산서합계표조회";
                                string path3 = subpath2 + "\\" + menuName;
                                if (!System.IO.Directory.Exists(path3)) System.IO.Directory.CreateDirectory(path3);
                                string cName = SAUtil.ReplaceFileName(dataGridView1.Rows[currentIndex].Cells[mCompanyNameIndex].Value.ToString().Replace(" ", "_"));
                                string path4 = subpath1 + "\\" + cName;
                                if (!System.IO.Directory.Exists(path4)) System.IO.Directory.CreateDirectory(path4);

                                // The detail file names for plain-invoice sales.
                                this.mTargetFilePath01 = path4 + "\\" + menuName + "_전자계산서_매출_명_" + tempBungi + ".pdf";
                                this.mTargetFilePath02 = path3 + "\\" + cName + "_" + menuName + "_전자계산서_매출_명_" + tempBungi + ".pdf";

                                Thread.Sleep(1000);
                                if (File.Exists(this.mTargetFilePath01))
                                    this.mTargetFilePath01 = SAUtil.NextAvailableFilename(this.mTargetFilePath01);
                                if (File.Exists(this.mTargetFilePath02))
                                    this.mTargetFilePath02 = SAUtil.NextAvailableFilename(this.mTargetFilePath02);

                                Thread.Sleep(2000);
                                Clipboard.SetText(mTargetFilePath01);

                            }));
                            Thread.Sleep(1000);
                            // The print step for this section, with the same clipboard and path
                            // order as before.
                            driver.FindElement(By.Id("trigger33")).Click(); //인쇄하기
                            Thread.Sleep(3000);

                            PrintRoutine();
                        }
                    }
                }

                // Status update before the fourth section, shown only when off the UI thread.
                if (InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        lbStatus01.Text = String.Format("{0} ", "2. 전자계산서 2) 매입");
                    }));
                }

                // 10.02 전자세금계산서 :  전자계산서 매입 ---------------------------------------------
                if (chkboxAuto04.Checked)
                {
                    // Fourth section: plain invoices on the purchase side. Unlike section three, a
                    // failing class radio click here is not logged, but it still propagates
                    // through the finally.
                    driver.FindElement(By.Id("radioEtxivClsfCd_input_1")).Click();
                    Thread.Sleep(1000);
                    // radio7_input_1 again marks the purchase side.
                    driver.FindElement(By.Id("radio7_input_1")).Click();
                    Thread.Sleep(1000);
                    driver.FindElement(By.Id("radio5_input_2")).Click();  //마감/확정건 출력
                    Thread.Sleep(1000);

                    //periodic
                    string tempBungi = "";
                    if (radioButton1.Checked == true)
                    {
                        tempBungi = "1기예정";
                        driver.FindElement(By.Id("selectbox8")).SendKeys("1기 예정" + Keys.Enter);  //1기예정                      
                        Thread.Sleep(1000);
                    }
                    else if (radioButton2.Checked == true)
                    {
                        tempBungi = "1기확정";
                        driver.FindElement(By.Id("selectbox8")).SendKeys("1기 확정" + Keys.Enter);  //1기확정                    
                        Thread.Sleep(1000);
                    }
                    else if (radioButton3.Checked == true)
                    {
                        tempBungi = "1기(예정+확정)";
                        driver.FindElement(By.Id("selectbox8")).SendKeys("1기 (예정+확정)" + Keys.Enter);  //1기(예정+확정)                    
                        Thread.Sleep(1000);
                    }
                    else if (radioButton4.Checked == true)
                    {
                        tempBungi = "2기예정";
                        driver.FindElement(By.Id("selectbox8")).SendKeys("2기 예정" + Keys.Enter);  //2기예정                    
                        Thread.Sleep(1000);
                    }
                    else if (radioButton5.Checked == true)
                    {
                        tempBungi = "2기확정";
                        driver.FindElement(By.Id("selectbox8")).SendKeys("2기 확정" + Keys.Enter);  //2기확정                    
                        Thread.Sleep(1000);
                    }
                    else if (radioButton6.Checked == true)
                    {
                        tempBungi = "2기(예정+확정)";
                        driver.FindElement(By.Id("selectbox8")).SendKeys("2기 (예정+확정)" + Keys.Enter);  //2기(예정+확정)                    
                        Thread.Sleep(1000);
                    }

                    driver.FindElement(By.Id("trigger23")).Click(); //조회하기          
                    Thread.Sleep(1000);

                    //디버깅 용
                    string tempCount1 = driver.FindElement(By.Id("textbox1478")).Text;
                    // The count is written to the console for this section before it is tested.
                    System.Console.WriteLine("사업자등록번호 발급분 {0}", tempCount1);

                    // The zero test decides between summary output with an early return and detail
                    // output.
                    if (tempCount1.Equals("0"))
                    {
                        // Same summary-path building as in section three, but with 매입 names.
                        lbStatus02.Invoke(new MethodInvoker(() =>
                        {
                            lbStatus02.Text = String.Format("{0} ", "합계표만 출력");

                            string partnerName = tbPartner.Text.ToString().Trim();
                            string path1 = this.mTargetPathStep1 + "\\" + partnerName + "";
                            if (!System.IO.Directory.Exists(path1)) System.IO.Directory.CreateDirectory(path1);
                            string subpath1 = path1 + "\\사업자명별";
                            if (!System.IO.Directory.Exists(subpath1)) System.IO.Directory.CreateDirectory(subpath1);
                            string subpath2 = path1 + "\\항목별";
                            if (!System.IO.Directory.Exists(subpath2)) System.IO.Directory.CreateDirectory(subpath2);

                            string menuName = "09전자(세금)계산서합계표조회";
                            string path3 = subpath2 + "\\" + menuName;
                            if (!System.IO.Directory.Exists(path3)) System.IO.Directory.CreateDirectory(path3);
                            string cName = SAUtil.ReplaceFileName(dataGridView1.Rows[currentIndex].Cells[mCompanyNameIndex].Value.ToString().Replace(" ", "_"));
                            string path4 = subpath1 + "\\" + cName;
                            if (!System.IO.Directory.Exists(path4)) System.IO.Directory.CreateDirectory(path4);

                            // The file names carry 전자계산서, 매입 and _합_.
                            this.mTargetFilePath01 = path4 + "\\" + menuName + "_전자계산서_매입_합_" + tempBungi + ".pdf";
                            this.mTargetFilePath02 = path3 + "\\" + cName + "_" + menuName + "_전자계산서_매입_합_" + tempBungi + ".pdf";

                            Thread.Sleep(1000);
                            if (File.Exists(this.mTargetFilePath01))
                                this.mTargetFilePath01 = SAUtil.NextAvailableFilename(this.mTargetFilePath01);
                            if (File.Exists(this.mTargetFilePath02))
                                this.mTargetFilePath02 = SAUtil.NextAvailableFilename(this.mTargetFilePath02);

                            Thread.Sleep(3000);
                            Clipboard.SetText(mTargetFilePath01);                        
                        }));
                        Thread.Sleep(1500);
                        // Summary output for the last section, using the same PrintRoutine2 call
                        // with an empty argument.
                        PrintRoutine2(""); //함수 분리
                        Thread.Sleep(1500);

                        // The return leaves the try from the last section, so no later step is
                        // skipped. The finally still prints the end marker.
                        return;
                    }
                    else
                    {
                        Thread.Sleep(1000);
                        // The trigger25 click for plain-invoice purchases, made regardless of
                        // chkSkipPrint.
                        driver.FindElement(By.Id("trigger25")).Click(); //엑셀인쇄
                        Thread.Sleep(2000);

                        // When printing is not skipped, the detail paths are built and printed
                        // below.
                        if (chkSkipPrint.Checked == false)
                        {
                            this.Invoke(new MethodInvoker(() =>
                            {
                                lbStatus02.Text = String.Format("{0} ", "면세서 조회");

                                string partnerName = tbPartner.Text.ToString().Trim();
                                string path1 = this.mTargetPathStep1 + "\\" + partnerName + "";
                                if (!System.IO.Directory.Exists(path1)) System.IO.Directory.CreateDirectory(path1);
                                string subpath1 = path1 + "\\사업자명별";
                                if (!System.IO.Directory.Exists(subpath1)) System.IO.Directory.CreateDirectory(subpath1);
                                string subpath2 = path1 + "\\항목별";
                                if (!System.IO.Directory.Exists(subpath2)) System.IO.Directory.CreateDirectory(subpath2);

                                string menuName = "09전자(세금)계산서합계표조회";
                                string path3 = subpath2 + "\\" + menuName;
                                if (!System.IO.Directory.Exists(path3)) System.IO.Directory.CreateDirectory(path3);
                                string cName = SAUtil.ReplaceFileName(dataGridView1.Rows[currentIndex].Cells[mCompanyNameIndex].Value.ToString().Replace(" ", "_"));
                                string path4 = subpath1 + "\\" + cName;
                                if (!System.IO.Directory.Exists(path4)) System.IO.Directory.CreateDirectory(path4);

                                // The detail file names for plain-invoice purchases.
                                this.mTargetFilePath01 = path4 + "\\" + menuName + "_전자계산서_매입_명_" + tempBungi + ".pdf";
                                this.mTargetFilePath02 = path3 + "\\" + cName + "_" + menuName + "_전자계산서_매입_명_" + tempBungi + ".pdf";

                                Thread.Sleep(1000);
                                if (File.Exists(this.mTargetFilePath01))
                                    this.mTargetFilePath01 = SAUtil.NextAvailableFilename(this.mTargetFilePath01);
                                if (File.Exists(this.mTargetFilePath02))
                                    this.mTargetFilePath02 = SAUtil.NextAvailableFilename(this.mTargetFilePath02);

                                Thread.Sleep(2000);
                                Clipboard.SetText(mTargetFilePath01);

                            }));
                            Thread.Sleep(1000);
                            driver.FindElement(By.Id("trigger33")).Click(); //인쇄하기
                            Thread.Sleep(3000);

                            // Final output call. After it, control falls through to the finally.
                            PrintRoutine();
                        }
                    }
                }
            }
            finally
            {
                // Printed on every exit: normal completion, an early return, or an exception
                // leaving DoWork.
                Console.WriteLine("=== END ===");
            }
        }
    }
}
