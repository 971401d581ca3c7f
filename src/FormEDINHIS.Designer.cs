namespace HomeTaxMaster
{
    partial class FormEDINHIS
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
            this.button1 = new System.Windows.Forms.Button();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.bwLogin = new System.ComponentModel.BackgroundWorker();
            this.bwPrintWork = new System.ComponentModel.BackgroundWorker();
            this.button2 = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.chkAutoRun = new System.Windows.Forms.CheckBox();
            this.chkThisMonth = new System.Windows.Forms.CheckBox();
            this.lbInfo01 = new System.Windows.Forms.Label();
            this.lbInfo02 = new System.Windows.Forms.Label();
            this.lbInfo03 = new System.Windows.Forms.Label();
            this.btnDeleteFile = new System.Windows.Forms.Button();
            this.btnSaveExcel = new System.Windows.Forms.Button();
            this.btnLoadExcel = new System.Windows.Forms.Button();
            this.bwLoadExcel = new System.ComponentModel.BackgroundWorker();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.bwExcelSave = new System.ComponentModel.BackgroundWorker();
            this.bwExcelLoad = new System.ComponentModel.BackgroundWorker();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnOpenFolder = new System.Windows.Forms.Button();
            this.btnRunScript = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(26, 76);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(134, 42);
            this.button1.TabIndex = 1;
            this.button1.Text = "로그인하기";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // bwLogin
            // 
            this.bwLogin.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwLogin_DoWork);
            this.bwLogin.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwLogin_RunWorkerCompleted);
            // 
            // bwPrintWork
            // 
            this.bwPrintWork.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwPrintWork_DoWork);
            this.bwPrintWork.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwPrintWork_RunWorkerCompleted);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(190, 76);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(134, 42);
            this.button2.TabIndex = 2;
            this.button2.Text = "위임사업장리스트만들기";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(30, 230);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(900, 300);
            this.dataGridView1.TabIndex = 3;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // 
            // chkAutoRun
            // 
            this.chkAutoRun.AutoSize = true;
            this.chkAutoRun.Checked = true;
            this.chkAutoRun.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAutoRun.Location = new System.Drawing.Point(413, 124);
            this.chkAutoRun.Name = "chkAutoRun";
            this.chkAutoRun.Size = new System.Drawing.Size(72, 16);
            this.chkAutoRun.TabIndex = 4;
            this.chkAutoRun.Text = "연속실행";
            this.chkAutoRun.UseVisualStyleBackColor = true;
            // 
            // chkThisMonth
            // 
            this.chkThisMonth.AutoSize = true;
            this.chkThisMonth.Checked = true;
            this.chkThisMonth.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkThisMonth.Location = new System.Drawing.Point(413, 146);
            this.chkThisMonth.Name = "chkThisMonth";
            this.chkThisMonth.Size = new System.Drawing.Size(96, 16);
            this.chkThisMonth.TabIndex = 5;
            this.chkThisMonth.Text = "이번달만출력";
            this.chkThisMonth.UseVisualStyleBackColor = true;
            // 
            // lbInfo01
            // 
            this.lbInfo01.AutoSize = true;
            this.lbInfo01.Font = new System.Drawing.Font("굴림", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lbInfo01.Location = new System.Drawing.Point(32, 142);
            this.lbInfo01.Name = "lbInfo01";
            this.lbInfo01.Size = new System.Drawing.Size(49, 16);
            this.lbInfo01.TabIndex = 6;
            this.lbInfo01.Text = "label2";
            // 
            // lbInfo02
            // 
            this.lbInfo02.AutoSize = true;
            this.lbInfo02.Location = new System.Drawing.Point(33, 173);
            this.lbInfo02.Name = "lbInfo02";
            this.lbInfo02.Size = new System.Drawing.Size(38, 12);
            this.lbInfo02.TabIndex = 7;
            this.lbInfo02.Text = "label2";
            // 
            // lbInfo03
            // 
            this.lbInfo03.AutoSize = true;
            this.lbInfo03.Location = new System.Drawing.Point(33, 201);
            this.lbInfo03.Name = "lbInfo03";
            this.lbInfo03.Size = new System.Drawing.Size(38, 12);
            this.lbInfo03.TabIndex = 8;
            this.lbInfo03.Text = "label2";
            // 
            // btnDeleteFile
            // 
            this.btnDeleteFile.Location = new System.Drawing.Point(564, 192);
            this.btnDeleteFile.Name = "btnDeleteFile";
            this.btnDeleteFile.Size = new System.Drawing.Size(76, 30);
            this.btnDeleteFile.TabIndex = 9;
            this.btnDeleteFile.Text = "리스트삭제";
            this.btnDeleteFile.UseVisualStyleBackColor = true;
            this.btnDeleteFile.Click += new System.EventHandler(this.btnDeleteFile_Click);
            // 
            // btnSaveExcel
            // 
            this.btnSaveExcel.Location = new System.Drawing.Point(584, 60);
            this.btnSaveExcel.Name = "btnSaveExcel";
            this.btnSaveExcel.Size = new System.Drawing.Size(156, 39);
            this.btnSaveExcel.TabIndex = 10;
            this.btnSaveExcel.Text = " 엑셀로 저장";
            this.btnSaveExcel.UseVisualStyleBackColor = true;
            this.btnSaveExcel.Click += new System.EventHandler(this.btnSaveExcel_Click);
            // 
            // btnLoadExcel
            // 
            this.btnLoadExcel.Location = new System.Drawing.Point(584, 12);
            this.btnLoadExcel.Name = "btnLoadExcel";
            this.btnLoadExcel.Size = new System.Drawing.Size(156, 42);
            this.btnLoadExcel.TabIndex = 11;
            this.btnLoadExcel.Text = "엑셀읽어오기";
            this.btnLoadExcel.UseVisualStyleBackColor = true;
            this.btnLoadExcel.Click += new System.EventHandler(this.btnLoadExcel_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog1_FileOk);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialog1_FileOk);
            // 
            // bwExcelSave
            // 
            this.bwExcelSave.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwExcelSave_DoWork);
            this.bwExcelSave.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwExcelSave_RunWorkerCompleted);
            // 
            // bwExcelLoad
            // 
            this.bwExcelLoad.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwExcelLoad_DoWork);
            this.bwExcelLoad.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwExcelLoad_RunWorkerCompleted);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::HomeTaxMaster.Properties.Resources.edinhis_log01;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(220, 55);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 12;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // btnOpenFolder
            // 
            this.btnOpenFolder.Location = new System.Drawing.Point(661, 196);
            this.btnOpenFolder.Name = "btnOpenFolder";
            this.btnOpenFolder.Size = new System.Drawing.Size(96, 23);
            this.btnOpenFolder.TabIndex = 13;
            this.btnOpenFolder.Text = "저장폴더열기";
            this.btnOpenFolder.UseVisualStyleBackColor = true;
            this.btnOpenFolder.Click += new System.EventHandler(this.btnOpenFolder_Click);
            // 
            // btnRunScript
            // 
            this.btnRunScript.Location = new System.Drawing.Point(354, 76);
            this.btnRunScript.Name = "btnRunScript";
            this.btnRunScript.Size = new System.Drawing.Size(134, 42);
            this.btnRunScript.TabIndex = 14;
            this.btnRunScript.Text = "실행하기";
            this.btnRunScript.UseVisualStyleBackColor = true;
            this.btnRunScript.Click += new System.EventHandler(this.btnRunScript_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.DarkOliveGreen;
            this.panel1.Location = new System.Drawing.Point(870, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(100, 100);
            this.panel1.TabIndex = 15;
            this.panel1.Visible = false;
            // 
            // FormEDINHIS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(970, 750);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnRunScript);
            this.Controls.Add(this.btnOpenFolder);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnLoadExcel);
            this.Controls.Add(this.btnSaveExcel);
            this.Controls.Add(this.btnDeleteFile);
            this.Controls.Add(this.lbInfo03);
            this.Controls.Add(this.lbInfo02);
            this.Controls.Add(this.lbInfo01);
            this.Controls.Add(this.chkThisMonth);
            this.Controls.Add(this.chkAutoRun);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormEDINHIS";
            this.Text = "FormEDINHIS";
            this.Load += new System.EventHandler(this.FormEDINHIS_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button button1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.ComponentModel.BackgroundWorker bwLogin;
        private System.ComponentModel.BackgroundWorker bwPrintWork;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.CheckBox chkAutoRun;
        private System.Windows.Forms.CheckBox chkThisMonth;
        private System.Windows.Forms.Label lbInfo01;
        private System.Windows.Forms.Label lbInfo02;
        private System.Windows.Forms.Label lbInfo03;
        private System.Windows.Forms.Button btnDeleteFile;
        private System.Windows.Forms.Button btnSaveExcel;
        private System.Windows.Forms.Button btnLoadExcel;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.ComponentModel.BackgroundWorker bwLoadExcel;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.ComponentModel.BackgroundWorker bwExcelSave;
        private System.ComponentModel.BackgroundWorker bwExcelLoad;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button btnOpenFolder;
        private System.Windows.Forms.Button btnRunScript;
        private System.Windows.Forms.Panel panel1;
    }
}
