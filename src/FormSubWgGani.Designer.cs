namespace HomeTaxMaster
{
    partial class FormSubWgGani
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
            this.tbYearMonth = new System.Windows.Forms.TextBox();
            this.tbStart = new System.Windows.Forms.TextBox();
            this.btnRun = new System.Windows.Forms.Button();
            this.btnMakeList2 = new System.Windows.Forms.Button();
            this.btnReadExcel = new System.Windows.Forms.Button();
            this.lbPath = new System.Windows.Forms.Label();
            this.lbInfo = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.colNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUuid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Text = "지급년월";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 48);
            this.label2.Text = "시작번호";
            this.tbYearMonth.Location = new System.Drawing.Point(80, 14);
            this.tbYearMonth.Name = "tbYearMonth";
            this.tbYearMonth.Size = new System.Drawing.Size(150, 21);
            this.tbStart.Location = new System.Drawing.Point(80, 44);
            this.tbStart.Name = "tbStart";
            this.tbStart.Size = new System.Drawing.Size(150, 21);
            this.tbStart.Text = "1";
            this.btnRun.Location = new System.Drawing.Point(12, 76);
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new System.Drawing.Size(218, 34);
            this.btnRun.Text = "간이지급 마감하기";
            this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
            this.btnMakeList2.Location = new System.Drawing.Point(12, 120);
            this.btnMakeList2.Name = "btnMakeList2";
            this.btnMakeList2.Size = new System.Drawing.Size(218, 34);
            this.btnMakeList2.Text = "간이지급 리스트 엑셀저장";
            this.btnMakeList2.Click += new System.EventHandler(this.btnMakeList2_Click);
            this.btnReadExcel.Location = new System.Drawing.Point(12, 164);
            this.btnReadExcel.Name = "btnReadExcel";
            this.btnReadExcel.Size = new System.Drawing.Size(218, 34);
            this.btnReadExcel.Text = "엑셀에서 간이지급 리스트 가져오기";
            this.btnReadExcel.Click += new System.EventHandler(this.btnReadExcel_Click);
            this.lbPath.Location = new System.Drawing.Point(12, 210);
            this.lbPath.Name = "lbPath";
            this.lbPath.Size = new System.Drawing.Size(218, 60);
            this.lbPath.Text = "";
            this.lbInfo.AutoSize = true;
            this.lbInfo.Location = new System.Drawing.Point(250, 18);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Text = "";
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colNum, this.colUuid, this.colNo, this.colName });
            this.dataGridView1.Location = new System.Drawing.Point(250, 44);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(690, 600);
            this.colNum.HeaderText = "번호";
            this.colNum.FillWeight = 20F;
            this.colUuid.HeaderText = "UUID";
            this.colNo.HeaderText = "사업자등록번호";
            this.colName.HeaderText = "사업장명";
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(950, 660);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbYearMonth);
            this.Controls.Add(this.tbStart);
            this.Controls.Add(this.btnRun);
            this.Controls.Add(this.btnMakeList2);
            this.Controls.Add(this.btnReadExcel);
            this.Controls.Add(this.lbPath);
            this.Controls.Add(this.lbInfo);
            this.Controls.Add(this.dataGridView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormSubWgGani";
            this.Text = "간이지급명세";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbYearMonth;
        private System.Windows.Forms.TextBox tbStart;
        private System.Windows.Forms.Button btnRun;
        private System.Windows.Forms.Button btnMakeList2;
        private System.Windows.Forms.Button btnReadExcel;
        private System.Windows.Forms.Label lbPath;
        private System.Windows.Forms.Label lbInfo;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUuid;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
    }
}
