using System;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using SALibrary;

namespace HomeTaxMaster
{
    /// <summary>
    /// Main window: one tab for each tool form.
    /// </summary>
    public partial class FormMain : Form
    {
        private FormSetting formSetting;
        private FormJigeub formJigeub;
        private FormSubWg formSubWg;
        private Form1 form1;
        private FormEDINHIS formEDINHIS;
        private FormWoncheon formWoncheon;
        private FormSuim formSuim;
        private FormGani formGani;
        // The serial keyboard / mouse device, handed to the screens that drive the desktop with it.
        private SerialPort serialPort = new SerialPort();

        public FormMain()
        {
            InitializeComponent();

            string portName = AppConfiguration.GetAppConfig("serialport");
            if (portName.Length > 0)
            {
                serialPort.PortName = portName;
                serialPort.Open();
            }

            formSetting = new FormSetting();
            AddTab(formSetting, "설정");
            AddTab(new Form7(), "지방세납부서");
            formJigeub = new FormJigeub();
            AddTab(formJigeub, "지급명세서");

            formGani = new FormGani();
            formGani.setSerialPort(serialPort);
            AddTab(formGani, "간이지급(거주자)");
            formSubWg = new FormSubWg();
            // FormSubWg raises modeChange("S") as a browser job starts, with no null check; the main
            // window has nothing to change for it.
            formSubWg.modeChange += mode => { };
            AddTab(formSubWg, "위하고");
            form1 = new Form1();
            form1.setSerialPort(serialPort);
            AddTab(form1, "부가세 합계표");

            formEDINHIS = new FormEDINHIS();
            formEDINHIS.sendCommand += formEDINHIS_sendCommand;
            AddTab(formEDINHIS, "건강보험EDI");

            formWoncheon = new FormWoncheon();
            formWoncheon.setSerialPort(serialPort);
            AddTab(formWoncheon, "원천세");
            formSuim = new FormSuim();
            AddTab(formSuim, "수임동의");
        }

        /// <summary>
        /// Commands of the 건강보험 EDI screen. "DeleteList": the saved 위임사업장 list goes and the grid is
        /// emptied. "updateItem" (the list was made anew) needs nothing here: no other view shows the list.
        /// </summary>
        private void formEDINHIS_sendCommand(String cmd, object param1, object param2)
        {
            if (cmd == "DeleteList")
            {
                File.Delete("dicNHISItems.txt");
                formEDINHIS.ClearDatagrid();
            }
        }

        /// <summary>
        /// Embeds a borderless tool form in a new tab, as FormSubWg embeds its sub-forms.
        /// </summary>
        private void AddTab(Form form, string title)
        {
            form.TopLevel = false;
            form.Dock = DockStyle.Fill;
            TabPage page = new TabPage(title);
            page.Controls.Add(form);
            tabControl1.TabPages.Add(page);
            form.Show();
        }

        protected override void WndProc(ref Message m)
        {
            // A second start of the program asks this window to show itself.
            if (m.Msg == NativeMethods.WM_SHOWME)
            {
                if (WindowState == FormWindowState.Minimized)
                {
                    WindowState = FormWindowState.Normal;
                }
                Activate();
            }
            base.WndProc(ref m);
        }
    }
}
