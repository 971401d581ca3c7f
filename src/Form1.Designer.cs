namespace HomeTaxMaster
{
    partial class Form1
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnLoadExcel = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.lbTotal = new System.Windows.Forms.Label();
            this.lbCurrentCompany = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tbPartner = new System.Windows.Forms.TextBox();
            this.btnOpenFolder = new System.Windows.Forms.Button();
            this.cbOption01 = new System.Windows.Forms.CheckBox();
            this.cbOption02 = new System.Windows.Forms.CheckBox();
            this.cbOption03 = new System.Windows.Forms.CheckBox();
            this.cbOption04 = new System.Windows.Forms.CheckBox();
            this.cbOption05 = new System.Windows.Forms.CheckBox();
            this.cbOption06 = new System.Windows.Forms.CheckBox();
            this.cbOption07 = new System.Windows.Forms.CheckBox();
            this.cbOption08 = new System.Windows.Forms.CheckBox();
            this.cbOption09 = new System.Windows.Forms.CheckBox();
            this.cbOption10 = new System.Windows.Forms.CheckBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.radioButton31 = new System.Windows.Forms.RadioButton();
            this.radioButton32 = new System.Windows.Forms.RadioButton();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.radioButton61 = new System.Windows.Forms.RadioButton();
            this.radioButton62 = new System.Windows.Forms.RadioButton();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.radioButton73 = new System.Windows.Forms.RadioButton();
            this.radioButton74 = new System.Windows.Forms.RadioButton();
            this.panel6 = new System.Windows.Forms.Panel();
            this.radioButton81 = new System.Windows.Forms.RadioButton();
            this.radioButton82 = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.radioButton5 = new System.Windows.Forms.RadioButton();
            this.radioButton6 = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkboxAuto01 = new System.Windows.Forms.CheckBox();
            this.chkboxAuto02 = new System.Windows.Forms.CheckBox();
            this.chkboxAuto03 = new System.Windows.Forms.CheckBox();
            this.chkboxAuto04 = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioButton11 = new System.Windows.Forms.RadioButton();
            this.radioButton12 = new System.Windows.Forms.RadioButton();
            this.radioButton13 = new System.Windows.Forms.RadioButton();
            this.radioButton14 = new System.Windows.Forms.RadioButton();
            this.radioButton15 = new System.Windows.Forms.RadioButton();
            this.radioButton16 = new System.Windows.Forms.RadioButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.chkboxAuto11 = new System.Windows.Forms.CheckBox();
            this.chkboxAuto12 = new System.Windows.Forms.CheckBox();
            this.chkboxAuto13 = new System.Windows.Forms.CheckBox();
            this.chkboxAuto14 = new System.Windows.Forms.CheckBox();
            this.chkbox10_1 = new System.Windows.Forms.CheckBox();
            this.chkAutoRun = new System.Windows.Forms.CheckBox();
            this.chkSkipPrint = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.chkPrintPdf = new System.Windows.Forms.CheckBox();
            this.chkPrinter = new System.Windows.Forms.CheckBox();
            this.btnPrint = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.lbStatus01 = new System.Windows.Forms.Label();
            this.lbStatus02 = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.bwOption01 = new System.ComponentModel.BackgroundWorker();
            this.bwOption02 = new System.ComponentModel.BackgroundWorker();
            this.bwOption03 = new System.ComponentModel.BackgroundWorker();
            this.bwOption04 = new System.ComponentModel.BackgroundWorker();
            this.bwOption05 = new System.ComponentModel.BackgroundWorker();
            this.bwOption06 = new System.ComponentModel.BackgroundWorker();
            this.bwOption07 = new System.ComponentModel.BackgroundWorker();
            this.bwOption08 = new System.ComponentModel.BackgroundWorker();
            this.bwOption09 = new System.ComponentModel.BackgroundWorker();
            this.bwOption10 = new System.ComponentModel.BackgroundWorker();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel6.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // btnLoadExcel
            this.btnLoadExcel.Location = new System.Drawing.Point(12, 12);
            this.btnLoadExcel.Name = "btnLoadExcel";
            this.btnLoadExcel.Size = new System.Drawing.Size(130, 30);
            this.btnLoadExcel.Text = "기장리스트 읽기";
            this.btnLoadExcel.UseVisualStyleBackColor = true;
            this.btnLoadExcel.Click += new System.EventHandler(this.btnLoadExcel_Click);
            // label2
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(150, 21);
            this.label2.Name = "label2";
            this.label2.Text = "엑셀 파일을 읽는 중입니다...";
            this.label2.Visible = false;
            // lbTotal
            this.lbTotal.AutoSize = true;
            this.lbTotal.Location = new System.Drawing.Point(12, 52);
            this.lbTotal.Name = "lbTotal";
            this.lbTotal.Text = "총 거래처 수 : 0";
            // lbCurrentCompany
            this.lbCurrentCompany.AutoSize = true;
            this.lbCurrentCompany.Location = new System.Drawing.Point(200, 52);
            this.lbCurrentCompany.Name = "lbCurrentCompany";
            this.lbCurrentCompany.Text = "-";
            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(630, 19);
            this.label1.Name = "label1";
            this.label1.Text = "담당자";
            // tbPartner
            this.tbPartner.Location = new System.Drawing.Point(690, 15);
            this.tbPartner.Name = "tbPartner";
            this.tbPartner.Size = new System.Drawing.Size(150, 21);
            // btnOpenFolder
            this.btnOpenFolder.Location = new System.Drawing.Point(850, 12);
            this.btnOpenFolder.Name = "btnOpenFolder";
            this.btnOpenFolder.Size = new System.Drawing.Size(90, 27);
            this.btnOpenFolder.Text = "폴더열기";
            this.btnOpenFolder.UseVisualStyleBackColor = true;
            this.btnOpenFolder.Click += new System.EventHandler(this.btnOpenFolder_Click);
            // cbOption01
            this.cbOption01.AutoSize = true;
            this.cbOption01.Location = new System.Drawing.Point(630, 50);
            this.cbOption01.Name = "cbOption01";
            this.cbOption01.Text = "01 사업자 기본사항 조회";
            this.cbOption01.UseVisualStyleBackColor = true;
            // cbOption02
            this.cbOption02.AutoSize = true;
            this.cbOption02.Location = new System.Drawing.Point(630, 75);
            this.cbOption02.Name = "cbOption02";
            this.cbOption02.Text = "02 부가가치세 예정고지(부과) 세액조회";
            this.cbOption02.UseVisualStyleBackColor = true;
            // cbOption03
            this.cbOption03.AutoSize = true;
            this.cbOption03.Location = new System.Drawing.Point(630, 100);
            this.cbOption03.Name = "cbOption03";
            this.cbOption03.Text = "03 부가가치세 신고도움 서비스";
            this.cbOption03.UseVisualStyleBackColor = true;
            // cbOption04
            this.cbOption04.AutoSize = true;
            this.cbOption04.Location = new System.Drawing.Point(630, 125);
            this.cbOption04.Name = "cbOption04";
            this.cbOption04.Text = "04 신용카드/판매(결제)대행매출자료조회";
            this.cbOption04.UseVisualStyleBackColor = true;
            // cbOption05
            this.cbOption05.AutoSize = true;
            this.cbOption05.Location = new System.Drawing.Point(630, 150);
            this.cbOption05.Name = "cbOption05";
            this.cbOption05.Text = "05 현금영수증 매출총액 조회";
            this.cbOption05.UseVisualStyleBackColor = true;
            // cbOption06
            this.cbOption06.AutoSize = true;
            this.cbOption06.Location = new System.Drawing.Point(630, 175);
            this.cbOption06.Name = "cbOption06";
            this.cbOption06.Text = "06 수출실적명세서 조회";
            this.cbOption06.UseVisualStyleBackColor = true;
            // cbOption07
            this.cbOption07.AutoSize = true;
            this.cbOption07.Location = new System.Drawing.Point(630, 200);
            this.cbOption07.Name = "cbOption07";
            this.cbOption07.Text = "07 내국신용장·구매확인서 전자발급명세서 조회";
            this.cbOption07.UseVisualStyleBackColor = true;
            // cbOption08
            this.cbOption08.AutoSize = true;
            this.cbOption08.Location = new System.Drawing.Point(630, 225);
            this.cbOption08.Name = "cbOption08";
            this.cbOption08.Text = "08 부가가치세 신고자료 통합조회 서비스";
            this.cbOption08.UseVisualStyleBackColor = true;
            // cbOption09
            this.cbOption09.AutoSize = true;
            this.cbOption09.Location = new System.Drawing.Point(630, 255);
            this.cbOption09.Name = "cbOption09";
            this.cbOption09.Text = "09 전자(세금)계산서 합계표조회";
            this.cbOption09.UseVisualStyleBackColor = true;
            // cbOption10
            this.cbOption10.AutoSize = true;
            this.cbOption10.Location = new System.Drawing.Point(630, 365);
            this.cbOption10.Name = "cbOption10";
            this.cbOption10.Text = "10 부가세 신고용 합계표조회";
            this.cbOption10.UseVisualStyleBackColor = true;
            // panel4
            this.panel4.Controls.Add(this.radioButton31);
            this.panel4.Controls.Add(this.radioButton32);
            this.panel4.Location = new System.Drawing.Point(950, 96);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(190, 24);
            // radioButton31
            this.radioButton31.Checked = true;
            this.radioButton31.Location = new System.Drawing.Point(3, 2);
            this.radioButton31.Name = "radioButton31";
            this.radioButton31.Size = new System.Drawing.Size(85, 20);
            this.radioButton31.TabStop = true;
            this.radioButton31.Text = "사업소득";
            this.radioButton31.UseVisualStyleBackColor = true;
            // radioButton32
            this.radioButton32.Location = new System.Drawing.Point(95, 2);
            this.radioButton32.Name = "radioButton32";
            this.radioButton32.Size = new System.Drawing.Size(85, 20);
            this.radioButton32.Text = "기타소득";
            this.radioButton32.UseVisualStyleBackColor = true;
            // comboBox1
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.Items.AddRange(new object[] {
            "1분기",
            "2분기",
            "3분기",
            "4분기"});
            this.comboBox1.Location = new System.Drawing.Point(950, 147);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(100, 20);
            // panel5
            this.panel5.Controls.Add(this.radioButton61);
            this.panel5.Controls.Add(this.radioButton62);
            this.panel5.Location = new System.Drawing.Point(950, 171);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(190, 24);
            // radioButton61
            this.radioButton61.Checked = true;
            this.radioButton61.Location = new System.Drawing.Point(3, 2);
            this.radioButton61.Name = "radioButton61";
            this.radioButton61.Size = new System.Drawing.Size(85, 20);
            this.radioButton61.TabStop = true;
            this.radioButton61.Text = "분기";
            this.radioButton61.UseVisualStyleBackColor = true;
            // radioButton62
            this.radioButton62.Location = new System.Drawing.Point(95, 2);
            this.radioButton62.Name = "radioButton62";
            this.radioButton62.Size = new System.Drawing.Size(85, 20);
            this.radioButton62.Text = "반기";
            this.radioButton62.UseVisualStyleBackColor = true;
            // comboBox2
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.Items.AddRange(new object[] {
            "1분기",
            "2분기",
            "3분기",
            "4분기",
            "상반기",
            "하반기"});
            this.comboBox2.Location = new System.Drawing.Point(1150, 172);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(100, 20);
            // comboBox3
            this.comboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox3.Items.AddRange(new object[] {
            "상반기",
            "하반기"});
            this.comboBox3.Location = new System.Drawing.Point(950, 197);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(100, 20);
            // panel7
            this.panel7.Controls.Add(this.radioButton73);
            this.panel7.Controls.Add(this.radioButton74);
            this.panel7.Location = new System.Drawing.Point(1060, 196);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(190, 24);
            // radioButton73
            this.radioButton73.Checked = true;
            this.radioButton73.Location = new System.Drawing.Point(3, 2);
            this.radioButton73.Name = "radioButton73";
            this.radioButton73.Size = new System.Drawing.Size(85, 20);
            this.radioButton73.TabStop = true;
            this.radioButton73.Text = "예정";
            this.radioButton73.UseVisualStyleBackColor = true;
            // radioButton74
            this.radioButton74.Location = new System.Drawing.Point(95, 2);
            this.radioButton74.Name = "radioButton74";
            this.radioButton74.Size = new System.Drawing.Size(85, 20);
            this.radioButton74.Text = "확정";
            this.radioButton74.UseVisualStyleBackColor = true;
            // panel6
            this.panel6.Controls.Add(this.radioButton81);
            this.panel6.Controls.Add(this.radioButton82);
            this.panel6.Location = new System.Drawing.Point(950, 221);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(190, 24);
            // radioButton81
            this.radioButton81.Checked = true;
            this.radioButton81.Location = new System.Drawing.Point(3, 2);
            this.radioButton81.Name = "radioButton81";
            this.radioButton81.Size = new System.Drawing.Size(85, 20);
            this.radioButton81.TabStop = true;
            this.radioButton81.Text = "신고도움";
            this.radioButton81.UseVisualStyleBackColor = true;
            // radioButton82
            this.radioButton82.Location = new System.Drawing.Point(95, 2);
            this.radioButton82.Name = "radioButton82";
            this.radioButton82.Size = new System.Drawing.Size(85, 20);
            this.radioButton82.Text = "비교";
            this.radioButton82.UseVisualStyleBackColor = true;
            // groupBox1
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.Controls.Add(this.radioButton2);
            this.groupBox1.Controls.Add(this.radioButton3);
            this.groupBox1.Controls.Add(this.radioButton4);
            this.groupBox1.Controls.Add(this.radioButton5);
            this.groupBox1.Controls.Add(this.radioButton6);
            this.groupBox1.Location = new System.Drawing.Point(650, 280);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(330, 75);
            this.groupBox1.Text = "기간";
            // radioButton1
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(10, 20);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "1기 예정";
            this.radioButton1.UseVisualStyleBackColor = true;
            // radioButton2
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(115, 20);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Text = "1기 확정";
            this.radioButton2.UseVisualStyleBackColor = true;
            // radioButton3
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new System.Drawing.Point(220, 20);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Text = "1기 (예정+확정)";
            this.radioButton3.UseVisualStyleBackColor = true;
            // radioButton4
            this.radioButton4.AutoSize = true;
            this.radioButton4.Location = new System.Drawing.Point(10, 45);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Text = "2기 예정";
            this.radioButton4.UseVisualStyleBackColor = true;
            // radioButton5
            this.radioButton5.AutoSize = true;
            this.radioButton5.Location = new System.Drawing.Point(115, 45);
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.Text = "2기 확정";
            this.radioButton5.UseVisualStyleBackColor = true;
            // radioButton6
            this.radioButton6.AutoSize = true;
            this.radioButton6.Location = new System.Drawing.Point(220, 45);
            this.radioButton6.Name = "radioButton6";
            this.radioButton6.Text = "2기 (예정+확정)";
            this.radioButton6.UseVisualStyleBackColor = true;
            // panel1
            this.panel1.Controls.Add(this.chkboxAuto01);
            this.panel1.Controls.Add(this.chkboxAuto02);
            this.panel1.Controls.Add(this.chkboxAuto03);
            this.panel1.Controls.Add(this.chkboxAuto04);
            this.panel1.Location = new System.Drawing.Point(990, 285);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(300, 70);
            // chkboxAuto01
            this.chkboxAuto01.AutoSize = true;
            this.chkboxAuto01.Checked = true;
            this.chkboxAuto01.Location = new System.Drawing.Point(3, 3);
            this.chkboxAuto01.Name = "chkboxAuto01";
            this.chkboxAuto01.Text = "전자세금계산서 매출";
            this.chkboxAuto01.UseVisualStyleBackColor = true;
            // chkboxAuto02
            this.chkboxAuto02.AutoSize = true;
            this.chkboxAuto02.Checked = true;
            this.chkboxAuto02.Location = new System.Drawing.Point(153, 3);
            this.chkboxAuto02.Name = "chkboxAuto02";
            this.chkboxAuto02.Text = "전자세금계산서 매입";
            this.chkboxAuto02.UseVisualStyleBackColor = true;
            // chkboxAuto03
            this.chkboxAuto03.AutoSize = true;
            this.chkboxAuto03.Checked = true;
            this.chkboxAuto03.Location = new System.Drawing.Point(3, 25);
            this.chkboxAuto03.Name = "chkboxAuto03";
            this.chkboxAuto03.Text = "전자계산서 매출";
            this.chkboxAuto03.UseVisualStyleBackColor = true;
            // chkboxAuto04
            this.chkboxAuto04.AutoSize = true;
            this.chkboxAuto04.Checked = true;
            this.chkboxAuto04.Location = new System.Drawing.Point(153, 25);
            this.chkboxAuto04.Name = "chkboxAuto04";
            this.chkboxAuto04.Text = "전자계산서 매입";
            this.chkboxAuto04.UseVisualStyleBackColor = true;
            // groupBox2
            this.groupBox2.Controls.Add(this.radioButton11);
            this.groupBox2.Controls.Add(this.radioButton12);
            this.groupBox2.Controls.Add(this.radioButton13);
            this.groupBox2.Controls.Add(this.radioButton14);
            this.groupBox2.Controls.Add(this.radioButton15);
            this.groupBox2.Controls.Add(this.radioButton16);
            this.groupBox2.Location = new System.Drawing.Point(650, 390);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(330, 75);
            this.groupBox2.Text = "기간";
            // radioButton11
            this.radioButton11.AutoSize = true;
            this.radioButton11.Checked = true;
            this.radioButton11.Location = new System.Drawing.Point(10, 20);
            this.radioButton11.Name = "radioButton11";
            this.radioButton11.TabStop = true;
            this.radioButton11.Text = "1기 예정";
            this.radioButton11.UseVisualStyleBackColor = true;
            // radioButton12
            this.radioButton12.AutoSize = true;
            this.radioButton12.Location = new System.Drawing.Point(115, 20);
            this.radioButton12.Name = "radioButton12";
            this.radioButton12.Text = "1기 확정";
            this.radioButton12.UseVisualStyleBackColor = true;
            // radioButton13
            this.radioButton13.AutoSize = true;
            this.radioButton13.Location = new System.Drawing.Point(220, 20);
            this.radioButton13.Name = "radioButton13";
            this.radioButton13.Text = "1기 (예정+확정)";
            this.radioButton13.UseVisualStyleBackColor = true;
            // radioButton14
            this.radioButton14.AutoSize = true;
            this.radioButton14.Location = new System.Drawing.Point(10, 45);
            this.radioButton14.Name = "radioButton14";
            this.radioButton14.Text = "2기 예정";
            this.radioButton14.UseVisualStyleBackColor = true;
            // radioButton15
            this.radioButton15.AutoSize = true;
            this.radioButton15.Location = new System.Drawing.Point(115, 45);
            this.radioButton15.Name = "radioButton15";
            this.radioButton15.Text = "2기 확정";
            this.radioButton15.UseVisualStyleBackColor = true;
            // radioButton16
            this.radioButton16.AutoSize = true;
            this.radioButton16.Location = new System.Drawing.Point(220, 45);
            this.radioButton16.Name = "radioButton16";
            this.radioButton16.Text = "2기 (예정+확정)";
            this.radioButton16.UseVisualStyleBackColor = true;
            // panel3
            this.panel3.Controls.Add(this.chkboxAuto11);
            this.panel3.Controls.Add(this.chkboxAuto12);
            this.panel3.Controls.Add(this.chkboxAuto13);
            this.panel3.Controls.Add(this.chkboxAuto14);
            this.panel3.Controls.Add(this.chkbox10_1);
            this.panel3.Location = new System.Drawing.Point(990, 395);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(300, 70);
            // chkboxAuto11
            this.chkboxAuto11.AutoSize = true;
            this.chkboxAuto11.Checked = true;
            this.chkboxAuto11.Location = new System.Drawing.Point(3, 3);
            this.chkboxAuto11.Name = "chkboxAuto11";
            this.chkboxAuto11.Text = "전자세금계산서 매출";
            this.chkboxAuto11.UseVisualStyleBackColor = true;
            // chkboxAuto12
            this.chkboxAuto12.AutoSize = true;
            this.chkboxAuto12.Checked = true;
            this.chkboxAuto12.Location = new System.Drawing.Point(153, 3);
            this.chkboxAuto12.Name = "chkboxAuto12";
            this.chkboxAuto12.Text = "전자세금계산서 매입";
            this.chkboxAuto12.UseVisualStyleBackColor = true;
            // chkboxAuto13
            this.chkboxAuto13.AutoSize = true;
            this.chkboxAuto13.Checked = true;
            this.chkboxAuto13.Location = new System.Drawing.Point(3, 25);
            this.chkboxAuto13.Name = "chkboxAuto13";
            this.chkboxAuto13.Text = "전자계산서 매출";
            this.chkboxAuto13.UseVisualStyleBackColor = true;
            // chkboxAuto14
            this.chkboxAuto14.AutoSize = true;
            this.chkboxAuto14.Checked = true;
            this.chkboxAuto14.Location = new System.Drawing.Point(153, 25);
            this.chkboxAuto14.Name = "chkboxAuto14";
            this.chkboxAuto14.Text = "전자계산서 매입";
            this.chkboxAuto14.UseVisualStyleBackColor = true;
            // chkbox10_1
            this.chkbox10_1.AutoSize = true;
            this.chkbox10_1.Location = new System.Drawing.Point(3, 47);
            this.chkbox10_1.Name = "chkbox10_1";
            this.chkbox10_1.Text = "거래처등록번호로 정렬";
            this.chkbox10_1.UseVisualStyleBackColor = true;
            // chkAutoRun
            this.chkAutoRun.AutoSize = true;
            this.chkAutoRun.Location = new System.Drawing.Point(630, 480);
            this.chkAutoRun.Name = "chkAutoRun";
            this.chkAutoRun.Text = "자동 실행 (다음 거래처 계속)";
            this.chkAutoRun.UseVisualStyleBackColor = true;
            // chkSkipPrint
            this.chkSkipPrint.AutoSize = true;
            this.chkSkipPrint.Location = new System.Drawing.Point(850, 480);
            this.chkSkipPrint.Name = "chkSkipPrint";
            this.chkSkipPrint.Text = "출력 건너뛰기";
            this.chkSkipPrint.UseVisualStyleBackColor = true;
            // panel2
            this.panel2.Controls.Add(this.chkPrintPdf);
            this.panel2.Controls.Add(this.chkPrinter);
            this.panel2.Location = new System.Drawing.Point(630, 503);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(330, 26);
            // chkPrintPdf
            this.chkPrintPdf.AutoSize = true;
            this.chkPrintPdf.Location = new System.Drawing.Point(0, 4);
            this.chkPrintPdf.Name = "chkPrintPdf";
            this.chkPrintPdf.Text = "PDF 저장";
            this.chkPrintPdf.UseVisualStyleBackColor = true;
            // chkPrinter
            this.chkPrinter.AutoSize = true;
            this.chkPrinter.Checked = true;
            this.chkPrinter.Location = new System.Drawing.Point(110, 4);
            this.chkPrinter.Name = "chkPrinter";
            this.chkPrinter.Text = "프린터 출력";
            this.chkPrinter.UseVisualStyleBackColor = true;
            // btnPrint
            this.btnPrint.Location = new System.Drawing.Point(630, 540);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(200, 45);
            this.btnPrint.Text = "출력";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // button2
            this.button2.Enabled = false;
            this.button2.Location = new System.Drawing.Point(840, 540);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(120, 45);
            this.button2.Text = "중지";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // lbStatus01
            this.lbStatus01.AutoSize = true;
            this.lbStatus01.Location = new System.Drawing.Point(630, 600);
            this.lbStatus01.Name = "lbStatus01";
            this.lbStatus01.Text = "-";
            // lbStatus02
            this.lbStatus02.AutoSize = true;
            this.lbStatus02.Location = new System.Drawing.Point(630, 625);
            this.lbStatus02.Name = "lbStatus02";
            this.lbStatus02.Text = "-";
            // dataGridView1
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Location = new System.Drawing.Point(12, 75);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(600, 620);
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            // backgroundWorker1
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // bwOption01
            this.bwOption01.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwOption01_DoWork);
            this.bwOption01.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwOption01_RunWorkerCompleted);
            // bwOption02
            this.bwOption02.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwOption02_DoWork);
            this.bwOption02.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwOption02_RunWorkerCompleted);
            // bwOption03
            this.bwOption03.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwOption03_DoWork);
            this.bwOption03.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwOption03_RunWorkerCompleted);
            // bwOption04
            this.bwOption04.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwOption04_DoWork);
            this.bwOption04.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwOption04_RunWorkerCompleted);
            // bwOption05
            this.bwOption05.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwOption05_DoWork);
            this.bwOption05.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwOption05_RunWorkerCompleted);
            // bwOption06
            this.bwOption06.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwOption06_DoWork);
            this.bwOption06.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwOption06_RunWorkerCompleted);
            // bwOption07
            this.bwOption07.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwOption07_DoWork);
            this.bwOption07.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwOption07_RunWorkerCompleted);
            // bwOption08
            this.bwOption08.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwOption08_DoWork);
            this.bwOption08.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwOption08_RunWorkerCompleted);
            // bwOption09
            this.bwOption09.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwOption09_DoWork);
            this.bwOption09.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwOption09_RunWorkerCompleted);
            // bwOption10
            this.bwOption10.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwOption10_DoWork);
            this.bwOption10.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwOption10_RunWorkerCompleted);
            // openFileDialog1
            this.openFileDialog1.Filter = "엑셀 파일|*.xlsx;*.xls";
            this.openFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog1_FileOk);
            // Form1
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1300, 710);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.lbStatus02);
            this.Controls.Add(this.lbStatus01);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.chkSkipPrint);
            this.Controls.Add(this.chkAutoRun);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.panel7);
            this.Controls.Add(this.comboBox3);
            this.Controls.Add(this.comboBox2);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.cbOption10);
            this.Controls.Add(this.cbOption09);
            this.Controls.Add(this.cbOption08);
            this.Controls.Add(this.cbOption07);
            this.Controls.Add(this.cbOption06);
            this.Controls.Add(this.cbOption05);
            this.Controls.Add(this.cbOption04);
            this.Controls.Add(this.cbOption03);
            this.Controls.Add(this.cbOption02);
            this.Controls.Add(this.cbOption01);
            this.Controls.Add(this.btnOpenFolder);
            this.Controls.Add(this.tbPartner);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbCurrentCompany);
            this.Controls.Add(this.lbTotal);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnLoadExcel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Form1";
            this.Text = "부가세 합계표 출력";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
