/*
 * Lets the user view and edit settings kept through AppConfiguration: two pairs of login IDs and
 * passwords, a certificate ID and password, an agent business number, a certificate-only login
 * flag and a delay step chosen on a track bar. Form2_Load reads each key into the controls and
 * button1_Click writes them all back, so both must agree on key names and text formats. The
 * printer region fills a combo box with installed printers and shows the default printer's page
 * settings. Choosing an entry makes that printer the Windows default through a Winspool call, then
 * refreshes the display.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SALibrary;

namespace HomeTaxMaster
{
    /// <summary>
    /// Settings window drawn without a border, as set in InitializeComponent.
    /// </summary>
    public class FormSetting : Form
    {
        #region Dll Import

        /// <summary>
        /// Winspool call that makes the named printer the Windows default; ChangeDefaultPrinter
        /// does not read its bool result.
        /// </summary>
        [DllImport("Winspool.drv", EntryPoint = "SetDefaultPrinter")]
        private static extern bool SetDefaultPrinter(String printerName);

        #endregion

        /// <summary>
        /// Designer container, disposed in Dispose only when it is non-null.
        /// </summary>
        private IContainer components = null;
        private TextBox tbPbPW;
        private Label label1;
        private Label label2;
        private TextBox tbID1;
        private TextBox tbPW1;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private TextBox tbPW2;
        private TextBox tbID2;
        private Button button1;
        private Panel panel1;
        private PictureBox pictureBox1;
        private LinkLabel linkLabel1;
        private GroupBox groupBox1;
        private Button btnAuth;
        private TextBox textBox1;
        private Label label8;
        private TextBox textBox2;
        private Label label9;
        private Label label10;
        private Label lblOrientation;
        private Label lblResolution;
        private Label lblPaperSize;
        private Label lblNoOfCopy;
        private Label lblDefaultPrinter;
        private ComboBox PrinterCbo;
        private TextBox tbPbID;
        private Label label11;
        private Label lbDelayInfo2;
        private Label lbDelayInfo;
        private TrackBar trackBar1;
        private CheckBox checkBox1;
        private Button btnUpdateNew;
        private Label label12;
        private TextBox tbAgentCompanyNo;

        public FormSetting()
        {
            InitializeComponent();

        }

        private void Form2_Load(object sender, EventArgs e)
        {
            var userid1 = AppConfiguration.GetAppConfig("userid1");
            var userpw1 = AppConfiguration.GetAppConfig("userpw1");

            var userid2 = AppConfiguration.GetAppConfig("userid2");
            var userpw2 = AppConfiguration.GetAppConfig("userpw2");

            var pbid = AppConfiguration.GetAppConfig("pbid");
            var pbpw = AppConfiguration.GetAppConfig("pbpw");
            var agentcompanyno = AppConfiguration.GetAppConfig("agentcompanyno");


            tbID1.Text = userid1;
            tbPW1.Text = userpw1;

            tbID2.Text = userid2;
            tbPW2.Text = userpw2;

            tbPbID.Text = pbid;
            tbPbPW.Text = pbpw;

            tbAgentCompanyNo.Text = agentcompanyno;

            var delayspeed = AppConfiguration.GetAppConfig("delayspeed");
            var ispublicid = AppConfiguration.GetAppConfig("ispublicid");


            // The flag is saved with bool.ToString(), so only the exact text "True" checks the
            // box; any other stored text leaves it unchecked.
            if (ispublicid.Equals("True"))
            {
                checkBox1.Checked = true;

            } else
            {
                checkBox1.Checked = false;
            }


            // An empty setting falls back to step 10, which the label shows as 1 because the
            // display is the step times 0.1.
            if (delayspeed.Length == 0)
            {
                trackBar1.Value = 10;
                lbDelayInfo2.Text = "1";

            } else
            {
                // The stored text must parse as an integer from 7 to 30, the track bar range.
                // Parse throws on non-numeric text, and a value outside that range throws
                // ArgumentOutOfRangeException.
                trackBar1.Value = Int32.Parse(delayspeed);
                lbDelayInfo2.Text = String.Format("{0}", Int32.Parse(delayspeed) * 0.1);
            }


            // Passing true fills the printer list once; later refreshes pass false so the printers
            // are not added again.
            GetPrintersInstalled(true);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Each text value is trimmed before saving, so leading or trailing spaces in IDs and
            // passwords are dropped.
            AppConfiguration.SetAppConfig("userid1", tbID1.Text.Trim());
            AppConfiguration.SetAppConfig("userpw1", tbPW1.Text.Trim());

            AppConfiguration.SetAppConfig("userid2", tbID2.Text.Trim());
            AppConfiguration.SetAppConfig("userpw2", tbPW2.Text.Trim());

            AppConfiguration.SetAppConfig("pbid", tbPbID.Text.Trim());
            AppConfiguration.SetAppConfig("pbpw", tbPbPW.Text.Trim());
            // Saves the raw step (7 to 30), not the value times 0.1 shown in the label; Form2_Load
            // scales it again.
            AppConfiguration.SetAppConfig("delayspeed", trackBar1.Value.ToString());
            AppConfiguration.SetAppConfig("ispublicid", checkBox1.Checked.ToString());

            AppConfiguration.SetAppConfig("agentcompanyno", tbAgentCompanyNo.Text.Trim());

            // Tells the user the program must restart before the saved values take effect; nothing
            // here reloads them.
            MessageBox.Show("프로그램을 다시 시작하셔야 반영됩니다.");
        }

        private void btnAuth_Click(object sender, EventArgs e)
        {
        }


        private void label10_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://www.microsoft.com/ko-kr/edge#evergreen");
        }
        #region Printer


        /// <summary>
        /// A new PrintDocument refers to the default printer, so its settings describe that
        /// printer. With isFirstTime false, only the labels are refreshed.
        /// </summary>
        private void GetPrintersInstalled(bool isFirstTime)
        
        {
            try
            {
                PrintDocument pd = new PrintDocument();
                string defaultPrinterName = null;
                for (int i = 0; i < PrinterSettings.InstalledPrinters.Count; i++)
                {
                    //populate the printer list
                    if (isFirstTime)
                    {
                        PrinterCbo.Items.Add(PrinterSettings.InstalledPrinters[i]);
                    }

                    if (pd.PrinterSettings.IsDefaultPrinter)
                    {
                        defaultPrinterName = pd.PrinterSettings.PrinterName;
                    }
                }

                // If no default printer name is found, the labels keep the text they already have.
                if (defaultPrinterName != null)
                {
                    PrinterCbo.Text = defaultPrinterName;
                    lblDefaultPrinter.Text = PrinterCbo.Text;
                    lblNoOfCopy.Text = pd.DefaultPageSettings.PrinterSettings.Copies.ToString();
                    lblPaperSize.Text = pd.DefaultPageSettings.PaperSize.PaperName.ToString();
                    lblResolution.Text = pd.DefaultPageSettings.PrinterResolution.ToString();
                    if (pd.DefaultPageSettings.Landscape)
                    {
                        lblOrientation.Text = "LandScape";
                    }
                    else
                    {
                        lblOrientation.Text = "Portrait";
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure while reading printer data is written to the console, and the
                // controls keep their current text.
                Console.WriteLine(e.ToString());
            }
        }

        //change default printer
        private void ChangeDefaultPrinter(string printerName)
        {
            // A null name is ignored. Otherwise the default printer is changed and the labels are
            // refreshed with isFirstTime false, so the combo items are not duplicated.
            if (printerName != null)
            {
                SetDefaultPrinter(printerName);
                GetPrintersInstalled(false);
            }
        }

        private void PrinterCbo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeDefaultPrinter(PrinterCbo.Text);
        }
        #endregion

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("https://www.cytevel.example");
        }

        private void trackBar1_Scroll(object sender, EventArgs e)
        {
            // Keeps the label in step with the bar while it is dragged; for example, a value of 15
            // shows 1.5.
            lbDelayInfo2.Text = String.Format("{0}", trackBar1.Value * 0.1);
        }

        private void btnUpdateNew_Click(object sender, EventArgs e)
        {
            // With a connection, the update page opens in the browser. Without one, the user is
            // asked to check the connection and the form closes.
            var isInternetConnect = SAUtil.IsInternetConnected();
            if (isInternetConnect)
            {
                System.Diagnostics.Process.Start("https://cytevel.example");

            }
            else
            {
                MessageBox.Show("인터넷 연결을 확인해 주세요.");
                Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose, not from the
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates and lays out every control and wires the handlers above. The track bar range of
        /// 7 to 30 set here bounds the delay values Form2_Load can load.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbPbPW = new TextBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.tbID1 = new TextBox();
            this.tbPW1 = new TextBox();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.label7 = new Label();
            this.tbPW2 = new TextBox();
            this.tbID2 = new TextBox();
            this.button1 = new Button();
            this.panel1 = new Panel();
            this.checkBox1 = new CheckBox();
            this.tbPbID = new TextBox();
            this.label11 = new Label();
            this.pictureBox1 = new PictureBox();
            this.linkLabel1 = new LinkLabel();
            this.groupBox1 = new GroupBox();
            this.btnAuth = new Button();
            this.textBox1 = new TextBox();
            this.label8 = new Label();
            this.textBox2 = new TextBox();
            this.label9 = new Label();
            this.label10 = new Label();
            this.lblOrientation = new Label();
            this.lblResolution = new Label();
            this.lblPaperSize = new Label();
            this.lblNoOfCopy = new Label();
            this.lblDefaultPrinter = new Label();
            this.PrinterCbo = new ComboBox();
            this.lbDelayInfo2 = new Label();
            this.lbDelayInfo = new Label();
            this.trackBar1 = new TrackBar();
            this.btnUpdateNew = new Button();
            this.tbAgentCompanyNo = new TextBox();
            this.label12 = new Label();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.trackBar1)).BeginInit();
            this.SuspendLayout();
            // 
            // tbPbPW
            // 
            this.tbPbPW.Location = new Point(82, 194);
            this.tbPbPW.Name = "tbPbPW";
            this.tbPbPW.PasswordChar = '*';
            this.tbPbPW.Size = new Size(132, 21);
            this.tbPbPW.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(16, 179);
            this.label1.Name = "label1";
            this.label1.Size = new Size(117, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "공인인증서 패스워드";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(16, 14);
            this.label2.Name = "label2";
            this.label2.Size = new Size(81, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "아이디 로그인";
            // 
            // tbID1
            // 
            this.tbID1.Location = new Point(82, 35);
            this.tbID1.Name = "tbID1";
            this.tbID1.Size = new Size(132, 21);
            this.tbID1.TabIndex = 1;
            // 
            // tbPW1
            // 
            this.tbPW1.Location = new Point(82, 66);
            this.tbPW1.Name = "tbPW1";
            this.tbPW1.PasswordChar = '*';
            this.tbPW1.Size = new Size(132, 21);
            this.tbPW1.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(23, 38);
            this.label3.Name = "label3";
            this.label3.Size = new Size(41, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "아이디";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(23, 69);
            this.label4.Name = "label4";
            this.label4.Size = new Size(53, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "패스워드";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(16, 235);
            this.label5.Name = "label5";
            this.label5.Size = new Size(157, 12);
            this.label5.TabIndex = 7;
            this.label5.Text = "세무대리인 아이디 패스워드";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(23, 291);
            this.label6.Name = "label6";
            this.label6.Size = new Size(53, 12);
            this.label6.TabIndex = 11;
            this.label6.Text = "패스워드";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(23, 260);
            this.label7.Name = "label7";
            this.label7.Size = new Size(41, 12);
            this.label7.TabIndex = 10;
            this.label7.Text = "아이디";
            // 
            // tbPW2
            // 
            this.tbPW2.Location = new Point(82, 288);
            this.tbPW2.Name = "tbPW2";
            this.tbPW2.PasswordChar = '*';
            this.tbPW2.Size = new Size(132, 21);
            this.tbPW2.TabIndex = 6;
            // 
            // tbID2
            // 
            this.tbID2.Location = new Point(82, 257);
            this.tbID2.Name = "tbID2";
            this.tbID2.Size = new Size(132, 21);
            this.tbID2.TabIndex = 5;
            // 
            // button1
            // 
            this.button1.Location = new Point(18, 404);
            this.button1.Name = "button1";
            this.button1.Size = new Size(196, 42);
            this.button1.TabIndex = 8;
            this.button1.Text = "저장하기";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label12);
            this.panel1.Controls.Add(this.tbAgentCompanyNo);
            this.panel1.Controls.Add(this.checkBox1);
            this.panel1.Controls.Add(this.tbPbID);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.tbPbPW);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.tbID1);
            this.panel1.Controls.Add(this.tbPW2);
            this.panel1.Controls.Add(this.tbPW1);
            this.panel1.Controls.Add(this.tbID2);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Location = new Point(12, 14);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(251, 449);
            this.panel1.TabIndex = 13;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new Point(39, 323);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new Size(148, 16);
            this.checkBox1.TabIndex = 7;
            this.checkBox1.Text = "공인인증서로만 로그인";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // tbPbID
            // 
            this.tbPbID.Location = new Point(82, 128);
            this.tbPbID.Name = "tbPbID";
            this.tbPbID.Size = new Size(132, 21);
            this.tbPbID.TabIndex = 3;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new Point(16, 113);
            this.label11.Name = "label11";
            this.label11.Size = new Size(105, 12);
            this.label11.TabIndex = 13;
            this.label11.Text = "공인인증서 아이디";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new Point(569, 238);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(150, 150);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 69;
            this.pictureBox1.TabStop = false;
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Font = new Font("굴림", 24F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.linkLabel1.Location = new Point(286, 14);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new Size(192, 32);
            this.linkLabel1.TabIndex = 68;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "CYTEVEL.EXAMPLE";
            this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnAuth);
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.textBox2);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Location = new Point(288, 52);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(216, 168);
            this.groupBox1.TabIndex = 67;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "cytevel.example 로그인 정보";
            // 
            // btnAuth
            // 
            this.btnAuth.Location = new Point(6, 110);
            this.btnAuth.Name = "btnAuth";
            this.btnAuth.Size = new Size(188, 42);
            this.btnAuth.TabIndex = 11;
            this.btnAuth.Text = "사용자 인증";
            this.btnAuth.UseVisualStyleBackColor = true;
            this.btnAuth.Click += new EventHandler(this.btnAuth_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new Point(62, 30);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(132, 21);
            this.textBox1.TabIndex = 9;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(3, 33);
            this.label8.Name = "label8";
            this.label8.Size = new Size(41, 12);
            this.label8.TabIndex = 48;
            this.label8.Text = "아이디";
            // 
            // textBox2
            // 
            this.textBox2.Location = new Point(62, 66);
            this.textBox2.Name = "textBox2";
            this.textBox2.PasswordChar = '*';
            this.textBox2.Size = new Size(132, 21);
            this.textBox2.TabIndex = 10;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(3, 69);
            this.label9.Name = "label9";
            this.label9.Size = new Size(53, 12);
            this.label9.TabIndex = 49;
            this.label9.Text = "패스워드";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new Font("굴림", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.label10.ForeColor = Color.Blue;
            this.label10.Location = new Point(19, 483);
            this.label10.Name = "label10";
            this.label10.Size = new Size(745, 24);
            this.label10.TabIndex = 70;
            this.label10.Text = "정상적인 사용을 위해서는 EDGE 최신 버전을 사용하셔야 합니다.";
            this.label10.Click += new EventHandler(this.label10_Click);
            // 
            // lblOrientation
            // 
            this.lblOrientation.AutoSize = true;
            this.lblOrientation.Location = new Point(556, 208);
            this.lblOrientation.Name = "lblOrientation";
            this.lblOrientation.Size = new Size(38, 12);
            this.lblOrientation.TabIndex = 76;
            this.lblOrientation.Text = "label1";
            // 
            // lblResolution
            // 
            this.lblResolution.AutoSize = true;
            this.lblResolution.Location = new Point(556, 177);
            this.lblResolution.Name = "lblResolution";
            this.lblResolution.Size = new Size(38, 12);
            this.lblResolution.TabIndex = 75;
            this.lblResolution.Text = "label1";
            // 
            // lblPaperSize
            // 
            this.lblPaperSize.AutoSize = true;
            this.lblPaperSize.Location = new Point(556, 148);
            this.lblPaperSize.Name = "lblPaperSize";
            this.lblPaperSize.Size = new Size(38, 12);
            this.lblPaperSize.TabIndex = 74;
            this.lblPaperSize.Text = "label1";
            // 
            // lblNoOfCopy
            // 
            this.lblNoOfCopy.AutoSize = true;
            this.lblNoOfCopy.Location = new Point(556, 121);
            this.lblNoOfCopy.Name = "lblNoOfCopy";
            this.lblNoOfCopy.Size = new Size(38, 12);
            this.lblNoOfCopy.TabIndex = 73;
            this.lblNoOfCopy.Text = "label2";
            // 
            // lblDefaultPrinter
            // 
            this.lblDefaultPrinter.AutoSize = true;
            this.lblDefaultPrinter.Location = new Point(556, 89);
            this.lblDefaultPrinter.Name = "lblDefaultPrinter";
            this.lblDefaultPrinter.Size = new Size(92, 12);
            this.lblDefaultPrinter.TabIndex = 72;
            this.lblDefaultPrinter.Text = "lblDefaultPrinter";
            // 
            // PrinterCbo
            // 
            this.PrinterCbo.FormattingEnabled = true;
            this.PrinterCbo.Location = new Point(558, 52);
            this.PrinterCbo.Name = "PrinterCbo";
            this.PrinterCbo.Size = new Size(196, 20);
            this.PrinterCbo.TabIndex = 71;
            this.PrinterCbo.SelectedIndexChanged += new EventHandler(this.PrinterCbo_SelectedIndexChanged);
            // 
            // lbDelayInfo2
            // 
            this.lbDelayInfo2.AutoSize = true;
            this.lbDelayInfo2.Location = new Point(393, 252);
            this.lbDelayInfo2.Name = "lbDelayInfo2";
            this.lbDelayInfo2.Size = new Size(11, 12);
            this.lbDelayInfo2.TabIndex = 79;
            this.lbDelayInfo2.Text = "1";
            // 
            // lbDelayInfo
            // 
            this.lbDelayInfo.AutoSize = true;
            this.lbDelayInfo.Location = new Point(305, 252);
            this.lbDelayInfo.Name = "lbDelayInfo";
            this.lbDelayInfo.Size = new Size(65, 12);
            this.lbDelayInfo.TabIndex = 78;
            this.lbDelayInfo.Text = "딜레이속도";
            // 
            // trackBar1
            // 
            this.trackBar1.Location = new Point(297, 278);
            this.trackBar1.Maximum = 30;
            this.trackBar1.Minimum = 7;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Size = new Size(207, 45);
            this.trackBar1.TabIndex = 12;
            this.trackBar1.TabStop = false;
            this.trackBar1.Value = 7;
            this.trackBar1.Scroll += new EventHandler(this.trackBar1_Scroll);
            // 
            // btnUpdateNew
            // 
            this.btnUpdateNew.Location = new Point(288, 330);
            this.btnUpdateNew.Name = "btnUpdateNew";
            this.btnUpdateNew.Size = new Size(75, 23);
            this.btnUpdateNew.TabIndex = 80;
            this.btnUpdateNew.Text = "새버전";
            this.btnUpdateNew.UseVisualStyleBackColor = true;
            this.btnUpdateNew.Click += new EventHandler(this.btnUpdateNew_Click);
            // 
            // tbAgentCompanyNo
            // 
            this.tbAgentCompanyNo.Location = new Point(23, 377);
            this.tbAgentCompanyNo.Name = "tbAgentCompanyNo";
            this.tbAgentCompanyNo.Size = new Size(191, 21);
            this.tbAgentCompanyNo.TabIndex = 14;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new Point(23, 357);
            this.label12.Name = "label12";
            this.label12.Size = new Size(129, 12);
            this.label12.TabIndex = 15;
            this.label12.Text = "세무대리인 사업자번호";
            // 
            // FormSetting
            // 
            this.AutoScaleDimensions = new SizeF(7F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(785, 526);
            this.Controls.Add(this.btnUpdateNew);
            this.Controls.Add(this.lbDelayInfo2);
            this.Controls.Add(this.lbDelayInfo);
            this.Controls.Add(this.trackBar1);
            this.Controls.Add(this.lblOrientation);
            this.Controls.Add(this.lblResolution);
            this.Controls.Add(this.lblPaperSize);
            this.Controls.Add(this.lblNoOfCopy);
            this.Controls.Add(this.lblDefaultPrinter);
            this.Controls.Add(this.PrinterCbo);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FormSetting";
            this.Text = "Form2";
            this.Load += new EventHandler(this.Form2_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)(this.trackBar1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
