namespace HomeTaxMaster
{
    partial class FormSuim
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.tbCompanyNo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbJuminNo = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.radioButton5 = new System.Windows.Forms.RadioButton();
            this.tbPhone1 = new System.Windows.Forms.TextBox();
            this.tbHp1 = new System.Windows.Forms.TextBox();
            this.tbEmail1 = new System.Windows.Forms.TextBox();
            this.tbEmail2 = new System.Windows.Forms.TextBox();
            this.tinfo = new System.Windows.Forms.TextBox();
            this.tbPhone2 = new System.Windows.Forms.TextBox();
            this.tbPhone3 = new System.Windows.Forms.TextBox();
            this.tbHp2 = new System.Windows.Forms.TextBox();
            this.tbHp3 = new System.Windows.Forms.TextBox();
            this.btnLogin = new System.Windows.Forms.Button();
            this.btnAgree = new System.Windows.Forms.Button();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerLOGIN = new System.ComponentModel.BackgroundWorker();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButton3);
            this.groupBox1.Controls.Add(this.radioButton2);
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.Location = new System.Drawing.Point(41, 34);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(348, 56);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "유형구분";
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(31, 20);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(83, 16);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "개인사업자";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(129, 20);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(83, 16);
            this.radioButton2.TabIndex = 1;
            this.radioButton2.Text = "법인사업자";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new System.Drawing.Point(227, 20);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(71, 16);
            this.radioButton3.TabIndex = 2;
            this.radioButton3.Text = "비사업자";
            this.radioButton3.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(39, 113);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "사업자번호";
            // 
            // tbCompanyNo
            // 
            this.tbCompanyNo.Location = new System.Drawing.Point(127, 104);
            this.tbCompanyNo.Name = "tbCompanyNo";
            this.tbCompanyNo.Size = new System.Drawing.Size(223, 21);
            this.tbCompanyNo.TabIndex = 4;
            this.tbCompanyNo.Text = "1234567890";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(39, 176);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(93, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "대표자 주민번호";
            // 
            // tbJuminNo
            // 
            this.tbJuminNo.Location = new System.Drawing.Point(149, 167);
            this.tbJuminNo.Name = "tbJuminNo";
            this.tbJuminNo.Size = new System.Drawing.Size(223, 21);
            this.tbJuminNo.TabIndex = 6;
            this.tbJuminNo.Text = "0001011234567";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(39, 227);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 7;
            this.label3.Text = "전화번호";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(39, 265);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 12);
            this.label4.TabIndex = 8;
            this.label4.Text = "휴대전화번호";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(39, 309);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 12);
            this.label5.TabIndex = 9;
            this.label5.Text = "전자우편번호";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(39, 366);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 10;
            this.label6.Text = "수임일자";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radioButton4);
            this.groupBox2.Controls.Add(this.radioButton5);
            this.groupBox2.Location = new System.Drawing.Point(41, 419);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(348, 56);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "정보제공범위";
            // 
            // radioButton4
            // 
            this.radioButton4.AutoSize = true;
            this.radioButton4.Location = new System.Drawing.Point(20, 20);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(83, 16);
            this.radioButton4.TabIndex = 2;
            this.radioButton4.Text = "타소득포함";
            this.radioButton4.UseVisualStyleBackColor = true;
            // 
            // radioButton5
            // 
            this.radioButton5.AutoSize = true;
            this.radioButton5.Checked = true;
            this.radioButton5.Location = new System.Drawing.Point(129, 20);
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.Size = new System.Drawing.Size(83, 16);
            this.radioButton5.TabIndex = 1;
            this.radioButton5.TabStop = true;
            this.radioButton5.Text = "해당사업장";
            this.radioButton5.UseVisualStyleBackColor = true;
            // 
            // tbPhone1
            // 
            this.tbPhone1.Location = new System.Drawing.Point(149, 224);
            this.tbPhone1.Name = "tbPhone1";
            this.tbPhone1.Size = new System.Drawing.Size(104, 21);
            this.tbPhone1.TabIndex = 11;
            this.tbPhone1.Text = "010";
            // 
            // tbHp1
            // 
            this.tbHp1.Location = new System.Drawing.Point(149, 265);
            this.tbHp1.Name = "tbHp1";
            this.tbHp1.Size = new System.Drawing.Size(104, 21);
            this.tbHp1.TabIndex = 12;
            // 
            // tbEmail1
            // 
            this.tbEmail1.Location = new System.Drawing.Point(149, 306);
            this.tbEmail1.Name = "tbEmail1";
            this.tbEmail1.Size = new System.Drawing.Size(134, 21);
            this.tbEmail1.TabIndex = 13;
            // 
            // tbEmail2
            // 
            this.tbEmail2.Location = new System.Drawing.Point(312, 309);
            this.tbEmail2.Name = "tbEmail2";
            this.tbEmail2.Size = new System.Drawing.Size(134, 21);
            this.tbEmail2.TabIndex = 14;
            // 
            // tinfo
            // 
            this.tinfo.Location = new System.Drawing.Point(149, 363);
            this.tinfo.Name = "tinfo";
            this.tinfo.Size = new System.Drawing.Size(134, 21);
            this.tinfo.TabIndex = 15;
            this.tinfo.Text = "20230306";
            // 
            // tbPhone2
            // 
            this.tbPhone2.Location = new System.Drawing.Point(268, 224);
            this.tbPhone2.Name = "tbPhone2";
            this.tbPhone2.Size = new System.Drawing.Size(104, 21);
            this.tbPhone2.TabIndex = 16;
            this.tbPhone2.Text = "1234";
            // 
            // tbPhone3
            // 
            this.tbPhone3.Location = new System.Drawing.Point(399, 227);
            this.tbPhone3.Name = "tbPhone3";
            this.tbPhone3.Size = new System.Drawing.Size(104, 21);
            this.tbPhone3.TabIndex = 17;
            this.tbPhone3.Text = "5678";
            // 
            // tbHp2
            // 
            this.tbHp2.Location = new System.Drawing.Point(268, 262);
            this.tbHp2.Name = "tbHp2";
            this.tbHp2.Size = new System.Drawing.Size(104, 21);
            this.tbHp2.TabIndex = 18;
            // 
            // tbHp3
            // 
            this.tbHp3.Location = new System.Drawing.Point(399, 265);
            this.tbHp3.Name = "tbHp3";
            this.tbHp3.Size = new System.Drawing.Size(104, 21);
            this.tbHp3.TabIndex = 19;
            // 
            // btnLogin
            // 
            this.btnLogin.Location = new System.Drawing.Point(590, 34);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(157, 56);
            this.btnLogin.TabIndex = 20;
            this.btnLogin.Text = "로그인";
            this.btnLogin.UseVisualStyleBackColor = true;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // btnAgree
            // 
            this.btnAgree.Location = new System.Drawing.Point(590, 108);
            this.btnAgree.Name = "btnAgree";
            this.btnAgree.Size = new System.Drawing.Size(157, 71);
            this.btnAgree.TabIndex = 21;
            this.btnAgree.Text = "수임동의";
            this.btnAgree.UseVisualStyleBackColor = true;
            this.btnAgree.Click += new System.EventHandler(this.btnAgree_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // backgroundWorkerLOGIN
            // 
            this.backgroundWorkerLOGIN.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerLOGIN_DoWork);
            this.backgroundWorkerLOGIN.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerLOGIN_RunWorkerCompleted);
            // 
            // FormSuim
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(970, 679);
            this.Controls.Add(this.btnAgree);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.tbHp3);
            this.Controls.Add(this.tbHp2);
            this.Controls.Add(this.tbPhone3);
            this.Controls.Add(this.tbPhone2);
            this.Controls.Add(this.tinfo);
            this.Controls.Add(this.tbEmail2);
            this.Controls.Add(this.tbEmail1);
            this.Controls.Add(this.tbHp1);
            this.Controls.Add(this.tbPhone1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbJuminNo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbCompanyNo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormSuim";
            this.Text = "FormSuim";
            this.Load += new System.EventHandler(this.FormSuim_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbCompanyNo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbJuminNo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.RadioButton radioButton5;
        private System.Windows.Forms.TextBox tbPhone1;
        private System.Windows.Forms.TextBox tbHp1;
        private System.Windows.Forms.TextBox tbEmail1;
        private System.Windows.Forms.TextBox tbEmail2;
        private System.Windows.Forms.TextBox tinfo;
        private System.Windows.Forms.TextBox tbPhone2;
        private System.Windows.Forms.TextBox tbPhone3;
        private System.Windows.Forms.TextBox tbHp2;
        private System.Windows.Forms.TextBox tbHp3;
        private System.Windows.Forms.Button btnLogin;
        private System.Windows.Forms.Button btnAgree;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.ComponentModel.BackgroundWorker backgroundWorkerLOGIN;
    }
}
