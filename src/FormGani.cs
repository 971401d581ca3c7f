using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OpenQA.Selenium;
using OpenQA.Selenium.Edge;
using OpenQA.Selenium.Interactions;
using OpenQA.Selenium.Support.UI;
using RestSharp;
using SALibrary;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Threading;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using Keys = OpenQA.Selenium.Keys;
using ExpectedConditions = SeleniumExtras.WaitHelpers.ExpectedConditions;

namespace HomeTaxMaster
{
    public partial class FormGani : Form
    {

        /// <summary>
        /// Rows of companies shared by both loaders and the grid. The Excel reader and the server
        /// worker fill it on a background thread, and the grid is bound to it only in their
        /// completion handlers. Every column is typed as string.
        /// </summary>
        System.Data.DataTable table = new System.Data.DataTable();
        /// <summary>
        /// Phase of backgroundWorker2: 0 opens the company, 1 handles the fiscal period, 99 chooses
        /// what follows, 100 produces the statement and 200 builds the e-filing file. Any other
        /// value matches no branch, so the loop only sleeps on each pass.
        /// </summary>
        public int MajorState = 0;
        /// <summary>
        /// Step within the current phase. A step that falls through to the end of its phase block
        /// adds one, so a number with no branch is a pass that only waits. A step that assigns
        /// MinorState and then uses continue lands exactly on that number, while one that assigns
        /// without continue lands on that number plus one.
        /// </summary>
        public int MinorState = 0;

        /// <summary>
        /// File subfolder of the current month folder. Step 0 of phases 100 and 200 sets it, and so
        /// does backgroundWorker4. Phase 200 moves the filing file into it, and backgroundWorker4
        /// searches it by business number.
        /// </summary>
        public String mFileMovePath = "";

        /// <summary>
        /// Code cell of the selected row, read only when a code column was found; phase 0 step 3
        /// sends it as a ks command.
        /// </summary>
        public String mDZCode = "";
        /// <summary>
        /// Business number of the company being worked. A 10-character value is stored dashed as
        /// 3-2-5, so 1234567890 becomes 123-45-67890. That dashed form names the screenshots and
        /// the moved filing file, goes in the server report, and is what backgroundWorker4 looks
        /// for in file names.
        /// </summary>
        public String mCompanyNo = "";

        /// <summary>
        /// Set in step 2 of phases 100 and 200 from whether the tab image was found; step 3 uses it
        /// to choose which menu images to try first. Phase 200 only ever sets it to true, so there
        /// a true value left by an earlier company stays.
        /// </summary>
        private Boolean isMode2 = false;
        /// <summary>
        /// Marks a company whose month has nothing to report. Phase 100 clears it at step 4 and
        /// sets it at step 9 or 13. Step 200 then saves the screenshot with a no_ prefix, and phase
        /// 200 step 0 skips any company whose no_ screenshot exists for the month.
        /// </summary>
        private Boolean isNotExistData = false;

        /// <summary>
        /// Root folder under the user's Documents folder, which SpecialFolder.Personal maps to; the
        /// per-user folder and the month folders are built under it.
        /// </summary>
        private string cytevel_appfolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\CYTEVEL"; 
        /// <summary>
        /// File name of the Edge driver executable, looked up in the current directory when the
        /// login worker creates the driver service; setEdgeDrivePath replaces it.
        /// </summary>
        private String eddriver_path = "msedgedriver_108.exe";
        /// <summary>
        /// Per-user folder named from the userid1 setting, and its data subfolder; both are created
        /// in Form6_Load, and the withholding export writes its JSON files into the data folder.
        /// </summary>
        private String cytevel_appfolder_id;
        private String cytevel_appfolder_id_data;

        /// <summary>
        /// Path chosen in the open dialog, which the Excel reader opens.
        /// </summary>
        private String mExcelFilePath = "";

        /// <summary>
        /// Grid row being worked. Clicking a cell sets it, and each loader resets it to 0. Phases
        /// 0, 1, 100 and 200 add one when a company is finished or skipped, so a stopped run
        /// resumes from the row it had reached. backgroundWorker4 starts from it but does not move
        /// it.
        /// </summary>
        public int mSelectedRowIndex = 0;

        /// <summary>
        /// Loop flag for backgroundWorker2. The buttons clear it to stop. The worker also clears it
        /// itself when a required image is missing or the end of the list is reached. The pass in
        /// progress still finishes before the loop checks it.
        /// </summary>
        private bool isWorkerRunning = false;
        /// <summary>
        /// Zero-based grid columns for the business number and the company name. The Excel reader
        /// overrides them from matching header names, and the server loader sets 3 and 1 to match
        /// its own column order.
        /// </summary>
        private int mCompanyNoIndex = 3;
        private int mCompanyNameIndex = 2;
        /// <summary>
        /// A value of -1 means there is no code column, and phase 0 step 2 then takes the search
        /// route instead of typing a code. The server loader always sets -1, even though its table
        /// has a code column first.
        /// </summary>
        private int mDZCodeIndex = -1;

        /// <summary>
        /// Row count of the last loaded table, shown as the total in the "index / total" counter.
        /// </summary>
        int mTotalCount = 0;

        /// <summary>
        /// The one Edge session shared by the Selenium workers. The login worker quits any earlier
        /// session before creating a new one. The other web workers assume it is already signed in
        /// and switched to the right window.
        /// </summary>
        private EdgeDriver driver;

        /// <summary>
        /// Copies of the sign-in settings, read in Form6_Load. Of these, only userid1 is used in
        /// this file, to name the per-user folder; the login worker reads the settings again on its
        /// own.
        /// </summary>
        private string userid1;
        private string userpw1;
        private string userid2;
        private string userpw2;
        private string pbpw;

        /// <summary>
        /// Port supplied by setSerialPort. Every device command in this form is written here: mm
        /// positions, mcl, ks text and kf-prefixed commands. It must therefore be set and open
        /// before backgroundWorker2, or the paste steps of the web workers, run.
        /// </summary>
        private SerialPort serialPort1;

        /// <summary>
        /// Full path of the filing file found for the current row in backgroundWorker4. It is
        /// emptied before each search, and an empty value skips the row.
        /// </summary>
        private string mHometaxFilePath = "";

        //스마트A_거주자
        private string mPathSmartAPdfFolder = "";

        /// <summary>
        /// Folder for the statements backgroundWorker5 saves from the Hometax list; Form6_Load sets
        /// it from the month folder current at load time.
        /// </summary>
        private string mPathHomeTaxGeojujaFolder = "";


        /// <summary>
        /// Statement PDF name, built in phase 1 step 0 from the first value
        /// WindowHandleHelper.SmartAMainGisu returns. Phase 100 step 154 saves under this name in
        /// mPathSmartAPdfFolder and skips the save when the file already exists.
        /// </summary>
        private string mPdfFileName = "";
        /// <summary>
        /// REST client for the server, created in Form6_Load; used to fetch the company list and to
        /// send the no-data report.
        /// </summary>
        RestClient mClient;

        string url = "https://api.cytevel.example";

        /// <summary>
        /// Set by each button before it starts backgroundWorkerLOGIN: 4 for the upload, 5 for the
        /// statement list, 100 for the withholding export. The login completion handler reads it to
        /// choose the next worker.
        /// </summary>
        private int goMenu;

        /// <summary>
        /// Newest .xls file found in the Downloads folder after the first withholding worker
        /// finishes.
        /// </summary>
        private string woncheon_excel_file = "";


        public FormGani()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets up the REST client, copies the settings, fills the month and password boxes, and
        /// makes sure the folders used later exist. It runs once on the UI thread, before any
        /// button can be pressed.
        /// </summary>
        private void Form6_Load(object sender, EventArgs e)
        {
            label5.Text = "";
            // The office server: the setting apiurl (a server it names may use its own certificate), else url.
            string apiurl = AppConfiguration.GetAppConfig("apiurl");
            if (apiurl.Length > 0)
            {
                mClient = new RestClient(apiurl);
                mClient.RemoteCertificateValidationCallback = (s, certificate, chain, errors) => true;
            }
            else
            {
                mClient = new RestClient(url);
            }
            userid1 = AppConfiguration.GetAppConfig("userid1");
            userpw1 = AppConfiguration.GetAppConfig("userpw1");
            userid2 = AppConfiguration.GetAppConfig("userid2");
            userpw2 = AppConfiguration.GetAppConfig("userpw2");
            pbpw = AppConfiguration.GetAppConfig("pbpw");

            // The folder name comes from the userid1 setting, so each configured user keeps
            // separate data under the root.
            cytevel_appfolder_id = cytevel_appfolder+"\\"+userid1;
            if (!Directory.Exists(cytevel_appfolder_id))
            {
                Directory.CreateDirectory(cytevel_appfolder_id);
            }
            cytevel_appfolder_id_data = cytevel_appfolder_id + "\\data";
            if (!Directory.Exists(cytevel_appfolder_id_data))
            {
                Directory.CreateDirectory(cytevel_appfolder_id_data);
            }

            // The stop button starts disabled. button2 enables it when a run starts, and
            // backgroundWorker2's completion disables it again.
            button3.Enabled = false;


            // The default month is last month, as a plain number without a leading zero. Run in
            // March, the box shows 2; run in January, it shows 12, because AddMonths(-1) moves
            // into December. Phases 100 and 200 type this text, and phase 200 and
            // backgroundWorker4 handle one-digit and two-digit months differently.
            DateTime now = DateTime.Now;
            DateTime aMonthago = now.AddMonths(-1);
            tboxMonth.Text = string.Format("{0}",int.Parse(aMonthago.ToString("MM")));


            // The filing file password comes from the filepass setting, with a fixed default when
            // the setting is empty. button2 writes the box back to the setting each time it is
            // pressed.
            String password = AppConfiguration.GetAppConfig("filepass");
            if (password.Length == 0)
            {
                tbFilePass.Text = "12345678";
            }
            else {
                tbFilePass.Text = password;
            }


                //폴더위치 지정
                    //간이지급_거주자
                    string foldername01 = "간이지급_거주자";
                    // Folder for this kind of statement under the root. The worker phases repeat
                    // the same checks because the month can change while the form stays open.
                    string main_appfolder01 = cytevel_appfolder + "\\" + foldername01;
                    if (!Directory.Exists(main_appfolder01))
                    {
                        Directory.CreateDirectory(main_appfolder01);
                    }

                    //폴더위치 지정
                    string yyyyMM = DateTime.Now.ToString("yyyy-MM");
                    // The month folder is named from today's date in yyyy-MM, not from the month
                    // box, so work done in March for February payments goes under the March
                    // folder. When the folder is new, its img, file, report and program-PDF
                    // subfolders are made here.
                    string main_appfolderM = main_appfolder01 + "\\" + yyyyMM;
                    if (!Directory.Exists(main_appfolderM))
                    {
                        Directory.CreateDirectory(main_appfolderM);

                        Directory.CreateDirectory(main_appfolderM + "\\img");
                        Directory.CreateDirectory(main_appfolderM + "\\file");
                        Directory.CreateDirectory(main_appfolderM + "\\report");

                        Directory.CreateDirectory(main_appfolderM + "\\스마트A_거주자");
                    }
                    //폴더존재여부 체크



                    if (!Directory.Exists(main_appfolderM + "\\img"))
                    {
                        Directory.CreateDirectory(main_appfolderM + "\\img");
                    }
                    if (!Directory.Exists(main_appfolderM + "\\file"))
                    {
                        Directory.CreateDirectory(main_appfolderM + "\\file");
                    }
                    if (!Directory.Exists(main_appfolderM + "\\report"))
                    {
                        Directory.CreateDirectory(main_appfolderM + "\\report");
                    }
                    if (!Directory.Exists(main_appfolderM + "\\스마트A_거주자"))
                    {
                        Directory.CreateDirectory(main_appfolderM + "\\스마트A_거주자");
                    }
                    // The Hometax statement folder is made only by this check and not in the
                    // new-month block above, so it is created on the first load of any month.
                    if (!Directory.Exists(main_appfolderM + "\\홈택스_감이지급명세서(거주자)"))
                    {
                        Directory.CreateDirectory(main_appfolderM + "\\홈택스_감이지급명세서(거주자)");
                    }


                    // Both paths are fixed at load time. A run that crosses into a new month keeps
                    // writing program PDFs into the folder of the month the form was opened in,
                    // while the worker phases switch to the new month's folder.
                    mPathSmartAPdfFolder = main_appfolderM + "\\스마트A_거주자";
                     mPathHomeTaxGeojujaFolder = main_appfolderM + "\\홈택스_감이지급명세서(거주자)";
        }



        /// <summary>
        /// Must be called with the port before a run; the form only stores the port it is given.
        /// </summary>
        public void setSerialPort(SerialPort serialport)
        {
            this.serialPort1 = serialport;
        }
        /// <summary>
        /// Replaces the driver file name used the next time backgroundWorkerLOGIN creates a driver
        /// service.
        /// </summary>
        public void setEdgeDrivePath(String path)
        {
            this.eddriver_path = path;
        }
        /// <summary>
        /// Picks the row that a run or an upload starts from.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {

            // Header clicks report a row index of -1 and are ignored. The counter shows the
            // zero-based index, so the first row reads 0 / total.
            if (dataGridView1.Rows.Count > 0 && e.RowIndex > -1)
            {
                mSelectedRowIndex = e.RowIndex;
                dataGridView1.Rows[mSelectedRowIndex].Selected = true;
                lbTotalCount2.Text = string.Format("{0} / {1}", mSelectedRowIndex, mTotalCount);
                lbCurrentInfo2.Text = string.Format("{0} {1}", dataGridView1.Rows[mSelectedRowIndex].Cells[mCompanyNoIndex].Value, dataGridView1.Rows[mSelectedRowIndex].Cells[mCompanyNameIndex].Value);
            }
        }

        /// <summary>
        /// Only shows the dialog. Loading starts from the FileOk handler, which runs only when a
        /// file is confirmed.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            openFileDialog1.ShowDialog();
        }

        /// <summary>
        /// Resets the table and starts the Excel reader for the chosen file.
        /// </summary>
        private void openFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            mExcelFilePath = openFileDialog1.FileName;
            textBox1.Text = mExcelFilePath;
            label2.Visible = true;
            // Columns are cleared as well as rows because the reader rebuilds them from the new
            // sheet's header. The grid is unbound first, so rows added on the worker thread raise
            // no change events on a bound grid from that thread.
            table.Clear();
            table.Columns.Clear();
            dataGridView1.DataSource = null;
            backgroundWorkerExcelRead.RunWorkerAsync();
        }

        /// <summary>
        /// Reads the first worksheet into table on the worker thread. Row 1 gives the column names
        /// and sets the column indexes; rows from 2 onward are then copied as strings until a
        /// completely empty row is reached.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
#pragma warning disable CS8600
            Excel.Application app = new Excel.Application();
#pragma warning restore CS8600
            Excel.Workbook workbook = app.Workbooks.Open(mExcelFilePath);
            // Sheets is one-based in Excel interop, so index 1 is the first sheet.
            Excel._Worksheet workSheet = workbook.Sheets[1];   //1번째 시트 가져오기

            Excel.Range range = workSheet.UsedRange;
            int rowCount = range.Rows.Count;
            // The count is taken one past the used rows, so the loop reads one row beyond them.
            // That row is empty and ends the loop through the blank-row check.
            rowCount += 1;
            int colCount = range.Columns.Count;

            int loadcount = 1;
            int FirstColumnNumber = 0;
            // Each non-empty header cell becomes a string column. Header text sets the zero-based
            // indexes: 사업자번호 or 사업자등록번호 for the business number; 거래처명, 상호 or 사업자명 for the name;
            // code, 코드 or 더존코드 for the code. A match in column 4 gives index 3.
            for (int j = 1; j <= colCount; j++)
            {
                if (range.Cells[1, j] != null && range.Cells[1, j].Value2 != null)
                {
                    String columnname = range.Cells[1, j].Value2.ToString().Trim();
                    table.Columns.Add(columnname, typeof(string));
                    // Ends as the number of the last non-empty header column. That number is the
                    // width of each row array and the column whose cell completes a row.
                    FirstColumnNumber = j;
                    if (columnname.Equals("사업자번호") || columnname.Equals("사업자등록번호"))
                    {
                        mCompanyNoIndex = j - 1;
                    }
                    else if (columnname.Equals("거래처명") || columnname.Equals("상호") || columnname.Equals("사업자명"))
                    {
                        mCompanyNameIndex = j - 1;
                    }
                    else if (columnname.Equals("code") || columnname.Equals("코드") || columnname.Equals("더존코드"))
                    {
                        mDZCodeIndex = j - 1;
                    }
                }
            }
            // Each row builds an array of that width. A cell is copied once it has a value; empty
            // cells before the last column stay null.
            for (int i = 2; i <= rowCount; i++)
            {
                string[] data = new string[FirstColumnNumber];
                bool isValied = false;
                for (int j = 1; j <= FirstColumnNumber; j++)
                {
                    // The last column is entered even when its cell is empty, provided an earlier
                    // cell of the row had a value, so every row with any value reaches the Add.
                    if ((range.Cells[i, j] != null && range.Cells[i, j].Value2 != null) || (j == FirstColumnNumber && isValied))
                    {
                        isValied = true;
                        if (j == FirstColumnNumber)
                        {
                            data[j - 1] = Convert.ToString(range.Cells[i, j].Value2);

                            // For example, with headers in columns 1 to 4 and a row holding values
                            // only in columns 1 and 3, entries 0 and 2 hold those values, entry 1
                            // stays null, and entry 3 is taken from the last cell before the row
                            // is added.
                            table.Rows.Add(data);
                            loadcount++;

                            // Shows the first three values of the row just added as progress while
                            // label2 is visible.
                            if (this.InvokeRequired)
                            {
                                this.Invoke(new MethodInvoker(delegate () {

                                    label2.Text = string.Join(" ", data.Take(3));
                                }));
                            }
                        }
                        else
                        {
                            data[j - 1] = range.Cells[i, j].Value2.ToString();

                        }
                    }
                }
                // A row with no value in any column ends the import, so rows after the first blank
                // row are never read.
                if (!isValied)
                    break;
            }
            // Collecting and waiting for finalizers before ReleaseComObject drops the remaining
            // runtime wrappers. The release, close and quit order then lets the Excel process exit
            // once the read is done.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Marshal.ReleaseComObject(range);
            Marshal.ReleaseComObject(workSheet);
            workbook.Close();
            Marshal.ReleaseComObject(workbook);
            app.Quit();
            Marshal.ReleaseComObject(app);
        }

        /// <summary>
        /// Binds the filled table, selects row 0 and shows its number and name, so a new load
        /// always restarts from the first row; 25 rows show 0 / 25.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            label2.Visible = false;
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView1.DataSource = table;


            mSelectedRowIndex = 0;
            dataGridView1.Rows[mSelectedRowIndex].Selected = true;

            mTotalCount = table.Rows.Count;
            lbTotalCount2.Text = string.Format("{0} / {1}", mSelectedRowIndex, mTotalCount);
            lbCurrentInfo2.Text = string.Format("{0} {1}", dataGridView1.Rows[mSelectedRowIndex].Cells[mCompanyNoIndex].Value, dataGridView1.Rows[mSelectedRowIndex].Cells[mCompanyNameIndex].Value);
        }

        /// <summary>
        /// Saves the password box to the filepass setting, then starts a run from phase 0 step 0 at
        /// the current row. A second press while a run is active clears the flag, but the button is
        /// disabled during a run.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            AppConfiguration.SetAppConfig("filepass", tbFilePass.Text.ToString().Trim());
            if (!isWorkerRunning)
            {
                isWorkerRunning = true;
                MajorState = 0;
                MinorState = 0;
                backgroundWorker2.RunWorkerAsync();
                button2.Enabled = false;
                button3.Enabled = true;
            }
            else
            {
                isWorkerRunning = false;
            }
        }

        /// <summary>
        /// Normally enabled only during a run, so a press stops it. Clearing the flag ends the loop
        /// after the current pass, and the buttons flip back at once; backgroundWorker2's
        /// completion sets them again. Pressed when no run is active, it starts one without
        /// changing the buttons.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (!isWorkerRunning)
            {
                isWorkerRunning = true;
                MajorState = 0;
                MinorState = 0;
                backgroundWorker2.RunWorkerAsync();
            }
            else
            {
                isWorkerRunning = false;
                button2.Enabled = true;
                button3.Enabled = false;
            }
        }

        /// <summary>
        /// Runs the automation loop. Each pass sleeps, then performs one step of the phase in
        /// MajorState and moves MinorState on. Screen steps capture the screen, look for a template
        /// image in the images folder under the current directory, and send the match as mm x,y
        /// followed by mcl, the pair the code uses for clicks; other steps send ks text or
        /// kf-prefixed commands. Most image steps do nothing when there is no match and simply
        /// advance, so timing rests on the per-pass sleep and the delay setting.
        /// </summary>
        private void backgroundWorker2_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            string delayspeed = AppConfiguration.GetAppConfig("delayspeed");

            // The delayspeed setting scales every wait written as (int)(N * nDelaySpeed * 0.1).
            // With the default of 10, a base of 1000 waits 1000 ms; a setting of 5 gives 500 ms
            // and 20 gives 2000 ms. A non-numeric setting throws here, before the loop starts.
            int nDelaySpeed = 10;
            if (delayspeed.Length>0)
            {
                nDelaySpeed = int.Parse(delayspeed);
            }
            // The flag is checked only between passes, so after it is cleared the current step,
            // and any jump it assigns, still finish.
            while (isWorkerRunning)
            {

                Console.WriteLine("backgroundWorker2 Major : {0}  Minor {1}", MajorState, MinorState);

                // Fixed 1.3 s wait on each pass, added to any step's own waits. It gives the
                // previous step's input time to take effect before the next capture.
                System.Threading.Thread.Sleep(1300);
                // Phase 0 opens the company for the selected row. Steps 0 and 1 look for fixed
                // reference images, and step 2 reads the row. Then either steps 3 and 4 type the
                // code and jump to 17, or steps 6 to 9 search by business number and jump to 13.
                // Step 14 checks the search result, step 17 handles a leftover-menu alert, step 18
                // moves to phase 1, and step 21 skips the company.
                if (MajorState == 0)
                {
                    //로그인 과정
                    if (lbTotalCount2.InvokeRequired)
                    {
                        lbTotalCount2.Invoke(new MethodInvoker(delegate ()
                        {
                            lbTotalCount2.Text = string.Format("{0} / {1}", mSelectedRowIndex, mTotalCount);
                        }));
                    }
                    lbInfo2.Invoke(new MethodInvoker(delegate ()
                    {
                        lbInfo2.Text = string.Format("==> {0} {1}", MajorState, MinorState);

                    }));

                    // Step 0: if all_screen_check is on screen, nothing is sent. Otherwise, after
                    // a short wait, all_screen_check_01 is looked up and clicked 10 px to the
                    // right of its match. Either way, the next pass runs step 1.
                    if (MinorState == 0)
                    {
                        if (InvokeRequired)
                        {
                            this.Invoke(new MethodInvoker(delegate ()
                            {
                                lbInfo.Text = "로그인하기";
                                lbTotalCount2.Text = string.Format("{0} / {1}", mSelectedRowIndex, mTotalCount);

                            }));
                        }
                        Bitmap screenMap = ImageUtil.ScreenCaptureToBmp();
                        String checkpath = System.IO.Directory.GetCurrentDirectory() + "\\images\\all_screen_check.png";
                        Tuple<int, int> positionToClick = ImageUtil.FindPositionFromBitmap(screenMap, checkpath);
                        if (positionToClick.Item1 > 0 && positionToClick.Item2 > 0)
                        { 
                        }
                        else
                        {
                            // The second lookup uses the capture taken before the wait, not a new
                            // one.
                            System.Threading.Thread.Sleep(1300);
                            String checkpath2 = System.IO.Directory.GetCurrentDirectory() + "\\images\\all_screen_check_01.png";
                            Tuple<int, int> positionToClick2 = ImageUtil.FindPositionFromBitmap(screenMap, checkpath2);
                            if( positionToClick2.Item1 > 0 && positionToClick2.Item2 > 0)
                            {
                                String command = String.Format("mm{0},{1}", positionToClick2.Item1+10, positionToClick2.Item2);
                                serialPort1.Write(command);
                                serialPort1.Write("mcl");
                            }
                        }
                    }
                    else if (MinorState == 1)
                    {
                        if (InvokeRequired)
                        {
                            this.Invoke(new MethodInvoker(delegate ()
                            {
                                lbInfo.Text = "로그인하기";
                                lbTotalCount2.Text = string.Format("{0} / {1}", mSelectedRowIndex, mTotalCount);
                            }));
                        }
                        // Step 1: the top-left reference image must be found, and the point 50 px
                        // to the right of it is clicked. Without it the states are reset and the
                        // run stops with a message about full-screen mode.
                        Bitmap screenMap = ImageUtil.ScreenCaptureToBmp();
                        String checkpath = System.IO.Directory.GetCurrentDirectory() + "\\images\\top_left_postion_find.png";
                        Tuple<int, int> positionToClick = ImageUtil.FindPositionFromBitmap(screenMap, checkpath);
                        if (positionToClick.Item1 > 0 && positionToClick.Item2 > 0)
                        {
                            String command = String.Format("mm{0},{1}", positionToClick.Item1+50, positionToClick.Item2);
                            serialPort1.Write(command);
                            serialPort1.Write("mcl");
                        }else
                        {
                            MajorState = 0;
                            MinorState = 0;
                            MessageBox.Show("전체 화면 모드로 smartA가 동작하나요?");
                            isWorkerRunning = false;
                            return;
                        }
                    }
                    else if (MinorState == 2)
                    {
                        // Step 2: the grid keeps its default new-row line after the data, so a
                        // selection on the last row means the list is done, and the run stops with
                        // a message. The selection is read straight from the grid on this worker
                        // thread.
                        if (dataGridView1.SelectedRows[0].Index == dataGridView1.Rows.Count - 1)
                        {
                            MessageBox.Show("1111");
                            isWorkerRunning = false;
                            return;
                        }
                        // The business number comes from the selected row, which the end of each
                        // company moves along with mSelectedRowIndex.
                        this.mCompanyNo = this.dataGridView1.SelectedRows[0].Cells[this.mCompanyNoIndex].Value.ToString();
                        if (this.mCompanyNo.Length == 10)
                        {
                            this.mCompanyNo = this.mCompanyNo.Substring(0, 3) + "-" + this.mCompanyNo.Substring(3, 2) + "-" + this.mCompanyNo.Substring(5, 5);
                        }
                        // With a code column, the next passes are steps 3 and 4, which type the
                        // code. Without one, MinorState becomes 5 and the increment below lands on
                        // 6, the search route, so step 5 itself never runs.
                        if(mDZCodeIndex >=0)
                        {
                            mDZCode = dataGridView1.SelectedRows[0].Cells[mDZCodeIndex].Value.ToString();
                        }
                        else
                        {
                            MinorState = 5;
                        }                      
                    }
                    else if (MinorState == 3)
                    {
                        //거래처 코드 입력
                        String SendString = string.Format("ks{0}\n", mDZCode);
                        // Step 3 sends the code as a ks command with a trailing newline.
                        serialPort1.Write(SendString);

                    }
                    else if (MinorState == 4)
                    {
                        // Step 4 sends kfenter; 16 plus the increment gives 17, which bypasses the
                        // search route.
                        serialPort1.Write("kfenter\n");
                        MinorState = 16;
                    }
                    else if (MinorState == 6)
                    {
                        //거래처 검색 클릭
                        Bitmap screenMap = ImageUtil.ScreenCaptureToBmp();
                        // Step 6: btn_search2 must be found; without it the run stops with a
                        // message.
                        String checkpath = System.IO.Directory.GetCurrentDirectory() + "\\images\\btn_search2.png";
                        Tuple<int, int> positionToClick = ImageUtil.FindPositionFromBitmap(screenMap, checkpath);
                        if (positionToClick.Item1 > 0 && positionToClick.Item2 > 0)
                        {
                            String command = String.Format("mm{0},{1}", positionToClick.Item1, positionToClick.Item2);
                            serialPort1.Write(command);
                            serialPort1.Write("mcl");
                        }
                        else
                        {
                            MessageBox.Show("2222");
                            isWorkerRunning = false;
                            return;
                        }   
                    }
                    else if (MinorState == 7)
                    {
                        // Step 7 clicks 25 px to the right of the popup image, waits, then takes a
                        // new capture to find the business-number field in the opened popup and
                        // clicks it. If the popup image is missing, nothing is sent and step 8
                        // runs anyway.
                        Bitmap screenMap = ImageUtil.ScreenCaptureToBmp();
                        String checkpath = System.IO.Directory.GetCurrentDirectory() + "\\images\\company_popup_select.png";
                        Tuple<int, int> positionToClick = ImageUtil.FindPositionFromBitmap(screenMap, checkpath);

                        if (positionToClick.Item1 > 0 && positionToClick.Item2 > 0)
                        {
                            //거래처 열림
                            String command = String.Format("mm{0},{1}", positionToClick.Item1+25, positionToClick.Item2);
                            serialPort1.Write(command);
                            serialPort1.Write("mcl");
                            // Both waits around the second capture are scaled by the delay
                            // setting, so at the default the popup gets about one second before it
                            // is captured.
                            System.Threading.Thread.Sleep((int)(1000*nDelaySpeed*0.1));
                            Bitmap screenMap2 = ImageUtil.ScreenCaptureToBmp();
                            System.Threading.Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));

                            checkpath = System.IO.Directory.GetCurrentDirectory() + "\\images\\company_popup_select_companyno.png";
                            positionToClick = ImageUtil.FindPositionFromBitmap(screenMap2, checkpath);

                            if (positionToClick.Item1 > 0 && positionToClick.Item2 > 0)
                            {
                                command = String.Format("mm{0},{1}", positionToClick.Item1, positionToClick.Item2);
                                serialPort1.Write(command);
                                serialPort1.Write("mcl");
                            }
                        }
                    }
                    else if (MinorState == 8)
                    {
                        // Step 8 uses FindPositionFromBitmap3 with 0.9 as its third argument,
                        // where the earlier steps use FindPositionFromBitmap.
                        Bitmap screenMap = ImageUtil.ScreenCaptureToBmp();
                        String checkpath = System.IO.Directory.GetCurrentDirectory() + "\\images\\company_popup_select_two.png";
                        Tuple<int, int> positionToClick = ImageUtil.FindPositionFromBitmap3(screenMap, checkpath, 0.9);

                        if (positionToClick.Item1 > 0 && positionToClick.Item2 > 0)
                        {
                            //거래처 선택
                            String command = String.Format("mm{0},{1}", positionToClick.Item1+20, positionToClick.Item2);
                            // Clicks 20 px to the right of the match with two mcl writes, then
                            // sends the business number as text. Nothing is sent if the image is
                            // absent.
                            serialPort1.Write(command);
                            serialPort1.Write("mcl");
                            serialPort1.Write("mcl");
                            //거래처 번호 전송 
                            serialPort1.Write(String.Format("ks{0}\n", mCompanyNo));
                        }
                        
                    }
                    else if (MinorState == 9)
                    {
                        //프로그램 실행
                        serialPort1.Write("kfenter\n");
                        // Step 9 sends kfenter; 12 plus the increment gives 13, so steps 10 to 12
                        // are passed over on this route.
                        MinorState = 12;
                    }
                    else if (MinorState == 10)
                    {
                        Bitmap screenMap = ScreenCaptureToBmp();
                        String checkpath = System.IO.Directory.GetCurrentDirectory() + "\\images\\pop_companycode_rect.png";
                        //컬러 이미지 찾기
                        Tuple<int, int, int, int> retv = ImageUtil.FindPositionFromBitmap2(screenMap, checkpath);

                        int i = 1;
                        int tt = retv.Item2 + (i * retv.Item4) - 1;
                        int x = retv.Item1 + retv.Item3 / 2;
                        int y = tt + retv.Item4 / 2;
                        String command = String.Format("mm{0},{1}", x, y);

                        serialPort1.Write(command);
                        serialPort1.Write("mcl");
                    }
                    else if (MinorState == 11)
                    {
                        serialPort1.Write("mcl");
                    }
                    else if (MinorState == 12)
                    {
                        serialPort1.Write("kfctrlc\n");
                    }
                    else if (MinorState == 13)
                    {
                        // Step 13 runs on the UI thread because the Clipboard class needs an STA
                        // thread and BackgroundWorker threads are not STA. The text it reads is
                        // only written to the console.
                        this.Invoke(new MethodInvoker(delegate ()
                        {
                            if (Clipboard.ContainsText(TextDataFormat.Text))
                            {
                                string clipboardText = Clipboard.GetText(TextDataFormat.Text);
                                Console.WriteLine("clipboardText {0}", clipboardText);
                            }
                        }));
                    }
                    else if (MinorState == 14)
                    {
                        // Step 14 checks for the popup_valid_check_01 image to decide whether the
                        // search found the company.
                        Bitmap screenMap = ImageUtil.ScreenCaptureToBmp();
                        String checkpath = System.IO.Directory.GetCurrentDirectory() + "\\images\\popup_valid_check_01.png";
                        Tuple<int, int> positionToClick = ImageUtil.FindPositionFromBitmap3(screenMap, checkpath, 0.9);

                        if (positionToClick.Item1 > 0 && positionToClick.Item2 > 0)
                        {
                            //거래처 선택
                            System.Threading.Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));
                            // When the image is found, kfenter is sent here and again at step 15,
                            // and steps 16 to 18 then lead into phase 1.
                            serialPort1.Write("kfenter\n");
                        }
                        else
                        {
                            // When it is not found, kfesc is sent; 20 plus the increment gives 21,
                            // which skips to the next row.
                            serialPort1.Write("kfesc\n");
                            MinorState = 20;
                        }
                    }
                    else if (MinorState == 15)
                    {
                        serialPort1.Write("kfenter\n");
                    }
                    else if (MinorState == 16)
                    {
                    }
                    else if (MinorState == 17)
                    {
                        // Step 17 clicks alert_previous_menu_open_text when it is on screen;
                        // otherwise nothing is sent.
                        if (lbInfo.InvokeRequired)
                        {
                            lbInfo.Invoke(new MethodInvoker(delegate ()
                            {
                                lbInfo.Text = string.Format("{0} {1}", MinorState, "기존메뉴 열림 확인");
                            }));
                        }
                        Bitmap screenMap = ImageUtil.ScreenCaptureToBmp();
                        String checkpath = System.IO.Directory.GetCurrentDirectory() + "\\images\\alert_previous_menu_open_text.png";
                        Tuple<int, int> positionToClick = ImageUtil.FindPositionFromBitmap(screenMap, checkpath);

                        if (positionToClick.Item1 > 0 && positionToClick.Item2 > 0)
                        {
                            //닫기 확인창을 누른다.
                            String command = String.Format("mm{0},{1}", positionToClick.Item1, positionToClick.Item2);
                            serialPort1.Write(command);
                            serialPort1.Write("mcl");
                        }
                    }
                    else if (MinorState == 18)
                    {
                        // Step 18 hands over to phase 1 at step 0; continue skips the increment,
                        // so the assigned numbers stand.
                        MajorState = 1;
                        MinorState = 0;
                        continue;
                    }
                    else if (MinorState == 21)
                    {
                        // Step 21 selects the next row and restarts phase 0 for it. The index, the
                        // selection and the label all change inside the delegate run on the UI
                        // thread.
                        if(this.InvokeRequired)
                        {
                            this.Invoke(new MethodInvoker(delegate ()
                            {
                                mSelectedRowIndex += 1;
                                dataGridView1.Rows[mSelectedRowIndex].Selected = true;
                                dataGridView1.FirstDisplayedScrollingRowIndex = dataGridView1.SelectedRows[0].Index;
                                lbCurrentInfo2.Text = string.Format("{0} {1}", dataGridView1.Rows[mSelectedRowIndex].Cells[mCompanyNoIndex].Value, dataGridView1.Rows[mSelectedRowIndex].Cells[mCompanyNameIndex].Value);

                            }));
                        }
                        MajorState = 0;
                        MinorState = 0;
                        continue;
                    }

                    MinorState += 1;
                }
                else if (MajorState == 1)
                { //2번 기수 변경

                    // Phase 1 handles the fiscal period the desktop program shows, read through
                    // WindowHandleHelper.SmartAMainGisu, and always ends in phase 99 or a skip.
                    // Each pass of this phase waits an extra 500 ms.
                    System.Threading.Thread.Sleep(500);
                    if (MinorState == 0)
                    {
                        Console.WriteLine("기수변경 루틴!!!!");
                        // From the returned array, [0] feeds the click position and the PDF name,
                        // [1] holds the period number before its first space, and [2] is the year
                        // label; steps 2 and 11 read [1] again.
                        String[] retsvalue = WindowHandleHelper.SmartAMainGisu();
                        int len = retsvalue[0].Length;
                        // The x position grows with the length of [0]: 10 characters give 200 + 90
                        // = 290, clicked at y 12.
                        int inheight = 200 + (len * 9);

                        // Spaces become underscores, so "A B C" gives A_B_C.pdf.
                        mPdfFileName = retsvalue[0].Replace(" ", "_") + ".pdf";

                        String year = retsvalue[2];
                        // The period number is the first space-separated token with 기 removed, so
                        // a label starting "5기 " gives 5.
                        String ki = retsvalue[1].ToString().Split(new char[] { ' ' })[0].Replace("기", ""); //텍스트 숫자로 변경
                        // The year label must equal last year's value in the form "(year년도)",
                        // using the clock's year minus one. If it matches and chkGisu is checked,
                        // the label position is clicked and MinorState jumps to 10 without the
                        // increment, so steps 10 to 15 run. If it matches and chkGisu is
                        // unchecked, the company is skipped.
                        if (year.Equals(String.Format("({0}년도)", DateTime.Now.Year - 1)))
                        {
                            if (chkGisu.Checked)
                            {
                                String command = String.Format("mm{0},12", inheight);
                                serialPort1.Write(command);
                                serialPort1.Write("mcl");
                                MinorState = 10;
                                continue;
                            }
                            else
                            {
                                if (this.InvokeRequired)
                                {
                                    this.Invoke(new MethodInvoker(delegate ()
                                    {
                                        mSelectedRowIndex += 1;
                                        dataGridView1.Rows[mSelectedRowIndex].Selected = true;
                                        dataGridView1.FirstDisplayedScrollingRowIndex = dataGridView1.SelectedRows[0].Index;
                                        lbCurrentInfo2.Text = string.Format("{0} {1}", dataGridView1.Rows[mSelectedRowIndex].Cells[mCompanyNoIndex].Value, dataGridView1.Rows[mSelectedRowIndex].Cells[mCompanyNameIndex].Value);
                                    }));
                                }
                                MajorState = 0;
                                MinorState = 0;
                                continue;

                            }
                        }
                        else
                        {
                            // When the label is not last year's: with chkGisu unchecked the
                            // company is skipped; with it checked, control falls through to the
                            // increment, so steps 1 to 6 run the same input sequence without the
                            // first label click.
                            if (!chkGisu.Checked)
                            {

                                if (this.InvokeRequired)
                                {
                                    this.Invoke(new MethodInvoker(delegate ()
                                    {
                                        mSelectedRowIndex += 1;
                                        dataGridView1.Rows[mSelectedRowIndex].Selected = true;
                                        dataGridView1.FirstDisplayedScrollingRowIndex = dataGridView1.SelectedRows[0].Index;
                                        lbCurrentInfo2.Text = string.Format("{0} {1}", dataGridView1.Rows[mSelectedRowIndex].Cells[mCompanyNoIndex].Value, dataGridView1.Rows[mSelectedRowIndex].Cells[mCompanyNameIndex].Value);
                                    }));
                                }
                                MajorState = 0;
                                MinorState = 0;
                                continue;
                            }
                        }
                    }
                    else if (MinorState == 1)
                    {
                        // The format has no placeholder, so the argument is ignored and the
                        // command is always mm990,450.
                        String command = String.Format("mm990,450", 700);
                        serialPort1.Write(command);
                        serialPort1.Write("mcl");
                    }
                    else if (MinorState == 2)
                    {
                        String[] retsvalue = WindowHandleHelper.SmartAMainGisu();
                        String year = retsvalue[2];
                        String ki = retsvalue[1].ToString().Split(new char[] { ' ' })[0].Replace("기", ""); //텍스트 숫자로 변경
                        // Sends the next period number, so 5 sends 6.
                        int ki2 = int.Parse(ki) + 1;
                        String command = String.Format("ks{0}\n", ki2);
                        serialPort1.Write(command);  //쓴 순서대로 서버에서 데이터 처리함.
                    }
                    else if (MinorState == 3)
                    {
                        // Again the format has no placeholder, so only kfenter is sent.
                        String command = String.Format("kfenter\n", 700);
                        serialPort1.Write(command);
                    }
                    else if (MinorState == 4)
                    {
                        // Step 4 sends the current year as text; step 5 only waits.
                        int year = DateTime.Now.Year;
                        String command = String.Format("ks{0}\n", year);
                        serialPort1.Write(command);  //쓴 순서대로 서버에서 데이터 처리함.
                    } else if(MinorState == 5)
                    { 
                    }
                    else if (MinorState == 6)
                    {
                        // Step 6 sends kftab and sets 20 with continue, so the next pass runs step
                        // 20, which moves to phase 99.
                        serialPort1.Write(String.Format("kftab\n"));
                        MinorState = 20;
                        continue;
                    }
                    else if (MinorState == 10)
                    {
                        // Steps 10 to 15 repeat the sequence of steps 1 to 6, after the label
                        // click made in step 0.
                        String command = String.Format("mm{0},{1}", 990, 450);
                        serialPort1.Write(command);
                        serialPort1.Write("mcl");
                    }
                    else if (MinorState == 11)
                    {
                        String[] retsvalue = WindowHandleHelper.SmartAMainGisu();
                        String year = retsvalue[2];
                        String ki = retsvalue[1].ToString().Split(new char[] { ' ' })[0].Replace("기", ""); //텍스트 숫자로 변경
                        int ki2 = int.Parse(ki) + 1;
                        String command = String.Format("ks{0}\n", ki2);
                        serialPort1.Write(command);  //쓴 순서대로 서버에서 데이터 처리함.
                    }
                    else if (MinorState == 12)
                    {
                        String commad = String.Format("kfenter\n");
                        serialPort1.Write(commad);
                    }
                    else if (MinorState == 13)
                    {
                        int year = DateTime.Now.Year;
                        String command = String.Format("ks{0}\n", year);
                        serialPort1.Write(command);  //쓴 순서대로 서버에서 데이터 처리함.
                    }
                    else if (MinorState == 14)
                    {
                    }
                    else if (MinorState == 15)
                    {
                        String commad = String.Format("kftab\n");
                        serialPort1.Write(commad);
                        MinorState = 20;
                        continue;
                    }
                    else if (MinorState == 20)
                    {
                        // There is no increment here, so phase 99 runs on the next pass.
                        MajorState = 99;
                        MinorState = 0;
                        continue;
                    }
                    MinorState += 1;

                }
                else if (MajorState == 99)
                {

                    // Phase 99 picks the statement phase when checkBox1 is checked, or else the
                    // filing phase when checkBox2 is checked. With neither checked nothing
                    // changes, and every later pass comes back here until the run is stopped.
                    if (checkBox1.Checked)
                    {
                        MajorState = 100;
                        MinorState = 0;
                    }
                    else if (checkBox2.Checked)
                    {
                        MajorState = 200;
                        MinorState = 0;
                    }

                }
                else if (MajorState == 100)//거주자 사업소득간이지급명세서
                {

                    // Phase 100 makes the statement. lbInfo alternates between the phase title and
                    // blank on every pass, so the label blinks while this phase runs.
                    if (lbInfo.InvokeRequired)
                    {
                        lbInfo.Invoke(new MethodInvoker(delegate ()
                        {
                            if (lbInfo.Text.ToString().Equals(""))
                            {
                                lbInfo.Text = "거주자 사업소득간이지급명세서";
                            }
                            else
                            {
                                lbInfo.Text = "";
                            }
                        }));
                    }

                    // Step 0 makes sure the month folders exist and points mFileMovePath at their
                    // file subfolder.
                    if (MinorState == 0)
                    {
                        //폴더위치 지정
                        string foldername = "간이지급_거주자";
                        string main_appfolder = cytevel_appfolder + "\\" + foldername;
                        if (!Directory.Exists(main_appfolder))
                        {
                            Directory.CreateDirectory(main_appfolder);
                        }

                        //폴더위치 지정
                        string yyyyMM = DateTime.Now.ToString("yyyy-MM");
                        string main_appfolderM = main_appfolder + "\\" + yyyyMM;
                        if (!Directory.Exists(main_appfolderM))
                        {
                            Directory.CreateDirectory(main_appfolderM);

                            Directory.CreateDirectory(main_appfolderM + "\\img");
                            Directory.CreateDirectory(main_appfolderM + "\\file");
                            Directory.CreateDirectory(main_appfolderM + "\\report");
                        }
                        //폴더존재여부 체크
                        if (!Directory.Exists(main_appfolderM + "\\img"))
                        {
                            Directory.CreateDirectory(main_appfolderM + "\\img");
                        }
                        if (!Directory.Exists(main_appfolderM + "\\file"))
                        {
                            Directory.CreateDirectory(main_appfolderM + "\\file");
                        }
                        if (!Directory.Exists(main_appfolderM + "\\report"))
                        {
                            Directory.CreateDirectory(main_appfolderM + "\\report");
                        }
                        mFileMovePath = main_appfolderM + "\\file";

                    }
                    else if (MinorState == 1)
                    {
                        this.lbInfo2.Invoke(new MethodInvoker(delegate ()
                        {
                            lbInfo2.Text = string.Format("{0} {1}", MinorState, "왼쪽 메뉴 선택");
                        }));
                        
                            

                        // Step 1 clicks the left menu image, trying main_left_02 first and
                        // main_left_02_2 second within one capture; if neither is found, nothing
                        // is sent.
                        Bitmap screenMap = ImageUtil.ScreenCaptureToBmp();
                        String checkpath = System.IO.Directory.GetCurrentDirectory() + "\\images\\main_left_02.png";
                        String checkpath2 = System.IO.Directory.GetCurrentDirectory() + "\\images\\main_left_02_2.png";
                        Tuple<int, int> result = ImageUtil.FindPositionFromBitmap3(screenMap, checkpath, 0.9);
                        Tuple<int, int> result2 = ImageUtil.FindPositionFromBitmap3(screenMap, checkpath2, 0.9);
                        Console.WriteLine("왼쪽 메뉴 선택--> {0} {1}", result.Item1, result.Item2);
                        if (result.Item1 > 0 && result.Item2 > 0) //스크롤이 끝에 도달하면 배경색이 회색으로 변함 그래서 2가 필요하다.
                        {
                            String command = String.Format("mm{0},{1}", result.Item1, result.Item2);
                            serialPort1.Write(command);
                            serialPort1.Write("mcl");
                        }
                        else if (result2.Item1 > 0 && result2.Item2 > 0)
                        {
                            String command = String.Format("mm{0},{1}", result2.Item1, result2.Item2);
                            serialPort1.Write(command);
                            serialPort1.Write("mcl");
                        }
                    }
                    else if (MinorState == 2)
                    {
                        // Step 2: finding the tab_sub image means the menu is in the layout the
                        // block comment describes; the image is clicked and isMode2 is set.
                        // Otherwise, after a wait, tab_인사관리_n is looked up in the same earlier
                        // capture and clicked.
                        Bitmap screenMap = ImageUtil.ScreenCaptureToBmp();
                        /*1. 인사급여가 IPLUSE가 아닌경우
                          2. tab_sub_퇴직사업기타 표시 IPLUSE가 아닌경우임
                          3. 원래상태가 tab_인사관리_s.png
                         */
                        String checkpath = System.IO.Directory.GetCurrentDirectory() + "\\images\\tab_sub_퇴직사업기타.PNG";
                        Tuple<int, int> positionToClick = ImageUtil.FindPositionFromBitmap3(screenMap, checkpath, 0.9);

                        if (positionToClick.Item1 > 0 && positionToClick.Item2 > 0)
                        {
                            this.lbInfo2.Invoke(new MethodInvoker(delegate ()
                            {
                                lbInfo2.Text = string.Format("{0} {1}", MinorState, "IPLUSE 사용안함");
                            }));
                            String command = String.Format("mm{0},{1}", positionToClick.Item1, positionToClick.Item2);
                            serialPort1.Write(command);
                            serialPort1.Write("mcl");

                            isMode2 = true;
                        }
                        else
                        {
                            isMode2 = false;
                            this.lbInfo2.Invoke(new MethodInvoker(delegate ()
                            {
                                lbInfo2.Text = string.Format("{0} {1}", MinorState, "IPLUSE 모드");
                            }));
                            System.Threading.Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));
                            String checkpath2 = System.IO.Directory.GetCurrentDirectory() + "\\images\\tab_인사관리_n.png";
                            Tuple<int, int> positionToClick2 = ImageUtil.FindPositionFromBitmap3(screenMap, checkpath2, 0.9);

                            if (positionToClick2.Item1 > 0 && positionToClick2.Item2 > 0)
                            {
                                String command = String.Format("mm{0},{1}", positionToClick2.Item1, positionToClick2.Item2);
                                serialPort1.Write(command);
                                serialPort1.Write("mcl");
                            }
                        }
                    }
                    else if (MinorState == 3)
                    {
                        // Step 3 tries up to three menu images within one capture and stops at the
                        // first match. With isMode2 it tries the _s, _s2 and 2 variants; otherwise
                        // the plain and _s variants.
                        String checkpath;
                        checkpath = System.IO.Directory.GetCurrentDirectory() + "\\images\\거주자_사업소득간이지급명세서.png";

                        Bitmap screenMap = ImageUtil.ScreenCaptureToBmp();

                        if (isMode2)
                        {
                            checkpath = System.IO.Directory.GetCurrentDirectory() + "\\images\\거주자_사업소득간이지급명세서_s.png";
                            Tuple<int, int> positionToClick1 = ImageUtil.FindPositionFromBitmap3(screenMap, checkpath, 0.9);
                            if (positionToClick1.Item1 > 0 && positionToClick1.Item2 > 0)
                            {
                                String command = String.Format("mm{0},{1}", positionToClick1.Item1, positionToClick1.Item2);
                                serialPort1.Write(command);
                                serialPort1.Write("mcl");
                            }
                            else
                            {
                                //두번째 이미지를 체크합니다.

                                checkpath = System.IO.Directory.GetCurrentDirectory() + "\\images\\거주자_사업소득간이지급명세서_s2.png";
                                Tuple<int, int> positionToClick2 = ImageUtil.FindPositionFromBitmap3(screenMap, checkpath, 0.9);
                                if (positionToClick2.Item1 > 0 && positionToClick2.Item2 > 0)
                                {
                                    String command = String.Format("mm{0},{1}", positionToClick2.Item1, positionToClick2.Item2);
                                    serialPort1.Write(command);
                                    serialPort1.Write("mcl");
                                }
                                else
                                {
                                    checkpath = System.IO.Directory.GetCurrentDirectory() + "\\images\\거주자_사업소득간이지급명세서2.png";
                                    Tuple<int, int> positionToClick3 = ImageUtil.FindPositionFromBitmap3(screenMap, checkpath, 0.9);
                                    if (positionToClick3.Item1 > 0 && positionToClick3.Item2 > 0)
                                    {
                                        String command = String.Format("mm{0},{1}", positionToClick3.Item1, positionToClick3.Item2);
                                        serialPort1.Write(command);
                                        serialPort1.Write("mcl");
                                    }
                                }
                            }
                        }
                        else
                        {
                            checkpath = System.IO.Directory.GetCurrentDirectory() + "\\images\\거주자_사업소득간이지급명세서.png";
                            Tuple<int, int> positionToClick1 = ImageUtil.FindPositionFromBitmap3(screenMap, checkpath, 0.9);
                            if (positionToClick1.Item1 > 0 && positionToClick1.Item2 > 0)
                            {
                                String command = String.Format("mm{0},{1}", positionToClick1.Item1, positionToClick1.Item2);
                                serialPort1.Write(command);
                                serialPort1.Write("mcl");
                            }
                            else
                            {
                                checkpath = System.IO.Directory.GetCurrentDirectory() + "\\images\\거주자_사업소득간이지급명세서_s.png";
                                Tuple<int, int> positionToClick2 = ImageUtil.FindPositionFromBitmap3(screenMap, checkpath, 0.9);
                                if (positionToClick2.Item1 > 0 && positionToClick2.Item2 > 0)
                                {
                                    String command = String.Format("mm{0},{1}", positionToClick2.Item1, positionToClick2.Item2);
                                    serialPort1.Write(command);
                                    serialPort1.Write("mcl");
                                }
                            }
                        }
                    }
                    else if (MinorState == 4)
                    {
                        // Step 4 clears the no-data flag for this company, sends the month text,
                        // and then sends kfenter after 100 ms.
                        isNotExistData = false;
                        serialPort1.Write(String.Format("ks{0}\n", tboxMonth.Text.ToString()));
                        System.Threading.Thread.Sleep(100);
                        serialPort1.Write(String.Format("kfenter\n"));
                    }
                    else if (MinorState == 5)
                    {
                        //마감 자료 가져오기
                        System.Threading.Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));
                        // Step 5: if 전자신고마감 is already shown, the phase jumps to step 100 to
                        // print. Otherwise kff7 is sent, and step 6 follows with kfenter.
                        Bitmap screenMap;
                        screenMap = ImageUtil.ScreenCaptureToBmp();
                        String checkpath;
                        checkpath = System.IO.Directory.GetCurrentDirectory() + "\\images\\전자신고마감.PNG";

                        Tuple<int, int> positionToClick = ImageUtil.FindPositionFromBitmap3(screenMap, checkpath, 0.9);
                        if (positionToClick.Item1 > 0 && positionToClick.Item2 > 0)
                        {
                            MinorState = 100;
                            continue;
                        }
                        else
                        {
                            serialPort1.Write(String.Format("kff7\n"));
                        }
                    }
                    else if (MinorState == 6)
                    {
                        serialPort1.Write(String.Format("kfenter\n"));
                    }
                    else if (MinorState == 7)
                    {
                    }
                    else if (MinorState == 8)
                    {
                    }
                    else if (MinorState == 9)
                    {

                        //거주자 사업 소득이 없는 중
                        Bitmap screenMap = ImageUtil.ScreenCaptureToBmp();
                        // Step 9 checks for the no-data image; steps 7 and 8 before it only wait.
                        String checkpath;
                        checkpath = System.IO.Directory.GetCurrentDirectory() + "\\images\\거주자_사업소득_없음_check.png";

                        Tuple<int, int> positionToClick = ImageUtil.FindPositionFromBitmap3(screenMap, checkpath, 0.9);
                        if (positionToClick.Item1 > 0 && positionToClick.Item2 > 0)
                        {
                            lbInfo2.Invoke(new MethodInvoker(delegate ()
                            {
                                lbInfo2.Text = string.Format("{0} {1}", MinorState, "자료가 없다.");
                            }));

                            //서버에 없다고 알려주기. 
                            RestRequest request = new RestRequest("api/admin/gijang/update_premonthjob1");
                            // The server is told that this company has no data for today's yyyy-MM
                            // under the userid1 setting. The reply is not read, and the flow moves
                            // on either way.
                            String userid1 = AppConfiguration.GetAppConfig("userid1");
                            request.AddParameter("userid", userid1);
                            String yyyymm = DateTime.Now.ToString("yyyy-MM");
                            request.AddParameter("yearmonth", yyyymm);

                            request.AddParameter("companyno", mCompanyNo);
                            request.AddParameter("step1", "nodata");
                            mClient.Post(request);


                            // No-data companies jump to step 200, which saves the screenshot with
                            // the no_ prefix that phase 200 later skips on.
                            isNotExistData = true;
                            MinorState = 200;
                            continue;
                        }
                        else
                        {
                            // With no match, kff4 is sent; then step 10 waits, step 11 sends
                            // kftab, and step 12 waits.
                            serialPort1.Write(String.Format("kff4\n"));
                        }
                    }
                    else if (MinorState == 10)
                    {
                    }
                    else if (MinorState == 11)
                    {
                        serialPort1.Write(String.Format("kftab\n"));
                    }
                    else if (MinorState == 12)
                    {
                    }
                    else if (MinorState == 13)
                    {
                        ///마감처리할데이터없음

                        Bitmap screenMap;
                        // Step 13: the 마감처리할데이터없습 image also marks no data; kfenter is sent and
                        // the phase jumps to step 200.
                        screenMap = ImageUtil.ScreenCaptureToBmp();
                        String checkpath;
                        checkpath = System.IO.Directory.GetCurrentDirectory() + "\\images\\마감처리할데이터없습.PNG";

                        Tuple<int, int> positionToClick = ImageUtil.FindPositionFromBitmap3(screenMap, checkpath, 0.9);
                        if (positionToClick.Item1 > 0 && positionToClick.Item2 > 0)
                        {
                            isNotExistData = true;
                            serialPort1.Write("kfenter\n");
                            MinorState = 200;
                            continue;
                        }
                    }
                    else if (MinorState > 13 && MinorState < 100)
                    {
                        // Steps 14 to 99 poll for 전자신고마감 and jump to 100 when it appears. Each
                        // pass still adds one, so the range also bounds the wait: after 86 passes
                        // of at least 1.3 s each, about 112 s, step 100 runs even without the
                        // image.
                        if (lbInfo2.InvokeRequired)
                        {
                            lbInfo2.Invoke(new MethodInvoker(delegate ()
                            {
                                lbInfo2.Text = string.Format("{0} {1}", MinorState, "전자신고마감 찾기");
                            }));
                        }
                        Bitmap screenMap;
                        screenMap = ImageUtil.ScreenCaptureToBmp();
                        String checkpath;
                        checkpath = System.IO.Directory.GetCurrentDirectory() + "\\images\\전자신고마감.PNG";

                        Tuple<int, int> positionToClick = ImageUtil.FindPositionFromBitmap3(screenMap, checkpath, 0.9);
                        if (positionToClick.Item1 > 0 && positionToClick.Item2 > 0)
                        {
                            MinorState = 100;
                            continue;
                        }
                    }
                    else if (MinorState == 100)
                    {
                        //checkbox 가 체크 되어있지 않다면 패스한다.
                        if (!cbPrint01.Checked)
                        {
                            // Step 100 routes the output. With printing off it goes straight to
                            // the screenshot at 200; with PDF on it goes to 150; otherwise the
                            // print icon is clicked here.
                            MinorState = 200;
                            continue;
                        }

                        //pdf 출력이 체크되어 있으면 pdf로 저장
                        if (cbPrintPdf01.Checked)
                        {
                            MinorState = 150;
                            continue;
                        }

                        if (lbInfo2.InvokeRequired)
                        {
                            lbInfo2.Invoke(new MethodInvoker(delegate ()
                            {
                                lbInfo2.Text = string.Format("{0} {1}", MinorState, "프린터하기");
                            }));
                        }
                        // Clicks the print icon when found. Steps 101 and 102 only wait for the
                        // print dialog.
                        Bitmap screenMap = ImageUtil.ScreenCaptureToBmp();
                        String checkpath = System.IO.Directory.GetCurrentDirectory() + "\\images\\print_icon01.png";
                        Tuple<int, int> result = ImageUtil.FindPositionFromBitmap3(screenMap, checkpath, 0.9);

                        if (result.Item1 > 0 && result.Item2 > 0)
                        {
                            String command = String.Format("mm{0},{1}", result.Item1, result.Item2);
                            serialPort1.Write(command);
                            serialPort1.Write("mcl");
                        }
                    }
                    else if (MinorState == 101)
                    {
                    }
                    else if (MinorState == 102)
                    {
                    }
                    else if (MinorState == 103)
                    {
                        //프린트 하기
                        Bitmap screenMap = ImageUtil.ScreenCaptureToBmp();
                        // Step 103 clicks the dialog's print button after the two waiting passes;
                        // step 104 then goes to the screenshot.
                        String checkpath = System.IO.Directory.GetCurrentDirectory() + "\\images\\print_button_01.png";
                        Tuple<int, int> result = ImageUtil.FindPositionFromBitmap3(screenMap, checkpath, 0.9);

                        if (result.Item1 > 0 && result.Item2 > 0)
                        {
                            String command = String.Format("mm{0},{1}", result.Item1, result.Item2);
                            serialPort1.Write(command);
                            serialPort1.Write("mcl");
                        }
                    }
                    else if (MinorState == 104)
                    {
                        MinorState = 200;
                        continue;
                    }
                    else if (MinorState == 150)
                    {
                        if (lbInfo2.InvokeRequired)
                        {
                            lbInfo2.Invoke(new MethodInvoker(delegate ()
                            {
                                lbInfo2.Text = string.Format("{0} {1}", MinorState, "프린터하기 PDF");
                            }));
                        }
                        // Steps 150 to 153 repeat the print-icon and print-button clicks for the
                        // PDF route.
                        Bitmap screenMap = ImageUtil.ScreenCaptureToBmp();
                        String checkpath = System.IO.Directory.GetCurrentDirectory() + "\\images\\print_icon01.png";
                        Tuple<int, int> result = ImageUtil.FindPositionFromBitmap3(screenMap, checkpath, 0.9);

                        if (result.Item1 > 0 && result.Item2 > 0)
                        {
                            String command = String.Format("mm{0},{1}", result.Item1, result.Item2);
                            serialPort1.Write(command);
                            serialPort1.Write("mcl");
                        }
                    }
                    else if (MinorState == 151)
                    {
                    }
                    else if (MinorState == 152)
                    {
                    }
                    else if (MinorState == 153)
                    {
                        //프린트 하기
                        Bitmap screenMap = ImageUtil.ScreenCaptureToBmp();
                        String checkpath = System.IO.Directory.GetCurrentDirectory() + "\\images\\print_button_01.png";
                        Tuple<int, int> result = ImageUtil.FindPositionFromBitmap3(screenMap, checkpath, 0.9);

                        if (result.Item1 > 0 && result.Item2 > 0)
                        {
                            String command = String.Format("mm{0},{1}", result.Item1, result.Item2);
                            serialPort1.Write(command);
                            serialPort1.Write("mcl");
                        }
                    }
                    else if (MinorState == 154)
                    {
                        // Step 154: when a PDF of this name already exists, the save is skipped.
                        // Otherwise the full path is placed on the clipboard and kfctrlv is sent,
                        // and step 155 sends kfenter.
                        string pdfFilename = mPathSmartAPdfFolder + "\\" + mPdfFileName;
                        if (File.Exists(pdfFilename))
                        {
                            MinorState = 200;
                            continue;
                        }
                        else
                        {
                            // Runs on the UI thread because the clipboard needs an STA thread. The
                            // serial write inside it goes out only after the clipboard has been
                            // set.
                            this.Invoke(new MethodInvoker(delegate () {
                                Console.WriteLine("1111111111111111111111");
                                Clipboard.SetText(pdfFilename);                         //clipboard에 경로를 복사해온다.
                                serialPort1.Write("kfctrlv\n");                         //경로를 서버로 넘긴다.
                            }));
                        }
                    }
                    else if (MinorState == 155)
                    {
                        Console.WriteLine("1111111111111111111111");
                        // Step 155 sends kfenter; step 156 only waits.
                        serialPort1.Write("kfenter\n");
                    }
                    else if (MinorState == 156)
                    {
                        Console.WriteLine("1111111111111111111111");
                    }
                    else if (MinorState == 157)
                    {
                        // Step 157 closes every Edge tab whose name contains .pdf. Each msedge
                        // process with a main window is searched through UI Automation for tab
                        // items, and each matching tab gets focus and Ctrl+W. Any failure is only
                        // logged, so the phase goes on.
                        try
                        {
                            //pdf탭 닫기

                            foreach (var process in Process.GetProcessesByName("msedge"))
                            {
                                if (process.MainWindowHandle != IntPtr.Zero)
                                {
                                    AutomationElement element = AutomationElement.FromHandle(process.MainWindowHandle);
                                    AutomationElementCollection all = element.FindAll(TreeScope.Descendants, new PropertyCondition(AutomationElement.ControlTypeProperty, ControlType.TabItem));
                                    foreach (AutomationElement tab in all)
                                    {
                                        Console.WriteLine("---> {0}", tab.Current.Name);
                                        if (tab.Current.Name.Contains(".pdf"))
                                        {
                                            tab.SetFocus();
                                            SendKeys.SendWait("^{w}");
                                        }
                                    }
                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(ex.Message);
                        }
                    }
                    else if (MinorState == 158)
                    {
                        // Step 158 clicks 10 px to the right of the print_dialog_close image when
                        // it is present; step 159 goes to the screenshot.
                        Bitmap screenMap = ImageUtil.ScreenCaptureToBmp();
                        String checkpath = System.IO.Directory.GetCurrentDirectory() + "\\images\\print_dialog_close.png";
                        Tuple<int, int> result = ImageUtil.FindPositionFromBitmap3(screenMap, checkpath, 0.9);

                        if (result.Item1 > 0 && result.Item2 > 0)
                        {
                            String command = String.Format("mm{0},{1}", result.Item1+10, result.Item2);
                            serialPort1.Write(command);
                            serialPort1.Write("mcl");
                        }
                    }
                    else if (MinorState == 159)
                    {
                        MinorState = 200;
                        continue;
                    }
                    else if (MinorState == 200)
                    {
                        // Step 200 saves a full capture of the screen into the month img folder as
                        // the record for this company, then jumps to 500.
                        String foldername = "간이지급_거주자";
                        String main_appfolder = cytevel_appfolder + "\\" + foldername;
                        if (!Directory.Exists(main_appfolder))
                        {
                            Directory.CreateDirectory(main_appfolder);
                        }

                        //폴더위치 지정
                        String yyyyMM = DateTime.Now.ToString("yyyy-MM");
                        String main_appfolderM = main_appfolder + "\\" + yyyyMM;
                        if (!Directory.Exists(main_appfolderM))
                        {
                            Directory.CreateDirectory(main_appfolderM);

                            Directory.CreateDirectory(main_appfolderM + "\\img");
                            Directory.CreateDirectory(main_appfolderM + "\\file");
                            Directory.CreateDirectory(main_appfolderM + "\\report");
                        }


                        //Image 캡처하여 저장
                        Bitmap screenMap = ImageUtil.ScreenCaptureToBmp();

                        // The name is the business number and the month text: 123-45-67890_2.png,
                        // or no_123-45-67890_2.png when the month had no data.
                        string fileName = "";
                        if (isNotExistData)
                        {
                            fileName = String.Format("no_{0}_{1}.png", mCompanyNo, tboxMonth.Text.ToString());
                        }
                        else
                        {
                            fileName = String.Format("{0}_{1}.png", mCompanyNo, tboxMonth.Text.ToString());
                        }

                        screenMap.Save(main_appfolderM + "\\img\\" + fileName, ImageFormat.Png);
                        MinorState = 500;
                        continue;
                    }
                    else if (MinorState == 500)
                    {
                        //창닫기
                        Bitmap screenMap = ImageUtil.ScreenCaptureToBmp();
                        // Step 500 clicks window_close when it is present.
                        String checkpath = System.IO.Directory.GetCurrentDirectory() + "\\images\\window_close.png";
                        Tuple<int, int> result = ImageUtil.FindPositionFromBitmap3(screenMap, checkpath, 0.9);

                        if (result.Item1 > 0 && result.Item2 > 0)
                        {
                            String command = String.Format("mm{0},{1}", result.Item1, result.Item2);
                            serialPort1.Write(command);
                            serialPort1.Write("mcl");
                        }
                        // With filing on, the same company goes on to phase 200 without moving the
                        // row.
                        if (checkBox2.Checked)
                        {
                            MajorState = 200;
                            MinorState = 0;
                            continue;
                        }

                        // Otherwise the next row is selected and phase 0 starts for it.
                        if (this.InvokeRequired)
                        {
                            this.Invoke(new MethodInvoker(delegate ()
                            {
                                mSelectedRowIndex += 1;
                                dataGridView1.Rows[mSelectedRowIndex].Selected = true;
                                dataGridView1.FirstDisplayedScrollingRowIndex = dataGridView1.SelectedRows[0].Index;
                                lbCurrentInfo2.Text = string.Format("{0} {1}", dataGridView1.Rows[mSelectedRowIndex].Cells[mCompanyNoIndex].Value, dataGridView1.Rows[mSelectedRowIndex].Cells[mCompanyNameIndex].Value);
                            }));
                        }

                        MajorState = 0;
                        MinorState = 0;
                        continue;
                    }



                    MinorState += 1;
                }

                else if (MajorState == 200)//간이지급 전자신고
                {
                    // Phase 200 builds the e-filing file. Step 0 sets the folders and
                    // mFileMovePath, and skips the company when the statement phase left a no_
                    // screenshot for it and this month text.
                    if (MinorState == 0)
                    {
                        if (lbInfo.InvokeRequired)
                        {
                            lbInfo.Invoke(new MethodInvoker(delegate ()
                            {
                                lbInfo.Text = "간이지급명세서 전자신고";
                            }));

                        }

                        //폴더위치 지정
                        string foldername = "간이지급_거주자";
                        string main_appfolder = cytevel_appfolder + "\\" + foldername;
                        if (!Directory.Exists(main_appfolder))
                        {
                            Directory.CreateDirectory(main_appfolder);
                        }

                        //폴더위치 지정
                        string yyyyMM = DateTime.Now.ToString("yyyy-MM");
                        string main_appfolderM = main_appfolder + "\\" + yyyyMM;
                        if (!Directory.Exists(main_appfolderM))
                        {
                            Directory.CreateDirectory(main_appfolderM);

                            Directory.CreateDirectory(main_appfolderM + "\\img");
                            Directory.CreateDirectory(main_appfolderM + "\\file");
                            Directory.CreateDirectory(main_appfolderM + "\\report");
                        }
                        mFileMovePath = main_appfolderM + "\\file";

                        //자료가 없는 업체는 건너 뛴다.
                        String fileName = String.Format("no_{0}_{1}.png", mCompanyNo, tboxMonth.Text.ToString());
                        if (File.Exists(main_appfolderM + "\\img\\" + fileName))
                        {
                            if (this.InvokeRequired)
                            {
                                this.Invoke(new MethodInvoker(delegate ()
                                {
                                    mSelectedRowIndex += 1;
                                    dataGridView1.Rows[mSelectedRowIndex].Selected = true;
                                    dataGridView1.FirstDisplayedScrollingRowIndex = dataGridView1.SelectedRows[0].Index;
                                    lbCurrentInfo2.Text = string.Format("{0} {1}", dataGridView1.Rows[mSelectedRowIndex].Cells[mCompanyNoIndex].Value, dataGridView1.Rows[mSelectedRowIndex].Cells[mCompanyNameIndex].Value);
                                }));
                            }

                            MajorState = 0;
                            MinorState = 0;
                            continue;
                        }
                    }
                    else if (MinorState == 1)
                    {

                        if (lbInfo2.InvokeRequired)
                        {
                            lbInfo2.Invoke(new MethodInvoker(delegate ()
                            {
                                lbInfo2.Text = "인사급여 버튼 선택";
                            }));
                        }

                        // Step 1 clicks main_left_02, or failing that main_left_02_2 in the same
                        // capture.
                        Bitmap screenMap = ImageUtil.ScreenCaptureToBmp();
                        String checkpath = System.IO.Directory.GetCurrentDirectory() + "\\images\\main_left_02.png";
                        Tuple<int, int> result = ImageUtil.FindPositionFromBitmap3(screenMap, checkpath, 0.9);

                        if (result.Item1 > 0 && result.Item2 > 0)
                        {
                            String command = String.Format("mm{0},{1}", result.Item1, result.Item2);
                            serialPort1.Write(command);
                            serialPort1.Write("mcl");
                        }
                        else
                        {
                            String checkpath2 = System.IO.Directory.GetCurrentDirectory() + "\\images\\main_left_02_2.png";
                            Tuple<int, int> result2 = ImageUtil.FindPositionFromBitmap3(screenMap, checkpath2, 0.9);
                            if (result2.Item1 > 0 && result2.Item2 > 0)
                            {
                                String command = String.Format("mm{0},{1}", result2.Item1, result2.Item2);
                                serialPort1.Write(command);
                                serialPort1.Write("mcl");

                                if (lbStatus.InvokeRequired)
                                {
                                    lbStatus.Invoke(new MethodInvoker(delegate ()
                                    {
                                        lbStatus.Text = "인사급여 버튼 선택";
                                    }));
                                }

                            }
                        }
                    }
                    else if (MinorState == 2)
                    {
                        // Step 2 sets isMode2 when either tab_sub image is found, but clicks only
                        // when the first one is found. If neither is found, the flag is left as it
                        // was.
                        Bitmap screenMap = ImageUtil.ScreenCaptureToBmp();
                        /*1. 인사급여가 IPLUSE가 아닌경우
                          2. tab_sub_퇴직사업기타 표시 IPLUSE가 아닌경우임
                          3. 원래상태가 tab_인사관리_s.png
                         */
                        String checkpath = System.IO.Directory.GetCurrentDirectory() + "\\images\\tab_sub_퇴직사업기타.png";
                        Tuple<int, int> positionToClick = ImageUtil.FindPositionFromBitmap3(screenMap, checkpath, 0.9);

                        if (positionToClick.Item1 > 0 && positionToClick.Item2 > 0)
                        {
                            String command = String.Format("mm{0},{1}", positionToClick.Item1, positionToClick.Item2);
                            serialPort1.Write(command);
                            serialPort1.Write("mcl");

                            isMode2 = true;
                        }
                        else
                        {
                            String checkpath2 = System.IO.Directory.GetCurrentDirectory() + "\\images\\tab_sub_퇴직사업기타_s.png";
                            Tuple<int, int> positionToClick2 = ImageUtil.FindPositionFromBitmap3(screenMap, checkpath2, 0.9);
                            if (positionToClick2.Item1 > 0 && positionToClick2.Item2 > 0)
                            {
                                isMode2 = true;
                            }
                        }

                    }
                    else if (MinorState == 3)
                    {
                        if (lbInfo2.InvokeRequired)
                        {
                            lbInfo2.Invoke(new MethodInvoker(delegate ()
                            {
                                lbInfo2.Text = "선택 간이지급명세서전자신고";
                            }));
                        }
                        // Step 3 tries three menu images in order within one capture and clicks
                        // the first match. Both orders start with the _s image and end with the
                        // plain image; only the middle one differs. It then jumps to step 10
                        // without the increment.
                        Bitmap screenMap = ImageUtil.ScreenCaptureToBmp();
                        if (isMode2)
                        {
                            String checkpath = System.IO.Directory.GetCurrentDirectory() + "\\images\\간이지급명세서전자신고_s.png";
                            Tuple<int, int> result = ImageUtil.FindPositionFromBitmap3(screenMap, checkpath, 0.9);

                            if (result.Item1 > 0 && result.Item2 > 0)
                            {
                                String command = String.Format("mm{0},{1}", result.Item1, result.Item2);
                                serialPort1.Write(command);
                                serialPort1.Write("mcl");
                            }
                            else
                            {

                                checkpath = System.IO.Directory.GetCurrentDirectory() + "\\images\\간이지급명세서전자신고_s2.png";
                                Tuple<int, int> result2 = ImageUtil.FindPositionFromBitmap3(screenMap, checkpath, 0.9);
                                if (result2.Item1 > 0 && result2.Item2 > 0)
                                {
                                    String command = String.Format("mm{0},{1}", result2.Item1, result2.Item2);
                                    serialPort1.Write(command);
                                    serialPort1.Write("mcl");
                                }
                                else
                                {

                                    checkpath = System.IO.Directory.GetCurrentDirectory() + "\\images\\간이지급명세서전자신고.png";
                                    Tuple<int, int> result3 = ImageUtil.FindPositionFromBitmap3(screenMap, checkpath, 0.9);
                                    if (result3.Item1 > 0 && result3.Item2 > 0)
                                    {
                                        String command = String.Format("mm{0},{1}", result3.Item1, result3.Item2);
                                        serialPort1.Write(command);
                                        serialPort1.Write("mcl");
                                    }
                                }
                            }


                        }
                        else
                        {
                            String checkpath = System.IO.Directory.GetCurrentDirectory() + "\\images\\간이지급명세서전자신고_s.png";
                            Tuple<int, int> result = ImageUtil.FindPositionFromBitmap3(screenMap, checkpath, 0.9);

                            if (result.Item1 > 0 && result.Item2 > 0)
                            {
                                String command = String.Format("mm{0},{1}", result.Item1, result.Item2);
                                serialPort1.Write(command);
                                serialPort1.Write("mcl");
                            }
                            else
                            {
                                String checkpath2 = System.IO.Directory.GetCurrentDirectory() + "\\images\\간이지급명세서전자신고_s3.png";
                                Tuple<int, int> result2 = ImageUtil.FindPositionFromBitmap3(screenMap, checkpath2, 0.9);
                                if (result2.Item1 > 0 && result2.Item2 > 0)
                                {
                                    String command = String.Format("mm{0},{1}", result2.Item1, result2.Item2);
                                    serialPort1.Write(command);
                                    serialPort1.Write("mcl");
                                }
                                else
                                {
                                    checkpath = System.IO.Directory.GetCurrentDirectory() + "\\images\\간이지급명세서전자신고.png";
                                    Tuple<int, int> result3 = ImageUtil.FindPositionFromBitmap3(screenMap, checkpath, 0.9);

                                    if (result3.Item1 > 0 && result3.Item2 > 0)
                                    {
                                        String command = String.Format("mm{0},{1}", result3.Item1, result3.Item2);
                                        serialPort1.Write(command);
                                        serialPort1.Write("mcl");
                                    }
                                }
                            }
                        }

                        MinorState = 10;
                        continue;


                    }
                    else if (MinorState == 10)
                    {
                        // Step 10 sends the text 2.
                        serialPort1.Write(String.Format("ks2\n"));
                    }
                    else if (MinorState == 11)
                    {
                        // Step 11: a one-character month is typed. A two-character month is picked
                        // by clicking 75 px to the right of the 간이지급명세서_버그01 image, then at a
                        // point 160, 170 or 180 px lower for 10, 11 or 12. If the image is not
                        // found, nothing is sent for a two-character month.
                        if (tboxMonth.Text.ToString().Length == 2)
                        {
                            Bitmap screenMap = ImageUtil.ScreenCaptureToBmp();
                            String checkpath = System.IO.Directory.GetCurrentDirectory() + "\\images\\간이지급명세서_버그01.png";
                            Tuple<int, int> result = ImageUtil.FindPositionFromBitmap3(screenMap, checkpath, 0.9);
                            if (result.Item1 > 0 && result.Item2 > 0)
                            {
                                String command = String.Format("mm{0},{1}", result.Item1 + 75, result.Item2);
                                serialPort1.Write(command);
                                serialPort1.Write("mcl");
                                System.Threading.Thread.Sleep(100);
                                if (tboxMonth.Text.ToString().Equals("10"))
                                {
                                    command = String.Format("mm{0},{1}", result.Item1 + 75, result.Item2 + 160);
                                    serialPort1.Write(command);
                                    serialPort1.Write("mcl");
                                }
                                else if (tboxMonth.Text.ToString().Equals("11"))
                                {
                                    command = String.Format("mm{0},{1}", result.Item1 + 75, result.Item2 + 170);
                                    serialPort1.Write(command);
                                    serialPort1.Write("mcl");
                                }
                                else if (tboxMonth.Text.ToString().Equals("12"))
                                {
                                    command = String.Format("mm{0},{1}", result.Item1 + 75, result.Item2 + 180);
                                    serialPort1.Write(command);
                                    serialPort1.Write("mcl");
                                }
                            }
                        }
                        else
                        {
                            serialPort1.Write(String.Format("ks{0}\n", tboxMonth.Text.ToString()));

                        }
                    }
                    else if (MinorState == 12)
                    {
                        // Steps 12 to 14 each send kfenter, one per pass.
                        serialPort1.Write("kfenter\n");
                    }
                    else if (MinorState == 13)
                    {
                        serialPort1.Write("kfenter\n");
                    }
                    else if (MinorState == 14)
                    {
                        serialPort1.Write("kfenter\n");
                    }
                    else if (MinorState == 15)
                    {
                        // Step 15 waits, then looks for checkbox_selected.
                        System.Threading.Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));
                        Bitmap screenMap = ImageUtil.ScreenCaptureToBmp();
                        String checkpath = System.IO.Directory.GetCurrentDirectory() + "\\images\\checkbox_selected.png";
                        Tuple<int, int> result = ImageUtil.FindPositionFromBitmap3(screenMap, checkpath, 0.9);

                        Console.WriteLine("==>{0} {1}", result.Item1, result.Item2);
                        // A match at y exactly 986 goes straight to step 500, bypassing steps 16
                        // to 25. Any other match is clicked, and no match sends nothing.
                        if (result.Item2 == 986)
                        {
                            //이미 체크되어 있으면 pass한다.
                            MinorState = 500;
                            continue;
                        }
                        else if (result.Item1 > 0 && result.Item2 > 0)
                        {
                            String command = String.Format("mm{0},{1}", result.Item1, result.Item2);
                            serialPort1.Write(command);
                            serialPort1.Write("mcl");
                        }
                    }
                    else if (MinorState == 16)
                    {
                        // Step 16 sends kff4, and step 17 sends the password box text.
                        serialPort1.Write("kff4\n");
                    }
                    
                    else if (MinorState == 17)
                    {
                        String command = String.Format("ks{0}\n", tbFilePass.Text.ToString().Trim());
                        serialPort1.Write(command);
                    }
                    else if (MinorState == 18)
                    {
                    }
                    else if (MinorState == 19)
                    {
                        // Step 18 only waits; step 19 sends kftab and step 20 sends kfenter.
                        serialPort1.Write(String.Format("kftab\n"));
                    }
                    else if (MinorState == 20)
                    {
                        serialPort1.Write(String.Format("kfenter\n"));
                    }
                    else if (MinorState == 21)
                    {
                    }
                    else if (MinorState == 22)
                    {
                        // Step 22 answers the 간이지급전자_삭제하고다시제작 prompt with kfenter when it appears;
                        // it is checked on this single pass only.
                        Bitmap screenMap = ImageUtil.ScreenCaptureToBmp();
                        String checkpath = System.IO.Directory.GetCurrentDirectory() + "\\images\\간이지급전자_삭제하고다시제작.png";
                        Tuple<int, int> result = ImageUtil.FindPositionFromBitmap3(screenMap, checkpath, 0.9);

                        if (result.Item1 > 0 && result.Item2 > 0)
                        {
                            serialPort1.Write("kfenter\n");
                        }
                    }
                    else if (MinorState == 24)
                    {
                        // Step 23 has no branch and only waits. Step 24 answers the completion
                        // image with kfenter, again on one pass only.
                        Bitmap screenMap = ImageUtil.ScreenCaptureToBmp();
                        String checkpath = System.IO.Directory.GetCurrentDirectory() + "\\images\\전자신고_매체_파일제작_완료.png";
                        Tuple<int, int> result = ImageUtil.FindPositionFromBitmap3(screenMap, checkpath, 0.9);

                        if (result.Item1 > 0 && result.Item2 > 0)
                        {
                            serialPort1.Write("kfenter\n");
                        }
                    }
                    else if (MinorState == 25)
                    {
                        //바탕화면에 생성된 신고파일을 폴더로 이동
                        DirectoryInfo di = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
                        // Get only the files starting with 'SF*.*'
                        FileInfo[] files = di.GetFiles("SF*.*");


                        // Sort by create-time descending 
                        Array.Sort(files, delegate (FileInfo fi1, FileInfo fi2) { return fi2.CreationTime.CompareTo(fi1.CreationTime); });
                        // Step 25 takes the newest file on the Desktop whose name starts with SF,
                        // newest by creation time after the descending sort.
                        if (files.Length > 0)
                        {
                            FileInfo fn = files[0];
                            string fileSourcePath = fn.FullName;
                            // The business number is appended to the file name, so SFxxxx becomes
                            // SFxxxx_123-45-67890 in the month file folder; backgroundWorker4
                            // later finds it by that number.
                            string fileDestionationPath = mFileMovePath + "\\" + fn.Name + "_" + mCompanyNo;

                            // File.Move does not overwrite, so an earlier file for the same
                            // company is removed first.
                            if (File.Exists(fileDestionationPath))
                            {
                                File.Delete(fileDestionationPath);
                            }

                            File.Move(fileSourcePath, fileDestionationPath);
                            if (lbInfo2.InvokeRequired)
                            {
                                lbInfo2.Invoke(new MethodInvoker(delegate ()
                                {
                                    lbInfo2.Text = "파일 생성 완료";
                                }));
                            }
                            MinorState = 500;
                            continue;
                        }
                        else
                        {
                            if (lbInfo2.InvokeRequired)
                            {
                                lbInfo2.Invoke(new MethodInvoker(delegate ()
                                {
                                    lbInfo2.Text = "파일 생성 실패";
                                }));
                            }
                            // If there is no SF file, phase 0 restarts for the same row, which
                            // repeats the whole company.
                            MajorState = 0;
                            MinorState = 0;
                            continue;
                        }

                    }
                    else if (MinorState == 500)
                    {
                        // Step 500 closes the window when its image is found, then moves to the
                        // next row and restarts phase 0.
                        Bitmap screenMap = ImageUtil.ScreenCaptureToBmp();
                        String checkpath = System.IO.Directory.GetCurrentDirectory() + "\\images\\window_close.png";
                        Tuple<int, int> result = ImageUtil.FindPositionFromBitmap3(screenMap, checkpath, 0.9);

                        if (result.Item1 > 0 && result.Item2 > 0)
                        {
                            String command = String.Format("mm{0},{1}", result.Item1, result.Item2);
                            serialPort1.Write(command);
                            serialPort1.Write("mcl");
                        }

                        if (this.InvokeRequired)
                        {
                            this.Invoke(new MethodInvoker(delegate ()
                            {
                                mSelectedRowIndex += 1;
                                dataGridView1.Rows[mSelectedRowIndex].Selected = true;
                                dataGridView1.FirstDisplayedScrollingRowIndex = dataGridView1.SelectedRows[0].Index;
                                lbCurrentInfo2.Text = string.Format("{0} {1}", dataGridView1.Rows[mSelectedRowIndex].Cells[mCompanyNoIndex].Value, dataGridView1.Rows[mSelectedRowIndex].Cells[mCompanyNameIndex].Value);
                            }));
                        }

                        MajorState = 0;
                        MinorState = 0;
                        continue;
                    }

                    MinorState += 1;
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread when the loop ends, whether it was stopped by a button, by the
        /// worker itself, or by an exception.
        /// </summary>
        private void backgroundWorker2_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            Console.WriteLine("backgroundWorker2 END");
            button2.Enabled = true;
            button3.Enabled = false;
            lbStatus.Text = "프로그램이 종료되었습니다.";
        }

        /// <summary>
        /// Unbinds the grid before backgroundWorker3 refills table on its own thread.
        /// </summary>
        private void btnGetDataFromServer_Click(object sender, EventArgs e)
        {
            dataGridView1.DataSource = null;
            backgroundWorker3.RunWorkerAsync();
        }

        /// <summary>
        /// Fetches this user's companies for today's yyyy-MM from the server and rebuilds table
        /// with four columns in a fixed order.
        /// </summary>
        private void backgroundWorker3_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            RestRequest request = new RestRequest("/api/admin/gijang/listbyuser");

            String userid1 = AppConfiguration.GetAppConfig("userid1");
            Console.WriteLine("{0}",userid1);
            request.AddParameter("userid", userid1);
            String yyyymm = DateTime.Now.ToString("yyyy-MM");
            Console.WriteLine("{0}", yyyymm);
            request.AddParameter("yearmonth", yyyymm);

            // Posts the form parameters. The body is parsed below as a JSON array of objects with
            // dzcode, companyname, ownername and companyno.
            IRestResponse response = mClient.Post(request);
            Console.WriteLine(response.Content.ToString());

            table.Clear();


            table.Columns.Clear();
            table.Columns.Add("더존코드", typeof(string));
            table.Columns.Add("거래처명", typeof(string));
            table.Columns.Add("대표자명", typeof(string));
            table.Columns.Add("사업자번호", typeof(string));

            // The indexes match the columns added above. The code column is ignored by setting -1,
            // so phase 0 always searches by business number for this list.
            mCompanyNoIndex = 3;
            mCompanyNameIndex = 1;
            mDZCodeIndex = -1;

            JArray jarr = JArray.Parse(response.Content.ToString());
            foreach (var jsond in jarr)
            {
                JObject jobj = (JObject)jsond;
                string[] data = new string[4];
                data[0] = jobj.GetValue("dzcode").ToString();
                data[1] = jobj.GetValue("companyname").ToString();
                data[2] = jobj.GetValue("ownername").ToString();
                data[3] = jobj.GetValue("companyno").ToString();

                // Entries with an empty companyno are left out.
                if (jobj.GetValue("companyno").ToString().Length > 0)
                {
                    table.Rows.Add(data);
                }
            }
        }

        /// <summary>
        /// Same binding and first-row display as after an Excel load.
        /// </summary>
        private void backgroundWorker3_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView1.DataSource = table;


            mSelectedRowIndex = 0;
            dataGridView1.Rows[mSelectedRowIndex].Selected = true;

            mTotalCount = table.Rows.Count;
            lbTotalCount2.Text = string.Format("{0} / {1}", mSelectedRowIndex, mTotalCount);
            lbCurrentInfo2.Text = string.Format("{0} {1}", dataGridView1.Rows[mSelectedRowIndex].Cells[mCompanyNoIndex].Value, dataGridView1.Rows[mSelectedRowIndex].Cells[mCompanyNameIndex].Value);
        }

        /// <summary>
        /// Captures a screen shot of the entire desktop, and saves it to a Bitmap object.
        /// </summary>
        /// <returns></returns>
        public System.Drawing.Bitmap ScreenCaptureToBmp()
        {
            // Copies only the primary screen, from its origin at 0,0, into a 32-bit bitmap; on
            // failure it logs the error and returns null. Phase 0 step 10 calls this method, while
            // the other steps use ImageUtil.
            Bitmap bmp = null;
            try
            {
                int width = Screen.PrimaryScreen.Bounds.Width;
                int height = Screen.PrimaryScreen.Bounds.Height;
                Size size = new Size(width, height);
                bmp = new Bitmap(width, height, PixelFormat.Format32bppRgb);
                Graphics g = Graphics.FromImage(bmp);
                g.CopyFromScreen(0, 0, 0, 0, size);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                bmp = null;
            }
            return bmp;
        }

        /// <summary>
        /// Ignored while a login or an upload is already running. Otherwise it signs in first and
        /// lets the login completion start backgroundWorker4.
        /// </summary>
        private void btnHometaxReport_Click(object sender, EventArgs e)
        {
            if (backgroundWorkerLOGIN.IsBusy || backgroundWorker4.IsBusy) return;
            goMenu = 4;
            backgroundWorkerLOGIN.RunWorkerAsync();
        }

        /// <summary>
        /// Uploads the filing files to Hometax for each row from mSelectedRowIndex to the last data
        /// row. For each row it finds the file in the month file folder, loads it on the site,
        /// enters the file password, runs the content check, and goes on to the final steps only
        /// when the check reports no errors. It assumes a signed-in driver.
        /// </summary>
        private void backgroundWorker4_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            //폴더위치 지정
            string foldername = "간이지급_거주자";
            string main_appfolder = cytevel_appfolder + "\\" + foldername;
            if (!Directory.Exists(main_appfolder))
            {
                Directory.CreateDirectory(main_appfolder);
            }

            //폴더위치 지정
            string yyyyMM = DateTime.Now.ToString("yyyy-MM");
            string main_appfolderM = main_appfolder + "\\" + yyyyMM;
            if (!Directory.Exists(main_appfolderM))
            {
                Directory.CreateDirectory(main_appfolderM);

                Directory.CreateDirectory(main_appfolderM + "\\img");
                Directory.CreateDirectory(main_appfolderM + "\\file");
                Directory.CreateDirectory(main_appfolderM + "\\report");
            }
            // This is the same month folder phase 200 uses, so the upload finds the files only in
            // the calendar month they were made.
            mFileMovePath = main_appfolderM + "\\file";

            Console.WriteLine("xxxxxxxxxxxxxxxxxxxxxx 1111111111");


            String delayspeed = AppConfiguration.GetAppConfig("delayspeed");

            int nDelaySpeed = 10;
            if (delayspeed.Length > 0)
            {
                nDelaySpeed = int.Parse(delayspeed);
            }
            // One try block covers the whole loop, so an exception on any row is logged and ends
            // the upload for all remaining rows.
            try
            {
                Thread.Sleep((int)(3000 * nDelaySpeed * 0.1));
                // Returns to the top document before clicking the anchor160 menu; the later steps
                // work inside txppIframe.
                driver.SwitchTo().ParentFrame();
                driver.FindElement(By.Id("anchor160")).Click();

                if (dataGridView1.Rows.Count > 0)
                {
                    dataGridView1.Rows[0].Selected = true;
                    // idx starts at the row the automation or a click left in mSelectedRowIndex;
                    // rows before it are not uploaded.
                    int idx = mSelectedRowIndex;

                    // Stops before the grid's empty new-row line.
                    while (idx < dataGridView1.Rows.Count - 1)
                    {

                        // The selection is changed on the UI thread and read back below from
                        // SelectedRows, so the business number comes from this row.
                        this.Invoke(new MethodInvoker(delegate ()
                        {
                            dataGridView1.Rows[idx].Selected = true;

                            dataGridView1.FirstDisplayedScrollingRowIndex = dataGridView1.SelectedRows[0].Index;
                            lbTotalCount2.Text = string.Format("{0} / {1}", idx, mTotalCount);
                            lbCurrentInfo2.Text = string.Format("{0} {1}", dataGridView1.Rows[idx].Cells[mCompanyNoIndex].Value, dataGridView1.Rows[idx].Cells[mCompanyNameIndex].Value);
                        }));
                        mCompanyNo = dataGridView1.SelectedRows[0].Cells[mCompanyNoIndex].Value.ToString();
                        if (mCompanyNo.Length == 10)
                        {
                            mCompanyNo = mCompanyNo.Substring(0, 3) + "-" + mCompanyNo.Substring(3, 2) + "-" + mCompanyNo.Substring(5, 5);
                        }
                        // The first file in the folder whose name contains the dashed number is
                        // used. A row without such a file only advances idx.
                        var dir = new DirectoryInfo(mFileMovePath);
                        FileInfo[] files = dir.GetFiles("*.*");

                        mHometaxFilePath = "";
                        for (int i = 0; i < files.Length; i++)
                        {
                            if (files[i].Name.Contains(mCompanyNo))
                            {
                                mHometaxFilePath = files[i].FullName;
                                break;
                            }
                        }
                        if (mHometaxFilePath.Length > 0)
                        {
                           Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));

                            // Opens the menus by id inside txppIframe, waiting up to 20 s for each
                            // to become clickable.
                            driver.SwitchTo().Frame("txppIframe");

                            Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));
                            new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementToBeClickable(By.Id("group255572"))).Click();
                            Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));
                            new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementToBeClickable(By.Id("group255767"))).Click();

                            Thread.Sleep(2000);
                            var rowselements = driver.FindElements(By.ClassName("w2grid_empty_data"));
                            Console.WriteLine("rowselements {0}", rowselements.Count);

                            // The page is handled in one of two ways, depending on whether exactly
                            // three w2grid_empty_data elements are present. Both enter the month
                            // and the file path, but in a different order.
                            if (rowselements.Count == 3)
                            {
                                var body = driver.FindElement(By.Id("ganiMonth_input"));

                                // Months are sent as two digits: 3 becomes 03, while 11 stays 11.
                                string sMonth = tboxMonth.Text.ToString().Trim();
                                Console.WriteLine("xxxxxxxxxxxx {0}", sMonth);
                                if (sMonth.Length == 2)
                                {
                                    body.SendKeys(sMonth+ Keys.Enter);
                                }
                                else
                                {
                                    body.SendKeys("0" + sMonth + Keys.Enter);

                                }
                                Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));
                                driver.FindElement(By.Id("trigger116")).Click();
                                Thread.Sleep(1500);

                                // The clipboard needs the UI thread, so the path is set there
                                // before kfctrlv is sent.
                                if (InvokeRequired)
                                {
                                    this.Invoke(new MethodInvoker(delegate ()
                                    {
                                        Console.WriteLine("1111111111111111111111");
                                        Console.WriteLine(mHometaxFilePath);

                                        Clipboard.SetText(mHometaxFilePath);                    //clipboard에 경로를 복사해온다.
                                        serialPort1.Write("kfctrlv\n");                         //경로를 서버로 넘긴다.
                                    }));
                                }
                                else
                                {
                                    Console.WriteLine("22222222222222222222222");

                                    Clipboard.SetText(mHometaxFilePath);
                                    serialPort1.Write("kfctrlv\n");
                                }

                                Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));

                                // kfenter follows the paste, then the driver leaves txppIframe and
                                // enters it again.
                                serialPort1.Write("kfenter\n");
                                Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));
                                driver.SwitchTo().ParentFrame();
                                Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));
                                driver.SwitchTo().Frame("txppIframe");

                                Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));


                            }
                            else
                            {

                                // In this branch trigger116 is clicked first and its alert
                                // accepted before the path is pasted; the month is typed last.
                                Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));
                                new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementToBeClickable(By.Id("trigger116"))).Click();
                                Thread.Sleep(3000);
                                driver.SwitchTo().Alert().Accept();

                                Thread.Sleep(1500);

                                if (InvokeRequired)
                                {
                                    this.Invoke(new MethodInvoker(delegate ()
                                    {
                                        Console.WriteLine("3333333333333");
                                        Clipboard.SetText(mHometaxFilePath);                    //clipboard에 경로를 복사해온다.
                                        serialPort1.Write("kfctrlv\n");                         //경로를 서버로 넘긴다.
                                    }));
                                }
                                else
                                {
                                    Console.WriteLine("444444444444444444");

                                    Clipboard.SetText(mHometaxFilePath);
                                    serialPort1.Write("kfctrlv\n");
                                }

                                Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));

                            serialPort1.Write("kfenter\n");
                                Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));
                                driver.SwitchTo().ParentFrame();
                                Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));
                                driver.SwitchTo().Frame("txppIframe");

                                Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));

                                string sMonth = tboxMonth.Text.ToString().Trim();
                                var body = driver.FindElement(By.Id("ganiMonth_input"));

                                Console.WriteLine("xxxxxxxxxxxx {0}", sMonth);
                                if (sMonth.Length == 2)
                                {
                                    body.SendKeys(sMonth + Keys.Enter);
                                }
                                else
                                {
                                    body.SendKeys("0" + sMonth + Keys.Enter);

                                }
                            }

                            Thread.Sleep(2000);
                            // Clicks btnFle and accepts the alert it raises.
                            new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementToBeClickable(By.Id("btnFle"))).Click(); //신고서 불러오기 
                            Thread.Sleep((int)(3000 * nDelaySpeed * 0.1));
                            driver.SwitchTo().Alert().Accept();
                            Thread.Sleep(2000);

                            // The password dialog is handled through a screen image and the serial
                            // port. A capture locates the password field, which is clicked 100 px
                            // to the right of the match; the password is pasted, and the confirm
                            // image is clicked. All of this runs on the UI thread for the
                            // clipboard, including its waits.
                            if (this.InvokeRequired)
                            {
                                this.Invoke(new MethodInvoker(delegate ()
                                {
                                    //파일 비밀번호 입력
                                    Bitmap screenMap = ImageUtil.ScreenCaptureToBmp(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
                                    String checkpath = System.IO.Directory.GetCurrentDirectory() + "\\images\\hometax_file_password.png";
                                    String checkpath2 = System.IO.Directory.GetCurrentDirectory() + "\\images\\hometax_file_confirm.png";
                                    Tuple<int, int> result = ImageUtil.FindPositionFromBitmap3(screenMap, checkpath, 0.95);
                                    if (result.Item1 > 0 && result.Item2 > 0)
                                    {
                                        String command = String.Format("mm{0},{1}", result.Item1 + 100, result.Item2);
                                        serialPort1.Write(command);
                                        serialPort1.Write("mcl");
                                    }
                                    Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));
                                    Clipboard.SetText(tbFilePass.Text.ToString().Trim());
                                    serialPort1.Write("kfctrlv\n");
                                    Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));
                                    //확인 버튼
                                    Tuple<int, int> result2 = ImageUtil.FindPositionFromBitmap3(screenMap, checkpath2, 0.95);
                                    // The confirm button is looked up in the capture taken before
                                    // the password was typed.
                                    String command2 = String.Format("mm{0},{1}", result2.Item1, result2.Item2);
                                    serialPort1.Write(command2);
                                    serialPort1.Write("mcl");
                                }));
                            }

                            // explode records whether moving to the form screen failed. When it
                            // did, the btnSend save below is skipped, and the check still runs.
                            bool explode = false;
                            try
                            {

                                new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementToBeClickable(By.Id("trigger120"))).Click();//신고서 작성 화면으로 이동
                                Thread.Sleep(2000);

                                new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementToBeClickable(By.Id("trigger120"))).Click();//신고서 작성 화면으로 이동
                                Thread.Sleep(2000);


                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine(ex.ToString());
                                explode = true;
                            }

                            if (!explode)
                            {
                                new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementToBeClickable(By.Id("btnSend"))).Click();//내용저장 클릭

                                Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));

                            }


                            // trigger121 is clicked twice, with a wait between the clicks.
                            new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementToBeClickable(By.Id("trigger121"))).Click();//내용진단
                            Thread.Sleep(2000);

                            new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementToBeClickable(By.Id("trigger121"))).Click();//내용진단
                            Thread.Sleep(2000);

                            string str_error = driver.FindElement(By.Id("ganiErrorCount")).GetAttribute("textContent");
                            Console.WriteLine("xxxx str_error [{0}]", str_error);

                            // The final steps run only when ganiErrorCount reads exactly "0 (0)".
                            // Any other text confirms the error notice and goes back with
                            // trigger401, so the row goes no further.
                            if (!str_error.Equals("0 (0)"))
                            {
                                Console.WriteLine("xxxx111 str_error [{0}]", str_error);

                                driver.FindElement(By.Id("ganiErrorConfirm")).Click();//확인 버튼
                                Thread.Sleep(2000);

                                driver.FindElement(By.Id("trigger401")).Click();//뒤로가기 버튼
                            }
                            else
                            {
                                Thread.Sleep(2000);
                                // The error-free sequence: btnProcess, then trigger105, then two
                                // alerts accepted in order.
                                new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementToBeClickable(By.Id("btnProcess"))).Click();//내용저장
                                Thread.Sleep(2000);
                                new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementToBeClickable(By.Id("trigger105"))).Click();//입력팝업창 확인버튼 클릭
                                Thread.Sleep((int)(3000 * nDelaySpeed * 0.1));
                                driver.SwitchTo().Alert().Accept();//알림창 확인버튼 클릭
                                Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));
                                driver.SwitchTo().Alert().Accept();
                                Thread.Sleep(4000);
                            }

                            Thread.Sleep(2000);
                            // The page is reloaded before the next row, so each row starts from
                            // the same page state.
                            driver.Navigate().Refresh();
                            Thread.Sleep(2000);
                        }
                        
                        // Every row advances, with or without a file.
                        idx++;
                    }
                }
                else
                {
                    // When no rows are loaded, the only effect is a message on lbInfo2.
                    if (lbInfo2.InvokeRequired)
                    {
                        lbInfo2.Invoke(new MethodInvoker(delegate ()
                        {
                            lbInfo2.Text = "엑셀로드를 하세요.";
                        }));
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("{0}", ex.ToString());
            }
        }

        /// <summary>
        /// Ignored while a login or a list download is running; the login completion starts
        /// backgroundWorker5.
        /// </summary>
        private void btnGetList_Click(object sender, EventArgs e)
        {
            if (backgroundWorkerLOGIN.IsBusy || backgroundWorker5.IsBusy) return;
            goMenu = 5;
            backgroundWorkerLOGIN.RunWorkerAsync();
        }

        /// <summary>
        /// Works through the Hometax submission list for the current month, page by page. For each
        /// listed row it opens the document, goes through the print and view buttons, passes a PDF
        /// path built from three cells of the row, and closes the popups again. It assumes a
        /// signed-in driver.
        /// </summary>
        private void backgroundWorker5_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            String delayspeed = AppConfiguration.GetAppConfig("delayspeed");

            int nDelaySpeed = 10;
            if (delayspeed.Length > 0)
            {
                nDelaySpeed = int.Parse(delayspeed);
            }
            try
            {

                WebDriverWait wait = new WebDriverWait(driver, TimeSpan.FromSeconds(10));
                driver.SwitchTo().ParentFrame();
                new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementToBeClickable(By.Id("anchor160"))).Click();
                driver.SwitchTo().Frame("txppIframe");
                new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementToBeClickable(By.Id("group255572"))).Click();
                new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementToBeClickable(By.Id("group255768"))).Click();

                //텍스트 박스 입력창에 날짜를 입력합니다.

                string yyyyMM = DateTime.Now.ToString("yyyyMM");

                Thread.Sleep(1000);

                // Start and end are both today's yyyyMM, so only the current month's submissions
                // are listed, whatever the month box holds.
                var xp01 = driver.FindElement(By.Id("sbmsYmStrt_UTESFAAA08_input"));
                xp01.Clear();
                xp01.SendKeys(yyyyMM + Keys.Enter);

                var xp02 = driver.FindElement(By.Id("sbmsYmEnd_UTESFAAA08_input"));
                xp02.Clear();
                xp02.SendKeys(yyyyMM + Keys.Enter);

                //처리상태전체
                driver.FindElement(By.Id("trigger70_UTESFAAA08")).Click();
                //20 개 씩 보기
                driver.FindElement(By.Id("edtGrdRowNum")).SendKeys("20개씩 보기" + Keys.Enter);
                // trigger70 sets the status filter, the row box is set to 20 per page, and
                // trigger7 runs the search.
                driver.FindElement(By.Id("trigger7_UTESFAAA08")).Click();
                Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));
                Thread.Sleep(1000);

                // A timeout here is ignored. The next line then throws if the total is still
                // missing, which ends the worker through the outer catch.
                try
                {
                    new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementExists(By.Id("textbox1580_UTESFAAA08")));
                }
                catch (Exception)
                {

                }

                string totalrows = driver.FindElement(By.Id("textbox1580_UTESFAAA08")).GetAttribute("textContent");
                Console.WriteLine("Total Rows :: {0}", totalrows);

                // The page count is total / 20 + 1: 45 rows give 3 pages, 40 rows also give 3, and
                // 0 rows give 1.
                int totalPage = (int.Parse(totalrows) / 20) + 1;
                Console.WriteLine("Total Page :: {0}", totalPage);

                for (int pageIndex = 0; pageIndex < totalPage; pageIndex++)
                {
                    var rowselements = driver.FindElements(By.ClassName("grid_body_row"));
                    Console.WriteLine("rowselements {0}", rowselements.Count);
                    for (int row = 0; row < rowselements.Count; row++)
                    {
                        // Cells are found by ids built from the row number and a column: 4, 5 and
                        // 10 supply the file name, and 14 is the document link.
                        string cell_num = string.Format("grdSbmsBrkd_cell_{0}_4", row);
                        string cell_id = string.Format("grdSbmsBrkd_cell_{0}_5", row);
                        string cell_yyyymm = string.Format("grdSbmsBrkd_cell_{0}_10", row);
                        string cell_pdf = string.Format("grdSbmsBrkd_cell_{0}_14", row);
                        string str_number = driver.FindElement(By.Id(cell_num)).GetAttribute("textContent").Trim();
                        string str_filename = driver.FindElement(By.Id(cell_id)).GetAttribute("textContent").Replace(" ", "").Trim();

                        string str_jisoidd = driver.FindElement(By.Id(cell_yyyymm)).GetAttribute("textContent").Trim();

                        // Spaces are removed from the column 5 text, so 12, "A B" and M give
                        // 12_AB_M.pdf in mPathHomeTaxGeojujaFolder.
                        string str_filename_path = str_number+"_"+str_filename +"_"+ str_jisoidd+".pdf" ;

                        string full_filename = string.Format("{0}\\{1}", mPathHomeTaxGeojujaFolder, str_filename_path);
                        Console.WriteLine("str_filename ::{0}", full_filename);

                        // Opens the document popup, switches into its iframe, clicks trigger16 and
                        // accepts the alert, then waits for the new windows.
                        driver.FindElement(By.Id(cell_pdf)).Click();
                        driver.SwitchTo().Frame("smpDsdTxtnMateTfrPopup_iframe");
                        driver.FindElement(By.Id("trigger16")).Click();    //증명서 발급버튼
                        driver.SwitchTo().Alert().Accept();
                        Thread.Sleep((int)(3000 * nDelaySpeed * 0.1));

                        // With three windows, the third is closed first; the driver then works in
                        // the last window.
                        if (driver.WindowHandles.Count == 3)
                        {
                            driver.SwitchTo().Window(driver.WindowHandles.ToList()[2]);
                            driver.Close();
                            driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                        }
                        else
                            driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());

                        // Only NoSuchElementException is caught here; after it, the flow goes on
                        // to the view button.
                        try
                        {
                            new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementToBeClickable(By.XPath("//button[@title='인쇄']"))).Click();

                        } catch(NoSuchElementException ex)
                        {
                            Console.WriteLine("{0}", ex.ToString());
                            Console.WriteLine("{0}", ex.ToString());
                            Console.WriteLine("{0}", ex.ToString());
                            Console.WriteLine("{0}", ex.ToString());
                            Console.WriteLine("{0}", ex.ToString());
                            Console.WriteLine("{0}", ex.ToString());
                        }
                        
                        new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementToBeClickable(By.ClassName("report_view_button"))).Click();
                        Thread.Sleep((int)(5000 * nDelaySpeed * 0.1));
                        driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                        new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementToBeClickable(By.CssSelector("button[class='c01123 c01154 c01124']"))).Click();
                        // With cbPrintPdf02 checked and no file of that name yet, the path is
                        // pasted on the UI thread and kfenter is sent; otherwise nothing is typed.
                        if (this.InvokeRequired)
                        {
                            this.Invoke(new MethodInvoker(delegate ()
                            {
                                if (cbPrintPdf02.Checked)
                                {
                                    if (!File.Exists(full_filename))
                                    {
                                        Thread.Sleep(1000);
                                        Clipboard.SetText(full_filename);                       //clipboard에 경로를 복사해온다.
                                        serialPort1.Write("kfctrlv\n");                         //경로를 서버로 넘긴다.
                                        Thread.Sleep(1000);
                                        serialPort1.Write("kfenter\n");
                                    }
                                }
                            }));
                        }
                        // After the 닫기 button closes the viewer, the driver returns to the last
                        // window, goes through txppIframe into the popup iframe, and closes the
                        // popup with trigger15.
                        Thread.Sleep((int)(5000 * nDelaySpeed * 0.1));
                        driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());

                        new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementToBeClickable(By.XPath("//button[@title='닫기']"))).Click();
                        Thread.Sleep((int)(3000 * nDelaySpeed * 0.1));
                        driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                        Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));

                        driver.SwitchTo().ParentFrame();
                        Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));
                        driver.SwitchTo().Frame("txppIframe");

                        Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));
                        driver.SwitchTo().Frame("smpDsdTxtnMateTfrPopup_iframe");

                        Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));
                        new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementToBeClickable(By.Id("trigger15"))).Click();

                        Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));
                        driver.SwitchTo().ParentFrame();

                    }
                    // Page links are one-based, so after page index 0 the link pglNavi5_page_2 is
                    // clicked.
                    if (pageIndex < totalPage - 1)
                    {
                        String pagecolname = string.Format("pglNavi5_page_{0}", pageIndex + 2);
                        new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementExists(By.Id(pagecolname))).Click();
                        Thread.Sleep((int)(2000 * nDelaySpeed * 0.1));
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());


            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }


        /// <summary>
        /// Starts a fresh Edge session and signs in to Hometax: first ID and password, then the
        /// certificate chosen by the pbid setting and its password, then optionally a second ID.
        /// Errors are rethrown so the completion handler reports a failure; a certificate mismatch
        /// cancels instead.
        /// </summary>
        private void backgroundWorkerLOGIN_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            string id = AppConfiguration.GetAppConfig("userid1");
            string pw = AppConfiguration.GetAppConfig("userpw1");
            string pb_id = AppConfiguration.GetAppConfig("pbid");
            string pb_pw = AppConfiguration.GetAppConfig("pbpw");

            string delayspeed = AppConfiguration.GetAppConfig("delayspeed");
            int nDelaySpeed = 10;
            if (delayspeed.Length>0)
            {
                nDelaySpeed = int.Parse(delayspeed);
            }
            EdgeOptions options = new EdgeOptions();
            // The browser binary is given as the default x86 install path.
            options.BinaryLocation = @"C:\Program Files (x86)\Microsoft\Edge\Application\msedge.exe";

            // The driver executable is eddriver_path in the current directory, and its console
            // window is hidden.
            var driverService = EdgeDriverService.CreateDefaultService(Directory.GetCurrentDirectory(), eddriver_path);
            driverService.HideCommandPromptWindow = true;
            // Any previous session is quit, so only one browser is driven at a time.
            if (driver != null) driver.Quit();
            driver = new EdgeDriver(driverService, options);

            try
            {
                var screens = Screen.AllScreens;
                // Screens up to 1920 px wide get a maximized window; wider ones get a 1920×1080
                // window at the first screen's origin.
                if (screens[0].Bounds.Width <= 1920)
                {
                    driver.Manage().Window.Maximize();
                }
                else
                {
                    driver.Manage().Window.Position = new System.Drawing.Point(screens[0].Bounds.X, screens[0].Bounds.Y);
                    driver.Manage().Window.Size = new System.Drawing.Size(1920, 1080);
                }


                driver.Url = "https://www.hometax.go.kr/websquare/websquare.html?w2xPath=/ui/pp/index.xml";
                Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));

                var wait = new WebDriverWait(driver, TimeSpan.FromSeconds(10));

                // textbox915 opens the login entry; the driver then switches into txppIframe and
                // clicks anchor15.
                new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementToBeClickable(By.Id("textbox915"))).Click();

                Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));

                wait.Until(ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("txppIframe")));
                Thread.Sleep((int)(3000 * nDelaySpeed * 0.1));
                new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementToBeClickable(By.Id("anchor15"))).Click();
                Thread.Sleep((int)(3000 * nDelaySpeed * 0.1));

                // All windows but one are closed by closing the last handle each time, so three
                // windows mean two closes. The remaining window is then selected and txppIframe
                // entered again.
                int openedwindow = driver.WindowHandles.Count;
                if (openedwindow > 1)
                {
                    for (int i = 0; i < openedwindow - 1; i++)
                    { //켜저있는 창을 다끈다.

                        driver.SwitchTo().Window(driver.WindowHandles.ToList().Last()); //새로창
                        driver.Close();
                        Thread.Sleep(1000);
                    }
                    driver.SwitchTo().Window(driver.WindowHandles.ToList().Last()); //새로창
                    Thread.Sleep(1000);
                    driver.SwitchTo().ParentFrame(); //창안에 프레임을 가져온다.
                    wait.Until(ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("txppIframe")));
                }
                    //ID/Password
                    new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementExists(By.Id("iptUserId"))).Clear();
                    // The ID and password are typed into iptUserId and iptUserPw, anchor25 submits
                    // them, and a fixed 5 s wait comes before the dscert frame.
                    driver.FindElement(By.Id("iptUserId")).SendKeys(id);
                    var xp01 = driver.FindElement(By.Id("iptUserPw"));
                    xp01.Clear();
                    xp01.SendKeys(pw);
                    driver.FindElement(By.Id("anchor25")).Click();//로그인버튼 클릭
                    Thread.Sleep(5000);

                    wait.Until(ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("dscert")));

                    new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementExists(By.Id("tabledataTable")));
                    var passTable = driver.FindElement(By.Id("tabledataTable"));
                    // The table holds one row per certificate.
                    IList<IWebElement> rows_table = passTable.FindElements(By.TagName("tr"));  //사용자의 수

                    // Without pbid, only a single certificate is accepted, chosen by its first
                    // cell. With several, each one's name is collected by moving the selection
                    // down, the browser window is closed, and FormPBList shows the names so the
                    // right one can be set as pbid.
                    if (pb_id.Length == 0)
                    {
                        if (rows_table.Count == 1)
                        {
                            foreach (var rowelemen in rows_table)
                            {
                                var elcols = rowelemen.FindElements(By.TagName("td"));
                                elcols[0].Click();
                                break;
                            }
                        }
                        else
                        {
                            ArrayList arrItem = new ArrayList();
                            for (int i = 0; i < rows_table.Count; i++)
                            {
                                IWebElement certCell = passTable.FindElement(By.ClassName("MLjqui-grid-cell-selected"));
                                arrItem.Add(certCell.Text.ToString());
                                Console.WriteLine("--> {0} {1}", i, certCell.Text.ToString());
                                new Actions(driver).SendKeys(Keys.ArrowDown).Perform();
                            }      
                           
                            // e.Cancel makes the completion handler see Cancelled, so no follow-up
                            // worker starts.
                            MessageBox.Show("일치하는 인증서가 없습니다.");
                            driver.Close();
                            FormPBList fpbl = new FormPBList(arrItem);
                            fpbl.ShowDialog();
                            e.Cancel = true;
                            return;
                        }
                    }
                    else
                    {
                        // With pbid set, the selected cell is compared to it at each step down the
                        // list and clicked on an exact text match. No match ends the same way as
                        // above.
                        bool isForcusSelected = false;
                        ArrayList arrItem = new ArrayList();
                        new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementExists(By.ClassName("MLjqui-grid-cell-selected")));

                        for (int i = 0; i < rows_table.Count; i++)
                        {
                            Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));
                            IWebElement certCell = passTable.FindElement(By.ClassName("MLjqui-grid-cell-selected"));
                            arrItem.Add(certCell.Text.ToString());
                            if (pb_id.Length > 0)
                            {

                                if (pb_id.Equals(certCell.Text.ToString()))
                                {
                                    isForcusSelected = true;
                                    certCell.Click();
                                    break;
                                }
                                new Actions(driver).SendKeys(Keys.ArrowDown).Perform();
                            }
                        }
                        if (!isForcusSelected)
                        {
                            MessageBox.Show("일치하는 인증서가 없습니다.");
                            driver.Close();
                            FormPBList fpbl = new FormPBList(arrItem);
                            fpbl.ShowDialog();
                            e.Cancel = true;
                             return;
                        }
                    }
                    // The certificate password comes from the pbpw setting.
                    driver.FindElement(By.Id("input_cert_pw")).SendKeys(pb_pw);
                    new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementExists(By.Id("btn_confirm_iframe"))).Click();

                    string userid = AppConfiguration.GetAppConfig("userid2");
                    string userpw = AppConfiguration.GetAppConfig("userpw2");

                    // The second sign-in runs only when both userid2 and userpw2 are set: an alert
                    // is accepted, the frame is entered again, and input1, input2 and trigger41
                    // are used.
                    if (userid.Length > 0 && userpw.Length > 0)
                    {
                        wait.Until(ExpectedConditions.AlertIsPresent());
                        driver.SwitchTo().Alert().Accept();
                        Thread.Sleep(1000);
                        driver.SwitchTo().Window(driver.WindowHandles.ToList().Last()); //새로창
                        Thread.Sleep(1000);
                        driver.SwitchTo().ParentFrame(); //창안에 프레임을 가져온다.
                        Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));
                        wait.Until(ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("txppIframe")));
                        new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementExists(By.Id("input1"))).Clear();
                        driver.FindElement(By.Id("input1")).SendKeys(userid);
                        var xp02 = driver.FindElement(By.Id("input2"));
                        xp02.Clear();
                        xp02.SendKeys(userpw);
                        driver.FindElement(By.Id("trigger41")).Click();
                    }
                    Thread.Sleep(3000);

                    // Extra windows opened during sign-in are closed as before, leaving the driver
                    // inside txppIframe of the window kept.
                    openedwindow = driver.WindowHandles.Count;
                    if (openedwindow > 1)
                    {
                        for (int i = 0; i < openedwindow - 1; i++)
                        { //켜저있는 창을 다끈다.

                            driver.SwitchTo().Window(driver.WindowHandles.ToList().Last()); //새로창
                            driver.Close();
                            Thread.Sleep(1000);
                        }
                        driver.SwitchTo().Window(driver.WindowHandles.ToList().Last()); //새로창
                        Thread.Sleep(1000);
                        driver.SwitchTo().ParentFrame(); //창안에 프레임을 가져온다.
                        wait.Until(ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("txppIframe")));
                    }
            }catch(ElementNotInteractableException osex)
            {
                Console.WriteLine("osex ==>>" +osex.ToString());
                // Rethrowing puts the exception in e.Error of the completion handler.
                throw;
            }
            catch (Exception ex)
            {
                Console.WriteLine("ex ==>>" +ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Runs on the UI thread after the login worker ends.
        /// </summary>
        private void backgroundWorkerLOGIN_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show("홈택스 로그인 실패");
                return;
            }
            if (e.Cancelled)
            {
                return;
            }
            // goMenu picks the worker: 4 the upload, 5 the statement list, 2 the automation loop,
            // 100 the withholding export. Any other value starts nothing. Each of these workers
            // uses the driver the login left signed in.
            if(goMenu == 4)
            {
                backgroundWorker4.RunWorkerAsync();
            }else if(goMenu == 5)
            {
                backgroundWorker5.RunWorkerAsync();
            } else if(goMenu == 2)
            {
                backgroundWorker2.RunWorkerAsync();
            }else if(goMenu == 100)
            {
                bgWorkerPreMonthWoncheon.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Ignored while the login or either withholding worker runs; the login completion starts
        /// the first withholding worker.
        /// </summary>
        private void btnGetPreMonthWoncheon_Click(object sender, EventArgs e)
        {
            if (backgroundWorkerLOGIN.IsBusy || bgWorkerPreMonthWoncheon.IsBusy || bgWokerPreMonthWoncheon2.IsBusy) return;
            goMenu = 100;
            backgroundWorkerLOGIN.RunWorkerAsync();
        }

        /// <summary>
        /// Opens the withholding report list, sets the search range, searches, then uses the list's
        /// send and save buttons before returning to the main frame. Errors are only logged, so the
        /// completion handler runs in every case.
        /// </summary>
        private void bgWorkerPreMonthWoncheon_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            String delayspeed = AppConfiguration.GetAppConfig("delayspeed");

            int nDelaySpeed = 10;
            if (delayspeed.Length > 0)
            {
                nDelaySpeed = int.Parse(delayspeed);
            }
            try
            {
                WebDriverWait wait = new WebDriverWait(driver, TimeSpan.FromSeconds(10));
                driver.SwitchTo().ParentFrame();
                new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementExists(By.Id("textbox81212962"))).Click();
                wait.Until(ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("txppIframe")));
                new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementExists(By.Id("sub_a_0405030000"))).Click();//원천징수이행상황신고서
                Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));

                new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementExists(By.Id("tabControl1_UTERNAAZ11_tab_tabs2_UTERNAAZ11"))).Click();//원천징수이행상황신고서
                if (lbInfo2.InvokeRequired)
                {
                    lbInfo2.Invoke(new MethodInvoker(delegate ()
                    {
                        lbInfo2.Text = "검색 기간 설정하기";
                    }));
                }
                //텍스트 박스 입력창에 날짜를 입력합니다.

                DateTime startMonth = DateTime.Now;
                // The range runs from day 11 of last month to day 10 of this month, entered as
                // yyyyMMdd text; in January the start falls in December of the previous year.
                startMonth = startMonth.AddMonths(-1);
                string sPreMonth = startMonth.ToString("yyyyMM");
                DateTime endMonth = DateTime.Now;
                string sCurrMonth = endMonth.ToString("yyyyMM");
                var xp01 = driver.FindElement(By.Id("input_rtnDtBgng_UTERNAAZ31_input"));
                xp01.Clear();
                xp01.SendKeys(sPreMonth+"11");

                var xp02 = driver.FindElement(By.Id("rtnDtEnd_UTERNAAZ31_input"));
                xp02.Clear();
                xp02.SendKeys(sCurrMonth+"10");

                // trigger70 runs the search and its alert is accepted; the row box is then set to
                // 20 per page.
                new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementExists(By.Id("trigger70_UTERNAAZ31"))).Click();//조회
                wait.Until(ExpectedConditions.AlertIsPresent());
                driver.SwitchTo().Alert().Accept();
                driver.FindElement(By.Id("edtGrdRowNum")).SendKeys("20건" + Keys.Enter);


                // The total is read, but the page count is only logged here.
                string sTotalRows = driver.FindElement(By.Id("txtTotal887")).GetAttribute("textContent");

                Int64 iTotalRows = Int64.Parse(sTotalRows);
                Int64 iTotalPages = (iTotalRows / 20) + 1;
                Console.WriteLine("Total Page :: {0}", iTotalPages);


                // Clicks trigger6 and accepts its alert; if more than two windows are then open,
                // all but one are closed.
                driver.FindElement(By.Id("trigger6_UTERNAAZ31")).Click();//내역 전송
                wait.Until(ExpectedConditions.AlertIsPresent());
                driver.SwitchTo().Alert().Accept();
                Console.WriteLine("windows count {0}", driver.WindowHandles.Count);

                int openedwindow = driver.WindowHandles.Count;
                if (openedwindow > 2)
                {
                    for (int win = 0; win < openedwindow - 1; win++)
                    { //켜저있는 창을 다끈다.

                        driver.SwitchTo().Window(driver.WindowHandles.ToList().Last()); //새로창
                        driver.Close();
                        Thread.Sleep(1000);
                    }
                    driver.SwitchTo().Window(driver.WindowHandles.ToList().Last()); //새로창
                    Thread.Sleep(1000);
                    driver.SwitchTo().ParentFrame(); //창안에 프레임을 가져온다.
                    wait.Until(ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("txppIframe")));
                }

                Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));
                // After trigger4, the driver moves to the last window, clicks trigger3 and accepts
                // its alert.
                driver.FindElement(By.Id("trigger4_UTERNAAZ31")).Click();//확인/저장
                Thread.Sleep((int)(5000 * nDelaySpeed * 0.1));

                driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());

                Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));
                driver.FindElement(By.Id("trigger3")).Click();//원천이행 상황 신고서
                Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));
                wait.Until(ExpectedConditions.AlertIsPresent());
                driver.SwitchTo().Alert().Accept();
                Thread.Sleep((int)(5000 * nDelaySpeed * 0.1));

                // Closes that window, then returns to txppIframe of the last remaining window.
                driver.Close();

                Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));

                driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                Thread.Sleep(1000);
                driver.SwitchTo().ParentFrame();
                Thread.Sleep(1000);
                wait.Until(ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("txppIframe")));
            }
            catch (Exception ex)
            {
                Console.WriteLine("{0}", ex.ToString());
            }
        }

        /// <summary>
        /// Records the newest .xls file in the user's Downloads folder by last write time, then
        /// always starts the detail worker.
        /// </summary>
        private void bgWorkerPreMonthWoncheon_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            var downloadXlsFiles = new DirectoryInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads")).GetFiles("*.xls").OrderByDescending(f => f.LastWriteTime).ToList();
            if (downloadXlsFiles.Count > 0)
            {
                woncheon_excel_file = downloadXlsFiles[0].FullName;
            }
            bgWokerPreMonthWoncheon2.RunWorkerAsync();
        }


        /// <summary>
        /// Goes through the withholding list page by page, opens each row's detail popup, reads the
        /// detail values, and writes one JSON file per row into the data folder. Errors are only
        /// logged.
        /// </summary>
        private void bgWokerPreMonthWoncheon2_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            String delayspeed = AppConfiguration.GetAppConfig("delayspeed");

            int nDelaySpeed = 10;
            if (delayspeed.Length > 0)
            {
                nDelaySpeed = int.Parse(delayspeed);
            }
            try
            {
                WebDriverWait wait = new WebDriverWait(driver, TimeSpan.FromSeconds(10));

                // Repeats the first worker's 20-per-page setting, total and send step on the page
                // that worker left.
                driver.FindElement(By.Id("edtGrdRowNum")).SendKeys("20건" + Keys.Enter);

                //총행수 체크
                string sTotalRows = driver.FindElement(By.Id("txtTotal887")).GetAttribute("textContent");

                Int64 iTotalRows = Int64.Parse(sTotalRows);
                // Pages are total / 20 + 1, so 21 rows give 2 pages.
                Int64 iTotalPages = (iTotalRows / 20) + 1;
                Console.WriteLine("Total Page :: {0}", iTotalPages);


                driver.FindElement(By.Id("trigger6_UTERNAAZ31")).Click();//내역 전송
                wait.Until(ExpectedConditions.AlertIsPresent());
                driver.SwitchTo().Alert().Accept();
                Console.WriteLine("windows count {0}", driver.WindowHandles.Count);

                int openedwindow = driver.WindowHandles.Count;
                if (openedwindow > 2)
                {
                    for (int win = 0; win < openedwindow - 1; win++)
                    { //켜저있는 창을 다끈다.

                        driver.SwitchTo().Window(driver.WindowHandles.ToList().Last()); //새로창
                        driver.Close();
                        Thread.Sleep(1000);
                    }
                    driver.SwitchTo().Window(driver.WindowHandles.ToList().Last()); //새로창
                    Thread.Sleep(1000);
                    driver.SwitchTo().ParentFrame(); //창안에 프레임을 가져온다.
                    wait.Until(ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("txppIframe")));
                }

                Dictionary<string, string> dicHead = new Dictionary<string, string>();

                //for 문장을 이용해 파일을 체크하여 확인해 내려 받자.
                for (int pageIndex = 0; pageIndex < iTotalPages; pageIndex++)
                {
                    // Cell ids combine the row number and a column: columns 2, 6, 7 and 38 are
                    // read, and column 13 is the detail link.
                    var rowselements = driver.FindElements(By.ClassName("grid_body_row"));
                    Console.WriteLine("--> rowselements {0}", rowselements.Count);
                    for (int row = 0; row < rowselements.Count; row++)
                    {
                        String cell_retmgubun = string.Format("ttirnam101DVOListDes_cell_{0}_2", row);
                        String cell_jisogubun = string.Format("ttirnam101DVOListDes_cell_{0}_6", row);
                        String cell_filename = string.Format("ttirnam101DVOListDes_cell_{0}_7", row);
                        String cell_pdffile = string.Format("ttirnam101DVOListDes_cell_{0}_13", row);

                        String cell_jisomonth = string.Format("ttirnam101DVOListDes_cell_{0}_38", row);

                        String str_retmgubun = driver.FindElement(By.Id(cell_retmgubun)).GetAttribute("textContent");
                        String str_jisogubun = driver.FindElement(By.Id(cell_jisogubun)).GetAttribute("textContent");
                        String str_jisomonth = driver.FindElement(By.Id(cell_jisomonth)).GetAttribute("textContent");
                        String str_businessnumber = driver.FindElement(By.Id(cell_filename)).GetAttribute("textContent");
                        // An empty first cell marks the end of the real rows on this page.
                        if (str_retmgubun.Length == 0)
                        {
                            break;
                        }
                        // Column 2 is stored as YearMonth, 6 as CompanyName and 7 as CompanyNo;
                        // column 38 is only logged.
                        HomeTaxMaster.Model.WoncheonItem item = new HomeTaxMaster.Model.WoncheonItem();
                        item.YearMonth = str_retmgubun;
                        item.CompanyName = str_jisogubun;
                        item.CompanyNo = str_businessnumber;
                        Console.WriteLine("과세년월 {0}", str_retmgubun);
                        Console.WriteLine("상호 {0}", str_jisogubun);
                        Console.WriteLine("사업자번호 {0}", str_businessnumber);
                        Console.WriteLine("납부여부 {0}", str_jisomonth);


                        // A link that cannot be clicked ends this page's rows, but the page loop
                        // still goes on.
                        try
                        {
                            driver.FindElement(By.Id(cell_pdffile)).Click();    
                        }
                        catch(ElementNotInteractableException)
                        {
                            break;
                        }
                        // Inside the detail popup frame, textbox1580 gives a count, and that many
                        // cells of column 5 become Items, one value per detail row; a count of 3
                        // reads cells 0 to 2.
                        wait.Until(ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("UTERNAAB40_iframe")));
                        Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));

                        int jisorow = int.Parse(driver.FindElement(By.Id("textbox1580")).GetAttribute("textContent"));
                        String[] detailinfo = new String[jisorow];
                        Console.WriteLine("{0}", jisorow);
                        for (int yy = 0; yy < jisorow; yy++)
                        {

                            String cell = string.Format("ttirnal111DVOListDes_cell_{0}_5", yy);

                            String str_value = driver.FindElement(By.Id(cell)).GetAttribute("textContent");
                            detailinfo[yy] = str_value;
                            Console.WriteLine("{0}", str_value);
                            Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));

                        }
                        item.Items = detailinfo;



                        // The file is named 원천_{column 2}_{column 7}.json in the data folder; a
                        // later run with the same values overwrites it.
                        String json = Newtonsoft.Json.JsonConvert.SerializeObject(item);
                        //파일이름 -> 월_사업자번호
                        File.WriteAllText(string.Format(@"{0}\원천_{1}_{2}.json", cytevel_appfolder_id_data, str_retmgubun, str_businessnumber), json);

                        // trigger7 closes the popup, and the driver leaves its frame before the
                        // next row.
                        driver.FindElement(By.Id("trigger7")).Click();//닫기
                        Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));
                        driver.SwitchTo().ParentFrame();
                        Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));
                    }


                    // The next page link is one-based, pglNavi887_page_{index + 2}, and its alert
                    // is accepted.
                    if (pageIndex < iTotalPages - 1)
                    {
                        String cell_nav = string.Format("pglNavi887_page_{0}", (pageIndex + 2));
                        driver.FindElement(By.Id(cell_nav)).Click();
                        Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));
                        driver.SwitchTo().Alert().Accept();
                        Thread.Sleep((int)(1000 * nDelaySpeed * 0.1));

                    }

                    Console.WriteLine("end page {0}", pageIndex);
                }


            }
            catch (Exception ex)
            {
                Console.WriteLine("{0}", ex.ToString());
            }
        }

        /// <summary>
        /// Nothing follows the detail export; its result is the JSON files.
        /// </summary>
        private void bgWokerPreMonthWoncheon2_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
        }

        /// <summary>
        /// The handler is empty, so a tick does nothing.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
        }
    }
}
