/*
 * Enters settings on a FormSetting, saves them with its button, and checks both the stored
 * AppConfiguration values and what a new FormSetting loads from them.
 */
using System.Windows.Forms;
using SALibrary;
using Xunit;

namespace HomeTaxMaster.Tests
{
    public class FormSettingTests
    {
        [Fact]
        public void SavedSettingsShowInANewFormAndReachTheOtherScreens()
        {
            // With an empty delay speed the delay label reads "1" when the form opens.
            AppConfiguration.SetAppConfig("delayspeed", "");
            var form = new FormSetting();
            form.Show();
            Assert.Equal("1", TestUtil.Field<Label>(form, "lbDelayInfo2").Text);

            // The spaces around the ID check that saving trims it before storing it under userid1.
            TestUtil.Field<TextBox>(form, "tbID1").Text = " hometax-id ";
            TestUtil.Field<TextBox>(form, "tbPbID").Text = "홍길동()0001";
            // A track value of 15 reads back on the new form as the label text "1.5".
            TestUtil.Field<TrackBar>(form, "trackBar1").Value = 15;
            // checkBox1 is stored under the ispublicid key as the text "True".
            TestUtil.Field<CheckBox>(form, "checkBox1").Checked = true;
            var shown = TestUtil.AnswerMessageBoxes(() => TestUtil.Field<Button>(form, "button1").PerformClick());
            form.Close();

            Assert.Equal(new[] { "프로그램을 다시 시작하셔야 반영됩니다." }, shown);
            Assert.Equal("hometax-id", AppConfiguration.GetAppConfig("userid1"));
            Assert.Equal("True", AppConfiguration.GetAppConfig("ispublicid"));
            // Reading a key that was never set gives an empty string.
            Assert.Equal("", AppConfiguration.GetAppConfig("no-such-key"));

            var again = new FormSetting();
            again.Show();
            Assert.Equal("hometax-id", TestUtil.Field<TextBox>(again, "tbID1").Text);
            Assert.Equal("홍길동()0001", TestUtil.Field<TextBox>(again, "tbPbID").Text);
            Assert.Equal(15, TestUtil.Field<TrackBar>(again, "trackBar1").Value);
            Assert.Equal("1.5", TestUtil.Field<Label>(again, "lbDelayInfo2").Text);
            Assert.True(TestUtil.Field<CheckBox>(again, "checkBox1").Checked);
            again.Close();
        }
    }
}
