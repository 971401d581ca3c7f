/*
 * Shows the host form's settings and client list, and turns each button press or checkbox change
 * into a named command raised through sendCommand for the host to act on. Load fills the login
 * fields from the saved settings and the checkboxes from the owner's flags. Each changed box
 * raises its CheckedChanged handler, so sendCommand needs a subscriber before the form loads.
 * updateDataGridView refills the grid from a client dictionary, and the 간이지급 save reads that grid
 * back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using HomeTaxMaster.Model;
using SALibrary;

namespace HomeTaxMaster
{
    /// <summary>
    /// 위하고 설정하기: login, 수임처정보분석, the client list with its 간이지급 marks, and the job options.
    /// Everything it does goes to FormSubWg through sendCommand.
    /// </summary>
    public partial class FormSubWgSetting : Form
    {
        private FormSubWg owner;

        internal delegate void sendCommandDele(String cmd, object param1, object param2);
        internal event sendCommandDele sendCommand;

        public FormSubWgSetting(FormSubWg owner)
        {
            InitializeComponent();
            this.owner = owner;
        }

        private void FormSubWgSetting_Load(object sender, EventArgs e)
        {
            tbId.Text = AppConfiguration.GetAppConfig("wid");
            tbPw.Text = AppConfiguration.GetAppConfig("wpw");
            cbPrint.Checked = owner.isCheckPrint;
            cbPdf.Checked = owner.isCheckPrintPdf;
            cbAutoRun.Checked = owner.isCheckAutoRun;
            cbJumin.Checked = owner.isDispalyJumin;
            cbGisu.Checked = owner.isCheckGisu;
        }

        public void updateDataGridView(Dictionary<string, WehagoItem> dic)
        {
            // Clears first, so repeated calls replace the rows rather than append to them.
            dataGridView1.Rows.Clear();
            foreach (var item in dic.Values)
            {
                // Column order (check, uuid, company number, name) must match btnSaveGani_Click,
                // which reads cell 0 as the flag and cell 1 as the key.
                dataGridView1.Rows.Add(item.isGani, item.uuid, item.companyno, item.companyname);
            }
            lbCount.Text = String.Format("{0}개 수임처", dic.Count);
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // The id is trimmed but the password is sent exactly as typed.
            sendCommand("WeagoLogin", tbId.Text.Trim(), tbPw.Text);
        }

        private void btnUpdateInfo_Click(object sender, EventArgs e)
        {
            sendCommand("UpdateSuimcheo", "", "");
        }

        /// <summary>
        /// Every client the host knows gets a flag: the grid's check where the grid shows it, else its own.
        /// </summary>
        private void btnSaveGani_Click(object sender, EventArgs e)
        {
            // Commits a checkbox still in edit, otherwise its last click would not be in the cell
            // value read below.
            dataGridView1.EndEdit();
            Dictionary<string, bool> param = new Dictionary<string, bool>();
            // Starting from the host's own flags keeps clients absent from the grid at their
            // current value.
            foreach (var item in owner.dicWehagoItem_data)
            {
                param[item.Key] = item.Value.isGani;
            }
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                string uuid = (string)row.Cells[1].Value;
                // Skips rows with no uuid and uuids the host does not know, so the sent set never
                // gains keys: a grid row "X" missing from dicWehagoItem_data is ignored.
                if (uuid != null && param.ContainsKey(uuid))
                {
                    // Convert.ToBoolean turns a null cell into false.
                    param[uuid] = Convert.ToBoolean(row.Cells[0].Value);
                }
            }
            sendCommand("UpdateSuimcheoGani", param, "");
        }

        private void btnMakeList_Click(object sender, EventArgs e)
        {
            sendCommand("MakeExcelCompanyList", "", "");
        }

        private void btnFileUpdate_Click(object sender, EventArgs e)
        {
            sendCommand("GaniFileUpdateCheck", "", "");
        }

        private void cbPrint_CheckedChanged(object sender, EventArgs e)
        {
            sendCommand("isPrint", cbPrint.Checked, "");
        }

        private void cbPdf_CheckedChanged(object sender, EventArgs e)
        {
            sendCommand("isPdf", cbPdf.Checked, "");
        }

        private void cbAutoRun_CheckedChanged(object sender, EventArgs e)
        {
            sendCommand("isAutoRun", cbAutoRun.Checked, "");
        }

        private void cbJumin_CheckedChanged(object sender, EventArgs e)
        {
            sendCommand("isDispalyJumin", cbJumin.Checked, "");
        }

        private void cbGisu_CheckedChanged(object sender, EventArgs e)
        {
            sendCommand("isGisu", cbGisu.Checked, "");
        }
    }
}
