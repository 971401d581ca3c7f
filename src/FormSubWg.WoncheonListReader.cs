/*
 * Reads a chosen Excel sheet of company rows on a background worker and turns the companies that
 * also appear in `dicWehagoItem_data` into `TaxJob` entries and a three-column grid table. The
 * file dialog's OK handler prepares the month's folders and paths, then starts the worker. The
 * worker fills `dicRemanItem`, `arrTaxJob` and `table`, which this partial class shares with its
 * other parts. When the worker finishes, the completed handler hands `table` to
 * `formSubWgWoncheon`.
 */
using HomeTaxMaster.Model;
using Microsoft.Office.Interop.Excel;
using Range = Microsoft.Office.Interop.Excel.Range;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

namespace HomeTaxMaster
{
    public partial class FormSubWg : Form
    {
        private void bwExcelReadWoncheon_DoWork(object sender, DoWorkEventArgs e)
        {
            // Each read starts from an empty list; the grid gets the new table.
            table = new System.Data.DataTable();
            // Clearing the shared job list and row dictionary keeps results from an earlier file
            // from mixing with the new one.
            arrTaxJob.Clear();
            dicRemanItem.Clear();
            Microsoft.Office.Interop.Excel.Application application = new Microsoft.Office.Interop.Excel.Application();
            Workbook workbook = application.Workbooks.Open(this.openFileDialog2.FileName);
            // Only the first worksheet is read; `Sheets` is indexed from 1.
            _Worksheet worksheet = workbook.Sheets[1];
            Range usedRange = worksheet.UsedRange;
            try
            {
                // Row 1 is skipped as the header. The loop runs up to and including `Rows.Count +
                // 1`, so with 10 used rows it visits rows 2 to 11; empty cells there just leave
                // their slots null.
                int rows = usedRange.Rows.Count + 1;
                List<string> listedCompanyNos = new List<string>();
                for (int i = 2; i <= rows; i++)
                {
                    // Slots 0 to 4 take columns 1 to 5 and slot 5 takes column 46; any slot whose
                    // cell is empty stays null.
                    string[] rowValues = new string[6];
                    if (usedRange.Cells[i, 1] != null && usedRange.Cells[i, 1].Value2 != null)
                    {
                        rowValues[0] = usedRange.Cells[i, 1].Value2.ToString();
                    }
                    if (usedRange.Cells[i, 2] != null && usedRange.Cells[i, 2].Value2 != null)
                    {
                        rowValues[1] = usedRange.Cells[i, 2].Value2.ToString();
                    }
                    if (usedRange.Cells[i, 3] != null && usedRange.Cells[i, 3].Value2 != null)
                    {
                        rowValues[2] = usedRange.Cells[i, 3].Value2.ToString();
                        // Every non-empty company number is listed in sheet order, duplicates
                        // included.
                        listedCompanyNos.Add(rowValues[2]);
                    }
                    if (usedRange.Cells[i, 4] != null && usedRange.Cells[i, 4].Value2 != null)
                    {
                        rowValues[3] = usedRange.Cells[i, 4].Value2.ToString();
                    }
                    if (usedRange.Cells[i, 5] != null && usedRange.Cells[i, 5].Value2 != null)
                    {
                        rowValues[4] = usedRange.Cells[i, 5].Value2.ToString();
                    }
                    if (usedRange.Cells[i, 46] != null && usedRange.Cells[i, 46].Value2 != null)
                    {
                        rowValues[5] = usedRange.Cells[i, 46].Value2.ToString();
                    }
                    try
                    {
                        // Rows without a company number are ignored.
                        if (rowValues[2] != null)
                        {
                            RemanItem remanItem = new RemanItem
                            {
                                Month = rowValues[0],
                                AgentNo = rowValues[1],
                                AgentCompanyNo = rowValues[2],
                                AgentName = rowValues[3],
                                Name = rowValues[4],
                                Partner = rowValues[5]
                            };
                            // The first row for a company number wins; later rows with the same
                            // number are dropped.
                            if (!dicRemanItem.ContainsKey(rowValues[2]))
                            {
                                dicRemanItem.Add(rowValues[2], remanItem);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failing row is only logged, and reading goes on with the next row.
                        Console.WriteLine(ex.ToString());
                    }
                }
                Thread.Sleep(1000);
                table.Columns.Add("uuid", typeof(string));
                table.Columns.Add("사업자등록번호", typeof(string));
                table.Columns.Add("사업자명", typeof(string));
                // Each Wehago company is matched against the listed numbers. The `dicRemanItem`
                // lookups in the initializer succeed because every listed number was also keyed
                // there in the same row pass, so the first sheet row for that number supplies
                // `tinfo` and `incno`.
                if (listedCompanyNos.Count > 0)
                {
                    foreach (KeyValuePair<string, WehagoItem> item in dicWehagoItem_data)
                    {
                        string companyno = item.Value.companyno;
                        for (int j = 0; j < listedCompanyNos.Count; j++)
                        {
                            string[] gridRow = new string[3];
                            if (companyno.Equals(listedCompanyNos[j]))
                            {
                                TaxJob taxJob = new TaxJob
                                {
                                    uuid = item.Value.uuid,
                                    companyno = companyno,
                                    // 월과 원천세 파일번호는 리먼택스 행에서 (job03의 {tinfo}_{incno}.xls)
                                    companyname = item.Value.companyname,
                                    tinfo = dicRemanItem[companyno].Month,
                                    incno = dicRemanItem[companyno].AgentNo,
                                    jobgroup = "5000",
                                    jobfunction = "0001"
                                };
                                gridRow[0] = item.Value.uuid;
                                gridRow[1] = companyno;
                                gridRow[2] = item.Value.companyname;
                                table.Rows.Add(gridRow);
                                arrTaxJob.Add(taxJob);
                                // Stopping at the first match gives each Wehago company at most
                                // one job and one grid row, even if its number appears several
                                // times in the sheet.
                                break;
                            }
                        }
                    }
                }
            }
            finally
            {
                // The finally block closes Excel even if reading throws. The COM objects are let
                // go from the innermost to the outermost: the workbook is closed before it is
                // released, and the application quits before it is released.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                releaseObject(usedRange);
                releaseObject(worksheet);
                ((_Workbook)workbook).Close();
                releaseObject(workbook);
                application.Quit();
                releaseObject(application);
            }
        }

        // 원천세 리스트: the 원천세작업 tab asks for it (ReadWoncheonExcel); the grid is the tab's.
        System.Data.DataTable table = new System.Data.DataTable();
        private System.ComponentModel.BackgroundWorker bwExcelReadWoncheon;
        private System.Windows.Forms.OpenFileDialog openFileDialog2;

        private void openFileDialog2_FileOk(object sender, CancelEventArgs e)
        {
            // Returning while the worker is busy avoids the exception `RunWorkerAsync` throws when
            // it is called on a running worker.
            if (bwExcelReadWoncheon.IsBusy) return;
            // The folder is `path_wehago_user\strYearMonth`, and it is created when missing.
            String directoryPath = path_wehago_user + "\\" + strYearMonth;//지급년월
            if (!System.IO.Directory.Exists(directoryPath))
            {
                System.IO.Directory.CreateDirectory(directoryPath);
            }
            // The withholding subfolder sits under the month folder and is also created on demand.
            path_wehago_user_month_woncheo = directoryPath + "\\" + "원천세";
            if (!System.IO.Directory.Exists(path_wehago_user_month_woncheo))
            {
                System.IO.Directory.CreateDirectory(path_wehago_user_month_woncheo);
            }
            //더존 원천세 파일 {월}_{AgentNo}.xls
            path_woncheonexcel = path_wehago_user_month_woncheo + "\\더존원천세";
            // `path_woncheonexcel` is only set here, not created. The sheet path itself is read in
            // DoWork from `openFileDialog2.FileName`.
            bwExcelReadWoncheon.RunWorkerAsync();
        }

        private void bwExcelReadWoncheon_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // This passes the table that DoWork built, or an empty table if DoWork threw before
            // adding the columns.
            formSubWgWoncheon.updateDataGridView(table);
        }
    }
}
