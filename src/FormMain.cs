using System;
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
        private FormGani formGani;
        private FormSubWg formSubWg;
        private FormJigeub formJigeub;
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

            formGani = new FormGani();
            formGani.setSerialPort(serialPort);
            AddTab(formGani, "간이지급(거주자)");
            formSubWg = new FormSubWg();
            // FormSubWg raises modeChange("S") as a browser job starts, with no null check; the main
            // window has nothing to change for it.
            formSubWg.modeChange += mode => { };
            AddTab(formSubWg, "위하고");
            formJigeub = new FormJigeub();
            AddTab(formJigeub, "지급명세서");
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
