/*
 * Checks the main window's behaviour from the first settings screen through Start, input,
 * Calculate, Go back, Properties, Save, Open, New, Exit, Help and the result copy menus. Every
 * test builds its own MainForm and reaches private controls and handlers by reflection through the
 * Ui helper, which invokes handlers directly and answers any message box or file dialog from a
 * timer. The form's data set lives in its private dataobject field, which Ui.Fill writes and the
 * tests then read back as input or results. The shared state across tests is
 * Application.OpenForms, the clipboard and temporary files, so Dispose closes every window after
 * each test and the file tests delete what they write.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BelvaRio.DataHandler;
using BelvaRio.Forms;
using DevExpress.XtraCharts;
using Xunit;

namespace SocialProtectionTool.Tests
{
    public class MainFormTests : System.IDisposable
    {
        /// <summary>Closes every window a test left open, without the save question.</summary>
        public void Dispose()
        {
            // The open windows are copied into a list first, because closing or disposing a form
            // changes Application.OpenForms while the loop would still be walking it.
            foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
            {
                // A MainForm goes through Ui.Close, which sets its isclosing flag before
                // disposing, so no save question is left waiting for an answer that no test gives.
                if (open is MainForm) Ui.Close((MainForm)open);
                else open.Dispose();
            }
        }

        [Fact]
        public void OpensWithTheSettingsPanelOnly()
        {
            // A fresh form has no data set yet, so only the settings panel is visible, and the
            // input, result and navigation controls stay hidden until Start is clicked.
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
            // The attendance age box is shown when either education or benefits is answered yes,
            // and hidden only when both are no.
            TextBox age = Ui.Field<TextBox>(form, "attendance_box");
            Ui.Field<RadioButton>(form, "edu_no").Checked = true;
            Ui.Field<RadioButton>(form, "ben_no").Checked = true;
            Assert.False(age.Visible);
            Ui.Field<RadioButton>(form, "edu_yes").Checked = true;
            Assert.True(age.Visible);
            Ui.Field<RadioButton>(form, "edu_no").Checked = true;
            Ui.Field<RadioButton>(form, "ben_yes").Checked = true;
            Assert.True(age.Visible);

            // Choosing a targeted cash scheme hides panel4, forces the benefits answer back to no,
            // and so hides the age box again; going back to universal shows panel4 again.
            Ui.Field<RadioButton>(form, "cash_target").Checked = true;
            Assert.False(Ui.Field<Panel>(form, "panel4").Visible);
            Assert.True(Ui.Field<RadioButton>(form, "ben_no").Checked);
            Assert.False(age.Visible);
            Ui.Field<RadioButton>(form, "cash_uni").Checked = true;
            Assert.True(Ui.Field<Panel>(form, "panel4").Visible);
        }

        [Theory]
        [InlineData("", "7", "Please enter at least dataset name")]
        [InlineData("20x0", "7", "Please enter a valid value for the baseyear")]
        [InlineData("2010", "5", "Please enter a valid value for school attendance")]
        public void StartWithAMistakeWarnsAndStartsNothing(string baseyear, string attendance, string warning)
        {
            // Each case breaks one setting: an empty base year, a base year that is not a number,
            // or an attendance age the form rejects, here 5 where the default 7 passes.
            MainForm form = Ui.Settings(baseyear: baseyear, attendance: attendance);
            // ClickAnswering returns the message box caption joined with its string fields, so
            // Contains finds the warning text anywhere in that text.
            Assert.Contains(warning, Ui.ClickAnswering(form, "StartButton_Click"));
            // A rejected Start must leave no tabs and no data set behind.
            Assert.Empty(Ui.TabTexts(form));
            Assert.Null(Ui.Field<DataStorage>(form, "dataobject"));
        }

        [Fact]
        public void StartPlacesTheInputTabsOfTheScript()
        {
            // After Start, the base year 2010 and the form's range of 2010 to 2040 decide the
            // tables, the labels and the targeted answers stored in the data set.
            MainForm form = Ui.Started(targeted: true);

            Assert.Equal(new[] { "Population", "Economy", "Benefits" }, Ui.TabTexts(form));
            Assert.True(Ui.Field<Button>(form, "calculate").Visible);
            Assert.Equal("Testland", Ui.Field<Label>(form, "NameValueLbl").Text);
            Assert.Equal("2010", Ui.Field<Label>(form, "Baseyear_Lbl").Text);
            Assert.True(Ui.Shows(form, "The population in thousands, from 2010 to 2040."));

            DataGridView grid = Ui.Find<DataGridView>(form);
            // The first column holds the row names and the other 31 are the years 2010 to 2040, so
            // column 31 is headed 2040.
            Assert.Equal(32, grid.ColumnCount);
            Assert.Equal("2040", grid.Columns[31].HeaderText);
            Assert.Equal("Children from 7 to 14", grid.Rows[1].Cells[0].Value);

            // A targeted scheme asks for the share of people reached and drops the attendance benefit.
            Assert.True(Ui.Find<FloatNumberBox>(form, box => box.Id == "poverty_rate").Isvisible);
            Assert.False(Ui.Find<FloatNumberBox>(form, box => box.Id == "attendance_benefit").Isvisible);
            // A targeted scheme stores 0 under this setting; a universal one stores 1, as the
            // saved file in the save test shows.
            Assert.Equal(0, Ui.Field<DataStorage>(form, "dataobject")["basic_settings_30_pre"]);
        }

        [Fact]
        public void TheTableShowsThePopulationFormattedAndTakesAnEditedYear()
        {
            MainForm form = Ui.Started();
            DataStorage data = Ui.Field<DataStorage>(form, "dataobject");
            Matrix population = (Matrix)data["population"];
            // Writing straight into the matrix changes nothing on screen until
            // SetDataObjectForAllControls pushes the data set to the controls again.
            population[0][0] = 12345.6;
            form.SetDataObjectForAllControls();

            DataGridView grid = Ui.Find<DataGridView>(form);
            // Cells show whole numbers with thousands separators, so 12345.6 is shown as "12,346".
            Assert.Equal("12,346", grid.Rows[0].Cells[1].Value);
            // Grid column 3 is year index 2, because column 0 holds the row names; the typed
            // "2,500.5" is parsed into the matrix at full precision but shown as "2,500".
            grid.Rows[2].Cells[3].Value = "2,500.5";
            Assert.Equal(2500.5, population[2][2]);
            Assert.Equal("2,500", grid.Rows[2].Cells[3].Value);
            // Text that is not a number is rejected, and the stored value keeps 2500.5.
            grid.Rows[2].Cells[3].Value = "many";
            Assert.Equal(2500.5, population[2][2]);
        }

        [Fact]
        public void CalculateWithMissingInputMarksItAndCalculatesNothing()
        {
            MainForm form = Ui.Started();

            // With no input filled, Calculate warns, marks each empty question with its own label,
            // and stays on the input tabs without writing result_costs.
            Assert.Contains("Calculation not yet possible", Ui.ClickAnswering(form, "calc_Click"));
            Assert.True(Ui.Shows(Ui.Find<FloatNumberBox>(form, box => box.Id == "gdp"), "Please insert any value."));
            Assert.True(Ui.Shows(Ui.Find<RadioButtonControl>(form), "Please fill out this question."));
            Assert.Equal(new[] { "Population", "Economy", "Benefits" }, Ui.TabTexts(form));
            Assert.Null(Ui.Field<DataStorage>(form, "dataobject")["result_costs"]);
        }

        [Theory]
        [InlineData("")]
        [InlineData("-5")]
        public void CalculateWithAWrongSubquestionOfTheBenefitsCalculatesNothing(string childBenefit)
        {
            MainForm form = Ui.Started();
            Ui.Fill(form);
            RadioButtonControl benefits = Ui.Find<RadioButtonControl>(form);
            // Only one subquestion of a complete benefits answer is broken, either empty or
            // negative, and that is enough to block the whole calculation.
            Ui.Find<FloatNumberBox>(benefits, box => box.Id == "child_benefit").textBox.Text = childBenefit;

            Assert.Contains("Calculation not yet possible", Ui.ClickAnswering(form, "calc_Click"));
            Assert.True(Ui.Shows(benefits, "Please insert valid values for all subquestions."));
            Assert.Null(Ui.Field<DataStorage>(form, "dataobject")["result_costs"]);
        }

        [Fact]
        public void CalculateCostsAUniversalScheme()
        {
            MainForm form = Ui.Started();
            DataStorage data = Ui.Fill(form);
            Ui.Click(form, "calc_Click");

            Assert.Equal(new[] { "Costs", "Share of GDP" }, Ui.TabTexts(form));
            Matrix costs = (Matrix)data["result_costs"];
            // The rows are cash, education, attendance, health, administration and total;
            // administration is 10 percent of cash, 4.8 of 48, and the total is 48+200+20+42.5+4.8
            // = 315.3.
            double[] expected = { 48, 200, 20, 42.5, 4.8, 315.3 };
            for (int row = 0; row < 6; row++) Assert.Equal(expected[row], costs[row][0], 6);
            Matrix economy = (Matrix)data["result_gdp"];
            // The GDP row grows by 10 percent a year from 1000, so year index 1 is 1100, and the
            // share row is 315.3/1100*100, about 28.66.
            Assert.Equal(1100, economy[0][1], 6);
            Assert.Equal(315.3 / 1100 * 100, economy[1][1], 6);
            // Grid row 5 is the total, shown rounded to "315".
            Assert.Equal("315", Ui.Find<DataGridView>(form).Rows[5].Cells[1].Value);
        }

        [Fact]
        public void CalculateCostsATargetedSchemeWithoutTheAttendanceBenefit()
        {
            MainForm form = Ui.Started(targeted: true);
            DataStorage data = Ui.Fill(form);
            Ui.Click(form, "calc_Click");

            Matrix costs = (Matrix)data["result_costs"];
            // Reaching 25 percent cuts cash from 48 to 12 and administration to 1.2, the
            // attendance benefit falls to 0, and the total is 12+200+0+42.5+1.2 = 255.7.
            double[] expected = { 12, 200, 0, 42.5, 1.2, 255.7 };
            for (int row = 0; row < 6; row++) Assert.Equal(expected[row], costs[row][30], 6);
            // Year index 30 is 2040, where GDP has grown to 1000*1.1^30.
            Assert.Equal(255.7 / (1000 * System.Math.Pow(1.1, 30)) * 100, ((Matrix)data["result_gdp"])[1][30], 6);

            // The attendance benefit is left out of the table and the stacked chart.
            Assert.DoesNotContain("School attendance benefit", Ui.Find<DataGridView>(form).Rows.Cast<DataGridViewRow>().Select(row => row.Cells[0].Value));
            // The chart inside the stacked chart control lists only the four series that remain
            // once the attendance benefit is left out.
            ChartControl stack = Ui.Find<ChartControl>(Ui.Find<StackChartControl>(form));
            Assert.Equal(new[] { "Cash benefits", "Education", "Health care", "Administration" }, stack.Series.Select(series => series.Name));
        }

        [Fact]
        public void ScriptErrorsOfTheCalculationAreReported()
        {
            MainForm form = Ui.Started();
            // A negative number of older people makes the calculation script fail, and its message
            // is reported after a line break in the error box.
            Ui.Fill(form, olderPeople: -1);
            string box = Ui.ClickAnswering(form, "calc_Click");
            Assert.Contains("Error by calculation \nThe population must not be negative.", box);

            form = Ui.Started();
            // A GDP of 0 would make the share of GDP a division by zero, which is reported instead
            // of giving a result.
            Ui.Fill(form, gdp: 0);
            Assert.Contains("Divide by zero not allowed!", Ui.ClickAnswering(form, "calc_Click"));
        }

        [Fact]
        public void GoBackShowsTheInputWithItsValues()
        {
            MainForm form = Ui.Started();
            Ui.Fill(form);
            Ui.Click(form, "calc_Click");
            // Going back rebuilds the input tabs from the data set, so the filled GDP of 1000 is
            // shown again.
            Ui.Click(form, "GoBack_Click");

            Assert.Equal(new[] { "Population", "Economy", "Benefits" }, Ui.TabTexts(form));
            Assert.Equal("1000", Ui.Find<FloatNumberBox>(form, box => box.Id == "gdp").textBox.Text);
            Assert.True(Ui.Field<Button>(form, "calculate").Visible);
        }

        [Fact]
        public void PropertiesShowTheSettingsAndTakeChangedAnswers()
        {
            MainForm form = Ui.Started();
            Ui.Click(form, "Properties_Click");

            Assert.True(Ui.Field<Panel>(form, "SettingsPanel").Visible);
            Assert.Equal("Testland", Ui.Field<TextBox>(form, "NameBox").Text);
            Assert.True(Ui.Field<RadioButton>(form, "cash_uni").Checked);
            Assert.True(Ui.Field<TextBox>(form, "attendance_box").Visible);
            // Once a data set exists, the Start button becomes "Show Input data", and clicking it
            // applies changed answers to the existing data set.
            Assert.Equal("Show Input data", Ui.Field<Button>(form, "StartButton").Text);

            Ui.Field<RadioButton>(form, "cash_target").Checked = true;
            Ui.Click(form, "StartButton_Click");
            Assert.Equal(1, Ui.Field<DataStorage>(form, "dataobject")["basic_settings_56"]);
            Assert.True(Ui.Find<FloatNumberBox>(form, box => box.Id == "poverty_rate").Isvisible);
        }

        [Fact]
        public void SaveAfterCalculatingWritesTheScopeAnswersWithoutTheResults()
        {
            MainForm form = Ui.Started();
            Ui.Fill(form);
            Ui.Click(form, "calc_Click");
            string path = Path.Combine(Path.GetTempPath(), "spt-save-test.xml");
            // Any leftover file is deleted first, so the load below can only read what this save
            // wrote.
            File.Delete(path);
            Ui.ClickWithFile(form, "save_Click", path);
            DataStorage saved = DataStorage.Load(path);
            File.Delete(path);

            Assert.Equal("Testland", saved.Name);
            Assert.Equal(1000.0, saved["gdp"]);
            Assert.Null(saved["result_costs"]);
            // The settings panel was rebuilt by the calculation; its empty answers are not saved.
            Assert.Equal(new object[] { 1, 1, 0, 1 }, new[] { "basic_settings_54", "basic_settings_55", "basic_settings_56", "basic_settings_30_pre" }.Select(key => saved[key]));
        }

        [Fact]
        public void OpenShowsTheLoadedDataSetUntouchedByTheOneShownBefore()
        {
            // The file gets its own name and its own answers of 0, so each value seen after Open
            // can be traced to the file rather than to the shown data set.
            DataStorage file = new DataStorage(2020, 2050, "Ben", "Otherland", "", 6);
            file["basic_settings_56"] = 0;
            file["basic_settings_30_pre"] = 0;
            string path = Path.Combine(Path.GetTempPath(), "spt-open-test.xml");
            file.Save(path);

            MainForm form = Ui.Started();
            Ui.Fill(form);
            Ui.ClickWithFile(form, "openfile_Click", path);
            File.Delete(path);

            DataStorage opened = Ui.Field<DataStorage>(form, "dataobject");
            Assert.Equal("Otherland", opened.Name);
            Assert.Equal("Otherland", Ui.Field<Label>(form, "NameValueLbl").Text);
            Assert.Equal(new[] { "Population", "Economy", "Benefits" }, Ui.TabTexts(form));
            // Education and health care, not answered in the file, are left out.
            Assert.False(Ui.Find<FloatNumberBox>(form, box => box.Id == "edu_cost").Isvisible);
            // The answers of the data set shown before are not written into the opened one.
            Assert.Null(opened["admin_share"]);
            // Both keys were written by Ui.Fill into the shown data set and must stay empty in the
            // opened one.
            Assert.Null(opened["basic_settings_14"]);
        }

        [Fact]
        public void NewDataSetAsksToSaveAndEmptiesTheSettings()
        {
            MainForm form = Ui.Started();
            // Starting a new data set asks about saving first, then drops the data set and clears
            // the settings.
            Assert.Contains("Would you like to save it?", Ui.ClickAnswering(form, "newDataSetitem_Click"));

            Assert.Null(Ui.Field<DataStorage>(form, "dataobject"));
            Assert.True(Ui.Field<Panel>(form, "SettingsPanel").Visible);
            Assert.Equal("", Ui.Field<TextBox>(form, "NameBox").Text);
            Assert.Empty(Ui.TabTexts(form));
        }

        [Fact]
        public void ClosingAsksOnceToSave()
        {
            MainForm form = Ui.Started();
            Assert.Contains("Would you like to save it?", Ui.ClickAnswering(form, "OnApplicationExit"));
            // After the first exit the form is marked as closing, so a second call shows no box
            // and ClickAnswering gives null.
            Assert.Null(Ui.ClickAnswering(form, "OnApplicationExit"));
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

        [Fact]
        public void ResultsCopyToTheClipboard()
        {
            MainForm form = Ui.Started();
            Ui.Fill(form);
            Ui.Click(form, "calc_Click");

            Ui.Click(Ui.Find<IntelligentDataGrid>(form), "menuItem5_Click");
            string table = Clipboard.GetText();
            // The copied table is tab-separated, with a single space as the first header cell
            // before the years.
            Assert.StartsWith(" \t2010\t2011", table);
            Assert.Contains("\nCash benefits\t48\t48\t", table);

            Ui.Click(Ui.Find<IntelligentChartGraphControl>(form), "menuItem1_Click");
            Assert.True(Clipboard.ContainsImage());
            // Copying the chart replaces the table text on the clipboard with an image.
            Assert.False(Clipboard.ContainsText());
        }
    }
}
