using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SocialProtectionTool.Tests
{
    public class MainFormTests : System.IDisposable
    {
        /// <summary>Closes every window a test left open, without the save question.</summary>
        public void Dispose()
        {
            foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
            {
                if (open is MainForm) Ui.Close((MainForm)open);
                else open.Dispose();
            }
        }

        [Fact]
        public void OpensWithTheSettingsPanelOnly()
        {
            MainForm form = new MainForm();
            form.Show();
            Assert.Equal("Social Protection Tool", form.Text);
            Assert.True(Ui.Field<Panel>(form, "SettingsPanel").Visible);
            Assert.False(Ui.Field<Button>(form, "calculate").Visible);
            Assert.False(Ui.Field<Panel>(form, "MetainfoPanel").Visible);
            Assert.False(Ui.Field<ToolStripButton>(form, "GoBack").Visible);
            Assert.False(Ui.Field<MenuItem>(form, "menuItem4").Visible);
            Assert.Equal("Start", Ui.Field<Button>(form, "StartButton").Text);
        }

        [Fact]
        public void ScopeAnswersShowTheAttendanceAgeAndTargetedCashDropsTheAttendanceBenefit()
        {
            MainForm form = new MainForm();
            form.Show();
            TextBox age = Ui.Field<TextBox>(form, "attendance_box");
            Ui.Field<RadioButton>(form, "edu_no").Checked = true;
            Ui.Field<RadioButton>(form, "ben_no").Checked = true;
            Assert.False(age.Visible);
            Ui.Field<RadioButton>(form, "edu_yes").Checked = true;
            Assert.True(age.Visible);
            Ui.Field<RadioButton>(form, "edu_no").Checked = true;
            Ui.Field<RadioButton>(form, "ben_yes").Checked = true;
            Assert.True(age.Visible);

            Ui.Field<RadioButton>(form, "cash_target").Checked = true;
            Assert.False(Ui.Field<Panel>(form, "panel4").Visible);
            Assert.True(Ui.Field<RadioButton>(form, "ben_no").Checked);
            Assert.False(age.Visible);
            Ui.Field<RadioButton>(form, "cash_uni").Checked = true;
            Assert.True(Ui.Field<Panel>(form, "panel4").Visible);
        }

        [Fact]
        public void HelpShowsTheDisclaimer()
        {
            MainForm form = new MainForm();
            form.Show();
            Ui.Click(form, "menuItem7_Click");
            Form disclaimer = Application.OpenForms.Cast<Form>().Single(open => open is Disclaimer);
            Assert.Equal("Disclaimer", disclaimer.Text);
            Assert.Contains("without warranty", Ui.Find<Label>(disclaimer).Text);
        }
    }
}
