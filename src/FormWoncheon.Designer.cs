namespace HomeTaxMaster
{
    partial class FormWoncheon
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
            this.bwPrintWoncheon = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorker2 = new System.ComponentModel.BackgroundWorker();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.backgroundWorkerLOGIN = new System.ComponentModel.BackgroundWorker();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnOpenFolder = new System.Windows.Forms.Button();
            this.chboxOpenFolder = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbFilePass = new System.Windows.Forms.TextBox();
            this.lbInfo2 = new System.Windows.Forms.Label();
            this.chkBeforePayment = new System.Windows.Forms.CheckBox();
            this.lbInfoPayment = new System.Windows.Forms.Label();
            this.btnFileOpen = new System.Windows.Forms.Button();
            this.tbFilePath = new System.Windows.Forms.TextBox();
            this.lbInfoPath = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.btnSendWoncheon = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tbInputCompany = new System.Windows.Forms.TextBox();
            this.radioButton5 = new System.Windows.Forms.RadioButton();
            this.tbtinfo02 = new System.Windows.Forms.TextBox();
            this.tbtinfo01 = new System.Windows.Forms.TextBox();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.btnPrintWoncheon = new System.Windows.Forms.Button();
            this.btnPaymentStop = new System.Windows.Forms.Button();
            this.btnPrintStop = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.button2 = new System.Windows.Forms.Button();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbFilePass2 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnFileOpen2 = new System.Windows.Forms.Button();
            this.tbFilePath2 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.button5 = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.radioButton6 = new System.Windows.Forms.RadioButton();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.textBox5 = new System.Windows.Forms.TextBox();
            this.radioButton7 = new System.Windows.Forms.RadioButton();
            this.radioButton8 = new System.Windows.Forms.RadioButton();
            this.radioButton9 = new System.Windows.Forms.RadioButton();
            this.radioButton10 = new System.Windows.Forms.RadioButton();
            this.button6 = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // bwPrintWoncheon
            // 
            this.bwPrintWoncheon.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.bwPrintWoncheon.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.bwPrintWoncheon.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // backgroundWorker2
            // 
            this.backgroundWorker2.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker2_DoWork);
            this.backgroundWorker2.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker2_ProgressChanged);
            this.backgroundWorker2.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker2_RunWorkerCompleted);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog1_FileOk);
            // 
            // backgroundWorkerLOGIN
            // 
            this.backgroundWorkerLOGIN.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerLOGIN_DoWork);
            this.backgroundWorkerLOGIN.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerLOGIN_RunWorkerCompleted);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnOpenFolder);
            this.panel1.Controls.Add(this.chboxOpenFolder);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.tbFilePass);
            this.panel1.Controls.Add(this.lbInfo2);
            this.panel1.Controls.Add(this.chkBeforePayment);
            this.panel1.Controls.Add(this.lbInfoPayment);
            this.panel1.Controls.Add(this.btnFileOpen);
            this.panel1.Controls.Add(this.tbFilePath);
            this.panel1.Controls.Add(this.lbInfoPath);
            this.panel1.Controls.Add(this.checkBox1);
            this.panel1.Controls.Add(this.btnSendWoncheon);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.btnPrintWoncheon);
            this.panel1.Controls.Add(this.btnPaymentStop);
            this.panel1.Controls.Add(this.btnPrintStop);
            this.panel1.Location = new System.Drawing.Point(31, 34);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(492, 513);
            this.panel1.TabIndex = 17;
            // 
            // btnOpenFolder
            // 
            this.btnOpenFolder.Location = new System.Drawing.Point(104, 392);
            this.btnOpenFolder.Name = "btnOpenFolder";
            this.btnOpenFolder.Size = new System.Drawing.Size(75, 23);
            this.btnOpenFolder.TabIndex = 30;
            this.btnOpenFolder.Text = "폴더열기";
            this.btnOpenFolder.UseVisualStyleBackColor = true;
            this.btnOpenFolder.Click += new System.EventHandler(this.btnOpenFolder_Click);
            // 
            // chboxOpenFolder
            // 
            this.chboxOpenFolder.AutoSize = true;
            this.chboxOpenFolder.Location = new System.Drawing.Point(26, 396);
            this.chboxOpenFolder.Name = "chboxOpenFolder";
            this.chboxOpenFolder.Size = new System.Drawing.Size(72, 16);
            this.chboxOpenFolder.TabIndex = 29;
            this.chboxOpenFolder.Text = "폴더열기";
            this.chboxOpenFolder.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("굴림", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label4.Location = new System.Drawing.Point(12, 14);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(135, 24);
            this.label4.TabIndex = 28;
            this.label4.Text = "원천세작업";
            // 
            // tbFilePass
            // 
            this.tbFilePass.Location = new System.Drawing.Point(163, 97);
            this.tbFilePass.Name = "tbFilePass";
            this.tbFilePass.Size = new System.Drawing.Size(100, 21);
            this.tbFilePass.TabIndex = 27;
            // 
            // lbInfo2
            // 
            this.lbInfo2.AutoSize = true;
            this.lbInfo2.Location = new System.Drawing.Point(29, 374);
            this.lbInfo2.Name = "lbInfo2";
            this.lbInfo2.Size = new System.Drawing.Size(189, 12);
            this.lbInfo2.TabIndex = 26;
            this.lbInfo2.Text = "다운로드 폴더에 자동 저장됩니다.";
            // 
            // chkBeforePayment
            // 
            this.chkBeforePayment.AutoSize = true;
            this.chkBeforePayment.Location = new System.Drawing.Point(121, 140);
            this.chkBeforePayment.Name = "chkBeforePayment";
            this.chkBeforePayment.Size = new System.Drawing.Size(132, 16);
            this.chkBeforePayment.TabIndex = 25;
            this.chkBeforePayment.Text = "전자신고앞에서멈춤";
            this.chkBeforePayment.UseVisualStyleBackColor = true;
            // 
            // lbInfoPayment
            // 
            this.lbInfoPayment.AutoSize = true;
            this.lbInfoPayment.Location = new System.Drawing.Point(29, 104);
            this.lbInfoPayment.Name = "lbInfoPayment";
            this.lbInfoPayment.Size = new System.Drawing.Size(137, 12);
            this.lbInfoPayment.TabIndex = 24;
            this.lbInfoPayment.Text = "원천세신고 파일 비번은 ";
            // 
            // btnFileOpen
            // 
            this.btnFileOpen.Location = new System.Drawing.Point(384, 70);
            this.btnFileOpen.Name = "btnFileOpen";
            this.btnFileOpen.Size = new System.Drawing.Size(75, 23);
            this.btnFileOpen.TabIndex = 23;
            this.btnFileOpen.Text = "파일선택";
            this.btnFileOpen.UseVisualStyleBackColor = true;
            this.btnFileOpen.Click += new System.EventHandler(this.button3_Click);
            // 
            // tbFilePath
            // 
            this.tbFilePath.Location = new System.Drawing.Point(26, 70);
            this.tbFilePath.Name = "tbFilePath";
            this.tbFilePath.Size = new System.Drawing.Size(352, 21);
            this.tbFilePath.TabIndex = 22;
            // 
            // lbInfoPath
            // 
            this.lbInfoPath.AutoSize = true;
            this.lbInfoPath.Location = new System.Drawing.Point(24, 55);
            this.lbInfoPath.Name = "lbInfoPath";
            this.lbInfoPath.Size = new System.Drawing.Size(113, 12);
            this.lbInfoPath.TabIndex = 21;
            this.lbInfoPath.Text = "원천세전자파일경로";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(31, 140);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(84, 16);
            this.checkBox1.TabIndex = 20;
            this.checkBox1.Text = "프린터출력";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // btnSendWoncheon
            // 
            this.btnSendWoncheon.Location = new System.Drawing.Point(26, 162);
            this.btnSendWoncheon.Name = "btnSendWoncheon";
            this.btnSendWoncheon.Size = new System.Drawing.Size(433, 44);
            this.btnSendWoncheon.TabIndex = 19;
            this.btnSendWoncheon.Text = "원천세신고";
            this.btnSendWoncheon.UseVisualStyleBackColor = true;
            this.btnSendWoncheon.Click += new System.EventHandler(this.btnSendWoncheon_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tbInputCompany);
            this.groupBox1.Controls.Add(this.radioButton5);
            this.groupBox1.Controls.Add(this.tbtinfo02);
            this.groupBox1.Controls.Add(this.tbtinfo01);
            this.groupBox1.Controls.Add(this.radioButton4);
            this.groupBox1.Controls.Add(this.radioButton3);
            this.groupBox1.Controls.Add(this.radioButton2);
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.Location = new System.Drawing.Point(26, 224);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(377, 138);
            this.groupBox1.TabIndex = 18;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "검색조건";
            // 
            // tbInputCompany
            // 
            this.tbInputCompany.Location = new System.Drawing.Point(95, 111);
            this.tbInputCompany.Name = "tbInputCompany";
            this.tbInputCompany.Size = new System.Drawing.Size(182, 21);
            this.tbInputCompany.TabIndex = 7;
            // 
            // radioButton5
            // 
            this.radioButton5.AutoSize = true;
            this.radioButton5.Location = new System.Drawing.Point(6, 116);
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.Size = new System.Drawing.Size(83, 16);
            this.radioButton5.TabIndex = 6;
            this.radioButton5.Text = "특정사업자";
            this.radioButton5.UseVisualStyleBackColor = true;
            // 
            // tbtinfo02
            // 
            this.tbtinfo02.Location = new System.Drawing.Point(177, 81);
            this.tbtinfo02.Name = "tbtinfo02";
            this.tbtinfo02.Size = new System.Drawing.Size(100, 21);
            this.tbtinfo02.TabIndex = 5;
            // 
            // tbtinfo01
            // 
            this.tbtinfo01.Location = new System.Drawing.Point(71, 81);
            this.tbtinfo01.Name = "tbtinfo01";
            this.tbtinfo01.Size = new System.Drawing.Size(100, 21);
            this.tbtinfo01.TabIndex = 4;
            // 
            // radioButton4
            // 
            this.radioButton4.AutoSize = true;
            this.radioButton4.Location = new System.Drawing.Point(6, 86);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(59, 16);
            this.radioButton4.TabIndex = 3;
            this.radioButton4.Text = "특정일";
            this.radioButton4.UseVisualStyleBackColor = true;
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new System.Drawing.Point(6, 64);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(53, 16);
            this.radioButton3.TabIndex = 2;
            this.radioButton3.Text = "1개월";
            this.radioButton3.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(6, 42);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(53, 16);
            this.radioButton2.TabIndex = 1;
            this.radioButton2.Text = "1주일";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(6, 20);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(47, 16);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "당일";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // btnPrintWoncheon
            // 
            this.btnPrintWoncheon.Location = new System.Drawing.Point(26, 425);
            this.btnPrintWoncheon.Name = "btnPrintWoncheon";
            this.btnPrintWoncheon.Size = new System.Drawing.Size(433, 44);
            this.btnPrintWoncheon.TabIndex = 17;
            this.btnPrintWoncheon.Text = "원천세신고_납부서출력";
            this.btnPrintWoncheon.UseVisualStyleBackColor = true;
            this.btnPrintWoncheon.Click += new System.EventHandler(this.btnPrintWoncheon_Click);
            // 
            // btnPaymentStop
            // 
            this.btnPaymentStop.Location = new System.Drawing.Point(384, 136);
            this.btnPaymentStop.Name = "btnPaymentStop";
            this.btnPaymentStop.Size = new System.Drawing.Size(75, 23);
            this.btnPaymentStop.TabIndex = 32;
            this.btnPaymentStop.Text = "신고중지";
            this.btnPaymentStop.UseVisualStyleBackColor = true;
            this.btnPaymentStop.Click += new System.EventHandler(this.btnPaymentStop_Click);
            // 
            // btnPrintStop
            // 
            this.btnPrintStop.Location = new System.Drawing.Point(384, 392);
            this.btnPrintStop.Name = "btnPrintStop";
            this.btnPrintStop.Size = new System.Drawing.Size(75, 23);
            this.btnPrintStop.TabIndex = 33;
            this.btnPrintStop.Text = "출력중지";
            this.btnPrintStop.UseVisualStyleBackColor = true;
            this.btnPrintStop.Click += new System.EventHandler(this.btnPrintStop_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.button2);
            this.panel2.Controls.Add(this.checkBox2);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.tbFilePass2);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.checkBox3);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.btnFileOpen2);
            this.panel2.Controls.Add(this.tbFilePath2);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.checkBox4);
            this.panel2.Controls.Add(this.button5);
            this.panel2.Controls.Add(this.groupBox2);
            this.panel2.Controls.Add(this.button6);
            this.panel2.Location = new System.Drawing.Point(529, 34);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(492, 513);
            this.panel2.TabIndex = 31;
            this.panel2.Visible = false;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(104, 392);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 30;
            this.button2.Text = "폴더열기";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(26, 396);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(72, 16);
            this.checkBox2.TabIndex = 29;
            this.checkBox2.Text = "폴더열기";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("굴림", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label1.Location = new System.Drawing.Point(12, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(110, 24);
            this.label1.TabIndex = 28;
            this.label1.Text = "간이지급";
            // 
            // tbFilePass2
            // 
            this.tbFilePass2.Location = new System.Drawing.Point(163, 97);
            this.tbFilePass2.Name = "tbFilePass2";
            this.tbFilePass2.Size = new System.Drawing.Size(100, 21);
            this.tbFilePass2.TabIndex = 27;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(29, 374);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(189, 12);
            this.label2.TabIndex = 26;
            this.label2.Text = "다운로드 폴더에 자동 저장됩니다.";
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Location = new System.Drawing.Point(121, 140);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(132, 16);
            this.checkBox3.TabIndex = 25;
            this.checkBox3.Text = "전자신고앞에서멈춤";
            this.checkBox3.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(29, 104);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(137, 12);
            this.label3.TabIndex = 24;
            this.label3.Text = "원천세신고 파일 비번은 ";
            // 
            // btnFileOpen2
            // 
            this.btnFileOpen2.Location = new System.Drawing.Point(384, 70);
            this.btnFileOpen2.Name = "btnFileOpen2";
            this.btnFileOpen2.Size = new System.Drawing.Size(75, 23);
            this.btnFileOpen2.TabIndex = 23;
            this.btnFileOpen2.Text = "파일선택";
            this.btnFileOpen2.UseVisualStyleBackColor = true;
            // 
            // tbFilePath2
            // 
            this.tbFilePath2.Location = new System.Drawing.Point(26, 70);
            this.tbFilePath2.Name = "tbFilePath2";
            this.tbFilePath2.Size = new System.Drawing.Size(352, 21);
            this.tbFilePath2.TabIndex = 22;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(24, 55);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(125, 12);
            this.label5.TabIndex = 21;
            this.label5.Text = "간이지급전자파일경로";
            // 
            // checkBox4
            // 
            this.checkBox4.AutoSize = true;
            this.checkBox4.Location = new System.Drawing.Point(31, 140);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(84, 16);
            this.checkBox4.TabIndex = 20;
            this.checkBox4.Text = "프린터출력";
            this.checkBox4.UseVisualStyleBackColor = true;
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(26, 162);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(433, 44);
            this.button5.TabIndex = 19;
            this.button5.Text = "원천세신고";
            this.button5.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.textBox3);
            this.groupBox2.Controls.Add(this.radioButton6);
            this.groupBox2.Controls.Add(this.textBox4);
            this.groupBox2.Controls.Add(this.textBox5);
            this.groupBox2.Controls.Add(this.radioButton7);
            this.groupBox2.Controls.Add(this.radioButton8);
            this.groupBox2.Controls.Add(this.radioButton9);
            this.groupBox2.Controls.Add(this.radioButton10);
            this.groupBox2.Location = new System.Drawing.Point(26, 224);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(377, 138);
            this.groupBox2.TabIndex = 18;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "검색조건";
            // 
            // textBox3
            // 
            this.textBox3.Location = new System.Drawing.Point(95, 111);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(182, 21);
            this.textBox3.TabIndex = 7;
            // 
            // radioButton6
            // 
            this.radioButton6.AutoSize = true;
            this.radioButton6.Location = new System.Drawing.Point(6, 116);
            this.radioButton6.Name = "radioButton6";
            this.radioButton6.Size = new System.Drawing.Size(83, 16);
            this.radioButton6.TabIndex = 6;
            this.radioButton6.Text = "특정사업자";
            this.radioButton6.UseVisualStyleBackColor = true;
            // 
            // textBox4
            // 
            this.textBox4.Location = new System.Drawing.Point(177, 81);
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new System.Drawing.Size(100, 21);
            this.textBox4.TabIndex = 5;
            // 
            // textBox5
            // 
            this.textBox5.Location = new System.Drawing.Point(71, 81);
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new System.Drawing.Size(100, 21);
            this.textBox5.TabIndex = 4;
            // 
            // radioButton7
            // 
            this.radioButton7.AutoSize = true;
            this.radioButton7.Location = new System.Drawing.Point(6, 86);
            this.radioButton7.Name = "radioButton7";
            this.radioButton7.Size = new System.Drawing.Size(59, 16);
            this.radioButton7.TabIndex = 3;
            this.radioButton7.Text = "특정일";
            this.radioButton7.UseVisualStyleBackColor = true;
            // 
            // radioButton8
            // 
            this.radioButton8.AutoSize = true;
            this.radioButton8.Location = new System.Drawing.Point(6, 64);
            this.radioButton8.Name = "radioButton8";
            this.radioButton8.Size = new System.Drawing.Size(53, 16);
            this.radioButton8.TabIndex = 2;
            this.radioButton8.Text = "1개월";
            this.radioButton8.UseVisualStyleBackColor = true;
            // 
            // radioButton9
            // 
            this.radioButton9.AutoSize = true;
            this.radioButton9.Location = new System.Drawing.Point(6, 42);
            this.radioButton9.Name = "radioButton9";
            this.radioButton9.Size = new System.Drawing.Size(53, 16);
            this.radioButton9.TabIndex = 1;
            this.radioButton9.Text = "1주일";
            this.radioButton9.UseVisualStyleBackColor = true;
            // 
            // radioButton10
            // 
            this.radioButton10.AutoSize = true;
            this.radioButton10.Checked = true;
            this.radioButton10.Location = new System.Drawing.Point(6, 20);
            this.radioButton10.Name = "radioButton10";
            this.radioButton10.Size = new System.Drawing.Size(47, 16);
            this.radioButton10.TabIndex = 0;
            this.radioButton10.TabStop = true;
            this.radioButton10.Text = "당일";
            this.radioButton10.UseVisualStyleBackColor = true;
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(26, 425);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(433, 44);
            this.button6.TabIndex = 17;
            this.button6.Text = "원천세신고_납부서출력";
            this.button6.UseVisualStyleBackColor = true;
            // 
            // FormWoncheon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1032, 624);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormWoncheon";
            this.Text = "원천세출력";
            this.Load += new System.EventHandler(this.FormWoncheon_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.BackgroundWorker bwPrintWoncheon;
        private System.ComponentModel.BackgroundWorker backgroundWorker2;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.ComponentModel.BackgroundWorker backgroundWorkerLOGIN;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnOpenFolder;
        private System.Windows.Forms.CheckBox chboxOpenFolder;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbFilePass;
        private System.Windows.Forms.Label lbInfo2;
        private System.Windows.Forms.CheckBox chkBeforePayment;
        private System.Windows.Forms.Label lbInfoPayment;
        private System.Windows.Forms.Button btnFileOpen;
        private System.Windows.Forms.TextBox tbFilePath;
        private System.Windows.Forms.Label lbInfoPath;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Button btnSendWoncheon;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox tbInputCompany;
        private System.Windows.Forms.RadioButton radioButton5;
        private System.Windows.Forms.TextBox tbtinfo02;
        private System.Windows.Forms.TextBox tbtinfo01;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbFilePass2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnFileOpen2;
        private System.Windows.Forms.TextBox tbFilePath2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox checkBox4;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.RadioButton radioButton6;
        private System.Windows.Forms.TextBox textBox4;
        private System.Windows.Forms.TextBox textBox5;
        private System.Windows.Forms.RadioButton radioButton7;
        private System.Windows.Forms.RadioButton radioButton8;
        private System.Windows.Forms.RadioButton radioButton9;
        private System.Windows.Forms.RadioButton radioButton10;
        private System.Windows.Forms.Button btnPrintWoncheon;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Button btnPaymentStop;
        private System.Windows.Forms.Button btnPrintStop;
    }
}
