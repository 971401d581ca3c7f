/*
 * Runs one monthly closing job for resident simple payment statements on a BackgroundWorker. It
 * drives a web page through Selenium and desktop print dialogs through SALibrary's
 * WindowHandleHelper. DoWork takes the job at arrTaxJob[currentTaxJobIndex] and checks the
 * server's record for that month and a per-company JSON log to decide whether to skip. It then
 * opens the company page, checks the fiscal term, walks two menus and picks the month. Depending
 * on what the page shows, it files the report, saves a PDF or prints, reporting status through
 * RestApi.update_month_gani. RunWorkerCompleted gets the JObject result and writes failures to the
 * same JSON log that later DoWork runs read. It then drops an entry from arrTaxJob and, when
 * auto-run is on, asks formSubWgGani for the next job.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OpenQA.Selenium;
using OpenQA.Selenium.Support.UI;
using SALibrary;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Management;
using System.Linq;
using HomeTaxMaster.Model;
using System.Collections.ObjectModel;
using System.Threading;

namespace HomeTaxMaster
{
    public partial class FormSubWg : Form
    {
        private void bwExcelMakeList_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        /// <summary>
        /// resultCd starts as 9999 and becomes 0000 only on the success paths. Any return that
        /// leaves it alone is treated as a failure by RunWorkerCompleted. Setting islogskip to true
        /// marks the job as handled, so no failure log is written for it.
        /// </summary>
        private void bwGanijigeob_DoWork(object sender, DoWorkEventArgs e)
        {
            JObject result = new JObject();
            result["workinfo"] = "거주자간이지급마감";
            // The workcode is part of the log file name built both in this method and in
            // RunWorkerCompleted, so the skip check below only finds logs written for the same
            // code.
            result["workcode"] = "3333";
            result["resultCd"] = "9999";
            result["islogskip"] = "false";
            
            // Reads two characters at offset 5 of tinfo as a month number and makes it zero-based.
            // For a tinfo of "2024-03", Substring(5, 2) is "03", so select_idx is 2, the third
            // cell of the month picker used further down. A tinfo shorter than seven characters or
            // without digits there throws before the try block, which surfaces as e.Error.
            select_idx = int.Parse(arrTaxJob[currentTaxJobIndex].tinfo.Substring(5, 2)) - 1;
            result["month"] = arrTaxJob[currentTaxJobIndex].tinfo;

            //지급명세서 완료 처리
            var param_select_month_gani = new JObject();
            // This object is the lookup key for select_month_gani. With wenable, wmagam, wprinted,
            // pname and errorlog added later, it is also the payload of every update_month_gani
            // call in this method, so wuuid, wmonth and reguser carry over unchanged.
            param_select_month_gani["dzcode"] = "0000";
            param_select_month_gani["wuuid"] = arrTaxJob[currentTaxJobIndex].uuid;
            param_select_month_gani["wenv"] = "w";
            param_select_month_gani["wmonth"] = result["month"].ToString();
            param_select_month_gani["reguser"] = wid;
            JObject ObjGani = RestApi.select_month_gani(param_select_month_gani);
            //wprinted 0 : 대기 , 1 : 성공 , 7: 제출됨 , 8 : 기수오류 , 9 : 간이지급대상아님
            if (ObjGani != null) {
                // Per the status list above, records already at 1, 7 or 8 end the job at once with
                // islogskip set; statuses 0 and 9 go on to the browser steps. The 3 second sleep
                // runs before returning.
                if (ObjGani["wprinted"].ToString().Equals("1") || 
                    ObjGani["wprinted"].ToString().Equals("7") ||
                    ObjGani["wprinted"].ToString().Equals("8")
                    ){
                    result["islogskip"] = "true";
                    e.Result = result;
                    Thread.Sleep(3000);
                    return;
                }
            }
            // A null reply is only written to the console, and processing continues as if the
            // server had no record.
            if (ObjGani == null)
            {
                Console.WriteLine("null");
            }
            // e.Result now refers to the same JObject that later steps keep editing. Returns that
            // do not assign e.Result again still hand over the latest values, such as resultCd set
            // to 0000 just before a return.
            e.Result = result;
            try
            {
                // 1. 해당 사업자 페이지 접속
                
                string userCode = arrTaxJob[currentTaxJobIndex].uuid.Replace("company_", "");
                // The page URL embeds the uuid without its "company_" prefix plus strtaxNum; a
                // uuid of "company_123" gives cNum=123.
                string url = string.Format("https://smarta.wehago.com/#/smarta/humanresource?wehagoT&cNum={0}&{1}", userCode, strtaxNum);

                result["uuid"] = userCode;

 
                // The log path is path_month_log\<uuid>_3333.json, where uuid is the
                // prefix-stripped value, so "company_123" maps to 123_3333.json.
                // RunWorkerCompleted writes to this same path.
                string logResultFileName = path_month_log + "\\" + result["uuid"]?.ToString() + "_" + result["workcode"]?.ToString()
                           + ".json";
                // This file is written only for results whose resultCd is not 0000. A 9999 entry
                // with a non-empty resultMsg is skipped on every later run, for example a term
                // error or a file that already exists. The exception path and the print path store
                // no message, so those jobs are tried again.
                if (System.IO.File.Exists(logResultFileName)) //파일이 있으면
                {
                    JObject objFileJson = new JObject();
                    objFileJson = JObject.Parse(File.ReadAllText(@logResultFileName));
                    if (objFileJson["resultCd"].ToString().Equals("9999"))
                    {
                        if (objFileJson["resultMsg"] != null && objFileJson["resultMsg"].ToString().Length > 0)
                        {
                            result["islogskip"] = "true";
                            e.Result = result;
                            return;
                        }
                    }
                    else if (objFileJson["resultCd"].ToString().Equals("0000"))
                    {
                        // A 0000 entry skips only when its message is the exact file-exists text
                        // set further down; any other 0000 entry goes on to the browser steps.
                        if (objFileJson["resultMsg"] != null && objFileJson["resultMsg"].ToString().Equals("이미파일 존재함."))
                        {
                            result["islogskip"] = "true";
                            e.Result = result;
                            return;
                        }
                    }
                }

                // 2. 페이지 리프래쉬
                driver.Navigate().GoToUrl(url);
                // The waits are fixed sleeps, not Selenium waits, so slow page loads make the
                // FindElement calls below throw, which the catch reports as a 9999 failure.
                Thread.Sleep(3000);
                driver.Navigate().Refresh();
                Thread.Sleep(3000);

                // 3. 기수 확인
                var btGisu = driver.FindElement(OpenQA.Selenium.By.CssSelector("button[class='LS_btn ls_roundselect_btn']"));
                // The term button's text is compared as an exact string with cur_year and then
                // pre_year. Any other text, including the same year with different spacing, ends
                // the job with a term error.
                var revYear = btGisu.Text;

                if (!revYear.Equals(cur_year))
                {
                    if (revYear.Equals(pre_year))
                    {
                        param_select_month_gani["wenable"] = "0";
                        param_select_month_gani["wmagam"] = "0";
                        param_select_month_gani["wprinted"] = "0";
                        param_select_month_gani["pname"] = "";
                        param_select_month_gani["errorlog"] = "기수확인필요";

                        // The server record is marked as needing a term check before any automatic
                        // switch is tried. It stays that way unless a later update_month_gani call
                        // in this run overwrites those fields.
                        RestApi.update_month_gani(param_select_month_gani);

                        if (isCheckGisu) //기수 자동전환이면..
                        {
                            btGisu.Click();
                            System.Threading.Thread.Sleep(1000);
                            var listGisu = driver.FindElement(OpenQA.Selenium.By.CssSelector("div[id='scrollElement']")).FindElements(OpenQA.Selenium.By.TagName("li"));
                            // The first list item whose text equals cur_year is clicked. If none
                            // matches, nothing is clicked and the job carries on with the term the
                            // page already shows.
                            for (int i = 0; i < listGisu.Count; i++)
                            {
                                if (listGisu[i].Text.Equals(cur_year))
                                {
                                    listGisu[i].Click();
                                    System.Threading.Thread.Sleep(3000);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            result["resultCd"] = "9999";
                            result["resultMsg"] = "기수오류";
                            e.Result = result;
                            return;
                        }
                    }
                    else
                    {
                        result["resultCd"] = "9999";
                        result["resultMsg"] = "기수오류";
                        e.Result = result;
                        return;
                    }
                }
                //지급명세서 영역
                var leftMenuList = driver.FindElement(OpenQA.Selenium.By.CssSelector("div[class='left_menu']")).FindElements(OpenQA.Selenium.By.TagName("li"));
                int fincMenuIdx = -1;
                // Finds the first left-menu item whose text starts with the business income
                // management label. Only a prefix match is needed, so extra text after the label
                // still matches.
                for (int i = 0; i < leftMenuList.Count; i++)
                {
                    string menuTitle = leftMenuList[i].Text.ToString();
                    if (menuTitle.StartsWith("사업소득관리"))
                    {
                        fincMenuIdx = i;
                        break;
                    }
                }

                if (fincMenuIdx >= 0)
                {
                    leftMenuList[fincMenuIdx].Click();
                }
                else
                {
                    result["resultCd"] = "9999";
                    result["resultMsg"] = "해당 메뉴 없음";

                    // A missing menu is recorded on the server as not subject to simple payment
                    // (wenable 9), and the result keeps resultCd 9999 with a message. Because of
                    // that message, later runs skip this company through the log file.
                    param_select_month_gani["wenable"] = "9";
                    param_select_month_gani["wmagam"] = "0";
                    param_select_month_gani["wprinted"] = "0";
                    param_select_month_gani["pname"] = "";
                    param_select_month_gani["errorlog"] = "간이지급대상아님";

                    RestApi.update_month_gani(param_select_month_gani);

                    e.Result = result;

                    return;
                }

                
                System.Threading.Thread.Sleep(1000);

                var rightMenuList = driver.FindElement(OpenQA.Selenium.By.CssSelector("div[class='right_menu_wrap']")).FindElements(OpenQA.Selenium.By.TagName("li"));
                int ganiMenuIdx = -1;
                // The submenu is searched the same way, by text prefix with the first match
                // winning. The outcome when it is absent is the same as for the left menu.
                for (int i = 0; i < rightMenuList.Count; i++)
                {
                    string menuTitle = rightMenuList[i].Text.ToString();
                    if (menuTitle.StartsWith("거주자 사업소득간이지급"))
                    {
                        ganiMenuIdx = i;
                        break;
                    }
                }
                if (ganiMenuIdx >= 0)
                {
                    rightMenuList[ganiMenuIdx].Click();
                }
                else
                {
                    result["resultCd"] = "9999";
                    result["resultMsg"] = "해당 메뉴 없음";
                    e.Result = result;

                    param_select_month_gani["wenable"] = "9";
                    param_select_month_gani["wmagam"] = "0";
                    param_select_month_gani["wprinted"] = "0";
                    param_select_month_gani["pname"] = "";
                    param_select_month_gani["errorlog"] = "간이지급대상아님";

                    RestApi.update_month_gani(param_select_month_gani);

                    return;
                }

                // 4. 확인,삭제 후 재작성 클릭
                System.Threading.Thread.Sleep(5000);

                // 신고대상 자동필터 적용
                driver.FindElement(OpenQA.Selenium.By.CssSelector("div[class='fakebutton']")).Click();
                // The day-box element holds the month cells, and select_idx picks one by position.
                // An index past the number of td cells throws and ends in the catch block.
                var comboEle = driver.FindElement(OpenQA.Selenium.By.CssSelector("div[class='LS_date_day_bx']"));
                System.Threading.Thread.Sleep(1000);
                comboEle.FindElements(OpenQA.Selenium.By.TagName("td"))[select_idx].Click();
                System.Threading.Thread.Sleep(1000);
                
                // A confirm button may or may not appear after the month is picked. Any exception
                // here is ignored so that both cases go on.
                try
                {
                    driver.FindElement(OpenQA.Selenium.By.CssSelector("button[id='confirm']")).Click();
                }
                catch (Exception exx)
                {

                }

                // toolTipList is captured once and reused later: index 1 here and index 2 in the
                // filing branch. The page must therefore have at least two tooltips at this point,
                // and the list is not re-read before the second use.
                System.Collections.ObjectModel.ReadOnlyCollection<IWebElement> toolTipList = driver.FindElements(OpenQA.Selenium.By.CssSelector("div[class='WSC_LUXTooltip']"));
                IWebElement toolTip = toolTipList[1].FindElements(OpenQA.Selenium.By.CssSelector("button[class='WSC_LUXButton']"))[0];
                toolTip.Click();

                System.Threading.Thread.Sleep(3000);

                //지급명세서 제출물건보유
                var isDelpng = false;
                // After the tooltip button, a confirm button that can be found and clicked sends
                // the job to the count check and filing steps. If it cannot be found or clicked,
                // isDelpng is set and the job goes straight to saving or printing, then returns.
                try
                {
                    driver.FindElement(OpenQA.Selenium.By.CssSelector("button[id='confirm']")).Click();
                }
                catch (Exception exy)
                {
                    isDelpng = true;
                }
                
                // new json >> success result
                if (isDelpng)
                {
                    if (isCheckPrint) {
                        var pdfPath = path_wehago_user;
                        // The output folder is named after the current clock's year and month as
                        // yyyy-MM, not after the job's tinfo month, and is created if it does not
                        // exist.
                        var dirYMName = @pdfPath + "\\" + DateTime.Now.ToString("yyyy-MM");
                        if (!Directory.Exists(dirYMName))
                            Directory.CreateDirectory(dirYMName);

                        path_month_gani = dirYMName + "\\간이지급명세서";
                        if (!Directory.Exists(path_month_gani))
                            Directory.CreateDirectory(path_month_gani);

                        var fileName = path_month_gani + "\\" + arrTaxJob[currentTaxJobIndex].tinfo + "_" + arrTaxJob[currentTaxJobIndex].companyno + "_" + arrTaxJob[currentTaxJobIndex].companyname + ".pdf";
                        // Spaces and asterisks are removed from the whole assembled path. A tinfo
                        // of "2024-03", companyno "123" and companyname "Han Co*" end in
                        // "2024-03_123_HanCo.pdf".
                        fileName = fileName.Replace(" ", "").Replace("*", "");
                        // In PDF mode, an existing file counts as success: the server is set to
                        // printed with this path, and islogskip keeps the result out of the log.
                        if (isCheckPrintPdf && System.IO.File.Exists(fileName)){
                            result["resultCd"] = "0000";
                            result["resultMsg"] = "이미파일 존재함.";
                            result["islogskip"] = "true";
                            e.Result = result;

                            param_select_month_gani["wenable"] = "1";
                            param_select_month_gani["wmagam"] = "1";
                            param_select_month_gani["wprinted"] = "1";
                            param_select_month_gani["pname"] = fileName;
                            param_select_month_gani["reguser"] = wid;
                            param_select_month_gani["errorlog"] = "이미파일 존재함.";

                            RestApi.update_month_gani(param_select_month_gani);

                            return;
                        }

                        if (isDispalyJumin) //주민번호 확인버튼
                        {
                            // Clicks a fixed sequence of screen positions with one-second pauses,
                            // so it depends on the window's position and size on screen.
                            SALibrary.WindowHandleHelper.ClickRPosition(730, 530);
                            System.Threading.Thread.Sleep(1000);
                            SALibrary.WindowHandleHelper.ClickPosition(800, 570);
                            System.Threading.Thread.Sleep(1000);
                            SALibrary.WindowHandleHelper.ClickPosition(870, 605);
                            System.Threading.Thread.Sleep(1000);
                            SALibrary.WindowHandleHelper.ClickPosition(970, 670);
                            System.Threading.Thread.Sleep(1000);
                        }
                        // 다른이름으로 저장 출력
                        driver.FindElement(OpenQA.Selenium.By.CssSelector("div[class='sao_head_menu']")).FindElement(OpenQA.Selenium.By.CssSelector("button[id='print']")).Click();
                        System.Threading.Thread.Sleep(3000);

                        // If no print dialog is detected, the job falls through to the 3 second
                        // pause below and returns with resultCd still 9999.
                        if (WindowHandleHelper.isRunPrintDialog())
                        {
                            if (isCheckPrintPdf)
                            {
                                // The file is checked again after the print button, in case it
                                // appeared since the first check. The result is a 9999 with a
                                // message, so later runs skip this company through the log.
                                if (System.IO.File.Exists(fileName))
                                {
                                    System.Threading.Thread.Sleep(1000);
                                    SALibrary.WindowHandleHelper.ClosePrintDialog();
                                    MessageUpdate("이미 저장된 파일이 존재합니다.");
                                    System.Threading.Thread.Sleep(2000);

                                    result["resultCd"] = "9999";
                                    result["resultMsg"] = "이미 저장된 파일이 존재합니다.";
                                    e.Result = result;
                                    return;
                                }

                                System.Threading.Thread.Sleep(3000);
                                if (WindowHandleHelper.PrintDialog_PdfClick())
                                {
                                    Thread.Sleep(2000);
                                    Dictionary<IntPtr, string> dicWindowsName = SALibrary.WindowHandleHelper.GetOpenWindowHandleDictionary();
                                    // The file name is sent to the first open window whose title
                                    // contains the save-as label. If no such window is listed,
                                    // nothing is sent.
                                    foreach (KeyValuePair<IntPtr, string> pair in dicWindowsName)
                                    {
                                        IntPtr key = pair.Key;
                                        String value = pair.Value;
                                        Console.WriteLine("111 {0} {1} ", value, key.ToString("X4"));
                                        if (value.Contains("다른 이름으로 저장"))
                                        {
                                            SALibrary.WindowHandleHelper.SendMsgSaveAsDialog(key, fileName);
                                            break;
                                        }
                                    }

                                    // Existence is read right after the name is sent and before
                                    // the 3 second wait. A save that finishes later counts as not
                                    // saved: resultCd stays 9999, the server is not updated, and
                                    // the message-less failure log lets a later run try again.
                                    bool fileSaved = File.Exists(fileName);
                                    System.Threading.Thread.Sleep(3000);
                                    // 창닫기
                                    WindowHandleHelper.ClosePrintDialog();

                                    param_select_month_gani["wenable"] = "1";
                                    param_select_month_gani["wmagam"] = "1";
                                    param_select_month_gani["wprinted"] = "1";
                                    param_select_month_gani["pname"] = fileName;
                                    param_select_month_gani["reguser"] = wid;
                                    param_select_month_gani["errorlog"] = "PDF 저장완료";
                                    if (fileSaved)
                                    {
                                        RestApi.update_month_gani(param_select_month_gani);
                                        result["resultCd"] = "0000";
                                    }
                                }
                            }
                            else
                            {
                                //인쇄
                                System.Threading.Thread.Sleep(2000);
                                // In print mode the dialog's print button is pressed, and a
                                // save-printer-output window may then appear asking for a file
                                // name.
                                SALibrary.WindowHandleHelper.PrintDialog_PrintClick();
                                System.Threading.Thread.Sleep(1000);

                                Dictionary<IntPtr, string> dicWindowsName = SALibrary.WindowHandleHelper.GetOpenWindowHandleDictionary();
                                bool runSaveAs = false;
                                foreach (KeyValuePair<IntPtr, string> pair in dicWindowsName)
                                {
                                    IntPtr key = pair.Key;
                                    // If the file already exists, the save window is dismissed
                                    // with Escape instead of overwriting it. Either way runSaveAs
                                    // records that the window was found.
                                    if (pair.Value.Contains("다음 이름으로 프린터 출력 저장"))
                                    {
                                        //파일존재
                                        if (File.Exists(fileName))
                                        {
                                            Thread.Sleep(1000);
                                            WindowHandleHelper.SendESC();
                                        }
                                        else
                                        {
                                            SALibrary.WindowHandleHelper.SendMsgSaveAsDialog(key, fileName);
                                        }
                                        runSaveAs = true;
                                        break;
                                    }
                                }

                                //runsaveAs false 인쇄 다이얼로그가 오픈 되지않은 경우 5초 대기 
                                if (runSaveAs == false)
                                {
                                    Thread.Sleep(5000);
                                }

                                bool fileSaved = File.Exists(fileName);
                                // 창닫기
                                WindowHandleHelper.ClosePrintDialog();
                                // This return leaves resultCd at 9999 and sends nothing to the
                                // server. RunWorkerCompleted therefore logs the job as a failure
                                // without resultMsg, and later runs do not skip it.
                                return;
                            }
                        }
                        // Reached when no print dialog was detected or PdfClick returned false.
                        // resultCd keeps whatever value it had.
                        System.Threading.Thread.Sleep(3000);
                    }
                    else
                    {
                        // With printing off, this is a fixed pause before the job ends as done.
                        System.Threading.Thread.Sleep(10000);
                        result["resultCd"] = "0000";
                    }
                    return;
                }
                // new json >> success

                System.Threading.Thread.Sleep(2000);
                //지급건수, 지급액, 원천징수세액 0을 확인
                var inputRows = driver.FindElements(OpenQA.Selenium.By.CssSelector("div[class='LS_ngh_input2']"));

                // The count check runs only when more than four inputs exist. Text that is not an
                // integer makes int.Parse throw, which ends in the catch block.
                if (inputRows.Count > 4 && int.Parse(inputRows[2].Text) == 0)
                {
                    // empty
                    result["resultCd"] = "9999";
                    result["resultMsg"] = "지급건수0";

                    Console.WriteLine("no data 지급건수 0");
                    e.Result = result;

                    // A zero count is recorded on the server with wenable 8. The result carries a
                    // message, so later runs skip the company.
                    param_select_month_gani["wenable"] = "8";
                    param_select_month_gani["wmagam"] = "0";
                    param_select_month_gani["wprinted"] = "0";
                    param_select_month_gani["pname"] = "";
                    param_select_month_gani["errorlog"] = "지급건수0";

                    RestApi.update_month_gani(param_select_month_gani);

                    return;
                }

                System.Threading.Thread.Sleep(1000);
                // empty check
                var nodataChk = false;
                try
                {
                    // A missing image in the third SAOboxChildren box selects the filing branch.
                    // Only NoSuchElementException is caught here; fewer than three boxes throws an
                    // index error that goes to the outer catch.
                    driver.FindElements(OpenQA.Selenium.By.CssSelector("div[id='SAOboxChildren']"))[2].FindElement(OpenQA.Selenium.By.TagName("img"));
                }
                catch (NoSuchElementException exy)
                {
                    nodataChk = true;
                }

                if (nodataChk)
                {
                    System.Threading.Thread.Sleep(1000);
                    // Uses the third tooltip from the list captured before the first confirm step.
                    toolTip = toolTipList[2].FindElement(OpenQA.Selenium.By.CssSelector("button[class='WSC_LUXButton']"));
                    toolTip.Click();
                    System.Threading.Thread.Sleep(1000);

                    //신고하기 클릭
                    driver.FindElements(OpenQA.Selenium.By.CssSelector("button[class='LUX_basic_btn SAOverConfirm basic']"))[5].Click();

                    System.Threading.Thread.Sleep(5000);
                    driver.FindElement(OpenQA.Selenium.By.CssSelector("button[id='confirm']")).Click();

                    System.Threading.Thread.Sleep(1000);

                    // The filing is logged with code 3001 before any saving or printing, so it is
                    // recorded even if the print steps below fail.
                    WriteResultLog(arrTaxJob[currentTaxJobIndex].uuid, arrTaxJob[currentTaxJobIndex].jobgroup, arrTaxJob[currentTaxJobIndex].jobfunction, "3001");

                    System.Threading.Thread.Sleep(1000);
                    // These steps repeat the isDelpng branch step for step: same folder, file
                    // name, coordinate clicks, PDF and print handling. A change to one copy needs
                    // the same change in the other.
                    if (isCheckPrint)
                    {
                        //다른이름으로 저장
                        var pdfPath = path_wehago_user;
                        var dirYMName = @pdfPath + "\\" + DateTime.Now.ToString("yyyy-MM");
                        if (!Directory.Exists(dirYMName))
                            Directory.CreateDirectory(dirYMName);

                        path_month_gani = dirYMName + "\\간이지급명세서";
                        if (!Directory.Exists(path_month_gani))
                            Directory.CreateDirectory(path_month_gani);

                        var fileName = path_month_gani + "\\" + arrTaxJob[currentTaxJobIndex].tinfo + "_" + arrTaxJob[currentTaxJobIndex].companyno + "_" + arrTaxJob[currentTaxJobIndex].companyname + ".pdf";
                        fileName = fileName.Replace(" ", "").Replace("*", "");
                        if (isCheckPrintPdf && System.IO.File.Exists(fileName)){
                            result["resultCd"] = "0000";
                            result["resultMsg"] = "이미파일 존재함.";
                            result["islogskip"] = "true";
                            e.Result = result;

                            param_select_month_gani["wenable"] = "1";
                            param_select_month_gani["wmagam"] = "1";
                            param_select_month_gani["wprinted"] = "1";
                            param_select_month_gani["pname"] = fileName;
                            param_select_month_gani["reguser"] = wid;
                            param_select_month_gani["errorlog"] = "이미파일 존재함.";

                            RestApi.update_month_gani(param_select_month_gani);

                            return;
                        }

                        if (isDispalyJumin) //주민번호 확인버튼
                        {
                            SALibrary.WindowHandleHelper.ClickRPosition(730, 530);
                            System.Threading.Thread.Sleep(1000);
                            SALibrary.WindowHandleHelper.ClickPosition(800, 570);
                            System.Threading.Thread.Sleep(1000);
                            SALibrary.WindowHandleHelper.ClickPosition(870, 605);
                            System.Threading.Thread.Sleep(1000);
                            SALibrary.WindowHandleHelper.ClickPosition(970, 670);
                            System.Threading.Thread.Sleep(1000);
                        }
                        // 다른이름으로 저장 출력
                        driver.FindElement(OpenQA.Selenium.By.CssSelector("div[class='sao_head_menu']")).FindElement(OpenQA.Selenium.By.CssSelector("button[id='print']")).Click();
                        System.Threading.Thread.Sleep(3000);



                        if (WindowHandleHelper.isRunPrintDialog())
                        {
                            if (isCheckPrintPdf)
                            {
                                if (System.IO.File.Exists(fileName))
                                {
                                    System.Threading.Thread.Sleep(1000);
                                    SALibrary.WindowHandleHelper.ClosePrintDialog();
                                    MessageUpdate("이미 저장된 파일이 존재합니다.");
                                    System.Threading.Thread.Sleep(2000);

                                    result["resultCd"] = "9999";
                                    result["resultMsg"] = "이미 저장된 파일이 존재합니다.";
                                    e.Result = result;
                                    return;
                                }

                                System.Threading.Thread.Sleep(3000);
                                if (WindowHandleHelper.PrintDialog_PdfClick())
                                {
                                    Thread.Sleep(2000);
                                    Dictionary<IntPtr, string> dicWindowsName = SALibrary.WindowHandleHelper.GetOpenWindowHandleDictionary();
                                    foreach (KeyValuePair<IntPtr, string> pair in dicWindowsName)
                                    {
                                        IntPtr key = pair.Key;
                                        String value = pair.Value;
                                        Console.WriteLine("111 {0} {1} ", value, key.ToString("X4"));
                                        if (value.Contains("다른 이름으로 저장"))
                                        {
                                            SALibrary.WindowHandleHelper.SendMsgSaveAsDialog(key, fileName);
                                            break;
                                        }
                                    }

                                    // As in the first copy, the file is checked before the 3
                                    // second wait, and only a file found at that moment updates
                                    // the server and sets 0000.
                                    bool fileSaved = File.Exists(fileName);
                                    System.Threading.Thread.Sleep(3000);
                                    // 창닫기
                                    WindowHandleHelper.ClosePrintDialog();

                                    param_select_month_gani["wenable"] = "1";
                                    param_select_month_gani["wmagam"] = "1";
                                    param_select_month_gani["wprinted"] = "1";
                                    param_select_month_gani["pname"] = fileName;
                                    param_select_month_gani["reguser"] = wid;
                                    param_select_month_gani["errorlog"] = "PDF 저장완료";
                                    if (fileSaved)
                                    {
                                        RestApi.update_month_gani(param_select_month_gani);
                                        result["resultCd"] = "0000";
                                    }
                                }
                            }
                            else
                            {
                                //인쇄
                                System.Threading.Thread.Sleep(2000);
                                SALibrary.WindowHandleHelper.PrintDialog_PrintClick();
                                System.Threading.Thread.Sleep(1000);

                                Dictionary<IntPtr, string> dicWindowsName = SALibrary.WindowHandleHelper.GetOpenWindowHandleDictionary();
                                bool runSaveAs = false;
                                foreach (KeyValuePair<IntPtr, string> pair in dicWindowsName)
                                {
                                    IntPtr key = pair.Key;
                                    if (pair.Value.Contains("다음 이름으로 프린터 출력 저장"))
                                    {
                                        //파일존재
                                        if (File.Exists(fileName))
                                        {
                                            Thread.Sleep(1000);
                                            WindowHandleHelper.SendESC();
                                        }
                                        else
                                        {
                                            SALibrary.WindowHandleHelper.SendMsgSaveAsDialog(key, fileName);
                                        }
                                        runSaveAs = true;
                                        break;
                                    }
                                }

                                //runsaveAs false 인쇄 다이얼로그가 오픈 되지않은 경우 5초 대기 
                                if (runSaveAs == false)
                                {
                                    Thread.Sleep(5000);
                                }

                                // As in the first copy, this print-mode return leaves resultCd at
                                // 9999, so a later run retries the job.
                                bool fileSaved = File.Exists(fileName);
                                // 창닫기
                                WindowHandleHelper.ClosePrintDialog();
                                return;
                            }
                        }
                        System.Threading.Thread.Sleep(3000);
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(10000);
                        result["resultCd"] = "0000";
                    }
                    return;
                }
                
                // Reached when the image is present in the third box. It logs code 3002 and
                // returns with resultCd 9999 and no message, so the job is logged as a retryable
                // failure.
                WriteResultLog(arrTaxJob[currentTaxJobIndex].uuid, arrTaxJob[currentTaxJobIndex].jobgroup, arrTaxJob[currentTaxJobIndex].jobfunction, "3002");
                
                System.Threading.Thread.Sleep(1000);

            }
            catch (Exception exx)
            {
                // An empty resultMsg keeps this failure from being skipped on later runs, because
                // the skip check needs a non-empty message. The exception text goes in a separate
                // error field.
                result["resultCd"] = "9999";
                result["resultMsg"] = "";
                result["error"] = exx.Message;
            }
            e.Result = result;
        }

        /// <summary>
        /// Runs on the UI thread after DoWork. It records failures in the log file, removes a job
        /// entry, and chains the next job only when isCheckAutoRun is set.
        /// </summary>
        private void bwGanijigeob_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            JObject result = new JObject();
            // If DoWork throws before its try block, its error is shown and the chain stops here.
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                return;
            }
            result = (JObject)e.Result;

            // islogskip is checked before resultCd, so a skipped job never writes a log, whatever
            // its result code.
            if (result["islogskip"].ToString().Equals("true")) {
                if (arrTaxJob.Count > 0)
                {
                    // Removes the last entry of arrTaxJob when the list is not empty, the same
                    // removal that the other two branches make.
                    arrTaxJob.RemoveAt(arrTaxJob.Count - 1);
                }

                if (isCheckAutoRun)
                {
                    // Starts the next job only in auto-run mode; otherwise processing stops after
                    // this one.
                    formSubWgGani.runNext();
                }
            }
            else if (result["resultCd"].ToString().Equals("0000"))
            {
                if (arrTaxJob.Count > 0)
                {
                    arrTaxJob.RemoveAt(arrTaxJob.Count - 1);
                }

                if (isCheckAutoRun)
                {
                    formSubWgGani.runNext();
                }
            }
            else if (!result["resultCd"].ToString().Equals("0000"))
            {
                // The whole result, including uuid, workcode, month, resultMsg and any error, is
                // serialized and overwrites the log path that DoWork reads. Both branches of the
                // Exists check write the file the same way.
                string inserJson = JsonConvert.SerializeObject(result);
                string logResultFileName = path_month_log + "\\" + result["uuid"]?.ToString() + "_" + result["workcode"]?.ToString()
                        + ".json";
                if (System.IO.File.Exists(logResultFileName))
                {
                    System.IO.File.WriteAllText(@logResultFileName, inserJson);
                }
                else
                {
                    System.IO.File.WriteAllText(@logResultFileName, inserJson);
                }

                if (arrTaxJob.Count > 0)
                {
                    arrTaxJob.RemoveAt(arrTaxJob.Count - 1);
                }

                if (isCheckAutoRun)
                {
                    formSubWgGani.runNext();
                }
            }
        }

        /// <summary>
        /// Keeps the chosen file path in mReadExcelFile for bwReadExcel and starts that worker.
        /// </summary>
        private void openFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            mReadExcelFile = openFileDialog1.FileName;
            // BackgroundWorker.RunWorkerAsync throws InvalidOperationException if bwReadExcel is
            // still busy.
            bwReadExcel.RunWorkerAsync();
        }
    }
}
