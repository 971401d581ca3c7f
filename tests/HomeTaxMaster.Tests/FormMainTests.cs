using System;
using System.Windows.Forms;
using Xunit;

namespace HomeTaxMaster.Tests
{
    public class FormMainTests
    {
        [Fact]
        public void StartsWithItsTabsAndComesBackOnShowMe()
        {
            FormMain form = null;
            TestUtil.AnswerMessageBoxes(() => { form = new FormMain(); form.Show(); });
            var tabs = TestUtil.Field<TabControl>(form, "tabControl1");
            Assert.Contains("설정", tabs.TabPages[0].Text);
            Assert.IsType<FormSetting>(tabs.TabPages[0].Controls[0]);

            form.WindowState = FormWindowState.Minimized;
            var message = Message.Create(form.Handle, NativeMethods.WM_SHOWME, IntPtr.Zero, IntPtr.Zero);
            TestUtil.Call(form, "WndProc", message);
            Assert.Equal(FormWindowState.Normal, form.WindowState);
            form.Close();
        }
    }
}
