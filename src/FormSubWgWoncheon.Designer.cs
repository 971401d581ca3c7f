namespace HomeTaxMaster
{
    partial class FormSubWgWoncheon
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
            this.tbStart = new System.Windows.Forms.TextBox();
            this.btnJob01 = new System.Windows.Forms.Button();
            this.btnJob02 = new System.Windows.Forms.Button();
            this.btnJob03 = new System.Windows.Forms.Button();
            this.cbOption = new System.Windows.Forms.CheckBox();
            this.cbOption2 = new System.Windows.Forms.CheckBox();
            this.cbOption3 = new System.Windows.Forms.CheckBox();
            this.lbInfo = new System.Windows.Forms.Label();
            this.btnReadWoncheonExcel = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Text = "시작번호";
            this.tbStart.Location = new System.Drawing.Point(80, 14);
            this.tbStart.Name = "tbStart";
            this.tbStart.Size = new System.Drawing.Size(150, 21);
            this.tbStart.Text = "1";
            this.btnJob01.Location = new System.Drawing.Point(12, 76);
            this.btnJob01.Name = "btnJob01";
            this.btnJob01.Size = new System.Drawing.Size(218, 34);
            this.btnJob01.Text = "사업소득자료입력";
            this.btnJob01.Click += new System.EventHandler(this.btnJob_Click);
            this.btnJob02.Location = new System.Drawing.Point(12, 120);
            this.btnJob02.Name = "btnJob02";
            this.btnJob02.Size = new System.Drawing.Size(218, 34);
            this.btnJob02.Text = "원천징수이행상황신고서 마감하기";
            this.btnJob02.Click += new System.EventHandler(this.btnJob_Click);
            this.btnJob03.Location = new System.Drawing.Point(12, 164);
            this.btnJob03.Name = "btnJob03";
            this.btnJob03.Size = new System.Drawing.Size(218, 34);
            this.btnJob03.Text = "지방소득세특별징수납부서 마감하기";
            this.btnJob03.Click += new System.EventHandler(this.btnJob_Click);
            this.cbOption.AutoSize = true;
            this.cbOption.Location = new System.Drawing.Point(14, 212);
            this.cbOption.Name = "cbOption";
            this.cbOption.Text = "마감여부와 상관없이 신고";
            this.cbOption.CheckedChanged += new System.EventHandler(this.cbOption_CheckedChanged);
            this.cbOption2.AutoSize = true;
            this.cbOption2.Location = new System.Drawing.Point(14, 238);
            this.cbOption2.Name = "cbOption2";
            this.cbOption2.Text = "지방소득세 사업장 전체신고";
            this.cbOption2.CheckedChanged += new System.EventHandler(this.cbOption2_CheckedChanged);
            this.cbOption3.AutoSize = true;
            this.cbOption3.Location = new System.Drawing.Point(14, 264);
            this.cbOption3.Name = "cbOption3";
            this.cbOption3.Text = "마감된 납부서 마감해제";
            this.cbOption3.CheckedChanged += new System.EventHandler(this.cbOption3_CheckedChanged);
            this.lbInfo.AutoSize = true;
            this.lbInfo.Location = new System.Drawing.Point(250, 18);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Text = "";
            // 
            // btnReadWoncheonExcel
            // 
            this.btnReadWoncheonExcel.Location = new System.Drawing.Point(548, 138);
            this.btnReadWoncheonExcel.Name = "btnReadWoncheonExcel";
            this.btnReadWoncheonExcel.Size = new System.Drawing.Size(185, 41);
            this.btnReadWoncheonExcel.TabIndex = 22;
            this.btnReadWoncheonExcel.Text = "원천세 리스트 읽기";
            this.btnReadWoncheonExcel.UseVisualStyleBackColor = true;
            this.btnReadWoncheonExcel.Click += new System.EventHandler(this.btnReadWoncheonExcel_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(311, 296);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(620, 228);
            this.dataGridView1.TabIndex = 27;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(950, 660);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbStart);
            this.Controls.Add(this.btnJob01);
            this.Controls.Add(this.btnJob02);
            this.Controls.Add(this.btnJob03);
            this.Controls.Add(this.cbOption);
            this.Controls.Add(this.cbOption2);
            this.Controls.Add(this.cbOption3);
            this.Controls.Add(this.lbInfo);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.btnReadWoncheonExcel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormSubWgWoncheon";
            this.Text = "원천세작업";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbStart;
        private System.Windows.Forms.Button btnJob01;
        private System.Windows.Forms.Button btnJob02;
        private System.Windows.Forms.Button btnJob03;
        private System.Windows.Forms.CheckBox cbOption;
        private System.Windows.Forms.CheckBox cbOption2;
        private System.Windows.Forms.CheckBox cbOption3;
        private System.Windows.Forms.Label lbInfo;
        private System.Windows.Forms.Button btnReadWoncheonExcel;
        private System.Windows.Forms.DataGridView dataGridView1;
    }
}
