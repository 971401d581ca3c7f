/*
 * Automates three monthly 원천세 jobs in a web browser through Selenium for the client at
 * currentTaxJobIndex, each job on its own BackgroundWorker, and also writes a client list to an
 * Excel workbook. Each DoWork handler builds a JObject result and puts it in e.Result first, so
 * every early return still reaches the completed handler. Jobs 01 and 02 call openWoncheonMenu,
 * selectWoncheonMonth and clickWoncheonButton in that order, because each step works on the page
 * the previous one left open; job03 does the same steps inline. The completed handlers write a
 * per-client JSON log for any result that is neither skipped nor 0000, then call the 원천세 form's
 * runNext with the job number. A log from an earlier run, such as a 9999 with a message, makes
 * later runs skip that client.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using HomeTaxMaster.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OpenQA.Selenium;
using _Excel = Microsoft.Office.Interop.Excel;

namespace HomeTaxMaster
{
    public partial class FormSubWg : Form
    {
        /// <summary>
        /// Closes the 지방소득세특별징수납부서(신) form for one client. It checks the log and the client's .xls
        /// file, opens the page with the right 기수, sets the month in two dropdowns and loads data
        /// with 불러오기. It then presses 마감, or handles 마감해제 according to isWoncheonOption3. Any
        /// exception ends the job as 9999 with the exception text.
        /// </summary>
        private void bwWoncheonJob03_DoWork(object sender, DoWorkEventArgs e)
        {
            JObject jobres = new JObject();
            jobres["workinfo"] = "지방소득세특별징수납부서(신) 마감하기";
            jobres["workcode"] = "5557";
            // The code starts as 9999, so every return before a success reports failure; only the
            // success branches set 0000.
            jobres["resultCd"] = "9999";
            // A string, compared with "true" by the completed handler; it becomes "true" only when
            // an earlier log says to skip.
            jobres["islogskip"] = "false";

            // Assigned before any work, so every early return and the confirm-click catch below
            // still hand this object to RunWorkerCompleted.
            e.Result = jobres;

            try
            {
                // uuid carries a "company_" prefix; the bare id is both the page's cNum parameter
                // and the stem of the log file name.
                string UUID = arrTaxJob[currentTaxJobIndex].uuid.Replace("company_", "");
                string url = $"https://smarta.wehago.com/#/smarta/humanresource?wehagoT&cNum={UUID}&{strtaxNum}";



                jobres["uuid"] = UUID;
                // One log per client and job code, for example path_month_log\<uuid>_5557.json;
                // job01 and job02 use 5555 and 5556 in the same folder.
                string file1 = path_month_log + @"\" + jobres["uuid"] + "_" + jobres["workcode"] + ".json";
                if (File.Exists(file1))
                {
                    JObject log1 = new JObject();
                    log1 = JObject.Parse(File.ReadAllText(file1));
                    // A 9999 log with any message, or a 0000 log whose message is 이미파일 존재함., sets
                    // islogskip and ends the job. Every other log, including a 9999 without a
                    // message, lets the job run again.
                    if (log1["resultCd"].ToString().Equals("9999"))
                    {
                        if (log1["resultMsg"] != null && log1["resultMsg"].ToString().Length > 0)
                        {
                            jobres["islogskip"] = "true";
                            e.Result = jobres;
                            return;
                        }
                    }

                    else if (log1["resultCd"].ToString().Equals("0000"))
                    {
                        if (log1["resultMsg"] != null && log1["resultMsg"].ToString().Equals("이미파일 존재함."))
                        {
                            jobres["islogskip"] = "true";
                            e.Result = jobres;
                            return;
                        }

                    }
                }                

                // The client's file name is tinfo with its dashes removed, then "_" and incno.
                // Without that file in path_woncheonexcel the job fails with 거래명세서파일없음 before the
                // browser is touched.
                string file2 = $"{arrTaxJob[currentTaxJobIndex].tinfo.Replace("-","")}_{arrTaxJob[currentTaxJobIndex].incno}.xls";
                if (!File.Exists(path_woncheonexcel + @"\" + file2))
                {
                    jobres["resultCd"] = "9999";
                    jobres["resultMsg"] = "거래명세서파일없음";
                    e.Result = jobres;
                    return;
                }



                // Loads the client's page, then reloads it. The fixed sleeps are the only waiting,
                // so an element not yet present makes a later FindElement throw into the catch.
                driver.Navigate().GoToUrl(url);


                Thread.Sleep(3000);

                driver.Navigate().Refresh();

                System.Threading.Thread.Sleep(3000);

                //페이지 처음으로 가서 기수선택버튼을 찾고 선택해야하기때문에
                IWebElement btnGisu = driver.FindElement(By.CssSelector("button[class='LS_btn ls_roundselect_btn']"));
                // When the 기수 button does not show cur_year, isCheckGisu decides between opening
                // the list to click the entry equal to pre_year and failing with 기수오류. If no entry
                // matches, the loop ends without a click and the job goes on.
                if (!btnGisu.Text.Equals(cur_year))
                {
                    if (isCheckGisu)
                    {
                        btnGisu.Click();
                        System.Threading.Thread.Sleep(1000);
                        ReadOnlyCollection<IWebElement> arrGisu = driver.FindElement(By.CssSelector("div[id='scrollElement']")).FindElements(By.TagName("li"));
                        for (int i = 0; i < arrGisu.Count; i++)
                        {
                            string gisuName = arrGisu[i].Text;
                            if (gisuName.Equals(pre_year))
                            {
                                arrGisu[i].Click();
                                break;
                            }
                            Console.WriteLine(gisuName);

                        }

                    }
                    else
                    {
                        jobres["resultCd"] = "9999";
                        jobres["resultMsg"] = "기수오류";
                        e.Result = jobres;
                        return;


                    }

                }

                //세무신고관리를 찾고 클릭
                ReadOnlyCollection<IWebElement> arrMenu1 = driver.FindElement(By.CssSelector("div[class='left_menu']")).FindElements(By.TagName("li"));


                // Stays -1 when no left-menu item starts with 세무신고관리, which ends the job with 해당
                // 메뉴 없음.
                int menu1index = -1;
                for (int i = 0; i < arrMenu1.Count; i++)
                {
                    if (arrMenu1[i].Text.ToString().StartsWith("세무신고관리"))
                    {
                        menu1index = i;
                        break;
                    }
                }

                if (menu1index >= 0)
                {
                    arrMenu1[menu1index].Click();
                }
                else
                {
                    jobres["resultCd"] = "9999";
                    jobres["resultMsg"] = "해당 메뉴 없음";
                    e.Result = jobres;
                    return;
                }
                //나타난 하위 메뉴에서 지방소득세특별징수납부서(신)를 찾고 클릭
                Thread.Sleep(1000);

                // The right menu is read after the 1 s wait. Its item is matched by prefix, so a
                // label with the (신) suffix still matches.
                ReadOnlyCollection<IWebElement> arrMenu2 = driver.FindElement(By.CssSelector("div[class='right_menu_wrap']")).FindElements(By.TagName("li"));
                int menu2index = -1;
                for (int i = 0; i < arrMenu2.Count; i++)
                {
                    if (arrMenu2[i].Text.ToString().StartsWith("지방소득세특별징수납부서"))
                    {
                        menu2index = i;
                        break;
                    }

                }
                if (menu2index >= 0)
                {
                    arrMenu2[menu2index].Click();
                }
                else
                {
                    jobres["resultCd"] = "9999";
                    jobres["resultMsg"] = "해당 메뉴 없음";
                    e.Result = jobres;
                    return;

                }


                Thread.Sleep(5000);


                IWebElement mainbase = driver.FindElement(By.CssSelector("div[id='SearchMain']"));
                // The first two item blocks of SearchMain each hold one dropdown button; [0] and
                // [1] are used below.
                ReadOnlyCollection<IWebElement> arrSearchBase = mainbase.FindElements(By.CssSelector("div[class='item']"));

                //첫번째 버튼은 귀속연도를 선택함
                IList<IWebElement> arrBtn = arrSearchBase[0].FindElements(By.CssSelector("button[class='WSC_LUXButton']"));
                arrBtn[0].Click();
                Thread.Sleep(1000);

                // select_idx is the number in tinfo's characters 5-6. If they are "07", the first
                // dropdown clicks li[28] of every li on the page, and the second, after a fresh
                // lookup, clicks li[29]. Both indexes count all li elements in the document.
                select_idx = int.Parse(arrTaxJob[currentTaxJobIndex].tinfo.Substring(5, 2));
                jobres["month"] = arrTaxJob[currentTaxJobIndex].tinfo;

                ReadOnlyCollection<IWebElement> arrLi = driver.FindElements(By.TagName("li"));
                int start_li_choice = 21;
                arrLi[start_li_choice + select_idx].Click();

                Thread.Sleep(2000);

                arrBtn = arrSearchBase[1].FindElements(By.CssSelector("button[class='WSC_LUXButton']"));
                arrBtn[0].Click();
                Thread.Sleep(1000);

                driver.FindElements(By.TagName("li"))[start_li_choice + select_idx + 1].Click();

                Thread.Sleep(1000);

                // The first button of this class inside SearchMain runs the search; the 5 s wait
                // lets the form fill.
                IWebElement btnOk = mainbase.FindElement(By.CssSelector("button[class='LUX_basic_btn Default basic']"));

                btnOk.Click();
                Thread.Sleep(5000);

                // arrBtn is reused for the form's toolbar buttons, and this same list is scanned
                // twice: first for 불러오기, later for 마감해제 or 마감.
                arrBtn = driver.FindElement(By.CssSelector("div[class='sao sao_fill_container']")).FindElements(By.CssSelector("button[class='WSC_LUXButton']"));

                for (int i = 0; i < arrBtn.Count; i++)
                {

                    // Only the first 불러오기 is pressed. Its dialog's second button confirms it, and
                    // the loop stops.
                    if (arrBtn[i].GetAttribute("textContent").Equals("불러오기"))
                    {
                        arrBtn[i].Click();

                        Thread.Sleep(3000);
                        ReadOnlyCollection<IWebElement> arrConfirm = driver.FindElements(By.CssSelector("div[class='_isDialog WSC_LUXDialog']"));

                        arrConfirm[0].FindElements(By.CssSelector("button[class='WSC_LUXButton']"))[1].Click();
                        Thread.Sleep(5000);
                        break;
                    }

                }

                //폼이 만들어지지 않았으면 값을 체크할 수 없다
                ReadOnlyCollection<IWebElement> memo = driver.FindElements(By.CssSelector("span[class='fakeinput ellipsis']"));
                if (memo.Count == 3) //비어있으면 막는다
                {
                    jobres["resultCd"] = "0000";
                    jobres["resultMsg"] = "지방소득세0원";
                    e.Result = jobres;
                    return;
                }
                // memo[7], the eighth field, is reported as the 지방세 amount in won.
                string str_memo = memo[7].Text;
                Console.WriteLine(str_memo);
                jobres["memo"] = $"지방세 {str_memo}원";

                // 마감해제 means the form is already closed, and 마감 means it can be closed. If neither
                // appears, the loop ends and the job returns 9999 with the memo and no message, so
                // the next run tries again.
                for (int i = 0; i < arrBtn.Count; i++)
                {

                    Console.WriteLine($"{arrBtn[i].GetAttribute("textContent")}");
                    string txt = arrBtn[i].GetAttribute("textContent");
                    if (txt.Equals("마감해제"))
                    {
                        // With isWoncheonOption3 the close is undone and the job ends as 9999 with
                        // 마감해제함, so the log makes later runs skip this client. Without it, an
                        // already closed form counts as success.
                        if (isWoncheonOption3)
                        {
                            //마감해제하고 종료
                            arrBtn[i].Click();

                            Thread.Sleep(1000);

                            ReadOnlyCollection<IWebElement> arrConfirm = driver.FindElements(By.CssSelector("div[class='_isDialog WSC_LUXDialog']"));

                            // A failed confirm click ends the job as 9999 without a message, so the next
                            // run tries again.
                            try
                            {
                                arrConfirm[0].FindElements(By.CssSelector("button[class='WSC_LUXButton']"))[0].Click();
                            }
                            catch (Exception e2)
                            {
                                Console.WriteLine(e2.ToString());
                                return;
                            }
                            jobres["resultCd"] = "9999";
                            jobres["resultMsg"] = "마감해제함";
                            e.Result = jobres;
                            return;

                        }
                        else
                        {
                            jobres["resultCd"] = "0000";
                            jobres["resultMsg"] = "이미마감됨";
                            e.Result = jobres;
                            return;

                        }
                    }
                    // Pressing 마감 opens draggable dialogs. The first SAOverConfirm button of the
                    // fifth one is pressed, and then a plain dialog's first button if one can be
                    // found.
                    if (txt.Equals("마감"))
                    {
                        arrBtn[i].Click();
                        Thread.Sleep(3000);

                        ReadOnlyCollection<IWebElement> arrConfirm = driver.FindElements(By.CssSelector("div[class='_isDialog WSC_LUXDraggableDialog']"));


                        IList<IWebElement> arrBtnConfirm1 = arrConfirm[4].FindElements(By.CssSelector("button[class='LUX_basic_btn SAOverConfirm basic']"));
                        arrBtnConfirm1[0].Click();

                        Thread.Sleep(5000);


                        //실패하거나 또는 정상이거나 또나머지 경우에는 확인 버튼을 한번 더 눌러줘야 한다.
                        bool isOverOkButton = false;
                        // If finding or clicking the follow-up button throws, isOverOkButton stays
                        // false, the job waits 5 s and the loop moves on to the remaining toolbar
                        // buttons.
                        try
                        {
                            arrConfirm = driver.FindElements(By.CssSelector("div[class='_isDialog WSC_LUXDialog']"));
                            IList<IWebElement> arrBtn2 = arrConfirm[0].FindElements(By.CssSelector("button[class='WSC_LUXButton']"));
                            arrBtn2[0].Click();
                            isOverOkButton = true;

                        }
                        catch (Exception e1)
                        {
                            isOverOkButton = false;
                        }





                        // Only a pressed follow-up button counts as success; otherwise the result
                        // stays 9999 unless a later button in the list decides it.
                        if (!isOverOkButton)
                        {
                            Thread.Sleep(5000);
                        }
                        else
                        {
                            jobres["resultCd"] = "0000";
                            jobres["resultMsg"] = "지방소득세특별징수납부서마감완료";
                            e.Result = jobres;
                            return;
                        }

                    }
                }
            }
            catch (Exception e1)
            {

                // The full exception text becomes resultMsg. Because the message is non-empty, the
                // logged 9999 makes later runs skip this client.
                jobres["resultCd"] = "9999";
                jobres["resultMsg"] = e1.ToString();
            }

            e.Result = jobres;
        }

        /// <summary>
        /// Skipped and 0000 results go straight to runNext(3). Any other result is written to the
        /// client's log, replacing an earlier one, and then runNext(3) is called too.
        /// </summary>
        private void bwWoncheonJob03_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            JObject returnres = new JObject();
            returnres = (JObject)e.Result;
            if (returnres["islogskip"].ToString().Equals("true"))
            {
                formSubWgWoncheon.runNext(3);
                return;

            }
            if (returnres["resultCd"].ToString().Equals("0000"))
            {

                formSubWgWoncheon.runNext(3);
                return;
            }
            if (!returnres["resultCd"].ToString().Equals("0000"))
            {

                string jsonString = JsonConvert.SerializeObject(returnres);
                string file_name = path_month_log + @"\" + returnres["uuid"] + "_" + returnres["workcode"] + ".json";
                if (File.Exists(file_name))
                {
                    File.WriteAllText(file_name, jsonString);
                }
                else
                {
                    File.WriteAllText(file_name, jsonString);
                }
                formSubWgWoncheon.runNext(3);
                return;

            }
        }

        private void bwWoncheonJob01_DoWork(object sender, DoWorkEventArgs e)
        {
            JObject jobres = new JObject();
            jobres["workinfo"] = "사업소득자료입력";
            jobres["workcode"] = "5555";
            jobres["resultCd"] = "9999";
            jobres["islogskip"] = "false";
            // openWoncheonMenu and the later steps write into this same JObject, so no return
            // needs to assign e.Result again.
            e.Result = jobres;

            try
            {
                string file = openWoncheonMenu(jobres, "사업소득관리", "사업소득자료입력");
                // null means openWoncheonMenu has already ended the job: either islogskip is set,
                // or resultMsg is set and resultCd is still 9999.
                if (file == null)
                {
                    return;
                }
                //지급연월만 선택
                selectWoncheonMonth(1);

                // Entered data shows below the three header fields; it is not entered twice.
                ReadOnlyCollection<IWebElement> memo = driver.FindElements(By.CssSelector("span[class='fakeinput ellipsis']"));
                if (memo.Count > 3)
                {
                    jobres["resultCd"] = "0000";
                    jobres["resultMsg"] = "이미입력됨";
                    // memo[5], the sixth field, is reported as the 사업소득 amount.
                    jobres["memo"] = $"사업소득 {memo[5].Text}원";
                    return;
                }
                //더존 원천세 파일을 올린다
                clickWoncheonButton("엑셀업로드", file);

                memo = driver.FindElements(By.CssSelector("span[class='fakeinput ellipsis']"));
                // Still only the three header fields means the upload brought no data; this is
                // also the outcome when no 엑셀업로드 button was found and clickWoncheonButton did
                // nothing. resultCd stays 9999 with 사업소득자료없음, so the log skips this client next
                // time.
                if (memo.Count == 3)
                {
                    jobres["resultMsg"] = "사업소득자료없음";
                    return;
                }
                jobres["resultCd"] = "0000";
                jobres["resultMsg"] = "사업소득자료입력완료";
                jobres["memo"] = $"사업소득 {memo[5].Text}원";
            }
            catch (Exception e1)
            {
                jobres["resultCd"] = "9999";
                jobres["resultMsg"] = e1.ToString();
            }
        }

        private void bwWoncheonJob01_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            woncheonJobCompleted((JObject)e.Result, 1);
        }

        /// <summary>
        /// Closes 원천징수이행상황신고서. It opens the menus, sets both month dropdowns, loads data with 불러오기
        /// and presses 마감. isWoncheonOption reopens an already closed form so it can be closed
        /// again, and isWoncheonOption2 picks which confirm button closes it.
        /// </summary>
        private void bwWoncheonJob02_DoWork(object sender, DoWorkEventArgs e)
        {
            JObject jobres = new JObject();
            jobres["workinfo"] = "원천징수이행상황신고서 마감하기";
            jobres["workcode"] = "5556";
            jobres["resultCd"] = "9999";
            jobres["islogskip"] = "false";
            e.Result = jobres;

            try
            {
                if (openWoncheonMenu(jobres, "세무신고관리", "원천징수이행상황신고서") == null)
                {
                    return;
                }
                //귀속연월, 지급연월
                selectWoncheonMonth(2);
                clickWoncheonButton("불러오기", null);

                ReadOnlyCollection<IWebElement> memo = driver.FindElements(By.CssSelector("span[class='fakeinput ellipsis']"));
                if (memo.Count == 3) //비어있으면 막는다
                {
                    jobres["resultCd"] = "0000";
                    jobres["resultMsg"] = "원천세0원";
                    return;
                }
                // memo[6], the seventh field, is reported as the 원천세 amount.
                jobres["memo"] = $"원천세 {memo[6].Text}원";

                // Each toolbar button is checked in turn. If none leads to 마감, the job returns
                // 9999 with the memo and no message, so the next run retries.
                foreach (IWebElement btn in driver.FindElement(By.CssSelector("div[class='sao sao_fill_container']")).FindElements(By.CssSelector("button[class='WSC_LUXButton']")))
                {
                    string txt = btn.GetAttribute("textContent");
                    if (txt.Equals("마감해제"))
                    {
                        // Without isWoncheonOption, a closed form counts as success and is left as
                        // it is.
                        if (!isWoncheonOption)
                        {
                            jobres["resultCd"] = "0000";
                            jobres["resultMsg"] = "이미마감됨";
                            return;
                        }
                        //마감여부와 상관없이: 마감해제 후 다시 마감
                        btn.Click();
                        Thread.Sleep(1000);
                        driver.FindElements(By.CssSelector("div[class='_isDialog WSC_LUXDialog']"))[0].FindElements(By.CssSelector("button[class='WSC_LUXButton']"))[0].Click();
                        Thread.Sleep(1000);
                        // The same button's text is read again. If the page now labels it 마감, the
                        // branch below closes it in the same pass; otherwise the loop moves on.
                        txt = btn.GetAttribute("textContent");
                    }
                    if (txt.Equals("마감"))
                    {
                        btn.Click();
                        Thread.Sleep(3000);
                        // As job03, the fifth draggable dialog; its second button closes it with the 지방소득세 of every 사업장.
                        IList<IWebElement> arrBtnConfirm1 = driver.FindElements(By.CssSelector("div[class='_isDialog WSC_LUXDraggableDialog']"))[4].FindElements(By.CssSelector("button[class='LUX_basic_btn SAOverConfirm basic']"));
                        if (isWoncheonOption2)
                        {
                            arrBtnConfirm1[1].Click();
                        }
                        else
                        {
                            arrBtnConfirm1[0].Click();
                        }
                        Thread.Sleep(5000);
                        // Unlike job03, this click has no try, so a missing dialog throws into the
                        // catch and ends the job as 9999 with the exception text.
                        driver.FindElements(By.CssSelector("div[class='_isDialog WSC_LUXDialog']"))[0].FindElements(By.CssSelector("button[class='WSC_LUXButton']"))[0].Click();
                        jobres["resultCd"] = "0000";
                        jobres["resultMsg"] = "원천징수이행상황신고서마감완료";
                        return;
                    }
                }
            }
            catch (Exception e1)
            {
                jobres["resultCd"] = "9999";
                jobres["resultMsg"] = e1.ToString();
            }
        }

        private void bwWoncheonJob02_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            woncheonJobCompleted((JObject)e.Result, 2);
        }

        /// <summary>
        /// Job03's first steps for jobs 01 and 02: the log skip, the month's 더존 원천세 file, Smart A of the client
        /// with its 기수, then the left and right menus. Returns the file, or null when the job ends here.
        /// </summary>
        private string openWoncheonMenu(JObject jobres, string menu1, string menu2)
        {
            // uuid and month are written before any early return, so a logged failure is filed
            // under this client's name.
            TaxJob job = arrTaxJob[currentTaxJobIndex];
            jobres["uuid"] = job.uuid.Replace("company_", "");
            jobres["month"] = job.tinfo;
            string file1 = path_month_log + @"\" + jobres["uuid"] + "_" + jobres["workcode"] + ".json";
            if (File.Exists(file1))
            {
                JObject log1 = JObject.Parse(File.ReadAllText(file1));
                string msg = "";
                if (log1["resultMsg"] != null)
                {
                    msg = log1["resultMsg"].ToString();
                }
                // A missing resultMsg counts as empty, so a 9999 log without a message does not
                // cause a skip.
                if ((log1["resultCd"].ToString().Equals("9999") && msg.Length > 0) || (log1["resultCd"].ToString().Equals("0000") && msg.Equals("이미파일 존재함.")))
                {
                    jobres["islogskip"] = "true";
                    return null;
                }
            }
            // The full path is returned; clickWoncheonButton later passes it through
            // Path.GetFullPath for the upload.
            string file2 = path_woncheonexcel + @"\" + $"{job.tinfo.Replace("-", "")}_{job.incno}.xls";
            if (!File.Exists(file2))
            {
                jobres["resultMsg"] = "거래명세서파일없음";
                return null;
            }

            driver.Navigate().GoToUrl($"https://smarta.wehago.com/#/smarta/humanresource?wehagoT&cNum={jobres["uuid"]}&{strtaxNum}");
            Thread.Sleep(3000);
            driver.Navigate().Refresh();
            Thread.Sleep(3000);

            IWebElement btnGisu = driver.FindElement(By.CssSelector("button[class='LS_btn ls_roundselect_btn']"));
            if (!btnGisu.Text.Equals(cur_year))
            {
                if (!isCheckGisu)
                {
                    jobres["resultMsg"] = "기수오류";
                    return null;
                }
                // The year these jobs want (job03 picks pre_year here).
                btnGisu.Click();
                Thread.Sleep(1000);
                ReadOnlyCollection<IWebElement> arrGisu = driver.FindElement(By.CssSelector("div[id='scrollElement']")).FindElements(By.TagName("li"));
                // If no entry equals cur_year, the 기수 stays as it is and the job continues.
                for (int i = 0; i < arrGisu.Count; i++)
                {
                    if (arrGisu[i].Text.Equals(cur_year))
                    {
                        arrGisu[i].Click();
                        break;
                    }
                }
            }

            // Pairs of a container selector and a text prefix. m steps by 2, so m=0 clicks the
            // left-menu item and m=2 the right-menu item. The wait is 1 s after the first click
            // and 5 s after the second, while the form loads.
            string[] menus = { "div[class='left_menu']", menu1, "div[class='right_menu_wrap']", menu2 };
            for (int m = 0; m < menus.Length; m += 2)
            {
                IWebElement li = null;
                foreach (IWebElement x in driver.FindElement(By.CssSelector(menus[m])).FindElements(By.TagName("li")))
                {
                    if (x.Text.StartsWith(menus[m + 1]))
                    {
                        li = x;
                        break;
                    }
                }
                // A missing item at either level ends the job with 해당 메뉴 없음 and resultCd still
                // 9999.
                if (li == null)
                {
                    jobres["resultMsg"] = "해당 메뉴 없음";
                    return null;
                }
                li.Click();
                if (m == 0)
                {
                    Thread.Sleep(1000);
                }
                else
                {
                    Thread.Sleep(5000);
                }
            }
            // job01 uploads this file, while job02 only checks the result against null.
            return file2;
        }

        /// <summary>
        /// As job03: the job's month in the first count dropdowns of SearchMain (귀속연월, 지급연월), each the page's
        /// li[21 + month] and li[22 + month], then 조회.
        /// </summary>
        private void selectWoncheonMonth(int count)
        {
            // job01 passes count 1 and job02 passes 2. li elements are looked up again after each
            // dropdown opens, so with month 4 the first click goes to li[25] and the second to
            // li[26].
            IWebElement mainbase = driver.FindElement(By.CssSelector("div[id='SearchMain']"));
            ReadOnlyCollection<IWebElement> arrSearchBase = mainbase.FindElements(By.CssSelector("div[class='item']"));
            // A non-numeric tinfo makes int.Parse throw, and the calling job's catch turns that
            // into 9999.
            int month = int.Parse(arrTaxJob[currentTaxJobIndex].tinfo.Substring(5, 2));
            for (int i = 0; i < count; i++)
            {
                arrSearchBase[i].FindElements(By.CssSelector("button[class='WSC_LUXButton']"))[0].Click();
                Thread.Sleep(1000);
                driver.FindElements(By.TagName("li"))[21 + month + i].Click();
                Thread.Sleep(1000);
            }
            mainbase.FindElement(By.CssSelector("button[class='LUX_basic_btn Default basic']")).Click();
            Thread.Sleep(5000);
        }

        /// <summary>
        /// As job03's 불러오기: the form's button of that text, then the dialog's second button; with a file, it goes
        /// into the dialog's file field first.
        /// </summary>
        private void clickWoncheonButton(string name, string file)
        {
            IWebElement btn = null;
            foreach (IWebElement b in driver.FindElement(By.CssSelector("div[class='sao sao_fill_container']")).FindElements(By.CssSelector("button[class='WSC_LUXButton']")))
            {
                if (b.GetAttribute("textContent").Equals(name))
                {
                    btn = b;
                    break;
                }
            }
            // A missing button returns silently; the caller then reads the form's fields to judge
            // the outcome.
            if (btn == null)
            {
                return;
            }
            btn.Click();
            Thread.Sleep(3000);
            IWebElement dialog = driver.FindElements(By.CssSelector("div[class='_isDialog WSC_LUXDialog']"))[0];
            if (file != null)
            {
                // SendKeys on a file input sets the file to upload; it must happen before the
                // confirm button below.
                dialog.FindElement(By.CssSelector("input[type='file']")).SendKeys(Path.GetFullPath(file));
            }
            dialog.FindElements(By.CssSelector("button[class='WSC_LUXButton']"))[1].Click();
            Thread.Sleep(5000);
        }

        /// <summary>
        /// As job03's: a result that is neither skipped nor 0000 is logged (so the client is skipped next time),
        /// then the tab goes on to the next client.
        /// </summary>
        private void woncheonJobCompleted(JObject returnres, int jobNo)
        {
            // An existing log is overwritten. Skipped results leave it untouched, so the skip
            // still applies on later runs.
            if (!returnres["islogskip"].ToString().Equals("true") && !returnres["resultCd"].ToString().Equals("0000"))
            {
                File.WriteAllText(path_month_log + @"\" + returnres["uuid"] + "_" + returnres["workcode"] + ".json", JsonConvert.SerializeObject(returnres));
            }
            formSubWgWoncheon.runNext(jobNo);
        }

        private void saveFileDialog2_FileOk(object sender, CancelEventArgs e)
        {
            // The worker reads mExcelFilePath, so it is stored before RunWorkerAsync.
            mExcelFilePath = saveFileDialog2.FileName;

            bwExcelMakeList2.RunWorkerAsync(); //비동기 메서드

        }

        /// <summary>
        /// Writes dicWehagoItem_gani to the first sheet of a new workbook. Row 1 is the header,
        /// then one row per entry with uuid (prefix removed), companyno, companyname, val1 and
        /// val2.
        /// </summary>
        private void bwExcelMakeList2_DoWork(object sender, DoWorkEventArgs e)
        {
            string excelPath = mExcelFilePath;

            _Excel.Application excelApp = new _Excel.Application();

            _Excel.Workbook workbrook = excelApp.Workbooks.Add(true);

            _Excel.Worksheet workWorksheet = (_Excel.Worksheet)workbrook.Sheets[1];

            // One header row plus one row per entry, five columns. With 3 entries the array is 4×5
            // and the range below is A1:E4.
            string[,] arrAllValues = new string[1 + dicWehagoItem_gani.Count, 5]; //첫줄 항목설명

            try
            {
                arrAllValues[0, 0] = $"UUID";
                arrAllValues[0, 1] = $"사업자등록번호";
                arrAllValues[0, 2] = $"사업장명";
                // The last two header cells stay blank, although val1 and val2 fill those columns
                // below.
                arrAllValues[0, 3] = "";
                arrAllValues[0, 4] = "";


                int j = 0;
                foreach (var item in dicWehagoItem_gani)
                {
                    arrAllValues[j + 1, 0] = item.Value.uuid.Replace("company_", "");
                    arrAllValues[j + 1, 1] = item.Value.companyno;
                    arrAllValues[j + 1, 2] = item.Value.companyname;
                    arrAllValues[j + 1, 3] = item.Value.val1;
                    arrAllValues[j + 1, 4] = item.Value.val2;

                    j++;
                }



                string rangeString = string.Format($"A1:E{1 + dicWehagoItem_gani.Count}");

                // One Value2 assignment writes the whole 2-D array, instead of one COM call per
                // cell.
                workWorksheet.Range[rangeString, Type.Missing].Value2 = arrAllValues;

                workWorksheet.Columns.AutoFit();

                // Saves to the chosen path. On failure the message box is shown from the worker
                // thread, and the finally block still runs.
                workbrook.SaveAs(excelPath, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, _Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

            }
            catch (Exception ea)
            {



                System.Windows.Forms.MessageBox.Show(ea.Message);

            }
            finally
            {

                // The workbook is closed without saving again and Excel quits on both paths. The
                // three COM references are then handed to releaseObject, innermost first.
                workbrook.Close(false, Type.Missing, Type.Missing);
                excelApp.Quit();


            }


            releaseObject(workWorksheet);

            releaseObject(workbrook);

            releaseObject(excelApp);

        }

        private void bwExcelMakeList2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            // components is the container the designer gives timer1; it is disposed only when
            // disposing is true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.bwWeagoLogin = new System.ComponentModel.BackgroundWorker();
            this.bwUpdateSuimcheo = new System.ComponentModel.BackgroundWorker();
            this.bwExcelMakeList = new System.ComponentModel.BackgroundWorker();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbInfo = new System.Windows.Forms.Label();
            this.bwGanijigeob = new System.ComponentModel.BackgroundWorker();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.bwReadExcel = new System.ComponentModel.BackgroundWorker();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.bwWoncheonJob01 = new System.ComponentModel.BackgroundWorker();
            this.bwWoncheonJob02 = new System.ComponentModel.BackgroundWorker();
            this.bwWoncheonJob03 = new System.ComponentModel.BackgroundWorker();
            this.saveFileDialog2 = new System.Windows.Forms.SaveFileDialog();
            this.bwExcelMakeList2 = new System.ComponentModel.BackgroundWorker();
            this.bwUpdateSuimcheoGani = new System.ComponentModel.BackgroundWorker();
            this.bwExcelReadWoncheon = new System.ComponentModel.BackgroundWorker();
            this.openFileDialog2 = new System.Windows.Forms.OpenFileDialog();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Font = new System.Drawing.Font("굴림", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.tabControl1.Location = new System.Drawing.Point(12, 28);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(473, 601);
            this.tabControl1.TabIndex = 0;
            // 
            // bwWeagoLogin
            // 
            this.bwWeagoLogin.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwWeagoLogin_DoWork);
            this.bwWeagoLogin.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwWeagoLogin_RunWorkerCompleted);
            // 
            // bwUpdateSuimcheo
            // 
            this.bwUpdateSuimcheo.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwUpdateSuimcheo_DoWork);
            this.bwUpdateSuimcheo.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwUpdateSuimcheo_RunWorkerCompleted);
            // 
            // bwExcelMakeList
            // 
            this.bwExcelMakeList.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwExcelMakeList_DoWork);
            this.bwExcelMakeList.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwExcelMakeList_RunWorkerCompleted);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = " 엑셀 파일(*.xlsx) | *.xlsx";
            this.saveFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialog1_FileOk);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbInfo);
            this.panel1.Location = new System.Drawing.Point(761, 588);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(200, 100);
            this.panel1.TabIndex = 1;
            this.panel1.Visible = false;
            // 
            // lbInfo
            // 
            this.lbInfo.AutoSize = true;
            this.lbInfo.Location = new System.Drawing.Point(39, 38);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(38, 12);
            this.lbInfo.TabIndex = 0;
            this.lbInfo.Text = "label1";
            // 
            // bwGanijigeob
            // 
            this.bwGanijigeob.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwGanijigeob_DoWork);
            this.bwGanijigeob.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwGanijigeob_RunWorkerCompleted);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "  엑셀 파일(*.xlsx) | *.xlsx|엑셀 파일(*.xls) | *.xls";
            this.openFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog1_FileOk);
            // 
            // bwReadExcel
            // 
            this.bwReadExcel.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwReadExcel_DoWork);
            this.bwReadExcel.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwReadExcel_RunWorkerCompleted);
            // 
            // timer1
            // 
            this.timer1.Interval = 60000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // bwWoncheonJob01
            // 
            this.bwWoncheonJob01.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwWoncheonJob01_DoWork);
            this.bwWoncheonJob01.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwWoncheonJob01_RunWorkerCompleted);
            // 
            // bwWoncheonJob02
            // 
            this.bwWoncheonJob02.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwWoncheonJob02_DoWork);
            this.bwWoncheonJob02.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwWoncheonJob02_RunWorkerCompleted);
            // 
            // bwWoncheonJob03
            // 
            this.bwWoncheonJob03.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwWoncheonJob03_DoWork);
            this.bwWoncheonJob03.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwWoncheonJob03_RunWorkerCompleted);
            // 
            // saveFileDialog2
            // 
            this.saveFileDialog2.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialog2_FileOk);
            // 
            // bwExcelMakeList2
            // 
            this.bwExcelMakeList2.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwExcelMakeList2_DoWork);
            this.bwExcelMakeList2.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwExcelMakeList2_RunWorkerCompleted);
            // 
            // bwUpdateSuimcheoGani
            // 
            this.bwUpdateSuimcheoGani.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwUpdateSuimcheoGani_DoWork);
            this.bwUpdateSuimcheoGani.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwUpdateSuimcheoGani_RunWorkerCompleted);
            // 
            // bwExcelReadWoncheon
            // 
            this.bwExcelReadWoncheon.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwExcelReadWoncheon_DoWork);
            this.bwExcelReadWoncheon.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwExcelReadWoncheon_RunWorkerCompleted);
            // 
            // openFileDialog2
            // 
            this.openFileDialog2.FileName = "openFileDialog2";
            this.openFileDialog2.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog2_FileOk);
            // 
            // FormSubWg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(960, 720);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormSubWg";
            this.Text = "FormSubWg";
            this.Load += new System.EventHandler(this.FormSubWg_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
