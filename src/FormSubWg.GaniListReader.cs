/*
 * Reads the first worksheet of the Excel file at mReadExcelFile on a BackgroundWorker and fills
 * dicWehagoItem_gani with WehagoItem entries keyed by uuid. If the sheet has a UUID column, each
 * row is stored directly. Otherwise each row's business number is matched against
 * dicWehagoItem_data, so that dictionary must already hold entries. Each newly added match is also
 * posted through RestApi.insertGijang, together with the wid field. Excel COM objects are released
 * in a finally block whatever path the reading takes.
 */
using HomeTaxMaster.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OpenQA.Selenium;
using RestSharp;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace HomeTaxMaster
{
    public partial class FormSubWg : Form
    {
        /// <summary>
        /// Runs on the worker thread, so it touches only fields and Excel, not controls. Rows whose
        /// uuid is already in dicWehagoItem_gani are skipped, so a repeated run adds nothing twice
        /// and posts nothing twice.
        /// </summary>
        private void bwReadExcel_DoWork(object sender, DoWorkEventArgs e)
        {
            // Starts an Excel instance through COM interop. It must be quit and released in the
            // finally block, or the Excel process can stay alive after the read.
            Microsoft.Office.Interop.Excel.Application excelApp = new Microsoft.Office.Interop.Excel.Application();
            Microsoft.Office.Interop.Excel.Workbook excelWorkbook = excelApp.Workbooks.Open(mReadExcelFile);
            Microsoft.Office.Interop.Excel._Worksheet excelWorkSheet = excelWorkbook.Sheets[1];
            Microsoft.Office.Interop.Excel.Range excelRange = excelWorkSheet.UsedRange;

            try
            {
                // The + 1 makes the loops below visit rows 2 through one past the used row count.
                // For example, 10 used rows means rows 2 to 11.
                int rowCnt = excelRange.Rows.Count + 1;
                int colCnt = excelRange.Columns.Count;

                // Column indexes are kept 0-based (header column j is stored as j - 1), and every cell
                // read adds 1 back for Excel's 1-based Cells. A column without its header (-1) is not read.
                int col_index_bno = -1; // 사업자번호
                int col_index_bhouse = -1; // 사업장명
                int col_index_uuid = -1;
                // Unlike the other indexes this defaults to 1, so without a "기장" header the second
                // sheet column is read as the gijang type.
                int col_index_gijangType = 1;
                int col_index_yuhyeong = -1;


                // Row 1 is treated as the header row. Because each match simply overwrites its
                // index, the rightmost matching column wins when two headers match the same field.
                for (int j = 1; j <= colCnt; j++)
                {
                    if (excelRange.Cells[1, j] != null && excelRange.Cells[1, j].Value2 != null)
                    {
                        // Spaces are removed before comparing, so a header written with spaces
                        // inside still matches the exact strings below.
                        string header = excelRange.Cells[1, j].Value2.ToString().Replace(" ", "").Trim();
                        Console.WriteLine(j.ToString() + "  " + excelRange.Cells[1, j].Value2.ToString());

                        if (header.Equals("사업자번호") || header.Equals("사업자등록번호"))
                        {
                            col_index_bno = j - 1;
                        }

                        // The first name is matched as a prefix and the others exactly, so any
                        // header beginning with that text is taken as the company name column.
                        if (header.StartsWith("거래처명") || header.Equals("상호") || header.Equals("사업자명") || header.Equals("사업장명"))
                        {
                            col_index_bhouse = j - 1;
                        }

                        // Matching is case-insensitive and by substring, so any header containing
                        // "uuid" in any case selects the UUID mode below.
                        if (header.ToUpper().Contains("UUID"))
                        {
                            col_index_uuid = j - 1;
                        }

                        if (header.Equals("기장"))
                            col_index_gijangType = j - 1;

                        if (header.Equals("유형"))
                            col_index_yuhyeong = j - 1;
                    }
                }

                // UUID mode stores sheet rows as they are: no trimming, no lookup in
                // dicWehagoItem_data and no server call.
                if (col_index_uuid > -1)
                {
                    for (int i = 2; i <= rowCnt; i++)
                    {

                        WehagoItem wehagoItem = new WehagoItem();

                        // Blank UUID cells leave uuid null, and such rows are skipped by the check
                        // below instead of ending the loop.
                        if (excelRange.Cells[i, col_index_uuid + 1].Value2 != null)
                        {
                            wehagoItem.uuid = excelRange.Cells[i, col_index_uuid + 1].Value2.ToString();
                        }

                        if (col_index_bhouse > -1 && excelRange.Cells[i, col_index_bhouse + 1].Value2 != null)
                        {
                            wehagoItem.companyname = excelRange.Cells[i, col_index_bhouse + 1].Value2.ToString();
                        }

                        if (col_index_bno > -1 && excelRange.Cells[i, col_index_bno + 1].Value2 != null)
                        {
                            wehagoItem.companyno = excelRange.Cells[i, col_index_bno + 1].Value2.ToString();
                        }

                        // The first row with a given uuid wins, and later duplicates are dropped.
                        if (wehagoItem.uuid != null && !dicWehagoItem_gani.ContainsKey(wehagoItem.uuid))
                            dicWehagoItem_gani.Add(wehagoItem.uuid, wehagoItem);

                    }
                }
                else
                {
                    // Matching mode: each row is resolved to one or more items from
                    // dicWehagoItem_data by business number.
                    for (int i = 2; i <= rowCnt; i++)
                    {
                        WehagoItem wehagoItem = new WehagoItem();


                        if (col_index_bhouse > -1 && excelRange.Cells[i, col_index_bhouse + 1].Value2 != null)
                        {
                            // Values are trimmed here, so stray spaces in cells do not break the
                            // number comparison below.
                            wehagoItem.companyname = excelRange.Cells[i, col_index_bhouse + 1].Value2.ToString().Trim();
                        }

                        if (col_index_bno > -1 && excelRange.Cells[i, col_index_bno + 1].Value2 != null)
                        {
                            wehagoItem.companyno = excelRange.Cells[i, col_index_bno + 1].Value2.ToString().Trim();
                        }


                        if (excelRange.Cells[i, col_index_gijangType + 1].Value2 != null)
                            wehagoItem.gijangtype = excelRange.Cells[i, col_index_gijangType + 1].Value2.ToString().Trim();

                        if (col_index_yuhyeong > -1 && excelRange.Cells[i, col_index_yuhyeong + 1].Value2 != null)
                            wehagoItem.yuhyeong = excelRange.Cells[i, col_index_yuhyeong + 1].Value2.ToString().Trim();

                        // A row with no company name ends the whole scan, not just that row, so
                        // any rows after the first unnamed one are never read.
                        if (wehagoItem.companyname == null || wehagoItem.companyname.Length == 0)
                        {
                            Console.WriteLine(" 사업자명이 없음 ");
                            break;
                        }

                        // Each entry in dicWehagoItem_data is checked once. It is collected on an
                        // exact number match or, for a 14-character sheet number, on a match of
                        // the first 8 characters.
                        ArrayList candidates = new ArrayList();
                        foreach (KeyValuePair<string, WehagoItem> entry in dicWehagoItem_data)
                        {
                            // With no business number nothing can match, so the row ends up with
                            // no candidates and is logged as missing.
                            if (wehagoItem.companyno == null)
                                break;

                            if (wehagoItem.companyno.Equals(entry.Value.companyno))
                            {
                                candidates.Add(entry.Value);
                            }
                            else
                            {
                                // For a 14-character sheet number, an entry counts if its number
                                // is longer than 8 characters and shares the first 8. An entry
                                // whose number is the literal "000-00-00000" also counts.
                                if (wehagoItem.companyno.Length == 14)
                                {
                                    string prefix = wehagoItem.companyno.Substring(0, 8);
                                    if (entry.Value.companyno.Length > 8)
                                    {
                                        if (prefix.Equals(entry.Value.companyno.Substring(0, 8)))
                                        {
                                            candidates.Add(entry.Value);
                                        }
                                        else if (entry.Value.companyno.Equals("000-00-00000"))
                                        {
                                            candidates.Add(entry.Value);
                                        }
                                    }
                                }
                            }
                        }

                        // One candidate is taken without any name filter. Several candidates go
                        // through the bracket-prefix filter below, and each one that passes is
                        // added and posted.
                        if (candidates.Count > 0)
                        {
                            if (candidates.Count == 1)
                            {
                                WehagoItem wi = (WehagoItem)candidates[0];
                                wehagoItem.uuid = wi.uuid;

                                // The stored value is the matched item from dicWehagoItem_data,
                                // not the sheet row, so its uuid and name come from that item.
                                if (!dicWehagoItem_gani.ContainsKey(wi.uuid))
                                {
                                    dicWehagoItem_gani.Add(wi.uuid, wi);

                                    // The payload combines the sheet's name, number, gijang type
                                    // and yuhyeong with the matched item's uuid and name and the
                                    // wid field. Contact fields are sent empty.
                                    var data = new JObject
                                    {
                                        { "companyname", wehagoItem.companyname },
                                        { "companyno", wehagoItem.companyno },
                                        { "ownername", "" },
                                        { "phone", "" },
                                        { "email", "" },
                                        { "address", "" },
                                        { "agentid", "" },
                                        { "wehagouuid", wi.uuid },
                                        { "wehagocompanyname", wi.companyname },
                                        { "wehagoid", wid },
                                        { "userid", "" },
                                        { "gijangType", wehagoItem.gijangtype },
                                        { "yuhyeong", wehagoItem.yuhyeong }
                                    };
                                    RestApi.insertGijang(data);
                                }
                            }
                            else
                            {
                                // Every candidate that passes is posted, so one sheet row can
                                // create several records.
                                for (int k = 0; k < candidates.Count; k++)
                                {
                                    WehagoItem item = (WehagoItem)candidates[k];
                                    wehagoItem.uuid = item.uuid;

                                    if (!dicWehagoItem_gani.ContainsKey(item.uuid))
                                    {
                                        // Candidates whose name starts with any of these bracketed
                                        // tags are neither stored nor posted. This filter applies
                                        // only when a row has more than one candidate.
                                        if (!item.companyname.StartsWith("[연결]") && !item.companyname.StartsWith("[회사]")
                                                                && !item.companyname.StartsWith("[회사자료]") && !item.companyname.StartsWith("[종료]")
                                                                && !item.companyname.StartsWith("[통합]") && !item.companyname.StartsWith("[단위과세1]")
                                                                && !item.companyname.StartsWith("[단위과세2]") && !item.companyname.StartsWith("[단위과세3]")
                                                                && !item.companyname.StartsWith("[단위과세4]"))
                                        {
                                            dicWehagoItem_gani.Add(item.uuid, item);

                                            var data = new JObject
                                            {
                                                { "companyname", wehagoItem.companyname },
                                                { "companyno", wehagoItem.companyno },
                                                { "ownername", "" },
                                                { "phone", "" },
                                                { "email", "" },
                                                { "address", "" },
                                                { "agentid", "" },
                                                { "wehagouuid", item.uuid },
                                                { "wehagocompanyname", item.companyname },
                                                { "wehagoid", wid },
                                                { "userid", "" },
                                                { "gijangType", wehagoItem.gijangtype },
                                                { "yuhyeong", wehagoItem.yuhyeong }
                                            };
                                            RestApi.insertGijang(data);
                                        }
                                    }
                                }
                            }
                        }
                        else
                            Console.WriteLine("위하고 수임처에 없는 정보 " + wehagoItem.companyname + "  " + wehagoItem.companyno);
                    }
                }
            }
            finally
            {
                // Collecting and waiting for finalizers first clears leftover runtime wrappers, so
                // that Excel can exit once the explicit releases below are done.
                GC.Collect();
                GC.WaitForPendingFinalizers();

                Marshal.ReleaseComObject(excelRange);
                Marshal.ReleaseComObject(excelWorkSheet);

                // The workbook is closed before its wrapper is released, and Excel is quit last
                // after every object that depends on it.
                excelWorkbook.Close();
                Marshal.ReleaseComObject(excelWorkbook);

                excelApp.Quit();
                Marshal.ReleaseComObject(excelApp);
            }
        }
    }
}
