namespace HomeTaxMaster
{
    partial class FormSubWgSetting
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbId = new System.Windows.Forms.TextBox();
            this.tbPw = new System.Windows.Forms.TextBox();
            this.btnLogin = new System.Windows.Forms.Button();
            this.btnUpdateInfo = new System.Windows.Forms.Button();
            this.btnSaveGani = new System.Windows.Forms.Button();
            this.btnMakeList = new System.Windows.Forms.Button();
            this.btnFileUpdate = new System.Windows.Forms.Button();
            this.cbPrint = new System.Windows.Forms.CheckBox();
            this.cbPdf = new System.Windows.Forms.CheckBox();
            this.cbAutoRun = new System.Windows.Forms.CheckBox();
            this.cbJumin = new System.Windows.Forms.CheckBox();
            this.cbGisu = new System.Windows.Forms.CheckBox();
            this.lbCount = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.colGani = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colUuid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Text = "아이디";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 48);
            this.label2.Text = "비밀번호";
            this.tbId.Location = new System.Drawing.Point(80, 14);
            this.tbId.Name = "tbId";
            this.tbId.Size = new System.Drawing.Size(150, 21);
            this.tbPw.Location = new System.Drawing.Point(80, 44);
            this.tbPw.Name = "tbPw";
            this.tbPw.PasswordChar = '*';
            this.tbPw.Size = new System.Drawing.Size(150, 21);
            this.btnLogin.Location = new System.Drawing.Point(12, 76);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(218, 34);
            this.btnLogin.Text = "위하고 로그인";
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            this.btnUpdateInfo.Location = new System.Drawing.Point(12, 120);
            this.btnUpdateInfo.Name = "btnUpdateInfo";
            this.btnUpdateInfo.Size = new System.Drawing.Size(218, 34);
            this.btnUpdateInfo.Text = "수임처정보분석";
            this.btnUpdateInfo.Click += new System.EventHandler(this.btnUpdateInfo_Click);
            this.btnSaveGani.Location = new System.Drawing.Point(12, 164);
            this.btnSaveGani.Name = "btnSaveGani";
            this.btnSaveGani.Size = new System.Drawing.Size(218, 34);
            this.btnSaveGani.Text = "간이지급 대상 저장";
            this.btnSaveGani.Click += new System.EventHandler(this.btnSaveGani_Click);
            this.btnMakeList.Location = new System.Drawing.Point(12, 208);
            this.btnMakeList.Name = "btnMakeList";
            this.btnMakeList.Size = new System.Drawing.Size(218, 34);
            this.btnMakeList.Text = "수임처 리스트 엑셀저장";
            this.btnMakeList.Click += new System.EventHandler(this.btnMakeList_Click);
            this.btnFileUpdate.Location = new System.Drawing.Point(12, 252);
            this.btnFileUpdate.Name = "btnFileUpdate";
            this.btnFileUpdate.Size = new System.Drawing.Size(218, 34);
            this.btnFileUpdate.Text = "파일정보 업데이트";
            this.btnFileUpdate.Click += new System.EventHandler(this.btnFileUpdate_Click);
            this.cbPrint.AutoSize = true;
            this.cbPrint.Location = new System.Drawing.Point(14, 300);
            this.cbPrint.Name = "cbPrint";
            this.cbPrint.Text = "출력하기";
            this.cbPrint.CheckedChanged += new System.EventHandler(this.cbPrint_CheckedChanged);
            this.cbPdf.AutoSize = true;
            this.cbPdf.Location = new System.Drawing.Point(14, 326);
            this.cbPdf.Name = "cbPdf";
            this.cbPdf.Text = "PDF로 저장";
            this.cbPdf.CheckedChanged += new System.EventHandler(this.cbPdf_CheckedChanged);
            this.cbAutoRun.AutoSize = true;
            this.cbAutoRun.Location = new System.Drawing.Point(14, 352);
            this.cbAutoRun.Name = "cbAutoRun";
            this.cbAutoRun.Text = "자동실행";
            this.cbAutoRun.CheckedChanged += new System.EventHandler(this.cbAutoRun_CheckedChanged);
            this.cbJumin.AutoSize = true;
            this.cbJumin.Location = new System.Drawing.Point(14, 378);
            this.cbJumin.Name = "cbJumin";
            this.cbJumin.Text = "주민번호 표시";
            this.cbJumin.CheckedChanged += new System.EventHandler(this.cbJumin_CheckedChanged);
            this.cbGisu.AutoSize = true;
            this.cbGisu.Location = new System.Drawing.Point(14, 404);
            this.cbGisu.Name = "cbGisu";
            this.cbGisu.Text = "기수변경후실행";
            this.cbGisu.CheckedChanged += new System.EventHandler(this.cbGisu_CheckedChanged);
            this.lbCount.AutoSize = true;
            this.lbCount.Location = new System.Drawing.Point(250, 18);
            this.lbCount.Name = "lbCount";
            this.lbCount.Text = "";
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colGani, this.colUuid, this.colNo, this.colName });
            this.dataGridView1.Location = new System.Drawing.Point(250, 44);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new System.Drawing.Size(690, 600);
            this.colGani.HeaderText = "간이지급";
            this.colGani.FillWeight = 30F;
            this.colUuid.HeaderText = "UUID";
            this.colUuid.ReadOnly = true;
            this.colNo.HeaderText = "사업자등록번호";
            this.colNo.ReadOnly = true;
            this.colName.HeaderText = "사업장명";
            this.colName.ReadOnly = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(950, 660);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbId);
            this.Controls.Add(this.tbPw);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.btnUpdateInfo);
            this.Controls.Add(this.btnSaveGani);
            this.Controls.Add(this.btnMakeList);
            this.Controls.Add(this.btnFileUpdate);
            this.Controls.Add(this.cbPrint);
            this.Controls.Add(this.cbPdf);
            this.Controls.Add(this.cbAutoRun);
            this.Controls.Add(this.cbJumin);
            this.Controls.Add(this.cbGisu);
            this.Controls.Add(this.lbCount);
            this.Controls.Add(this.dataGridView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormSubWgSetting";
            this.Text = "위하고 설정하기";
            this.Load += new System.EventHandler(this.FormSubWgSetting_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbId;
        private System.Windows.Forms.TextBox tbPw;
        private System.Windows.Forms.Button btnLogin;
        private System.Windows.Forms.Button btnUpdateInfo;
        private System.Windows.Forms.Button btnSaveGani;
        private System.Windows.Forms.Button btnMakeList;
        private System.Windows.Forms.Button btnFileUpdate;
        private System.Windows.Forms.CheckBox cbPrint;
        private System.Windows.Forms.CheckBox cbPdf;
        private System.Windows.Forms.CheckBox cbAutoRun;
        private System.Windows.Forms.CheckBox cbJumin;
        private System.Windows.Forms.CheckBox cbGisu;
        private System.Windows.Forms.Label lbCount;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colGani;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUuid;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
    }
}
