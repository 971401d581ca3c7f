namespace HomeTaxMaster
{
    partial class FormJigeub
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnWoncheonInfoUpdate = new System.Windows.Forms.Button();
            this.lbInfo = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chbOpt100 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.cboption03 = new System.Windows.Forms.CheckBox();
            this.cboption02 = new System.Windows.Forms.CheckBox();
            this.cboption01 = new System.Windows.Forms.CheckBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tbtinfo02 = new System.Windows.Forms.TextBox();
            this.rb01 = new System.Windows.Forms.RadioButton();
            this.rb02 = new System.Windows.Forms.RadioButton();
            this.rb03 = new System.Windows.Forms.RadioButton();
            this.rb04 = new System.Windows.Forms.RadioButton();
            this.tbtinfo01 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.backgroundWorkerLOGIN = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.bwUpateWoncheon = new System.ComponentModel.BackgroundWorker();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnWoncheonInfoUpdate);
            this.panel1.Controls.Add(this.lbInfo);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(925, 515);
            this.panel1.TabIndex = 0;
            // 
            // btnWoncheonInfoUpdate
            // 
            this.btnWoncheonInfoUpdate.Location = new System.Drawing.Point(48, 319);
            this.btnWoncheonInfoUpdate.Name = "btnWoncheonInfoUpdate";
            this.btnWoncheonInfoUpdate.Size = new System.Drawing.Size(168, 40);
            this.btnWoncheonInfoUpdate.TabIndex = 32;
            this.btnWoncheonInfoUpdate.Text = "원천세파일업데이트";
            this.btnWoncheonInfoUpdate.UseVisualStyleBackColor = true;
            this.btnWoncheonInfoUpdate.Visible = false;
            this.btnWoncheonInfoUpdate.Click += new System.EventHandler(this.btnWoncheonInfoUpdate_Click);
            // 
            // lbInfo
            // 
            this.lbInfo.AutoSize = true;
            this.lbInfo.Location = new System.Drawing.Point(393, 24);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(38, 12);
            this.lbInfo.TabIndex = 31;
            this.lbInfo.Text = "label3";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chbOpt100);
            this.groupBox1.Controls.Add(this.checkBox2);
            this.groupBox1.Controls.Add(this.checkBox1);
            this.groupBox1.Controls.Add(this.cboption03);
            this.groupBox1.Controls.Add(this.cboption02);
            this.groupBox1.Controls.Add(this.cboption01);
            this.groupBox1.Controls.Add(this.btnSearch);
            this.groupBox1.Controls.Add(this.comboBox1);
            this.groupBox1.Controls.Add(this.panel2);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(20, 54);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(806, 245);
            this.groupBox1.TabIndex = 30;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "검색조건";
            // 
            // chbOpt100
            // 
            this.chbOpt100.AutoSize = true;
            this.chbOpt100.Checked = true;
            this.chbOpt100.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbOpt100.Location = new System.Drawing.Point(43, 118);
            this.chbOpt100.Name = "chbOpt100";
            this.chbOpt100.Size = new System.Drawing.Size(74, 16);
            this.chbOpt100.TabIndex = 19;
            this.chbOpt100.Text = "여 check";
            this.chbOpt100.UseVisualStyleBackColor = true;
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Checked = true;
            this.checkBox2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox2.Location = new System.Drawing.Point(135, 152);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(84, 16);
            this.checkBox2.TabIndex = 18;
            this.checkBox2.Text = "접수증출력";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(43, 152);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(84, 16);
            this.checkBox1.TabIndex = 17;
            this.checkBox1.Text = "명세서출력";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // cboption03
            // 
            this.cboption03.AutoSize = true;
            this.cboption03.Location = new System.Drawing.Point(686, 118);
            this.cboption03.Name = "cboption03";
            this.cboption03.Size = new System.Drawing.Size(100, 16);
            this.cboption03.TabIndex = 16;
            this.cboption03.Text = "목록 내려받기";
            this.cboption03.UseVisualStyleBackColor = true;
            this.cboption03.Visible = false;
            // 
            // cboption02
            // 
            this.cboption02.AutoSize = true;
            this.cboption02.Location = new System.Drawing.Point(512, 118);
            this.cboption02.Name = "cboption02";
            this.cboption02.Size = new System.Drawing.Size(156, 16);
            this.cboption02.TabIndex = 15;
            this.cboption02.Text = "접수증 일괄조회 및 인쇄";
            this.cboption02.UseVisualStyleBackColor = true;
            this.cboption02.Visible = false;
            // 
            // cboption01
            // 
            this.cboption01.AutoSize = true;
            this.cboption01.Location = new System.Drawing.Point(349, 118);
            this.cboption01.Name = "cboption01";
            this.cboption01.Size = new System.Drawing.Size(140, 16);
            this.cboption01.TabIndex = 14;
            this.cboption01.Text = "개별접수증 일괄 출력";
            this.cboption01.UseVisualStyleBackColor = true;
            this.cboption01.Visible = false;
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(302, 192);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(138, 34);
            this.btnSearch.TabIndex = 13;
            this.btnSearch.Text = "조회하기";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "일용근로소득 지급명세서",
            "간이지급명세서(근로소득)",
            "간이지급명세서(거주자의 사업소득)",
            "간이지급명세서(거주자의 기타소득)",
            "간이지급명세서(연말정산 사업소득)",
            "간이지급명세서(비거주자의 사업소득)"});
            this.comboBox1.Location = new System.Drawing.Point(135, 81);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(255, 20);
            this.comboBox1.TabIndex = 12;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tbtinfo02);
            this.panel2.Controls.Add(this.rb01);
            this.panel2.Controls.Add(this.rb02);
            this.panel2.Controls.Add(this.rb03);
            this.panel2.Controls.Add(this.rb04);
            this.panel2.Controls.Add(this.tbtinfo01);
            this.panel2.Location = new System.Drawing.Point(95, 20);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(641, 36);
            this.panel2.TabIndex = 11;
            // 
            // tbtinfo02
            // 
            this.tbtinfo02.Location = new System.Drawing.Point(462, 11);
            this.tbtinfo02.Name = "tbtinfo02";
            this.tbtinfo02.Size = new System.Drawing.Size(100, 21);
            this.tbtinfo02.TabIndex = 5;
            // 
            // rb01
            // 
            this.rb01.AutoSize = true;
            this.rb01.Checked = true;
            this.rb01.Location = new System.Drawing.Point(11, 12);
            this.rb01.Name = "rb01";
            this.rb01.Size = new System.Drawing.Size(47, 16);
            this.rb01.TabIndex = 0;
            this.rb01.TabStop = true;
            this.rb01.Text = "당월";
            this.rb01.UseVisualStyleBackColor = true;
            // 
            // rb02
            // 
            this.rb02.AutoSize = true;
            this.rb02.Location = new System.Drawing.Point(72, 12);
            this.rb02.Name = "rb02";
            this.rb02.Size = new System.Drawing.Size(81, 16);
            this.rb02.TabIndex = 1;
            this.rb02.Text = "최근 3개월";
            this.rb02.UseVisualStyleBackColor = true;
            // 
            // rb03
            // 
            this.rb03.AutoSize = true;
            this.rb03.Location = new System.Drawing.Point(167, 12);
            this.rb03.Name = "rb03";
            this.rb03.Size = new System.Drawing.Size(81, 16);
            this.rb03.TabIndex = 2;
            this.rb03.Text = "최근 6개월";
            this.rb03.UseVisualStyleBackColor = true;
            // 
            // rb04
            // 
            this.rb04.AutoSize = true;
            this.rb04.Location = new System.Drawing.Point(262, 12);
            this.rb04.Name = "rb04";
            this.rb04.Size = new System.Drawing.Size(71, 16);
            this.rb04.TabIndex = 3;
            this.rb04.Text = "직접입력";
            this.rb04.UseVisualStyleBackColor = true;
            // 
            // tbtinfo01
            // 
            this.tbtinfo01.Location = new System.Drawing.Point(348, 11);
            this.tbtinfo01.Name = "tbtinfo01";
            this.tbtinfo01.Size = new System.Drawing.Size(100, 21);
            this.tbtinfo01.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(26, 84);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(103, 12);
            this.label4.TabIndex = 10;
            this.label4.Text = "(지급)명세서 선택";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(26, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 8;
            this.label2.Text = "제출연월";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("굴림", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(135, 24);
            this.label1.TabIndex = 29;
            this.label1.Text = "지급명세서";
            // 
            // backgroundWorkerLOGIN
            // 
            this.backgroundWorkerLOGIN.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerLOGIN_DoWork);
            this.backgroundWorkerLOGIN.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerLOGIN_RunWorkerCompleted);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog1_FileOk);
            // 
            // bwUpateWoncheon
            // 
            this.bwUpateWoncheon.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwUpateWoncheon_DoWork);
            this.bwUpateWoncheon.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwUpateWoncheon_RunWorkerCompleted);
            // 
            // FormJigeub
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(977, 564);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormJigeub";
            this.Text = "FormJigeub";
            this.Load += new System.EventHandler(this.FormJigeub_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbtinfo02;
        private System.Windows.Forms.TextBox tbtinfo01;
        private System.Windows.Forms.RadioButton rb04;
        private System.Windows.Forms.RadioButton rb03;
        private System.Windows.Forms.RadioButton rb02;
        private System.Windows.Forms.RadioButton rb01;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.ComponentModel.BackgroundWorker backgroundWorkerLOGIN;
        private System.Windows.Forms.Label lbInfo;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.CheckBox cboption01;
        private System.Windows.Forms.CheckBox cboption03;
        private System.Windows.Forms.CheckBox cboption02;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Button btnWoncheonInfoUpdate;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.ComponentModel.BackgroundWorker bwUpateWoncheon;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.CheckBox chbOpt100;
    }
}
