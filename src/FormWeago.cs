/*
 * Exports the form's dicWehagoItem_data entries to a new Excel workbook through COM interop, and
 * starts a background Excel read once the user confirms a file in the open dialog. The export
 * writes a header row plus one row per entry and saves the workbook before closing Excel.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using Newtonsoft.Json;
using RestSharp;


using HomeTaxMaster.Model;


using static SALibrary.SALibrary;
using System.Runtime.InteropServices;
using Excel = Microsoft.Office.Interop.Excel;

using Microsoft.Win32;

using System.Management;

namespace HomeTaxMaster
{
    public partial class FormWeago : Form
    {
        private void btnMakeList_Click(object sender, EventArgs e)
        {
            // The name combines the year-month and id text boxes, so repeated exports for the same
            // pair target the same file.
            string fullfilename_xlsx = path_wehago_user + @"\" + tbYearMonth.Text.ToString() + "_" + tbId.Text.ToString() + "_수임처리스트.xlsx";

            Excel.Application xlApp = new Excel.Application();
            Excel.Workbook xlb;
            Excel.Worksheet xls;

            xlb = xlApp.Workbooks.Add(Excel.XlWBATemplate.xlWBATWorksheet);
            xls = xlb.Sheets[1];

            // Row 0 holds the header, so there is one extra row; only columns 0–3 are filled.
            string[,] data = new string[dicWehagoItem_data.Count + 1, 10];

            try
            {
                data[0, 0] = "UUID";
                data[0, 1] = "지급년월";
                data[0, 2] = "사업자등록번호";
                data[0, 3] = "사업장명";

                int k = 0;
                foreach (var item in dicWehagoItem_data)
                {
                    Console.WriteLine("[{0}:{1}]", item.Key, item.Value.companyname);

                    data[k + 1, 0] = item.Value.uuid;
                    data[k + 1, 1] = tbYearMonth.Text.ToString();
                    data[k + 1, 2] = item.Value.companyno;
                    data[k + 1, 3] = item.Value.companyname;
                    k++;
                }

                // With three entries this gives "A1:D4": the header plus three data rows.
                string range = string.Format("A1:D{0}", (1 + dicWehagoItem_data.Count));
                xls.Range[range].Value2 = data;

                xls.Columns.AutoFit();

                xlb.SaveAs(fullfilename_xlsx, Excel.XlFileFormat.xlWorkbookDefault
                    , Type.Missing, Type.Missing, Type.Missing, Type.Missing, Excel.XlSaveAsAccessMode.xlNoChange
                    , Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message);
            }
            finally
            {
                // Runs even if SaveAs throws, closing the workbook without saving changes and
                // quitting Excel.
                xlb.Close(false);
                xlApp.Quit();
            }

            releaseObject(xls);
            releaseObject(xlb);
            releaseObject(xlApp);
        }

        private void btnExcelRead_Click(object sender, EventArgs e)
        {
            // The dialog's result is not checked here; reading starts from the FileOk handler
            // instead.
            openFileDialog1.ShowDialog();
        }

        private void openFileDialog1_FileOk(object sender, CancelEventArgs e)
        {
            // RunWorkerAsync throws when the worker is busy, so a second confirmation during a
            // read is ignored.
            if (bwExcelRead.IsBusy) return;
            bwExcelRead.RunWorkerAsync();
        }
    }
}
