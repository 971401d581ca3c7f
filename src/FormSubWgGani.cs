/*
 * Keeps the client list for the 간이지급 closing and walks it one client at a time. updateDataGridView
 * loads the list and the grid together, and btnRun_Click sets the starting point from tbStart.
 * runJob then marks the client's row and hands that client and the 지급년월 to the sendCommand
 * subscriber. The other two buttons only pass their commands on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using HomeTaxMaster.Model;

namespace HomeTaxMaster
{
    /// <summary>
    /// 간이지급명세: the clients whose 거주자 사업소득 간이지급명세서 is closed, one after another from the start
    /// number; FormSubWg runs each one (runGanijigeob) and calls runNext when it is done.
    /// </summary>
    public partial class FormSubWgGani : Form
    {
        public bool isLogin;
        private List<WehagoItem> items = new List<WehagoItem>();
        /// <summary>
        /// Zero-based position in items of the client being run; a start number of "3" sets it to
        /// 2.
        /// </summary>
        private int runIndex;

        internal delegate void sendCommandDele(String cmd, object param1, object param2);
        internal event sendCommandDele sendCommand;

        public FormSubWgGani()
        {
            InitializeComponent();
            //10일까지는 전월
            if (DateTime.Now.Day < 11)
            {
                tbYearMonth.Text = DateTime.Now.AddMonths(-1).ToString("yyyy-MM");
            }
            else
            {
                tbYearMonth.Text = DateTime.Now.ToString("yyyy-MM");
            }
        }

        public void updateDataGridView(ref Dictionary<string, WehagoItem> dic)
        {
            // Grid row i and items[i] are the same client, which runJob relies on when it selects
            // Rows[runIndex].
            items = dic.Values.ToList();
            dataGridView1.Rows.Clear();
            for (int i = 0; i < items.Count; i++)
            {
                dataGridView1.Rows.Add(i + 1, items[i].uuid, items[i].companyno, items[i].companyname);
            }
            lbInfo.Text = String.Format("{0}개 수임처", items.Count);
        }

        /// <summary>
        /// The month's work folder (…\{yyyy-MM}); its name is the 지급년월.
        /// </summary>
        public void setGaniPath(string path)
        {
            lbPath.Text = path;
            // Keeps only the text after the last backslash; with no backslash, LastIndexOf gives
            // -1 and the whole path is used.
            tbYearMonth.Text = path.Substring(path.LastIndexOf('\\') + 1);
        }

        public void runNext()
        {
            runIndex++;
            runJob();
        }

        private void runJob()
        {
            // Also ends at once when the list is empty.
            if (runIndex >= items.Count)
            {
                lbInfo.Text = "간이지급 마감 끝";
                return;
            }
            dataGridView1.ClearSelection();
            dataGridView1.Rows[runIndex].Selected = true;
            lbInfo.Text = String.Format("{0}/{1} {2}", runIndex + 1, items.Count, items[runIndex].companyname);
            sendCommand("runGanijigeob", items[runIndex], tbYearMonth.Text.Trim());
        }

        private void btnRun_Click(object sender, EventArgs e)
        {
            if (!isLogin)
            {
                MessageBox.Show("위하고 로그인을 먼저 해주세요.");
                return;
            }
            // tbStart is 1-based, as the 번호 column shows.
            runIndex = int.Parse(tbStart.Text) - 1;
            runJob();
        }

        private void btnMakeList2_Click(object sender, EventArgs e)
        {
            sendCommand("MakeExcelCompanyList2", "", "");
        }

        private void btnReadExcel_Click(object sender, EventArgs e)
        {
            sendCommand("ReadFromExcelFile", "", "");
        }
    }
}
