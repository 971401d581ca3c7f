/*
 * This is the main window of a Windows Forms tool. On load it reads saved credentials and earlier
 * file choices from AppConfiguration and builds an output folder tree under the user's Documents
 * folder, one folder per month and per partner. It also lets the user pick a file, after which
 * backgroundWorker1 is started against the shared DataTable. Form1_Load has to run before the
 * other handlers, because it fills the credential fields, mTargetPathStep1 and logpath. The flow
 * for picking a file is btnLoadExcel_Click, then the dialog's FileOk handler, which saves the
 * path, clears the grid and table, and starts the worker.
 */
using System;
using System.Data;
using System.Windows.Forms;
using OpenQA.Selenium;
using OpenQA.Selenium.Support.UI;
using System.IO.Ports;
using System.IO;
using OpenQA.Selenium.Edge;
using System.Threading;
using PDFtoImage;
using System.Drawing.Imaging;
using Newtonsoft.Json;
using RestSharp;

namespace HomeTaxMaster
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Root of every folder this form creates, built from the Personal special folder with
        /// "\\CYTEVEL" appended.
        /// </summary>
        string cytevel_appfolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\CYTEVEL";
        String filename = "";
        string folderpath = "";
        int mCompanyNoIndex = 3;
        int mCompanyNameIndex = 2;
        string logpath = "";

        /// <summary>
        /// Set in Form1_Load to the current month's folder under the 합계표 tree, before any partner
        /// subfolder is added.
        /// </summary>
        string mTargetPathStep1;

        string mTargetFilePath01;
        string mTargetFilePath02;

        /// <summary>
        /// Shared between the UI thread and backgroundWorker1. It is cleared in
        /// openFileDialog1_FileOk before each new run, so rows from an earlier file do not carry
        /// over.
        /// </summary>
        DataTable table = new DataTable();

        /// <summary>
        /// A relative file name, so it is resolved against the process's working directory, not an
        /// absolute location.
        /// </summary>
        string eddriver_path = "msedgedriver_108.exe";
        /// <summary>
        /// Not created here: it is assigned from outside through setSerialPort.
        /// </summary>
        private System.IO.Ports.SerialPort serialPort1;
        private EdgeDriver driver;

        private int currentIndex = 0;

        string userid1;
        string userpw1;
        string userid2;
        string userpw2;

        string pbpw;
        /// <summary>
        /// Plain bool flags with no locking. They are form-level state that any handler can read or
        /// set.
        /// </summary>
        bool isSkipPrinting = false;
        bool isStop = false;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button btnLoadExcel;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label lbCurrentCompany;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lbTotal;
        private System.Windows.Forms.CheckBox chkAutoRun;
        private System.Windows.Forms.Button btnOpenFolder;
        private System.Windows.Forms.CheckBox chkSkipPrint;
        private System.Windows.Forms.Label lbStatus01;
        private System.Windows.Forms.CheckBox chkboxAuto01;
        private System.Windows.Forms.CheckBox chkboxAuto02;
        private System.Windows.Forms.CheckBox chkboxAuto03;
        private System.Windows.Forms.CheckBox chkboxAuto04;
        private System.Windows.Forms.CheckBox cbOption02;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.CheckBox cbOption01;
        private System.Windows.Forms.CheckBox cbOption03;
        private System.Windows.Forms.CheckBox cbOption04;
        private System.Windows.Forms.CheckBox cbOption05;
        private System.Windows.Forms.CheckBox cbOption06;
        private System.Windows.Forms.CheckBox cbOption07;
        private System.Windows.Forms.CheckBox cbOption08;
        private System.ComponentModel.BackgroundWorker bwOption01;
        private System.ComponentModel.BackgroundWorker bwOption02;
        private System.ComponentModel.BackgroundWorker bwOption03;
        private System.ComponentModel.BackgroundWorker bwOption04;
        private System.ComponentModel.BackgroundWorker bwOption05;
        private System.ComponentModel.BackgroundWorker bwOption06;
        private System.ComponentModel.BackgroundWorker bwOption07;
        private System.ComponentModel.BackgroundWorker bwOption08;
        private System.ComponentModel.BackgroundWorker bwOption09;
        private System.ComponentModel.BackgroundWorker bwOption10;
        private System.Windows.Forms.CheckBox cbOption10;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox cbOption09;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton radioButton6;
        private System.Windows.Forms.RadioButton radioButton5;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lbStatus02;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbPartner;
        private System.Windows.Forms.CheckBox chkPrintPdf;
        private System.Windows.Forms.CheckBox chkPrinter;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.CheckBox chkboxAuto14;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton radioButton16;
        private System.Windows.Forms.RadioButton radioButton15;
        private System.Windows.Forms.RadioButton radioButton14;
        private System.Windows.Forms.RadioButton radioButton13;
        private System.Windows.Forms.RadioButton radioButton12;
        private System.Windows.Forms.RadioButton radioButton11;
        private System.Windows.Forms.CheckBox chkboxAuto11;
        private System.Windows.Forms.CheckBox chkboxAuto12;
        private System.Windows.Forms.CheckBox chkboxAuto13;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.RadioButton radioButton32;
        private System.Windows.Forms.RadioButton radioButton31;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.RadioButton radioButton62;
        private System.Windows.Forms.RadioButton radioButton61;
        private System.Windows.Forms.ComboBox comboBox3;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.RadioButton radioButton74;
        private System.Windows.Forms.RadioButton radioButton73;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.RadioButton radioButton82;
        private System.Windows.Forms.RadioButton radioButton81;
        private System.Windows.Forms.CheckBox chkbox10_1;

        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the caller's port object as is. The form takes no copy and does not open or close
        /// the port here.
        /// </summary>
        public void setSerialPort(SerialPort serialport)
        {
            serialPort1 = serialport;
        }

        /// <summary>
        /// Load order matters here. Credentials come first, then the folder chain is created one
        /// parent at a time, and logpath is derived last from the partner name.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            string version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

            this.filename = AppConfiguration.GetAppConfig("habfilename");
            this.folderpath = AppConfiguration.GetAppConfig("habfolderpath");

            userid1 = AppConfiguration.GetAppConfig("userid1");
            userpw1 = AppConfiguration.GetAppConfig("userpw1");
            userid2 = AppConfiguration.GetAppConfig("userid2");
            userpw2 = AppConfiguration.GetAppConfig("userpw2");
            pbpw = AppConfiguration.GetAppConfig("pbpw");

            // Only shows a warning when no first user id is stored. Loading continues either way,
            // so the later folder setup still runs.
            if (userid1.Length ==0) { 
                MessageBox.Show("홈택스 아이디 패스워드를 세팅해 주세요.");
            }

            if (!Directory.Exists(cytevel_appfolder))
            {
                Directory.CreateDirectory(cytevel_appfolder);
            }

            string cytevel_appfolder_hap = cytevel_appfolder + "\\합계표";
            if (!Directory.Exists(cytevel_appfolder_hap))
            {
                Directory.CreateDirectory(cytevel_appfolder_hap);
            }

            // Names the subfolder by the current month in yyyy-MM form, so each calendar month
            // gets its own folder. A run in a new month creates a fresh one.
            string mtax_subfolder = cytevel_appfolder_hap + "\\" + DateTime.Today.ToString("yyyy-MM");
            if (!Directory.Exists(mtax_subfolder))
            {
                Directory.CreateDirectory(mtax_subfolder);

            }

            mTargetPathStep1 = mtax_subfolder;

            // An empty stored partner is replaced with 디폴트 in both the textbox and the saved
            // config. The next load therefore finds a non-empty value.
            string cutomerString = AppConfiguration.GetAppConfig("partner");
            if (cutomerString.Length == 0)
            {
                tbPartner.Text = "디폴트";
                AppConfiguration.SetAppConfig("partner", "디폴트");
            }
            else
            {
                tbPartner.Text = cutomerString;
            }

            // Uses the textbox text, not cutomerString, so the defaulted value is used when the
            // config was empty. Example: partner 디폴트 gives ...\CYTEVEL\합계표\yyyy-MM\디폴트.
            string mtax_subfolder_partner = mtax_subfolder + "\\" + tbPartner.Text.ToString();
            if (!Directory.Exists(mtax_subfolder_partner))
            {
                Directory.CreateDirectory(mtax_subfolder_partner);
            }

            // The log folder sits inside the partner folder. It is created each time the form
            // loads if it does not exist.
            logpath = mtax_subfolder_partner + "\\log";
            if (!Directory.Exists(logpath))
                Directory.CreateDirectory(logpath);

            // Fixes each combo box's starting choice by index. The indices must stay within each
            // box's item count, or the assignment throws.
            comboBox1.SelectedIndex = 0;

            comboBox2.SelectedIndex = 2; 

            comboBox3.SelectedIndex = 1;
        }

        /// <summary>
        /// Only opens the dialog. All follow-up work happens in the FileOk handler once the user
        /// confirms a file.
        /// </summary>
        private void btnLoadExcel_Click(object sender, EventArgs e)
        {
            openFileDialog1.ShowDialog();
        }

        private void openFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Ignores a new pick while the worker is still running. RunWorkerAsync would throw on
            // a busy worker, and the table is still in use.
            if (backgroundWorker1.IsBusy) return;

            filename = openFileDialog1.FileName;
            // Gets the directory by stripping the file name's length from the end of the full
            // path. Example: C:\data\list.xlsx minus list.xlsx (9 characters) leaves C:\data\,
            // trailing backslash included.
            int slen = openFileDialog1.SafeFileName.Length;
            string dir = filename.Substring(0, filename.Length - slen);

            // Saves both values so Form1_Load restores them into filename and folderpath on the
            // next start.
            AppConfiguration.SetAppConfig("habfilename", filename);
            AppConfiguration.SetAppConfig("habfolderpath", dir);

            label2.Visible = true;

            // Clear the DataGridView
            table.Clear();
            // Detaches the grid before the worker starts, so the grid is not bound to the table
            // while it is being refilled.
            dataGridView1.DataSource = null;

            // Start the BackgroundWorker
            backgroundWorker1.RunWorkerAsync();
        }
    }

}
