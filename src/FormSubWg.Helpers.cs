using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using SALibrary;

namespace HomeTaxMaster
{
    public partial class FormSubWg : System.Windows.Forms.Form
    {
        /// <summary>
        /// Delegate type for sending a status message string to the screen.
        /// </summary>
        internal delegate void MessageUpdateCallBack(string msg);

        /// <summary>
        /// Delegate type for passing the name of the mode to switch to.
        /// </summary>
        internal delegate void modechangeDele(string mode);

        /// <summary>
        /// The 간이지급 list read from Excel goes to the 간이지급 tab, and the file is remembered as gani_file.
        /// </summary>
        private void bwReadExcel_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                return;
            }
            AppConfiguration.SetAppConfig("gani_file", mReadExcelFile);
            MessageUpdate("수임처 리스트 엑셀에서 가져오기 완료");
            this.formSubWgGani.updateDataGridView(ref dicWehagoItem_gani);
        }

        /// <summary>
        /// Every minute after login, while no job drives the browser, WEHAGO's notice dialogs are closed.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (bwUpdateSuimcheo.IsBusy || bwGanijigeob.IsBusy || bwWoncheonJob01.IsBusy || bwWoncheonJob02.IsBusy || bwWoncheonJob03.IsBusy)
                return;
            try
            {
                doCheckPopupDiv();
            }
            catch (Exception)
            {
                //브라우저가 닫힌 경우 무시
            }
        }

        private void releaseObject(object obj)
        {
            try
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(obj);
            }
            catch (Exception)
            {
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// One line per result code in the month's log folder: time, uuid, job group, job function, code.
        /// </summary>
        private void WriteResultLog(string uuid, string jobgroup, string jobfunction, string code)
        {
            File.AppendAllText(path_month_log + @"\resultlog.txt",
                string.Format("{0}\t{1}\t{2}\t{3}\t{4}\r\n", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), uuid, jobgroup, jobfunction, code));
        }
    }
}
