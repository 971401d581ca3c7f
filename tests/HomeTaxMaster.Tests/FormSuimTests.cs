/*
 * Tests FormSuim against the sites of SitesFixture, reusing FormWoncheonTests.Login for the
 * HomeTax login data and FormWoncheonTests.Run to click buttons while events are pumped and
 * message boxes answered. Two tests run the login worker: one goes on to the consent worker and
 * checks the page it leaves open, the other checks that a second login click during the run shows
 * no box. The theory writes an Edge version into the current user's registry and checks which
 * driver file the form picks and whether it asks for a newer version. Each test quits any driver
 * it started and closes the form in finally.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using OpenQA.Selenium;
using OpenQA.Selenium.Edge;
using Xunit;

namespace HomeTaxMaster.Tests
{
    [Collection("Sites")]
    public class FormSuimTests
    {
        readonly SitesFixture sites;

        public FormSuimTests(SitesFixture sites)
        {
            this.sites = sites;
        }

        [Fact]
        public void TaxAgentLogsInThenOpensTheConsentRequestPage()
        {
            // The agent login also fills userid2 and userpw2.
            FormWoncheonTests.Login(sites, true);
            // The two requests that the consent page is expected to list.
            sites.WriteData("suim.json", "{\"requests\":[{\"company\":\"누리 건설\",\"regno\":\"306-81-12344\",\"date\":\"2026-12-01\",\"state\":\"동의완료\"}," +
                "{\"company\":\"다온 의원\",\"regno\":\"411-82-12342\",\"date\":\"2026-12-08\",\"state\":\"동의대기\"}]}");
            var form = new FormSuim();
            form.Show();
            // Starts as null, so the finally block can tell whether the login got as far as a
            // driver.
            var driver = (EdgeDriver)null;
            try
            {
                var login = TestUtil.Field<BackgroundWorker>(form, "backgroundWorkerLOGIN");
                // An empty result means the login showed no message box.
                Assert.Empty(FormWoncheonTests.Run(TestUtil.Field<Button>(form, "btnLogin"), () => login.IsBusy));
                driver = TestUtil.Field<EdgeDriver>(form, "driver");
                var agree = TestUtil.Field<BackgroundWorker>(form, "backgroundWorker1");
                // The consent worker runs on the session the login left in driver.
                Assert.Empty(FormWoncheonTests.Run(TestUtil.Field<Button>(form, "btnAgree"), () => agree.IsBusy));

                // The worker ends in txppIframe on the page that the 수임동의 menu opened.
                Assert.Equal("국세청으로 수임동의 대상자 신청", driver.FindElement(By.TagName("h3")).Text);
                // The element with id "requests" holds the request list as text.
                string requests = driver.FindElement(By.Id("requests")).Text;
                Assert.Contains("누리 건설 306-81-12344", requests);
                Assert.Contains("다온 의원 411-82-12342", requests);
            }
            finally
            {
                driver?.Quit();
                form.Close();
            }
        }

        [Fact]
        public void LoginClickedAgainWhileItRunsIsIgnored()
        {
            FormWoncheonTests.Login(sites, true);
            var form = new FormSuim();
            form.Show();
            try
            {
                var login = TestUtil.Field<BackgroundWorker>(form, "backgroundWorkerLOGIN");
                var button = TestUtil.Field<Button>(form, "btnLogin");
                bool again = false;
                // The first poll that finds the worker busy clicks once more, and the flag keeps
                // it to that one click; an empty result shows the extra click raised no box.
                Assert.Empty(FormWoncheonTests.Run(button, () =>
                {
                    if (!again && login.IsBusy) { again = true; button.PerformClick(); }
                    return login.IsBusy;
                }));
            }
            finally
            {
                // The driver may still be null if the login never made one, which ?. covers.
                TestUtil.Field<EdgeDriver>(form, "driver")?.Quit();
                form.Close();
            }
        }

        /// <summary>
        /// Each case gives the registry version, the driver file the form should pick and whether
        /// the update message should appear; in the second case the form keeps the first driver
        /// file and also asks.
        /// </summary>
        [Theory]
        [InlineData("108.0.1462.54", "msedgedriver_108.exe", false)]
        [InlineData("111.0.1661.62", "msedgedriver_108.exe", true)]
        [InlineData("114.0.1823.43", "msedgedriver_114.exe", false)]
        public void EdgeVersionTakesItsDriverOrAsksForTheNewVersion(string version, string driver, bool asked)
        {
            // CreateSubKey opens the key under HKCU, creating it if needed.
            using (var key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Microsoft\Edge\BLBeacon"))
                key.SetValue("version", version);
            var form = new FormSuim();
            try
            {
                // The form is shown inside AnswerMessageBoxes, so a box raised on load is answered
                // and its text captured.
                string[] shown = TestUtil.AnswerMessageBoxes(form.Show);
                Assert.Equal(asked, shown.Contains("홈페이지에서 최신 버전을 받아 주세요!!!"));
                Assert.Equal(driver, TestUtil.Field<string>(form, "eddriver_path"));
            }
            finally
            {
                // The whole key is deleted, even one that existed before the test.
                Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\Microsoft\Edge\BLBeacon");
                form.Close();
            }
        }
    }
}
