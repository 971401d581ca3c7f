/*
 * Splits a PDF of local tax payment notices into one file per page, reads tax fields from each
 * page's text, renames each page file from those fields and lists the results in a grid. Choosing
 * a PDF sets pdfFilePath and a dated output folder beside it. backgroundWorker1 then clears that
 * folder, splits the PDF with SplitAndSaveInterval, parses each page with getFileInfo into
 * arrJiBangSeItem and moves each page to its new name, and its completion handler fills
 * dataGridView1. A customer spreadsheet read by backgroundWorker3 fills dicCustomers, which must
 * be loaded before splitting for company names to appear in file names. backgroundWorker2 writes
 * arrJiBangSeItem to a new Excel workbook.
 */
using iText.Kernel.Pdf.Canvas.Parser;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using iText.Kernel.Pdf.Canvas.Parser.Listener;
using SALibrary;

namespace HomeTaxMaster
{
    public class Form7 : Form
    {
        /// <summary>
        /// Source PDF chosen in openFileDialog1_FileOk and read later by backgroundWorker1.
        /// </summary>
        private string pdfFilePath;
        /// <summary>
        /// Output folder for the split pages, also opened by btnOpenFolder_Click; it stays null
        /// until a PDF has been chosen.
        /// </summary>
        private string pdfFolderPath;

        /// <summary>
        /// 1-based Excel column numbers found in the header row by backgroundWorker3_DoWork; 0
        /// means the header was not found and that field is skipped for every row.
        /// </summary>
        private int mCompanyNoIndex, mCompanyNameIndex, mOwnerNameIndex, mJuminNo1Index, mPartnerNameIndex;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnPdfDivide;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Label lbInfo;
        private System.Windows.Forms.Button btnOpenFolder;
        private System.Windows.Forms.Button btnExcelReport;
        private System.ComponentModel.BackgroundWorker backgroundWorker2;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.Button btnExcelRead;
        private System.ComponentModel.BackgroundWorker backgroundWorker3;
        private System.Windows.Forms.OpenFileDialog openFileDialog2;
        private System.ComponentModel.BackgroundWorker backgroundWorker4;
        private System.Windows.Forms.Button button1;

        public Form7()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Pre-fills the period label in textBox2 from today's day of month: days 1 to 10 give the
        /// previous month, days 21 and later give the current month, and days 11 to 20 leave the
        /// box as it is.
        /// </summary>
        private void Form7_Load(object sender, EventArgs e)
        {
            lbInfo.Visible = false;

            System.Int32 nDay;
            nDay = DateTime.Now.Day;
            Console.WriteLine(" nDay {0}", nDay);
            if (nDay < 11)
            {
                textBox2.Text = DateTime.Now.AddMonths(-1).ToString("yyyy년M월");
            }
            else if (nDay > 20)
            {
                textBox2.Text = DateTime.Now.ToString("yyyy년M월");
            }


            saveFileDialog1.Filter = "엑셀파일|*.xlsx";
            saveFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);

            // The nine columns match, in order, the values added per row in
            // backgroundWorker1_RunWorkerCompleted; the Excel export adds phone and email after
            // them.
            dataGridView1.ColumnCount = 9;
            dataGridView1.Columns[0].Name = "납세자";
            dataGridView1.Columns[1].Name = "주민번호앞";
            dataGridView1.Columns[2].Name = "행정지역";
            dataGridView1.Columns[3].Name = "지방소득세";
            dataGridView1.Columns[4].Name = "가감조정금액";
            dataGridView1.Columns[5].Name = "합계";
            dataGridView1.Columns[6].Name = "과세표준금액";
            dataGridView1.Columns[7].Name = "납부기한";
            dataGridView1.Columns[8].Name = "전자납부번호";


        }
        private void btnPdfDivide_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "Pdf Files|*.pdf";
            openFileDialog1.ShowDialog();
        }
        /// <summary>
        /// Builds the output folder from the chosen file's folder plus a name stamped with today's
        /// yyyyMMdd, creates it if needed, and starts backgroundWorker1; the PDF button stays
        /// disabled until the completion handler re-enables it.
        /// </summary>
        private void openFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            btnPdfDivide.Enabled = false;
            textBox1.Text = openFileDialog1.FileName.ToString();
            string[] strs = openFileDialog1.FileName.Split(System.IO.Path.DirectorySeparatorChar);
            string directoryPath = "";
            // Stops one segment short so the file name is dropped, and each kept segment gets its
            // trailing separator back; for dir\a.pdf this leaves dir\ before the folder name is
            // appended.
            for (int i = 0; i < strs.Length - 1; i++)
            {
                directoryPath += strs[i] + System.IO.Path.DirectorySeparatorChar;
            }
            string strDate = DateTime.Now.ToString("yyyyMMdd");
            directoryPath += "지방세납부서_" + strDate;
            if (!System.IO.Directory.Exists(directoryPath))
            {
                System.IO.Directory.CreateDirectory(directoryPath);
            }
            // Both paths must be set before RunWorkerAsync because the worker reads them from its
            // own thread.
            pdfFolderPath = directoryPath;
            pdfFilePath = openFileDialog1.FileName;
            this.dataGridView1.Rows.Clear();
            lbInfo.Visible = true;
            backgroundWorker1.RunWorkerAsync();
        }
        System.Collections.ArrayList arrTempFileName = new ArrayList();
        /// <summary>
        /// Filled by backgroundWorker1 in the order its files were listed, then read by its
        /// completion handler and by the Excel export in backgroundWorker2.
        /// </summary>
        System.Collections.ArrayList arrJiBangSeItem = new ArrayList();
        // usr정보
        Dictionary<string, CustomerInfoItem> dicCustomers = new Dictionary<string, CustomerInfoItem>();
        /// <summary>
        /// Writes each page as its own single-page PDF named by its 1-based page number into
        /// outputPath and returns the page count, so a three-page input gives 1.pdf, 2.pdf and
        /// 3.pdf and returns 3. Each writer is disposed before the next page, so each file is
        /// complete when the loop moves on.
        /// </summary>
        public int SplitAndSaveInterval(string pdfFilePath, string outputPath)
        {
            int nResult = 0;
            using (iText.Kernel.Pdf.PdfDocument pdfDoc = new iText.Kernel.Pdf.PdfDocument(new iText.Kernel.Pdf.PdfReader(pdfFilePath)))
            {
                int lastPage = pdfDoc.GetNumberOfPages();
                nResult = lastPage;
                for (var i = 0; i < lastPage; i++)
                {
                    var pageNumber = i + 1;
                    string filename = string.Format("{0}.pdf", pageNumber);
                    using (iText.Kernel.Pdf.PdfWriter writer = new iText.Kernel.Pdf.PdfWriter(System.IO.Path.Combine(outputPath, filename)))
                    {
                        using (iText.Kernel.Pdf.PdfDocument outputDoc = new iText.Kernel.Pdf.PdfDocument(writer))
                        {
                            // Copies only page pageNumber into position 1 of the new document.
                            pdfDoc.CopyPagesTo(pageNumber, pageNumber, outputDoc, 1);
                        }
                    }
                }
            }
            Console.WriteLine("xxxx");
            return nResult;
        }
        /// <summary>
        /// Extracts the text of every page, splits it into lines and matches label prefixes,
        /// reading each value from the same line or from a fixed number of lines after the label. A
        /// later match overwrites an earlier one, and a field whose label never appears keeps its
        /// default. Each call gets a new Uuid.
        /// </summary>
        public JiBangSeItem getFileInfo(string filename)
        {
            string name = "";
            Console.WriteLine("filename {0}", filename);
            JiBangSeItem item = new JiBangSeItem();
            item.Uuid = System.Guid.NewGuid().ToString();
            iText.Kernel.Pdf.PdfReader pdfReader = new iText.Kernel.Pdf.PdfReader(filename);
            iText.Kernel.Pdf.PdfDocument pdfDocument = new iText.Kernel.Pdf.PdfDocument(pdfReader);
            try
            {
                for (int pageNum = 1; pageNum <= pdfDocument.GetNumberOfPages(); pageNum++)
                {
                    ITextExtractionStrategy its = new SimpleTextExtractionStrategy();
                    String[] lines = iText.Kernel.Pdf.Canvas.Parser.PdfTextExtractor.GetTextFromPage(pdfDocument.GetPage(pageNum), its).Split('\n');
                    Console.WriteLine("lines count {0}", lines.Length);
                    // Starts at index 10, so the first ten lines of each page are never matched.
                    for (int i = 10; i < lines.Length; i++)
                    {
                        lines[i] = lines[i].Trim();
                        Console.WriteLine("{0} {1}", i, lines[i]);
                        // In the block after this marker, the next line is the city, the third
                        // line holds the local income tax, the fourth the adjustment, and the
                        // fifth a total and a due date separated by a colon.
                        if (lines[i].StartsWith("(납세자용)"))
                        {
                            Console.WriteLine("{0} {1}", i, lines[i]);
                            Console.WriteLine("{0} {1}", i, lines[i + 1]);
                            Console.WriteLine("{0} {1}", i, lines[i + 2]);
                            Console.WriteLine("{0} {1}", i, lines[i + 3]);
                            Console.WriteLine("{0} {1}", i, lines[i + 4]);
                            Console.WriteLine("{0} {1}", i, lines[i + 5]);
                            item.City = lines[i + 1];
                            string localIncomeTax = lines[i + 3].Replace("지방소득세", "");
                            // After the label is removed, the last character of what remains is
                            // dropped.
                            item.LocalIncomeTax = localIncomeTax.Substring(0, localIncomeTax.Length - 1); /// 뒤에서 1셉
                            item.Adjustment = lines[i + 4].Replace("가감조정금액", "");
                            // v[0] keeps the total once both labels are removed, and v[1] is taken
                            // as the due date exactly as it follows the colon.
                            string[] v = lines[i + 5].Split(':'); // 합계 : 납부기한
                            Console.WriteLine("{0} {1}", v[0].Replace("납부기한", "").Replace("합계", ""), v[1]);
                            item.Total = v[0].Replace("납부기한", "").Replace("합계", "");
                            item.Limit = v[1];
                        }
                        else if (lines[i].StartsWith("과세표준"))
                        {
                            Console.WriteLine("{0} {1}", i, lines[i]);
                            Console.WriteLine("{0} {1}", i, lines[i + 1]);
                            // The tax base value sits on the line after its label.
                            item.TaxBase = lines[i + 1];
                        }
                        else if (lines[i].Length == 4 && lines[i].StartsWith("전자납부"))
                        {
                            Console.WriteLine("{0} {1}", i, lines[i]);
                            Console.WriteLine("{0} {1}", i, lines[i + 1]);
                            Console.WriteLine("{0} {1}", i, lines[i + 2]);
                            // The length check of 4 matches only a line that is exactly the label,
                            // and the payment number is taken from two lines below it.
                            item.No = lines[i + 2];
                        }
                        else if (lines[i].StartsWith("납세자"))
                        {
                            // The name follows the label on the same line; when the label stands
                            // alone, the name is on the next line.
                            name = lines[i].Replace("납세자", "");
                            if (name.Length == 0)
                            {
                                item.Name = lines[i + 1].Trim(); ;
                            }
                            else
                            {
                                item.Name = name.Trim(); ;
                            }
                        }
                        else if (lines[i].StartsWith("과세대상"))
                        {
                            // Every label and the masked suffix become '|'. For example,
                            // "과세대상X지방소득세특별징수 납세자Y납세자번호Z-*******" becomes "|X|Y|Z|", which splits
                            // into "", X, Y, Z, "", so v[3] is Z, the digits before the mask.
                            string[] v = lines[i].Replace("과세대상", "|").Replace("지방소득세특별징수 납세자", "|").Replace("납세자번호", "|").Replace("-*******", "|").Split('|');
                            item.Jumin1 = v[3];
                        }
                    }
                }
            }
            finally
            {
                // Closing here releases the page file so backgroundWorker1 can move it right after
                // this returns.
                pdfDocument.Close();
                pdfReader.Close();
            }
            return item;
        }
        /// <summary>
        /// The folder is emptied first so GetFiles afterwards lists only the new numbered pages;
        /// files renamed in an earlier run would otherwise be parsed and renamed again.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // 폴더내의 파일을 모두 지운다
            string[] fileList = System.IO.Directory.GetFiles(pdfFolderPath);
            foreach (string file in fileList)
            {
                System.IO.File.Delete(file);
            }
            if (SplitAndSaveInterval(pdfFilePath, pdfFolderPath) > 0)
            {
                arrJiBangSeItem.Clear();
                // Each file is parsed, added to arrJiBangSeItem in the order GetFiles returns,
                // given a target name, and moved.
                string[] files = System.IO.Directory.GetFiles(pdfFolderPath);
                for (int i = 0; i < files.Length; i++)
                {
                    JiBangSeItem item = getFileInfo(files[i].ToString());
                    arrJiBangSeItem.Add(item);
                    string terminatePath = "";

                    // checkBox2 puts textBox2's period into the name, a match in dicCustomers uses
                    // the company name instead of name and ID prefix, and checkBox1 adds the city.
                    // With checkBox2 on, checkBox1 off, no match, name N and prefix 123456, the
                    // target is folder\period_원천징수[지방세]_N_123456.
                    if (checkBox2.Checked)
                    {
                        // The null check comes first because Dictionary.ContainsKey throws on a
                        // null key.
                        if (item.Name != null && dicCustomers.ContainsKey(item.Name))
                        {
                            terminatePath = string.Format("{0}\\{1}_{2}_원천징수[지방세]", pdfFolderPath, textBox2.Text.ToString(), dicCustomers[item.Name].Companyname);
                            if (checkBox1.Checked)
                            {
                                terminatePath = string.Format("{0}\\{1}_{2}_{3}_원천징수[지방세]", pdfFolderPath, textBox2.Text.ToString(), dicCustomers[item.Name].Companyname, item.City);
                            }
                        }
                        else
                        {
                            terminatePath = string.Format("{0}\\{1}_원천징수[지방세]_{2}", pdfFolderPath, textBox2.Text.ToString(), (item.Name + "_" + item.Jumin1));
                            if (checkBox1.Checked)
                            {
                                terminatePath = string.Format("{0}\\{1}_원천징수[지방세]_{2}_{3}", pdfFolderPath, textBox2.Text.ToString(), (item.Name + "_" + item.Jumin1), item.City);
                            }
                        }
                    }
                    else
                    {
                        if (item.Name != null && dicCustomers.ContainsKey(item.Name))
                        {
                            terminatePath = string.Format("{0}\\{1}_원천징수[지방세]", pdfFolderPath, dicCustomers[item.Name].Companyname);
                            if (checkBox1.Checked)
                            {
                                terminatePath = string.Format("{0}\\{1}_{2}_원천징수[지방세]", pdfFolderPath, dicCustomers[item.Name].Companyname, item.City);
                            }
                        }
                        else
                        {
                            terminatePath = string.Format("{0}\\원천징수[지방세]_{1}", pdfFolderPath, (item.Name + "_" + item.Jumin1));
                            if (checkBox1.Checked)
                            {
                                terminatePath = string.Format("{0}\\원천징수[지방세]_{1}_{2}", pdfFolderPath, (item.Name + "_" + item.Jumin1), item.City);
                            }
                        }
                    }
                    string tempnewpath = SAUtil.NextAvailableFilename(terminatePath + ".pdf");
                    // The page file is moved to the path returned for the target name, so the
                    // numbered file usually disappears here.
                    System.IO.File.Move(files[i].ToString(), tempnewpath);
                    // DoWork runs on a pool thread, so the label update is sent to the UI thread
                    // through Invoke.
                    if (InvokeRequired)
                    {
                        this.Invoke(new MethodInvoker(() =>
                        {
                            this.lbInfo.Text = string.Format("{0}", tempnewpath);
                        }));
                    }
                    // Deletes the numbered source only if it is still present after the move.
                    if (System.IO.File.Exists(files[i].ToString()))
                    {
                        System.IO.File.Delete(files[i].ToString());
                    }
                }
            }
        }
        /// <summary>
        /// Runs on the UI thread after splitting. Each path hides the progress label and re-enables
        /// the PDF button. Rows are added only when the first item has a Name, so otherwise the
        /// grid stays empty even though the files were already renamed.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            lbInfo.Visible = false;
            if (e.Error != null)
            {
                btnPdfDivide.Enabled = true;
                MessageBox.Show(e.Error.Message);
                return;
            }
            if (arrJiBangSeItem.Count < 1)
            {
                btnPdfDivide.Enabled = true;
                MessageBox.Show("다시 실행해 주세요.");
                return;
            }

            if (((JiBangSeItem)arrJiBangSeItem[0]).Name != null)
            {
                for (int i = 0; i < arrJiBangSeItem.Count; i++)
                {
                    JiBangSeItem item = (JiBangSeItem)arrJiBangSeItem[i];
                    this.dataGridView1.Rows.Add(item.Name, item.Jumin1, item.City, item.LocalIncomeTax, item.Adjustment, item.Total, item.TaxBase, item.Limit, item.No);
                }
            }
            btnPdfDivide.Enabled = true;
        }
        /// <summary>
        /// Opens the output folder set by the last PDF selection.
        /// </summary>
        private void btnOpenFolder_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("explorer.exe", pdfFolderPath);
        }
        /// <summary>
        /// Suggests a dated default file name; the export itself starts from
        /// saveFileDialog1_FileOk.
        /// </summary>
        private void btnExcelReport_Click(object sender, EventArgs e)
        {

            string strDate = DateTime.Now.ToString("yyyyMMdd");
            saveFileDialog1.FileName = string.Format("지방세일괄출력결과_{0}.xlsx", strDate);
            saveFileDialog1.ShowDialog();
        }
        private void saveFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // RunWorkerAsync throws when the worker is still running, so a second request is
            // ignored.
            if (backgroundWorker2.IsBusy) return;
            backgroundWorker2.RunWorkerAsync();
        }
        /// <summary>
        /// Builds one string array with a header row plus one row per item across 11 columns,
        /// writes it to the sheet in a single Range assignment, fits the columns and saves to the
        /// chosen path.
        /// </summary>
        private void backgroundWorker2_DoWork(object sender, DoWorkEventArgs e)
        {
            string filename = saveFileDialog1.FileName;

            Excel.Application excelApp = new Excel.Application();
            Excel.Workbook wb = excelApp.Workbooks.Add(true);
            Excel.Worksheet workingSheet = (Excel.Worksheet)wb.Sheets[1];

            string[,] output = new string[1 + arrJiBangSeItem.Count, 11];

            try
            {
                output[0, 0] = "납세자";
                output[0, 1] = "주민번호앞";
                output[0, 2] = "행정지역";
                output[0, 3] = "지방소득세";
                output[0, 4] = "가감조정금액";
                output[0, 5] = "합계";
                output[0, 6] = "과세표준금액";
                output[0, 7] = "납부기한";
                output[0, 8] = "전자납부번호";
                output[0, 9] = "전화번호";
                output[0, 10] = "이메일";

                for (int i = 0; i < arrJiBangSeItem.Count; i++)
                {
                    JiBangSeItem item = (JiBangSeItem)arrJiBangSeItem[i];

                    output[i + 1, 0] = item.Name;
                    output[i + 1, 1] = item.Jumin1;
                    output[i + 1, 2] = item.City;
                    output[i + 1, 3] = item.LocalIncomeTax;
                    output[i + 1, 4] = item.Adjustment;
                    output[i + 1, 5] = item.Total;
                    output[i + 1, 6] = item.TaxBase;
                    output[i + 1, 7] = item.Limit;
                    output[i + 1, 8] = item.No;
                    output[i + 1, 9] = item.Phone;
                    output[i + 1, 10] = item.Email;
                }
                // The range must match the array's shape: 11 columns span A to K, and three items
                // give A1:K4.
                string strArea = string.Format("A1:K{0}", 1 + arrJiBangSeItem.Count);
                Console.WriteLine(" strArea {0}", strArea);
                workingSheet.Range[strArea].Value2 = output;
                workingSheet.Columns.AutoFit();
                wb.SaveAs(filename, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            }
            catch (Exception ex)
            {
                // The message is shown from the worker, and the rethrow hands the error to
                // RunWorkerCompleted so the success message is skipped.
                MessageBox.Show(ex.Message);
                throw;
            }
            finally
            {
                // Closes without saving again and quits Excel whether or not SaveAs succeeded.
                wb.Close(false, Type.Missing, Type.Missing);
                excelApp.Quit();
            }


        }
        private void backgroundWorker2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // No message on error, because DoWork already showed one before rethrowing.
            if (e.Error != null)
            {
                return;
            }
            MessageBox.Show("엑셀 저장 완료.");
        }
        private void btnExcelRead_Click(object sender, EventArgs e)
        {
            openFileDialog2.ShowDialog();
        }
        private void openFileDialog2_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (backgroundWorker3.IsBusy) return;

            backgroundWorker3.RunWorkerAsync();
        }
        /// <summary>
        /// Opens the chosen workbook, maps header names on row 1 of the first sheet's used range to
        /// column numbers, then reads each data row into a CustomerInfoItem keyed by owner name in
        /// dicCustomers.
        /// </summary>
        private void backgroundWorker3_DoWork(object sender, DoWorkEventArgs e)
        {

            Excel.Application excelApp = new Excel.Application();
            Excel.Workbook wb = excelApp.Workbooks.Open(openFileDialog2.FileName);
            Excel._Worksheet workingSheet = wb.Sheets[1];
            Excel.Range range = workingSheet.UsedRange;
            try
            {
                // Row 1 is the header, so data rows start at 2, and the limit runs one row past
                // the used row count.
                int iRows = range.Rows.Count + 1;
                int iCols = range.Columns.Count;
                // Every index is reset, so a header that this list lacks leaves its index 0 and that
                // field unread.
                mCompanyNoIndex = mCompanyNameIndex = mOwnerNameIndex = mJuminNo1Index = mPartnerNameIndex = 0;

                for (int i = 1; i <= iCols; i++)
                {
                    if (range.Cells[1, i] != null && range.Cells[1, i].Value2 != null)
                    {
                        // All spaces are removed, so a header written with spaces inside still
                        // matches its label.
                        string header = range.Cells[1, i].Value2.ToString().Trim().Replace(" ", "");
                        if (header.Equals("사업자번호") || header.Equals("사업자등록번호")) { mCompanyNoIndex = i; }
                        else if (header.Equals("거래처명") || header.Equals("상호") || header.Equals("사업자명")) { mCompanyNameIndex = i; }
                        else if (header.Equals("대표자") || header.Equals("성함") || header.Equals("이름")) { mOwnerNameIndex = i; }
                        else if (header.Equals("주민등록번호") || header.Equals("주민번호")) { mJuminNo1Index = i; }
                        else if (header.Equals("담당자")) { mPartnerNameIndex = i; }
                    }
                }
                for (int i = 2; i <= iRows; i++)
                {
                    // 사업자명, 사업장명
                    CustomerInfoItem item = new CustomerInfoItem();
                    if (mCompanyNameIndex > 0 && range.Cells[i, mCompanyNameIndex] != null && range.Cells[i, mCompanyNameIndex].Value2 != null)
                    {
                        // Spaces in company names become underscores because this value goes into
                        // the page file names.
                        item.Companyname = range.Cells[i, mCompanyNameIndex].Value2.ToString().Trim().Replace(" ", "_");
                    }
                    if (mOwnerNameIndex > 0 && range.Cells[i, mOwnerNameIndex] != null && range.Cells[i, mOwnerNameIndex].Value2 != null)
                    {
                        item.Name = range.Cells[i, mOwnerNameIndex].Value2.ToString().Trim();
                    }
                    if (mCompanyNoIndex > 0 && range.Cells[i, mCompanyNoIndex] != null && range.Cells[i, mCompanyNoIndex].Value2 != null)
                    {
                        item.Companyno = range.Cells[i, mCompanyNoIndex].Value2.ToString().Trim();
                    }
                    if (mJuminNo1Index > 0 && range.Cells[i, mJuminNo1Index] != null && range.Cells[i, mJuminNo1Index].Value2 != null)
                    {
                        // Only the first six characters of the ID are kept, to match the prefix
                        // that getFileInfo reads from the PDF.
                        item.Jumin1 = range.Cells[i, mJuminNo1Index].Value2.ToString().Trim().Substring(0, 6);
                    }
                    Console.WriteLine("주민번호{0}", item.Name);
                    // The first row without a name ends the read, and later rows are ignored.
                    if (item.Name == null || item.Name.Length == 0)
                    {
                        break;
                    }
                    // dicCustomers is not cleared between reads, so a duplicate name or a reload
                    // keeps the first entry stored.
                    if (!dicCustomers.ContainsKey(item.Name))
                    {
                        dicCustomers.Add(item.Name, item);
                    }
                }
            }
            finally
            {
                // Releases the interop references from the range outward, closing the workbook and
                // quitting Excel before their own references are released.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                Marshal.ReleaseComObject(range);
                Marshal.ReleaseComObject(workingSheet);
                wb.Close(Type.Missing, Type.Missing, Type.Missing);
                Marshal.ReleaseComObject(wb);
                excelApp.Quit();
                Marshal.ReleaseComObject(excelApp);
            }
            Console.WriteLine("끝ㄴ");
        }
        /// <summary>
        /// Reports a failed read; a successful read shows no message.
        /// </summary>
        private void backgroundWorker3_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
            }
        }

        /// <summary>
        /// Disposes the designer-created components along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the controls and attaches the handlers that drive the split, export
        /// and spreadsheet flows; checkBox2 starts checked, so file names include the period by
        /// default.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnPdfDivide = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.lbInfo = new System.Windows.Forms.Label();
            this.btnOpenFolder = new System.Windows.Forms.Button();
            this.btnExcelReport = new System.Windows.Forms.Button();
            this.backgroundWorker2 = new System.ComponentModel.BackgroundWorker();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.btnExcelRead = new System.Windows.Forms.Button();
            this.backgroundWorker3 = new System.ComponentModel.BackgroundWorker();
            this.openFileDialog2 = new System.Windows.Forms.OpenFileDialog();
            this.backgroundWorker4 = new System.ComponentModel.BackgroundWorker();
            this.button1 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnPdfDivide
            // 
            this.btnPdfDivide.Font = new System.Drawing.Font("굴림", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnPdfDivide.Location = new System.Drawing.Point(414, 12);
            this.btnPdfDivide.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnPdfDivide.Name = "btnPdfDivide";
            this.btnPdfDivide.Size = new System.Drawing.Size(235, 29);
            this.btnPdfDivide.TabIndex = 23;
            this.btnPdfDivide.Text = "지방세납부서파일 찾기";
            this.btnPdfDivide.UseVisualStyleBackColor = true;
            this.btnPdfDivide.Click += new System.EventHandler(this.btnPdfDivide_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(10, 12);
            this.textBox1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(156, 21);
            this.textBox1.TabIndex = 22;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog1_FileOk);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // dataGridView1
            // 
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(10, 77);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersWidth = 51;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(1169, 545);
            this.dataGridView1.TabIndex = 24;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.CheckPathExists = false;
            this.saveFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialog1_FileOk);
            // 
            // lbInfo
            // 
            this.lbInfo.AutoSize = true;
            this.lbInfo.Font = new System.Drawing.Font("굴림", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lbInfo.Location = new System.Drawing.Point(102, 301);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(64, 21);
            this.lbInfo.TabIndex = 25;
            this.lbInfo.Text = "label1";
            // 
            // btnOpenFolder
            // 
            this.btnOpenFolder.Font = new System.Drawing.Font("굴림", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnOpenFolder.Location = new System.Drawing.Point(656, 12);
            this.btnOpenFolder.Name = "btnOpenFolder";
            this.btnOpenFolder.Size = new System.Drawing.Size(128, 29);
            this.btnOpenFolder.TabIndex = 26;
            this.btnOpenFolder.Text = "결과폴더열기";
            this.btnOpenFolder.UseVisualStyleBackColor = true;
            this.btnOpenFolder.Click += new System.EventHandler(this.btnOpenFolder_Click);
            // 
            // btnExcelReport
            // 
            this.btnExcelReport.Font = new System.Drawing.Font("굴림", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnExcelReport.Location = new System.Drawing.Point(790, 12);
            this.btnExcelReport.Name = "btnExcelReport";
            this.btnExcelReport.Size = new System.Drawing.Size(138, 29);
            this.btnExcelReport.TabIndex = 27;
            this.btnExcelReport.Text = "엑셀출력";
            this.btnExcelReport.UseVisualStyleBackColor = true;
            this.btnExcelReport.Click += new System.EventHandler(this.btnExcelReport_Click);
            // 
            // backgroundWorker2
            // 
            this.backgroundWorker2.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker2_DoWork);
            this.backgroundWorker2.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker2_RunWorkerCompleted);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(197, 14);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(96, 16);
            this.checkBox1.TabIndex = 28;
            this.checkBox1.Text = "행정구역표시";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(298, 37);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(100, 21);
            this.textBox2.TabIndex = 29;
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Checked = true;
            this.checkBox2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox2.Location = new System.Drawing.Point(197, 39);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(84, 16);
            this.checkBox2.TabIndex = 30;
            this.checkBox2.Text = "지급월표시";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // btnExcelRead
            // 
            this.btnExcelRead.Location = new System.Drawing.Point(656, 48);
            this.btnExcelRead.Name = "btnExcelRead";
            this.btnExcelRead.Size = new System.Drawing.Size(235, 23);
            this.btnExcelRead.TabIndex = 31;
            this.btnExcelRead.Text = "엑셀읽기";
            this.btnExcelRead.UseVisualStyleBackColor = true;
            this.btnExcelRead.Click += new System.EventHandler(this.btnExcelRead_Click);
            // 
            // backgroundWorker3
            // 
            this.backgroundWorker3.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker3_DoWork);
            this.backgroundWorker3.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker3_RunWorkerCompleted);
            // 
            // openFileDialog2
            // 
            this.openFileDialog2.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog2_FileOk);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(1078, 17);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 32;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // Form7
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1191, 634);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btnExcelRead);
            this.Controls.Add(this.checkBox2);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.btnExcelReport);
            this.Controls.Add(this.btnOpenFolder);
            this.Controls.Add(this.lbInfo);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.btnPdfDivide);
            this.Controls.Add(this.textBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Form7";
            this.Text = "Form7";
            this.Load += new System.EventHandler(this.Form7_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
