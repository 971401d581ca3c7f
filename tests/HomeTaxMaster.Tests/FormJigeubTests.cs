using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using OpenQA.Selenium;
using OpenQA.Selenium.Edge;
using SALibrary;
using Xunit;

namespace HomeTaxMaster.Tests
{
    [Collection("Sites")]
    public class FormJigeubTests
    {
        const string Cert1 = "세무법인한빛()001120220315123456789", Cert2 = "김한빛()0083920211102000112233";
        readonly SitesFixture sites;

        public FormJigeubTests(SitesFixture sites)
        {
            this.sites = sites;
            foreach (var key in new[] { "pbid", "userid2", "userpw2" })
                AppConfiguration.SetAppConfig(key, "");
            AppConfiguration.SetAppConfig("delayspeed", "3");
            AppConfiguration.SetAppConfig("userid1", "semu2023");
            AppConfiguration.SetAppConfig("userpw1", "semu!2023");
            AppConfiguration.SetAppConfig("pbpw", "cert!2023");
        }

        void WriteLogin(bool twoCerts, bool agent)
        {
            sites.WriteData("hometax_login.json", "{\"id\":\"semu2023\",\"pw\":\"semu!2023\",\"certs\":[" +
                "{\"name\":\"" + Cert1 + "\",\"pw\":\"cert!2023\"}" + (twoCerts ? ",{\"name\":\"" + Cert2 + "\",\"pw\":\"kim!cert1\"}" : "") +
                "],\"agent\":" + (agent ? "{\"id\":\"P22034\",\"pw\":\"agent!2023\"}" : "null") + "}");
        }

        static FormJigeub NewForm()
        {
            var form = new FormJigeub();
            TestUtil.AnswerMessageBoxes(form.Show);
            return form;
        }

        /// <summary>
        /// Runs start, then pumps the UI thread while busy, answering the message boxes and closing FormPBList
        /// (shown modally from a worker); returns the boxes' texts and the names FormPBList listed.
        /// </summary>
        static Tuple<string[], string[]> Run(Action start, Func<bool> busy)
        {
            string[] certs = null;
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (var list in Application.OpenForms.OfType<FormPBList>().ToArray())
                {
                    certs = TestUtil.Field<ListBox>(list, "listBox1").Items.Cast<string>().ToArray();
                    list.BeginInvoke(new Action(list.Close));
                }
            };
            timer.Start();
            var boxes = TestUtil.AnswerMessageBoxes(() =>
            {
                start();
                while (busy())
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
            });
            timer.Stop();
            return Tuple.Create(boxes, certs);
        }

        /// <summary>The login worker alone, on a pool thread as BackgroundWorker runs it; returns what Run returns.</summary>
        static Tuple<string[], string[]> Login(FormJigeub form)
        {
            bool done = false;
            return Run(() => ThreadPool.QueueUserWorkItem(_ =>
            {
                try { TestUtil.Call(form, "backgroundWorkerLOGIN_DoWork", null, new DoWorkEventArgs(null)); }
                finally { done = true; }
            }), () => !done);
        }

        static string LoginState(FormJigeub form)
        {
            var driver = TestUtil.Field<EdgeDriver>(form, "driver");
            try
            {
                driver.SwitchTo().DefaultContent();
                driver.SwitchTo().Frame("txppIframe");
                return driver.FindElement(By.Id("loginState")).Text;
            }
            finally { driver.Quit(); }
        }

        [Fact]
        public void LoginTakesTheOnlyCertificateWhenNoneIsSet()
        {
            WriteLogin(false, false);
            var form = NewForm();
            Assert.Empty(Login(form).Item1);
            Assert.Equal("semu2023님이 로그인하셨습니다.", LoginState(form));
            form.Close();
        }

        [Fact]
        public void LoginWithSeveralCertificatesAndNoneSetListsThemAndStops()
        {
            WriteLogin(true, false);
            var form = NewForm();
            var shown = Login(form);
            TestUtil.Field<EdgeDriver>(form, "driver").Quit();
            form.Close();
            Assert.Equal(new[] { "일치하는 인증서가 없습니다." }, shown.Item1);
            Assert.Equal(new[] { Cert1, Cert2 }, shown.Item2);
        }

        [Fact]
        public void TaxAgentLogsInOnceMoreWithTheChosenCertificate()
        {
            WriteLogin(true, true);
            AppConfiguration.SetAppConfig("pbid", Cert2);
            AppConfiguration.SetAppConfig("pbpw", "kim!cert1");
            AppConfiguration.SetAppConfig("userid2", "P22034");
            AppConfiguration.SetAppConfig("userpw2", "agent!2023");
            var form = NewForm();
            Assert.Empty(Login(form).Item1);
            Assert.Equal("semu2023님이 로그인하셨습니다.", LoginState(form));
            form.Close();
        }
    }
}
