namespace HomeTaxMaster
{
    partial class FormGani
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnGetPreMonthWoncheon = new System.Windows.Forms.Button();
            this.cbPrintPdf02 = new System.Windows.Forms.CheckBox();
            this.chkGisu = new System.Windows.Forms.CheckBox();
            this.cbPrintPdf01 = new System.Windows.Forms.CheckBox();
            this.btnGetList = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.tbFilePass = new System.Windows.Forms.TextBox();
            this.btnHometaxReport = new System.Windows.Forms.Button();
            this.lbStatus = new System.Windows.Forms.Label();
            this.button3 = new System.Windows.Forms.Button();
            this.cbPrint01 = new System.Windows.Forms.CheckBox();
            this.cbPrint03 = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tboxMonth = new System.Windows.Forms.TextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.backgroundWorkerExcelRead = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorker2 = new System.ComponentModel.BackgroundWorker();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.lbTotalCount1 = new System.Windows.Forms.Label();
            this.lbCurrentInfo1 = new System.Windows.Forms.Label();
            this.lbCurrentInfo2 = new System.Windows.Forms.Label();
            this.lbTotalCount2 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.backgroundWorker3 = new System.ComponentModel.BackgroundWorker();
            this.btnGetDataFromServer = new System.Windows.Forms.Button();
            this.lbInfo = new System.Windows.Forms.Label();
            this.lbInfo2 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.backgroundWorker4 = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorker5 = new System.ComponentModel.BackgroundWorker();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.backgroundWorkerLOGIN = new System.ComponentModel.BackgroundWorker();
            this.bgWorkerPreMonthWoncheon = new System.ComponentModel.BackgroundWorker();
            this.bgWorkerGanh = new System.ComponentModel.BackgroundWorker();
            this.bgWokerPreMonthWoncheon2 = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(18, 53);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(517, 21);
            this.textBox1.TabIndex = 0;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(16, 80);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(167, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "엑셀 가져오기";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(12, 140);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(700, 238);
            this.dataGridView1.TabIndex = 2;
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnGetPreMonthWoncheon);
            this.groupBox1.Controls.Add(this.cbPrintPdf02);
            this.groupBox1.Controls.Add(this.chkGisu);
            this.groupBox1.Controls.Add(this.cbPrintPdf01);
            this.groupBox1.Controls.Add(this.btnGetList);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.tbFilePass);
            this.groupBox1.Controls.Add(this.btnHometaxReport);
            this.groupBox1.Controls.Add(this.lbStatus);
            this.groupBox1.Controls.Add(this.button3);
            this.groupBox1.Controls.Add(this.cbPrint01);
            this.groupBox1.Controls.Add(this.cbPrint03);
            this.groupBox1.Controls.Add(this.checkBox3);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.tboxMonth);
            this.groupBox1.Controls.Add(this.button2);
            this.groupBox1.Controls.Add(this.checkBox2);
            this.groupBox1.Controls.Add(this.checkBox1);
            this.groupBox1.Location = new System.Drawing.Point(18, 394);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(722, 268);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "더존작업";
            // 
            // btnGetPreMonthWoncheon
            // 
            this.btnGetPreMonthWoncheon.Location = new System.Drawing.Point(515, 20);
            this.btnGetPreMonthWoncheon.Name = "btnGetPreMonthWoncheon";
            this.btnGetPreMonthWoncheon.Size = new System.Drawing.Size(194, 54);
            this.btnGetPreMonthWoncheon.TabIndex = 18;
            this.btnGetPreMonthWoncheon.Text = "전달 원천 신고내역 가져오기";
            this.btnGetPreMonthWoncheon.UseVisualStyleBackColor = true;
            this.btnGetPreMonthWoncheon.Visible = false;
            this.btnGetPreMonthWoncheon.Click += new System.EventHandler(this.btnGetPreMonthWoncheon_Click);
            // 
            // cbPrintPdf02
            // 
            this.cbPrintPdf02.AutoSize = true;
            this.cbPrintPdf02.Checked = true;
            this.cbPrintPdf02.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbPrintPdf02.Location = new System.Drawing.Point(515, 229);
            this.cbPrintPdf02.Name = "cbPrintPdf02";
            this.cbPrintPdf02.Size = new System.Drawing.Size(119, 16);
            this.cbPrintPdf02.TabIndex = 17;
            this.cbPrintPdf02.Text = "pdf 출력 (홈택스)";
            this.cbPrintPdf02.UseVisualStyleBackColor = true;
            // 
            // chkGisu
            // 
            this.chkGisu.AutoSize = true;
            this.chkGisu.Checked = true;
            this.chkGisu.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkGisu.Location = new System.Drawing.Point(254, 28);
            this.chkGisu.Name = "chkGisu";
            this.chkGisu.Size = new System.Drawing.Size(168, 16);
            this.chkGisu.TabIndex = 16;
            this.chkGisu.Text = "자동기수변경(2022->2023)";
            this.chkGisu.UseVisualStyleBackColor = true;
            // 
            // cbPrintPdf01
            // 
            this.cbPrintPdf01.AutoSize = true;
            this.cbPrintPdf01.Location = new System.Drawing.Point(353, 69);
            this.cbPrintPdf01.Name = "cbPrintPdf01";
            this.cbPrintPdf01.Size = new System.Drawing.Size(69, 16);
            this.cbPrintPdf01.TabIndex = 15;
            this.cbPrintPdf01.Text = "pdf 출력";
            this.cbPrintPdf01.UseVisualStyleBackColor = true;
            // 
            // btnGetList
            // 
            this.btnGetList.Location = new System.Drawing.Point(515, 178);
            this.btnGetList.Name = "btnGetList";
            this.btnGetList.Size = new System.Drawing.Size(194, 45);
            this.btnGetList.TabIndex = 14;
            this.btnGetList.Text = "간이지급전자신고 내역 가져오기";
            this.btnGetList.UseVisualStyleBackColor = true;
            this.btnGetList.Click += new System.EventHandler(this.btnGetList_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(246, 105);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 13;
            this.label4.Text = "비밀번호";
            // 
            // tbFilePass
            // 
            this.tbFilePass.Location = new System.Drawing.Point(305, 100);
            this.tbFilePass.Name = "tbFilePass";
            this.tbFilePass.Size = new System.Drawing.Size(124, 21);
            this.tbFilePass.TabIndex = 12;
            // 
            // btnHometaxReport
            // 
            this.btnHometaxReport.Location = new System.Drawing.Point(515, 120);
            this.btnHometaxReport.Name = "btnHometaxReport";
            this.btnHometaxReport.Size = new System.Drawing.Size(194, 49);
            this.btnHometaxReport.TabIndex = 10;
            this.btnHometaxReport.Text = "간이지급전자신고하기";
            this.btnHometaxReport.UseVisualStyleBackColor = true;
            this.btnHometaxReport.Click += new System.EventHandler(this.btnHometaxReport_Click);
            // 
            // lbStatus
            // 
            this.lbStatus.AutoSize = true;
            this.lbStatus.Location = new System.Drawing.Point(424, 17);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(38, 12);
            this.lbStatus.TabIndex = 9;
            this.lbStatus.Text = "label2";
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(239, 188);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(226, 57);
            this.button3.TabIndex = 8;
            this.button3.Text = "작업중지";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // cbPrint01
            // 
            this.cbPrint01.AutoSize = true;
            this.cbPrint01.Checked = true;
            this.cbPrint01.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbPrint01.Location = new System.Drawing.Point(259, 69);
            this.cbPrint01.Name = "cbPrint01";
            this.cbPrint01.Size = new System.Drawing.Size(88, 16);
            this.cbPrint01.TabIndex = 7;
            this.cbPrint01.Text = "프린터 출력";
            this.cbPrint01.UseVisualStyleBackColor = true;
            // 
            // cbPrint03
            // 
            this.cbPrint03.AutoSize = true;
            this.cbPrint03.Enabled = false;
            this.cbPrint03.Location = new System.Drawing.Point(259, 137);
            this.cbPrint03.Name = "cbPrint03";
            this.cbPrint03.Size = new System.Drawing.Size(88, 16);
            this.cbPrint03.TabIndex = 6;
            this.cbPrint03.Text = "접수증 출력";
            this.cbPrint03.UseVisualStyleBackColor = true;
            this.cbPrint03.Visible = false;
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Enabled = false;
            this.checkBox3.Location = new System.Drawing.Point(22, 137);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(112, 16);
            this.checkBox3.TabIndex = 5;
            this.checkBox3.Text = "홈택스 전자신고";
            this.checkBox3.UseVisualStyleBackColor = true;
            this.checkBox3.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "지급월";
            // 
            // tboxMonth
            // 
            this.tboxMonth.Location = new System.Drawing.Point(82, 29);
            this.tboxMonth.Name = "tboxMonth";
            this.tboxMonth.Size = new System.Drawing.Size(69, 21);
            this.tboxMonth.TabIndex = 3;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(7, 188);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(226, 57);
            this.button2.TabIndex = 2;
            this.button2.Text = "작업하기";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Checked = true;
            this.checkBox2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox2.Location = new System.Drawing.Point(22, 102);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(160, 16);
            this.checkBox2.TabIndex = 1;
            this.checkBox2.Text = "간이지급명세서 전자신고";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Location = new System.Drawing.Point(22, 69);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(200, 16);
            this.checkBox1.TabIndex = 0;
            this.checkBox1.Text = "거주자 사업 소득간이지급명세서";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // backgroundWorkerExcelRead
            // 
            this.backgroundWorkerExcelRead.WorkerReportsProgress = true;
            this.backgroundWorkerExcelRead.WorkerSupportsCancellation = true;
            this.backgroundWorkerExcelRead.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorkerExcelRead.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // backgroundWorker2
            // 
            this.backgroundWorker2.WorkerSupportsCancellation = true;
            this.backgroundWorker2.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker2_DoWork);
            this.backgroundWorker2.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker2_RunWorkerCompleted);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog1_FileOk);
            // 
            // lbTotalCount1
            // 
            this.lbTotalCount1.AutoSize = true;
            this.lbTotalCount1.Location = new System.Drawing.Point(16, 115);
            this.lbTotalCount1.Name = "lbTotalCount1";
            this.lbTotalCount1.Size = new System.Drawing.Size(57, 12);
            this.lbTotalCount1.TabIndex = 4;
            this.lbTotalCount1.Text = "총 업체수";
            // 
            // lbCurrentInfo1
            // 
            this.lbCurrentInfo1.AutoSize = true;
            this.lbCurrentInfo1.Location = new System.Drawing.Point(153, 115);
            this.lbCurrentInfo1.Name = "lbCurrentInfo1";
            this.lbCurrentInfo1.Size = new System.Drawing.Size(81, 12);
            this.lbCurrentInfo1.TabIndex = 5;
            this.lbCurrentInfo1.Text = "현재 진행업체";
            // 
            // lbCurrentInfo2
            // 
            this.lbCurrentInfo2.AutoSize = true;
            this.lbCurrentInfo2.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lbCurrentInfo2.ForeColor = System.Drawing.Color.Blue;
            this.lbCurrentInfo2.Location = new System.Drawing.Point(240, 115);
            this.lbCurrentInfo2.Name = "lbCurrentInfo2";
            this.lbCurrentInfo2.Size = new System.Drawing.Size(41, 12);
            this.lbCurrentInfo2.TabIndex = 6;
            this.lbCurrentInfo2.Text = "1 xxx";
            // 
            // lbTotalCount2
            // 
            this.lbTotalCount2.AutoSize = true;
            this.lbTotalCount2.Location = new System.Drawing.Point(79, 115);
            this.lbTotalCount2.Name = "lbTotalCount2";
            this.lbTotalCount2.Size = new System.Drawing.Size(17, 12);
            this.lbTotalCount2.TabIndex = 7;
            this.lbTotalCount2.Text = "00";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // backgroundWorker3
            // 
            this.backgroundWorker3.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker3_DoWork);
            this.backgroundWorker3.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker3_RunWorkerCompleted);
            // 
            // btnGetDataFromServer
            // 
            this.btnGetDataFromServer.Enabled = false;
            this.btnGetDataFromServer.Location = new System.Drawing.Point(588, 110);
            this.btnGetDataFromServer.Name = "btnGetDataFromServer";
            this.btnGetDataFromServer.Size = new System.Drawing.Size(124, 23);
            this.btnGetDataFromServer.TabIndex = 8;
            this.btnGetDataFromServer.Text = "서버에서 가져오기";
            this.btnGetDataFromServer.UseVisualStyleBackColor = true;
            this.btnGetDataFromServer.Visible = false;
            this.btnGetDataFromServer.Click += new System.EventHandler(this.btnGetDataFromServer_Click);
            // 
            // lbInfo
            // 
            this.lbInfo.AutoSize = true;
            this.lbInfo.Font = new System.Drawing.Font("굴림", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lbInfo.Location = new System.Drawing.Point(12, 9);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(55, 19);
            this.lbInfo.TabIndex = 9;
            this.lbInfo.Text = "label2";
            // 
            // lbInfo2
            // 
            this.lbInfo2.AutoSize = true;
            this.lbInfo2.Font = new System.Drawing.Font("굴림", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lbInfo2.Location = new System.Drawing.Point(12, 31);
            this.lbInfo2.Name = "lbInfo2";
            this.lbInfo2.Size = new System.Drawing.Size(55, 19);
            this.lbInfo2.TabIndex = 10;
            this.lbInfo2.Text = "label2";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(359, 12);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(100, 21);
            this.textBox2.TabIndex = 11;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("굴림", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label2.Location = new System.Drawing.Point(79, 206);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 16);
            this.label2.TabIndex = 12;
            this.label2.Text = "label2";
            // 
            // backgroundWorker4
            // 
            this.backgroundWorker4.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker4_DoWork);
            // 
            // backgroundWorker5
            // 
            this.backgroundWorker5.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker5_DoWork);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("굴림", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label5.Location = new System.Drawing.Point(21, 681);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(75, 24);
            this.label5.TabIndex = 13;
            this.label5.Text = "label5";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("굴림", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label6.Location = new System.Drawing.Point(515, 9);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(319, 24);
            this.label6.TabIndex = 15;
            this.label6.Text = "스마트A용간이지급(거주자)";
            // 
            // backgroundWorkerLOGIN
            // 
            this.backgroundWorkerLOGIN.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerLOGIN_DoWork);
            this.backgroundWorkerLOGIN.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerLOGIN_RunWorkerCompleted);
            // 
            // bgWorkerPreMonthWoncheon
            // 
            this.bgWorkerPreMonthWoncheon.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorkerPreMonthWoncheon_DoWork);
            this.bgWorkerPreMonthWoncheon.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorkerPreMonthWoncheon_RunWorkerCompleted);
            // 
            // bgWokerPreMonthWoncheon2
            // 
            this.bgWokerPreMonthWoncheon2.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWokerPreMonthWoncheon2_DoWork);
            this.bgWokerPreMonthWoncheon2.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWokerPreMonthWoncheon2_RunWorkerCompleted);
            // 
            // FormGani
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1204, 714);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.lbInfo2);
            this.Controls.Add(this.lbInfo);
            this.Controls.Add(this.btnGetDataFromServer);
            this.Controls.Add(this.lbTotalCount2);
            this.Controls.Add(this.lbCurrentInfo2);
            this.Controls.Add(this.lbCurrentInfo1);
            this.Controls.Add(this.lbTotalCount1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormGani";
            this.Text = "Form6";
            this.Load += new System.EventHandler(this.Form6_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox cbPrint01;
        private System.Windows.Forms.CheckBox cbPrint03;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tboxMonth;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.ComponentModel.BackgroundWorker backgroundWorkerExcelRead;
        private System.ComponentModel.BackgroundWorker backgroundWorker2;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label lbTotalCount1;
        private System.Windows.Forms.Label lbCurrentInfo1;
        private System.Windows.Forms.Label lbCurrentInfo2;
        private System.Windows.Forms.Label lbTotalCount2;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Label lbStatus;
        private System.ComponentModel.BackgroundWorker backgroundWorker3;
        private System.Windows.Forms.Button btnGetDataFromServer;
        private System.Windows.Forms.Label lbInfo;
        private System.Windows.Forms.Label lbInfo2;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnHometaxReport;
        private System.ComponentModel.BackgroundWorker backgroundWorker4;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbFilePass;
        private System.Windows.Forms.Button btnGetList;
        private System.ComponentModel.BackgroundWorker backgroundWorker5;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.ComponentModel.BackgroundWorker backgroundWorkerLOGIN;
        private System.Windows.Forms.CheckBox cbPrintPdf01;
        private System.Windows.Forms.CheckBox chkGisu;
        private System.Windows.Forms.CheckBox cbPrintPdf02;
        private System.Windows.Forms.Button btnGetPreMonthWoncheon;
        private System.ComponentModel.BackgroundWorker bgWorkerPreMonthWoncheon;
        private System.ComponentModel.BackgroundWorker bgWorkerGanh;
        private System.ComponentModel.BackgroundWorker bgWokerPreMonthWoncheon2;
    }
}
