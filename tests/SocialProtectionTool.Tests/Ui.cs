using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BelvaRio.DataHandler;

namespace SocialProtectionTool.Tests
{
    /// <summary>Drives MainForm through its own handlers, as its controls' events do.</summary>
    internal static class Ui
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Private).GetValue(owner);
        }

        public static void Click(object owner, string handler)
        {
            try
            {
                owner.GetType().GetMethod(handler, Private).Invoke(owner, new object[] { null, EventArgs.Empty });
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        /// <summary>Runs the handler and closes the message box that it shows; gives the box's
        /// caption and texts, or null when none came up.</summary>
        public static string ClickAnswering(MainForm form, string handler)
        {
            string shown = null;
            ClickWhile(form, handler, open =>
            {
                shown = open.Text;
                foreach (FieldInfo field in open.GetType().GetFields(Private))
                    if (field.FieldType == typeof(string)) shown += "|" + field.GetValue(open);
                open.Close();
                return true;
            });
            return shown;
        }

        /// <summary>Runs the handler, answers its file dialog with the path and closes any message box.</summary>
        public static void ClickWithFile(MainForm form, string handler, string path)
        {
            ClickWhile(form, handler, open =>
            {
                ComboBox fileName = Find<ComboBox>(open, box => box.DropDownStyle == ComboBoxStyle.DropDown && box.GetType() == typeof(ComboBox));
                if (fileName == null) { open.Close(); return false; }
                fileName.Text = path;
                Find<Button>(open, button => button.Text == "Save" || button.Text == "Open").PerformClick();
                return false;
            });
        }

        /// <summary>Runs the handler while a timer hands each window that it opens to answer,
        /// until answer gives true.</summary>
        private static void ClickWhile(MainForm form, string handler, Func<Form, bool> answer)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (open is MainForm || !open.Visible) continue;
                    if (answer(open)) { timer.Stop(); return; }
                }
            };
            timer.Start();
            Click(form, handler);
            timer.Stop();
            timer.Dispose();
        }

        /// <summary>A shown main window with the settings filled in.</summary>
        public static MainForm Settings(bool targeted = false, string baseyear = "2010", string attendance = "7")
        {
            MainForm form = new MainForm();
            form.Show();
            Field<TextBox>(form, "NameBox").Text = "Testland";
            Field<TextBox>(form, "AuthorBox").Text = "Anna";
            Field<TextBox>(form, "BaseyearBox").Text = baseyear;
            Field<RadioButton>(form, "edu_yes").Checked = true;
            Field<RadioButton>(form, "h_care_yes").Checked = true;
            Field<RadioButton>(form, "ben_yes").Checked = true;
            Field<RadioButton>(form, targeted ? "cash_target" : "cash_uni").Checked = true;
            Field<TextBox>(form, "attendance_box").Text = attendance;
            return form;
        }

        /// <summary>A main window with the settings filled in and Start clicked.</summary>
        public static MainForm Started(bool targeted = false)
        {
            MainForm form = Settings(targeted);
            Click(form, "StartButton_Click");
            return form;
        }

        /// <summary>Puts complete input into the data set and shows it in the controls, as Open does.</summary>
        public static DataStorage Fill(MainForm form, double gdp = 1000, double olderPeople = 50)
        {
            DataStorage data = Field<DataStorage>(form, "dataobject");
            Matrix population = (Matrix)data["population"];
            double[] people = { 100, 200, 500, olderPeople };
            for (int row = 0; row < 4; row++)
                for (int t = 0; t < population[row].Count; t++) population[row][t] = people[row];
            data["basic_settings_14"] = 3;
            data["child_benefit"] = 10.0;
            data["elderly_benefit"] = 20.0;
            data["payment_frequency"] = 12;
            data["poverty_rate"] = 25.0;
            data["edu_cost"] = 1000.0;
            data["attendance_benefit"] = 100.0;
            data["health_cost"] = 50.0;
            data["admin_share"] = 10;
            data["gdp"] = gdp;
            data["gdp_growth"] = 10.0;
            form.SetDataObjectForAllControls();
            return data;
        }

        public static List<string> TabTexts(MainForm form)
        {
            List<string> texts = new List<string>();
            foreach (TabPage page in Field<TabControl>(form, "tabControl1").TabPages) texts.Add(page.Text);
            return texts;
        }

        /// <summary>The first control of the type on the tabs, with the given id where one is given.</summary>
        public static T Find<T>(Control parent, Func<T, bool> which = null) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                T found = child as T;
                if (found != null && (which == null || which(found))) return found;
                found = Find(child, which);
                if (found != null) return found;
            }
            return null;
        }

        public static bool Shows(Control parent, string text)
        {
            return Find<Label>(parent, label => label.Text == text) != null;
        }

        /// <summary>Closes the window without its save question.</summary>
        public static void Close(MainForm form)
        {
            form.GetType().GetField("isclosing", Private).SetValue(form, true);
            form.Dispose();
        }
    }
}
