/*
 * Reads the first worksheet of the workbook picked in openFileDialog1 through Excel COM interop
 * and rebuilds arrTaxJob from it, resetting currentTaxJobIndex to 0. With chkbx01 checked, columns
 * are taken by fixed position and each qualifying data row becomes a TaxJob. Otherwise the header
 * row is searched for the registration-number column, and its values are matched against the
 * companyno of the entries in dicWehagoItem_data, each match becoming a TaxJob. Problems come back
 * as a message string in e.Result, which stays null on success. The finally block releases the
 * interop objects and quits Excel whichever way the read ends.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using HomeTaxMaster.Helper;
using WMPLib;
using MeadCo.ScriptX;
using static HomeTaxMaster.Helper.SaLibrary;
using System.Media;
using System.Linq;
using OpenQA.Selenium.DevTools;
using static HomeTaxMaster.Model;

namespace HomeTaxMaster
{
    public partial class FormWeago : Form
    {
        /// <summary>
        /// Runs as BackgroundWorker work but reads openFileDialog1 and chkbx01 directly, so it
        /// depends on those controls' state at the moment the worker starts.
        /// </summary>
        private void bwExcelRead_DoWork(object sender, DoWorkEventArgs e)
        {
            //excel
            var excelApp = new Microsoft.Office.Interop.Excel.Application();
            // These are declared outside the try so the finally block can reach whichever of them
            // were actually opened.
            Microsoft.Office.Interop.Excel.Workbook wb = null;
            Microsoft.Office.Interop.Excel._Worksheet workSheet = null;
            Microsoft.Office.Interop.Excel.Range usedRange = null;
            try
            {
                wb = excelApp.Workbooks.Open(openFileDialog1.FileName);
                // Sheets is 1-based in Excel interop, so index 1 is the first sheet.
                workSheet = (Microsoft.Office.Interop.Excel._Worksheet)wb.Sheets[1];

                usedRange = workSheet.UsedRange;

                // Cells on a Range is indexed relative to the range and may go past it. With a
                // used range of 10 rows (a header plus 9 data rows), this gives 11, so rows 2 to
                // 11 are read. The extra row normally has a null Value2 and is skipped.
                int excelRowCount = usedRange.Rows.Count + 1;
                int excelColCount = usedRange.Columns.Count;
                if (chkbx01.Checked)
                {                
                    // 열  읽기
                    arrTaxJob = new List<TaxJob>();
                    currentTaxJobIndex = 0;
                    // In this mode the header row is only echoed to the console. The data columns
                    // are fixed at 1, 3 and 4.
                    for (int c = 1; c <= excelColCount; c++)
                    {                    
                        var excelRange = usedRange.Cells[1, c];
                        if (excelRange != null && excelRange.Value2 != null)
                        {
                            string strText = excelRange.Value2.ToString().Trim();

                            Console.WriteLine(c.ToString() + "  " + excelRange.Value2.ToString());
                        }
                    }
                    //행  읽기
                    for (int r = 2; r <= excelRowCount; r++)
                    {
                        WehagoItem currentItem = new WehagoItem();
                        TaxJob taxJob = new TaxJob();

                        var excelRange = usedRange.Cells[r, 1];
                        if (excelRange != null && excelRange.Value2 != null)
                        {
                            // Value2 is dynamic and a numeric cell arrives as a double, so the cell is
                            // taken as its text.
                            currentItem.uuid = excelRange.Value2.ToString();
                            taxJob.uuid = excelRange.Value2.ToString();
                        }

                        excelRange = usedRange.Cells[r, 3];
                        if (excelRange != null && excelRange.Value2 != null)
                        {
                            currentItem.companyno = excelRange.Value2.ToString();
                            taxJob.companyno = excelRange.Value2.ToString();
                        }

                        // A row becomes a TaxJob only when column 4 has a value. A row with an id
                        // in column 1 but an empty column 4 is dropped.
                        excelRange = usedRange.Cells[r, 4];
                        if (excelRange != null && excelRange.Value2 != null)
                        {
                            currentItem.companyname = excelRange.Value2.ToString();

                            // Both branches give every TaxJob the same fixed jobgroup and
                            // jobfunction codes.
                            taxJob.jobgroup = "3000";
                            taxJob.jobfunction = "0001";

                            arrTaxJob.Add(taxJob);
                        }
                    }
                }
                else
                {
                    //사업자 등록번호 있는지 체크
                    List<string> listRedundancy = new List<string>();
                    arrTaxJob = new List<TaxJob>();
                    Dictionary<string, string> dup = new Dictionary<string, string>();
                    currentTaxJobIndex = 0;

                    // 열  읽기
                    int vIdx = -1;
                    // vIdx ends as the last column whose trimmed header equals the wanted text, or
                    // stays -1 when none matches.
                    for (int c = 1; c <= excelColCount; c++)
                    {
                        var excelRange = usedRange.Cells[1, c];
                        if (excelRange != null && excelRange.Value2 != null)
                        {
                            string strText = excelRange.Value2.ToString().Trim();
                            Console.WriteLine(c.ToString() + "  " + excelRange.Value2.ToString());
                            if (strText.Equals("사업자등록번호"))
                            {
                                vIdx = c;
                            }
                        }
                    }
                    if(vIdx > 0)
                    {

                        List<string> listCompanyNumber = new List<string>();
                        //회사번호 리스트 만들기
                        for (int dt = 2; dt <= excelRowCount; dt++)
                        {
                            if (usedRange.Cells[dt, vIdx] != null && usedRange.Cells[dt, vIdx].Value2 != null)
                            {
                                string strCompanynumber = usedRange.Cells[dt, vIdx].Value2.ToString().Trim();
                                Console.WriteLine(dt.ToString() + "  " + usedRange.Cells[dt, vIdx].Value2.ToString());
                                // "123-45-67890" splits into 3 parts and is kept. A value with
                                // exactly one hyphen is skipped silently. A value with no hyphen
                                // sets the error and leaves the row loop, but the numbers already
                                // collected are still matched below.
                                string[] cNumber = strCompanynumber.Split('-');
                                if (cNumber.Length == 3)
                                {
                                    listCompanyNumber.Add(strCompanynumber);
                                }
                                else if (cNumber.Length != 2)
                                {
                                    e.Result = "하이픈을 입력해서 만들어주세요.";
                                    break;
                                }
                            }
                        }
                        if(listCompanyNumber.Count > 0)
                        {
                            // The inner break stops at the first equal number, so each dictionary
                            // entry adds at most one TaxJob, in dictionary enumeration order.
                            foreach (KeyValuePair<string, WehagoItem> kvp in dicWehagoItem_data)
                            {
                                string targetCompanyNo = kvp.Value.companyno;
                                for(int i=0;i< listCompanyNumber.Count; i++)
                                {
                                    // The comparison is exact and ordinal, so the sheet's hyphen
                                    // placement must match companyno exactly.
                                    if (targetCompanyNo.Equals(listCompanyNumber[i]))
                                    {
                                        TaxJob taxJob = new TaxJob();
                                        taxJob.uuid = kvp.Value.uuid;
                                        taxJob.companyno = targetCompanyNo;
                                        taxJob.jobgroup = "3000";
                                        taxJob.jobfunction = "0001";
                                        arrTaxJob.Add(taxJob);
                                        // dup serves only as a set of numbers already seen. A
                                        // second entry sharing a companyno still gets its own
                                        // TaxJob and is also recorded as a repeat.
                                        if (!dup.ContainsKey(targetCompanyNo))
                                        {
                                            dup.Add(targetCompanyNo, targetCompanyNo);                                        
                                        }
                                        else
                                        {
                                            listRedundancy.Add(targetCompanyNo);
                                        }
                                        break;
                                    }
                                }
                            }

                            //중복 체크
                            if (listRedundancy.Count > 0)
                            {
                                for (int dd = 0; dd < listRedundancy.Count; dd++)
                                {
                                    Console.WriteLine("중복 회사번호 존재 {0}", listRedundancy[dd]);
                                }
                            }

                            Console.WriteLine("간이지급 리스트 {0}", arrTaxJob.Count);
                        }
                    }
                    else
                    {
                        // With no matching header column, arrTaxJob is left empty.
                        e.Result = "사업자등록번호 필드가 필요합니다.";
                    }
                }
            }
            finally
            {
                // The Range objects returned by the many Cells lookups are never released one by
                // one. A collection followed by a finalizer pass lets their COM wrappers go before
                // the named objects are released.
                GC.Collect();
                GC.WaitForPendingFinalizers();

                releaseObject(usedRange);
                releaseObject(workSheet);
                // wb is null when Open failed, so Close runs only for a workbook that was actually
                // opened.
                if (wb != null) wb.Close();
                releaseObject(wb);
                // Quit ends the Excel instance created at the top of the method.
                excelApp.Quit();
                releaseObject(excelApp);
            }
        }
    }
}
