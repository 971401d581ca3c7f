/*
 * Runs one closing step per company in a web accounting app through a shared Selenium browser, one
 * job at a time from arrTaxJob. The button handler picks the start index and shows it, then starts
 * a BackgroundWorker. DoWork opens the company's page, checks the selected year and that a local
 * .xls file exists, and clicks through menus and dialogs by position. RunWorkerCompleted logs
 * failures, saves and advances currentTaxJobIndex, and restarts the worker until the list ends.
 * The rest of the file builds the form's controls and wires their handlers.
 */
using Excel = Microsoft.Office.Interop.Excel;
using Newtonsoft.Json;
using System;
using System.Threading;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows;
using RestSharp;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using OpenQA.Selenium.Edge;
using OpenQA.Selenium;
using System.ComponentModel;
using System.Collections.ObjectModel;

//위하고...

namespace HomeTaxMaster
{
    public partial class FormWeago : System.Windows.Forms.Form
    {
        private void btnWoncheonJibangMagam_Click(object sender, EventArgs e)
        {
            if (bwWoncheonJibangMagam.IsBusy) return;
            // An empty (as the box starts) or non-numeric start number leaves 0, the first company.
            // An index outside arrTaxJob throws on the next lines.
            int.TryParse(tbJobIndex.Text.ToString(), out currentTaxJobIndex);
            // Shows a 1-based position: index 0 of 12 jobs reads "1 / 12".
            lbSequenceInfo.Text = string.Format("{0} / {1}", currentTaxJobIndex + 1, arrTaxJob.Count);
            Console.WriteLine(arrTaxJob[currentTaxJobIndex].uuid);
            Console.WriteLine(arrTaxJob[currentTaxJobIndex].companyno);
            // A job whose uuid is not a key in dicWehagoItem_data throws here, before the worker
            // starts.
            lbCompanyInfo.Text = string.Format("{0} {1}", dicWehagoItem_data[arrTaxJob[currentTaxJobIndex].uuid].companyname, dicWehagoItem_data[arrTaxJob[currentTaxJobIndex].uuid].companyno);

            // A press while the worker is still busy is ignored at the top.
            bwWoncheonJibangMagam.RunWorkerAsync();
        }

        /// <summary>
        /// The result is true only when an exception is caught. Every early return sets false, and
        /// the completion handler writes a log entry only for true.
        /// </summary>
        private void bwWoncheonJibangMagam_DoWork(object sender, DoWorkEventArgs e)
        {
            var htrun = false;
            try
            {
                // Removing the "company_" prefix gives the value for the cNum query parameter.
                // strtaxNum is appended to the URL unchanged.
                String companyuuid = arrTaxJob[currentTaxJobIndex].uuid.Replace("company_", "");
                String comanyNum = arrTaxJob[currentTaxJobIndex].companyno;

                String url = String.Format("https://smarta.wehago.com/#/smarta/humanresource?wehagoT&cNum={0}&{1}", companyuuid, strtaxNum);
                driver.Navigate().GoToUrl(url);
                // These fixed waits give the page time to render. If it has not rendered, the next
                // FindElement throws and the job counts as failed.
                Thread.Sleep(3000);
                driver.Navigate().Refresh();
                Thread.Sleep(3000);

                var chkdate = driver.FindElement(By.CssSelector("button[class='LS_btn ls_roundselect_btn']")).Text;
                ReadOnlyCollection<IWebElement> li_data02;

                // The run continues when the year button shows cur_year. If it shows pre_year, the
                // job ends with false. If it shows any other value, the list texts are printed
                // when chkbx02 is checked, and the closing steps still run.
                if (!chkdate.Equals(cur_year))
                {
                    if (!chkdate.Equals(pre_year))
                    {
                        if (chkbx02.Checked)
                        {
                            var contents02 = driver.FindElement(By.CssSelector("div[id='scrollElement']")).FindElements(By.TagName("li"));
                            for (int i = 0; i < contents02.Count; i++)
                            {
                                Console.WriteLine(contents02[i].Text);
                            }
                        }
                    }
                    else
                    {
                        e.Result = htrun;
                        return;
                    }
                }

                //지방
                var folder = path_wehago_user_month_woncheo + "\\더존원천세";

                //파일명 월_사업자번호
                var filenameid = String.Format("{0}_{1}.xls", dicRemanItem[comanyNum].Month.Replace("-", ""), dicRemanItem[comanyNum].AgentNo);

                // For a Month of "YYYY-MM" the name becomes "YYYYMM_<AgentNo>.xls". A companyno
                // missing from dicRemanItem throws and is logged as a failure.
                var filef = folder + "\\" + filenameid;
                Console.WriteLine(filef);
                // A missing file ends the job with false, so no log entry is written.
                if (!File.Exists(filef))
                {
                    e.Result = htrun;
                    return;
                }

                var div01 = driver.FindElement(By.CssSelector("div[class='left_menu']"));
                var li_data01 = div01.FindElements(By.TagName("li"));
                // Menus are chosen by index: the third item on the left and the fifth on the
                // right. A change in the page layout shifts these indexes.
                li_data01[2].Click();
                Thread.Sleep(1000);
                var div02 = driver.FindElement(By.CssSelector("div[class='right_menu_wrap']"));
                var li_data = div02.FindElements(By.TagName("li"));


                li_data[4].Click();
                Thread.Sleep(5000);

                var SearchMain = driver.FindElement(By.CssSelector("div[id='SearchMain']"));
                var divd = SearchMain.FindElements(By.CssSelector("div[class='item']"));
                var divchk = divd[0].FindElements(By.CssSelector("button[class='WSC_LUXButton']"));
                divchk[0].Click();
                Thread.Sleep(1000);
                // Indexes 31 and 32 count across every li on the page, so any li added earlier in
                // the page moves them.
                li_data02 = driver.FindElements(By.TagName("li"));
                var count02 = 31;
                li_data02[count02].Click();
                Thread.Sleep(2000);

                // divd was collected before the first dropdown opened and is reused for the second
                // dropdown.
                divchk = divd[1].FindElements(By.CssSelector("button[class='WSC_LUXButton']"));
                divchk[0].Click();
                Thread.Sleep(1000);

                li_data02 = driver.FindElements(By.TagName("li"));
                li_data02[count02 + 1].Click();

                Thread.Sleep(1000);

                SearchMain.FindElement(By.CssSelector("button[class='LUX_basic_btn Default basic']")).Click();//조회버튼
                Thread.Sleep(3000);

                //마감
                var btns = driver.FindElement(By.CssSelector("div[class='sao_head_menu']")).FindElements(By.CssSelector("button[class='WSC_LUXButton']"));
                btns[2].Click();

                Thread.Sleep(3000);
                var divpop = driver.FindElements(By.CssSelector("div[class='_isDialog WSC_LUXDialog']"));
                // Clicks the second button of the first plain dialog that opens after the third
                // head-menu button.
                divpop[0].FindElements(By.CssSelector("button[class='WSC_LUXButton']"))[1].Click();

                Thread.Sleep(5000);
                var menuchk = driver.FindElements(By.CssSelector("span[class='fakeinput ellipsis']"));
                // Exactly three spans ends the job with false. Any other count below eight throws
                // at menuchk[7] and counts as a failure.
                if (menuchk.Count == 3)
                {//보여줄 메뉴가 없음
                    e.Result = htrun;
                    return;
                }
                Console.WriteLine(menuchk[7].Text);
                String tchk = btns[1].Text;
                Console.WriteLine(tchk);
                if (tchk.Equals("마감해제"))//이미된것
                {
                    e.Result = htrun;
                    return;
                }
                // btns[1] is the same head-menu button whose text was just checked.
                btns[1].Click();

                var divp = driver.FindElements(By.CssSelector("div[class='_isDialog WSC_LUXDraggableDialog']"));
                // Takes the fifth draggable dialog and clicks its first confirm button.
                btns = divp[4].FindElements(By.CssSelector("button[class='LUX_basic_btn SAOverConfirm basic']"));
                btns[0].Click();
                Thread.Sleep(1000);
                divpop = driver.FindElements(By.CssSelector("div[class='_isDialog WSC_LUXDialog']"));
                divchk = divpop[0].FindElements(By.CssSelector("button[class='WSC_LUXButton']"));
                divchk[0].Click();
            }
            catch (Exception)
            {
                // The exception itself is dropped. Only the flag reaches the completion handler.
                htrun = true;
            }
            e.Result = htrun;
        }

        private void bwWoncheonJibangMagam_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if ((bool)e.Result)
            {
                // Records the job's uuid, jobgroup and jobfunction with the code "5023".
                WriteResultLog(arrTaxJob[currentTaxJobIndex].uuid, arrTaxJob[currentTaxJobIndex].jobgroup, arrTaxJob[currentTaxJobIndex].jobfunction, "5023");
            }
            Console.WriteLine("end 한개");
            if (currentTaxJobIndex < arrTaxJob.Count - 1)
            {
                currentTaxJobIndex++;
                // The saved value is always the index of the job about to run.
                AppConfiguration.SetAppConfig("WehagocurrentTaxJobIndex", currentTaxJobIndex.ToString());
                lbSequenceInfo.Text = string.Format("{0} / {1}", currentTaxJobIndex + 1, arrTaxJob.Count);
                lbCompanyInfo.Text = string.Format("{0} {1}", dicWehagoItem_data[arrTaxJob[currentTaxJobIndex].uuid].companyname, dicWehagoItem_data[arrTaxJob[currentTaxJobIndex].uuid].companyno);
                // This chains the runs: five jobs started at 0 run indexes 0 to 4, then the else
                // branch sets the end text.
                bwWoncheonJibangMagam.RunWorkerAsync();

            }
            else
            {
                lbCompanyInfo.Text = "끝끝끝";
            }
        }

        /// <summary>
        /// Disposes the components container when called with disposing true, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the form's controls and connects each button and worker event to its
        /// handler. chkbx02 starts checked and tbJobIndex starts empty, which makes the start index
        /// 0.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnLogin = new System.Windows.Forms.Button();
            this.bwWeagoLogin = new System.ComponentModel.BackgroundWorker();
            this.tbId = new System.Windows.Forms.TextBox();
            this.tbPw = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnUpdateInfo = new System.Windows.Forms.Button();
            this.btnMakeList = new System.Windows.Forms.Button();
            this.btnGanijigeob = new System.Windows.Forms.Button();
            this.lbInfo = new System.Windows.Forms.Label();
            this.bwUpdateSuimcheo = new System.ComponentModel.BackgroundWorker();
            this.lbTaxNum = new System.Windows.Forms.Label();
            this.bwGanijigeob = new System.ComponentModel.BackgroundWorker();
            this.label1 = new System.Windows.Forms.Label();
            this.tbYearMonth = new System.Windows.Forms.TextBox();
            this.btnExcelRead = new System.Windows.Forms.Button();
            this.bwExcelRead = new System.ComponentModel.BackgroundWorker();
            this.tbExcelPath = new System.Windows.Forms.TextBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.chkbx01 = new System.Windows.Forms.CheckBox();
            this.lbCompanyInfo = new System.Windows.Forms.Label();
            this.lbSequenceInfo = new System.Windows.Forms.Label();
            this.chkbx02 = new System.Windows.Forms.CheckBox();
            this.chkbx03 = new System.Windows.Forms.CheckBox();
            this.chkbx04 = new System.Windows.Forms.CheckBox();
            this.btnGanijigeob02 = new System.Windows.Forms.Button();
            this.bwGanijigeobMakeFile = new System.ComponentModel.BackgroundWorker();
            this.btnSaeob002 = new System.Windows.Forms.Button();
            this.bwSaeob002 = new System.ComponentModel.BackgroundWorker();
            this.btnWoncheonMagam = new System.Windows.Forms.Button();
            this.btnWoncheonJibangMagam = new System.Windows.Forms.Button();
            this.bwWoncheonMagam = new System.ComponentModel.BackgroundWorker();
            this.bwWoncheonJibangMagam = new System.ComponentModel.BackgroundWorker();
            this.tbJobIndex = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnLogin
            // 
            this.btnLogin.Location = new System.Drawing.Point(168, 15);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(96, 57);
            this.btnLogin.TabIndex = 0;
            this.btnLogin.Text = "위하고로그인";
            this.btnLogin.UseVisualStyleBackColor = true;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // bwWeagoLogin
            // 
            this.bwWeagoLogin.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwWeagoLogin_DoWork);
            this.bwWeagoLogin.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwWeagoLogin_RunWorkerCompleted);
            // 
            // tbId
            // 
            this.tbId.Location = new System.Drawing.Point(14, 15);
            this.tbId.Name = "tbId";
            this.tbId.Size = new System.Drawing.Size(128, 21);
            this.tbId.TabIndex = 1;
            this.tbId.Text = "demo_user";
            // 
            // tbPw
            // 
            this.tbPw.Location = new System.Drawing.Point(14, 51);
            this.tbPw.Name = "tbPw";
            this.tbPw.Size = new System.Drawing.Size(128, 21);
            this.tbPw.TabIndex = 2;
            this.tbPw.Text = "PASSWORD";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnUpdateInfo);
            this.panel1.Controls.Add(this.btnLogin);
            this.panel1.Controls.Add(this.tbPw);
            this.panel1.Controls.Add(this.tbId);
            this.panel1.Controls.Add(this.btnMakeList);
            this.panel1.Location = new System.Drawing.Point(12, 64);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(281, 444);
            this.panel1.TabIndex = 3;
            // 
            // btnUpdateInfo
            // 
            this.btnUpdateInfo.Location = new System.Drawing.Point(14, 96);
            this.btnUpdateInfo.Name = "btnUpdateInfo";
            this.btnUpdateInfo.Size = new System.Drawing.Size(250, 52);
            this.btnUpdateInfo.TabIndex = 3;
            this.btnUpdateInfo.Text = "수임처정보분석";
            this.btnUpdateInfo.UseVisualStyleBackColor = true;
            this.btnUpdateInfo.Click += new System.EventHandler(this.btnUpdateInfo_Click);
            // 
            // btnMakeList
            // 
            this.btnMakeList.Location = new System.Drawing.Point(14, 167);
            this.btnMakeList.Name = "btnMakeList";
            this.btnMakeList.Size = new System.Drawing.Size(250, 41);
            this.btnMakeList.TabIndex = 10;
            this.btnMakeList.Text = "등록된 수임처 리스트 가져오기";
            this.btnMakeList.UseVisualStyleBackColor = true;
            this.btnMakeList.Click += new System.EventHandler(this.btnMakeList_Click);
            // 
            // btnGanijigeob
            // 
            this.btnGanijigeob.Location = new System.Drawing.Point(543, 9);
            this.btnGanijigeob.Name = "btnGanijigeob";
            this.btnGanijigeob.Size = new System.Drawing.Size(179, 48);
            this.btnGanijigeob.TabIndex = 6;
            this.btnGanijigeob.Text = "1. 간이지급마감하기";
            this.btnGanijigeob.UseVisualStyleBackColor = true;
            this.btnGanijigeob.Click += new System.EventHandler(this.btnGanijigeob_Click);
            // 
            // lbInfo
            // 
            this.lbInfo.AutoSize = true;
            this.lbInfo.Location = new System.Drawing.Point(307, 30);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(38, 12);
            this.lbInfo.TabIndex = 4;
            this.lbInfo.Text = "label1";
            // 
            // bwUpdateSuimcheo
            // 
            this.bwUpdateSuimcheo.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwUpdateSuimcheo_DoWork);
            this.bwUpdateSuimcheo.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwUpdateSuimcheo_RunWorkerCompleted);
            // 
            // lbTaxNum
            // 
            this.lbTaxNum.AutoSize = true;
            this.lbTaxNum.Location = new System.Drawing.Point(307, 9);
            this.lbTaxNum.Name = "lbTaxNum";
            this.lbTaxNum.Size = new System.Drawing.Size(64, 12);
            this.lbTaxNum.TabIndex = 5;
            this.lbTaxNum.Text = "lbTaxNum";
            // 
            // bwGanijigeob
            // 
            this.bwGanijigeob.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwGanijigeob_DoWork);
            this.bwGanijigeob.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwGanijigeob_RunWorkerCompleted);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("굴림", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label1.Location = new System.Drawing.Point(306, 53);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 16);
            this.label1.TabIndex = 7;
            this.label1.Text = "지급년월";
            // 
            // tbYearMonth
            // 
            this.tbYearMonth.Location = new System.Drawing.Point(388, 53);
            this.tbYearMonth.Name = "tbYearMonth";
            this.tbYearMonth.Size = new System.Drawing.Size(100, 21);
            this.tbYearMonth.TabIndex = 8;
            // 
            // btnExcelRead
            // 
            this.btnExcelRead.Location = new System.Drawing.Point(303, 80);
            this.btnExcelRead.Name = "btnExcelRead";
            this.btnExcelRead.Size = new System.Drawing.Size(185, 41);
            this.btnExcelRead.TabIndex = 9;
            this.btnExcelRead.Text = "간이지급 리스트 읽기";
            this.btnExcelRead.UseVisualStyleBackColor = true;
            this.btnExcelRead.Click += new System.EventHandler(this.btnExcelRead_Click);
            // 
            // bwExcelRead
            // 
            this.bwExcelRead.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwExcelRead_DoWork);
            this.bwExcelRead.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwExcelRead_RunWorkerCompleted);
            // 
            // tbExcelPath
            // 
            this.tbExcelPath.Location = new System.Drawing.Point(303, 149);
            this.tbExcelPath.Name = "tbExcelPath";
            this.tbExcelPath.Size = new System.Drawing.Size(165, 21);
            this.tbExcelPath.TabIndex = 11;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog1_FileOk);
            // 
            // chkbx01
            // 
            this.chkbx01.AutoSize = true;
            this.chkbx01.Checked = true;
            this.chkbx01.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkbx01.Location = new System.Drawing.Point(303, 127);
            this.chkbx01.Name = "chkbx01";
            this.chkbx01.Size = new System.Drawing.Size(108, 16);
            this.chkbx01.TabIndex = 12;
            this.chkbx01.Text = "지정파일인경우";
            this.chkbx01.UseVisualStyleBackColor = true;
            // 
            // lbCompanyInfo
            // 
            this.lbCompanyInfo.AutoSize = true;
            this.lbCompanyInfo.Location = new System.Drawing.Point(307, 212);
            this.lbCompanyInfo.Name = "lbCompanyInfo";
            this.lbCompanyInfo.Size = new System.Drawing.Size(53, 12);
            this.lbCompanyInfo.TabIndex = 13;
            this.lbCompanyInfo.Text = "회사정보";
            // 
            // lbSequenceInfo
            // 
            this.lbSequenceInfo.AutoSize = true;
            this.lbSequenceInfo.Location = new System.Drawing.Point(307, 180);
            this.lbSequenceInfo.Name = "lbSequenceInfo";
            this.lbSequenceInfo.Size = new System.Drawing.Size(38, 12);
            this.lbSequenceInfo.TabIndex = 14;
            this.lbSequenceInfo.Text = "label2";
            // 
            // chkbx02
            // 
            this.chkbx02.AutoSize = true;
            this.chkbx02.Checked = true;
            this.chkbx02.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkbx02.Location = new System.Drawing.Point(298, 259);
            this.chkbx02.Name = "chkbx02";
            this.chkbx02.Size = new System.Drawing.Size(108, 16);
            this.chkbx02.TabIndex = 15;
            this.chkbx02.Text = "기수변경후실행";
            this.chkbx02.UseVisualStyleBackColor = true;
            // 
            // chkbx03
            // 
            this.chkbx03.AutoSize = true;
            this.chkbx03.Checked = true;
            this.chkbx03.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkbx03.Location = new System.Drawing.Point(571, 64);
            this.chkbx03.Name = "chkbx03";
            this.chkbx03.Size = new System.Drawing.Size(72, 16);
            this.chkbx03.TabIndex = 16;
            this.chkbx03.Text = "출력하기";
            this.chkbx03.UseVisualStyleBackColor = true;
            // 
            // chkbx04
            // 
            this.chkbx04.AutoSize = true;
            this.chkbx04.Checked = true;
            this.chkbx04.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkbx04.Location = new System.Drawing.Point(571, 96);
            this.chkbx04.Name = "chkbx04";
            this.chkbx04.Size = new System.Drawing.Size(87, 16);
            this.chkbx04.TabIndex = 17;
            this.chkbx04.Text = "PDF로 하기";
            this.chkbx04.UseVisualStyleBackColor = true;
            // 
            // btnGanijigeob02
            // 
            this.btnGanijigeob02.Location = new System.Drawing.Point(770, 12);
            this.btnGanijigeob02.Name = "btnGanijigeob02";
            this.btnGanijigeob02.Size = new System.Drawing.Size(179, 48);
            this.btnGanijigeob02.TabIndex = 18;
            this.btnGanijigeob02.Text = "2. 간이지급전자파일생성";
            this.btnGanijigeob02.UseVisualStyleBackColor = true;
            this.btnGanijigeob02.Click += new System.EventHandler(this.btnGanijigeob02_Click);
            // 
            // bwGanijigeobMakeFile
            // 
            this.bwGanijigeobMakeFile.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwGanijigeobMakeFile_DoWork);
            this.bwGanijigeobMakeFile.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwGanijigeobMakeFile_RunWorkerCompleted);
            // 
            // btnSaeob002
            // 
            this.btnSaeob002.Location = new System.Drawing.Point(739, 138);
            this.btnSaeob002.Name = "btnSaeob002";
            this.btnSaeob002.Size = new System.Drawing.Size(181, 48);
            this.btnSaeob002.TabIndex = 19;
            this.btnSaeob002.Text = "사업소득자료입력";
            this.btnSaeob002.UseVisualStyleBackColor = true;
            this.btnSaeob002.Click += new System.EventHandler(this.btnSaeob002_Click);
            // 
            // bwSaeob002
            // 
            this.bwSaeob002.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwSaeob002_DoWork);
            this.bwSaeob002.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwSaeob002_RunWorkerCompleted);
            // 
            // btnWoncheonMagam
            // 
            this.btnWoncheonMagam.Location = new System.Drawing.Point(770, 194);
            this.btnWoncheonMagam.Name = "btnWoncheonMagam";
            this.btnWoncheonMagam.Size = new System.Drawing.Size(215, 48);
            this.btnWoncheonMagam.TabIndex = 20;
            this.btnWoncheonMagam.Text = "원천징수이행상황신고서 마감하기";
            this.btnWoncheonMagam.UseVisualStyleBackColor = true;
            this.btnWoncheonMagam.Click += new System.EventHandler(this.btnWoncheonMagam_Click);
            // 
            // btnWoncheonJibangMagam
            // 
            this.btnWoncheonJibangMagam.Location = new System.Drawing.Point(548, 192);
            this.btnWoncheonJibangMagam.Name = "btnWoncheonJibangMagam";
            this.btnWoncheonJibangMagam.Size = new System.Drawing.Size(215, 48);
            this.btnWoncheonJibangMagam.TabIndex = 21;
            this.btnWoncheonJibangMagam.Text = "지방소득세특별징수납부서 마감하기";
            this.btnWoncheonJibangMagam.UseVisualStyleBackColor = true;
            this.btnWoncheonJibangMagam.Click += new System.EventHandler(this.btnWoncheonJibangMagam_Click);
            // 
            // bwWoncheonMagam
            // 
            this.bwWoncheonMagam.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwWoncheonMagam_DoWork);
            this.bwWoncheonMagam.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwWoncheonMagam_RunWorkerCompleted);
            // 
            // bwWoncheonJibangMagam
            // 
            this.bwWoncheonJibangMagam.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwWoncheonJibangMagam_DoWork);
            this.bwWoncheonJibangMagam.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwWoncheonJibangMagam_RunWorkerCompleted);
            // 
            // tbJobIndex
            // 
            this.tbJobIndex.Location = new System.Drawing.Point(368, 232);
            this.tbJobIndex.Name = "tbJobIndex";
            this.tbJobIndex.Size = new System.Drawing.Size(100, 21);
            this.tbJobIndex.TabIndex = 26;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(309, 236);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 25;
            this.label2.Text = "시작번호";
            // 
            // FormWeago
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1300, 736);
            this.Controls.Add(this.tbJobIndex);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnWoncheonJibangMagam);
            this.Controls.Add(this.btnWoncheonMagam);
            this.Controls.Add(this.btnSaeob002);
            this.Controls.Add(this.btnGanijigeob02);
            this.Controls.Add(this.chkbx04);
            this.Controls.Add(this.chkbx03);
            this.Controls.Add(this.chkbx02);
            this.Controls.Add(this.lbSequenceInfo);
            this.Controls.Add(this.lbCompanyInfo);
            this.Controls.Add(this.chkbx01);
            this.Controls.Add(this.tbExcelPath);
            this.Controls.Add(this.btnExcelRead);
            this.Controls.Add(this.tbYearMonth);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnGanijigeob);
            this.Controls.Add(this.lbTaxNum);
            this.Controls.Add(this.lbInfo);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormWeago";
            this.Text = "FormWeago";
            this.Load += new System.EventHandler(this.FormWeago_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
