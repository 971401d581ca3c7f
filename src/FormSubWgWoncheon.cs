/*
 * Runs the 원천세 jobs from its own window. tbStart sets runIndex, and runJob raises sendCommand to
 * run job 1, 2 or 3 for that client. FormSubWg calls runNext when a job completes, which moves to
 * the next client until runIndex passes the end of owner.arrTaxJob. The three checkboxes forward
 * their state through sendCommand.
 */
using System;
using System.Windows.Forms;

namespace HomeTaxMaster
{
    /// <summary>
    /// 원천세작업: the 원천세 options and jobs 01-03 over FormSubWg's arrTaxJob, one job after another from the
    /// start number; FormSubWg runs each one (runWoncheonJob01/02/03) and calls runNext with the job's number.
    /// (FormSubWg.WoncheonJobs.cs holds FormSubWg's side of these jobs.)
    /// </summary>
    public partial class FormSubWgWoncheon : Form
    {
        private FormSubWg owner;
        /// <summary>
        /// Zero-based index into owner.arrTaxJob of the client being run; tbStart is one-based.
        /// </summary>
        private int runIndex;
        int mSelectedRowIndex;

        internal delegate void sendCommandDele(String cmd, object param1, object param2);
        internal event sendCommandDele sendCommand;

        public FormSubWgWoncheon(FormSubWg owner)
        {
            InitializeComponent();
            this.owner = owner;
        }

        public void setOptionCheck(bool check)
        {
            cbOption.Checked = check;
        }

        public void setOptionCheck2(bool check)
        {
            cbOption2.Checked = check;
        }

        /// <summary>
        /// The 원천세 list FormSubWg read (uuid, 사업자등록번호, 사업자명 of each listed client).
        /// </summary>
        public void updateDataGridView(System.Data.DataTable table)
        {
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView1.DataSource = table;
            mSelectedRowIndex = 0;

            dataGridView1.Rows[mSelectedRowIndex].Selected = true;
            lbInfo.Text = "원천세 리스트 가져오기 완료";
        }

        private void btnReadWoncheonExcel_Click(object sender, EventArgs e)
        {
            sendCommand("ReadWoncheonExcel", "", "");
        }

        /// <summary>
        /// Keeps the same job number, so one job type runs down the whole list.
        /// </summary>
        public void runNext(int jobNo)
        {
            runIndex++;
            runJob(jobNo);
        }

        private void runJob(int jobNo)
        {
            if (runIndex < owner.arrTaxJob.Count)
            {
                // Progress is one-based: runIndex 4 of 10 clients shows "5/10" and the company
                // name.
                lbInfo.Text = String.Format("{0}/{1} {2}", runIndex + 1, owner.arrTaxJob.Count, owner.arrTaxJob[runIndex].companyname);
                // For jobNo 2 the command is "runWoncheonJob02", with runIndex as the first
                // parameter.
                sendCommand("runWoncheonJob0" + jobNo, runIndex, "");
            }
            else
            {
                lbInfo.Text = "원천세작업 끝";
            }
        }

        private void btnJob_Click(object sender, EventArgs e)
        {
            // A start of 1 begins at the first client; non-numeric text makes int.Parse throw. Any
            // sender other than btnJob01 or btnJob02 runs job 3.
            runIndex = int.Parse(tbStart.Text) - 1;
            if (sender == btnJob01)
            {
                runJob(1);
            }
            else if (sender == btnJob02)
            {
                runJob(2);
            }
            else
            {
                runJob(3);
            }
        }

        private void cbOption_CheckedChanged(object sender, EventArgs e)
        {
            sendCommand("WoncheonOption", cbOption.Checked, "");
        }

        private void cbOption2_CheckedChanged(object sender, EventArgs e)
        {
            sendCommand("WoncheonOption2", cbOption2.Checked, "");
        }

        private void cbOption3_CheckedChanged(object sender, EventArgs e)
        {
            sendCommand("WoncheonOption3", cbOption3.Checked, "");
        }
    }
}
