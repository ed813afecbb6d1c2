/*
 * Shows a table of numbers, one row per question and one column per year, in a DevExpress grid,
 * and lets the user copy it to the clipboard or print chosen years. Setting Dataobject or
 * Internationalization rebuilds the whole grid through InitializeComponent. When Id and Dataobject
 * are both set, the grid binds the Matrix stored under Id, minus the rows of hidden questions,
 * through a MatrixAdapter. The Load handler then pins and sizes the question column and fits the
 * grid's height to its rows. The menu handlers, export helpers and print code all work on the
 * gridView1 and GridControl1 fields, which are replaced on each rebuild. Printing reads
 * selectedYearsForPrinting, which CreateMyForm fills before it calls createPrintingDialog.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;


using BelvaRio.DataHandler;

using System.Reflection;

namespace BelvaRio.Forms
{
    /// <summary>
    /// Grid editor with one row per visible question and one column per year from StartYear to
    /// StopYear, plus a fixed first column.
    /// </summary>
    public class IntelligentDataGrid : UserControl
    {
        /// <summary>
        /// Row i of the stored matrix belongs to item i of this list. The items are cast to
        /// TableItem when the grid is built.
        /// </summary>
        ArrayList questions;
        /// <summary>
        /// Passed to the MatrixAdapter on each rebuild. Assigning it through Internationalization
        /// rebuilds the grid.
        /// </summary>
        CurrentLanguageObject internationalization_;
        /// <summary>
        /// Replaced by every InitializeComponent call, so every handler works on the view built
        /// last.
        /// </summary>
        private GridView gridView1;
        private GridControl GridControl1;
        /// <summary>
        /// Holds the chosen years as keys with null values, so duplicates collapse and the keys
        /// come out sorted. It is filled by CreateMyForm and read by createPrintingDialog.
        /// </summary>
        SortedList selectedYearsForPrinting;
        public ArrayList Questions
        {
            get
            {
                return questions;
            }
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent runs while Id and Dataobject are still null, so this first build
        /// binds no columns. Real data appears only once Dataobject is assigned.
        /// </summary>
        public IntelligentDataGrid(CurrentLanguageObject inter, ArrayList questions)
        {
            InitializeComponent();
            this.questions = questions;
            this.internationalization_ = inter;
        }

        /// <summary>
        /// Memo editor for the question column, so that multi-line question text can be shown in a
        /// cell. A new one is created each time the Load handler runs.
        /// </summary>
        RepositoryItemMemoEdit repositoryItemMemoEdit1;

        /// <summary>
        /// Runs both from the Load event and directly from the Dataobject setter. Its sender and
        /// EventArgs are never read, and it expects column 0 to exist.
        /// </summary>
        void IntelligentDataGrid_Load(object sender, EventArgs e)
        {
            // Forces the grid to build its columns and rows now, so Columns[0] and RowCount exist
            // before they are used below.
            GridControl1.ForceInitialize();

            int height = 0; // in pixels

            // Pinning column 0 to the left keeps the question text in view while the year columns
            // scroll sideways.
            gridView1.Columns[0].Fixed = FixedStyle.Left;
            repositoryItemMemoEdit1 = new RepositoryItemMemoEdit();
            gridView1.Columns[0].ColumnEdit = repositoryItemMemoEdit1;
            GridControl1.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemMemoEdit1 });
            // ViewInfo is not public, so it is read through reflection to measure the real height
            // of each row.
            PropertyInfo pi = gridView1.GetType().GetProperty("ViewInfo", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly);
            // DeclaredOnly limits the lookup to the exact runtime type of gridView1, so the
            // property is found only if that type declares ViewInfo itself.
            GridViewInfo vi = pi.GetValue(gridView1, null) as GridViewInfo;
            // The Graphics is used only to measure rows with CalcRowHeight. The using disposes it
            // when the loop ends.
            using (Graphics graphics = this.CreateGraphics())
            for (int i = 0; i < gridView1.RowCount; ++i)
            {
                // Row heights are summed so the grid shows every row without scrolling; 40 pixels
                // leave room for the header, so three rows of 20 pixels give 100.
                height += vi.CalcRowHeight(graphics, i, 0);
            }
            GridControl1.Height = 40 + height;

        }

        public void UpdateDataObject()
        {
        }

        /// <summary>
        /// The grid is a child in Controls, so base.Dispose disposes it along with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        string id;
        /// <summary>
        /// Key under which the matrix is stored in Dataobject. Setting it does not rebuild the
        /// grid, so it must be set before Dataobject for the data to be bound.
        /// </summary>
        public string Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        DataStorage dataobject;
        public DataStorage Dataobject
        {
            get
            {
                return dataobject;
            }
            set
            {
                // The field is stored before the rebuild because InitializeComponent reads
                // Dataobject to decide whether to bind.
                dataobject = value;
                // Setting the data rebuilds the grid from the matrix stored under Id and then
                // resizes it at once, without waiting for the Load event.
                InitializeComponent();
                IntelligentDataGrid_Load(this, null);

            }
        }

        public CurrentLanguageObject Internationalization
        {
            get
            {
                return internationalization_;
            }
            set
            {
                // The field is stored first so that the MatrixAdapter built during the rebuild
                // gets the new language object.
                internationalization_ = value;
                // Rebuilds the grid; columns are bound only when Id and Dataobject are both
                // already set.
                InitializeComponent();


            }
        }

        /// <summary>
        /// Recreated on each rebuild; the previous menu is disposed together with the previous
        /// grid.
        /// </summary>
        ContextMenu context;

        /// <summary>
        /// Disposes the old grid and menu, then builds new ones. If no matrix exists under Id, one
        /// is created with a row per question and a 0.0 per year: StartYear 2010, StopYear 2012 and
        /// two questions give two rows of three zeros. A question is hidden when any key in its
        /// Visibleonbuttons has a non-null stored value that differs as an int from the expected
        /// one; a null stored value hides nothing. The indexes of hidden questions are dropped from
        /// the matrix, so the visible rows line up with visibleQuestions. The Load handler is
        /// attached again on every call.
        /// </summary>
        private void InitializeComponent()
        {
            if (GridControl1 != null) { GridControl1.Dispose(); context.Dispose(); }
            Controls.Clear();


            //GridControl

            GridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridView1.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView1_CellValueChanged);
            DevExpress.Utils.FormatInfo.AlwaysUseThreadFormat = true;
            ((System.ComponentModel.ISupportInitialize)(this.GridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            context = new ContextMenu();


            //
            // GridControl1
            //
            this.GridControl1.MainView = this.gridView1;
            this.GridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.gridView1.OptionsBehavior.AutoExpandAllGroups = true;
            gridView1.OptionsCustomization.AllowColumnMoving = false;
            gridView1.OptionsCustomization.AllowFilter = false;
            gridView1.OptionsCustomization.AllowGroup = false;
            gridView1.OptionsCustomization.AllowRowSizing = true;
            gridView1.OptionsCustomization.AllowColumnResizing = true;
            gridView1.OptionsView.ColumnAutoWidth = false;
            gridView1.OptionsCustomization.AllowSort = false;
            gridView1.PaintStyleName = "Office2003";




            //
            //   gridView1
            //
            gridView1.OptionsView.RowAutoHeight = true;
            gridView1.OptionsSelection.MultiSelect = true;
            gridView1.OptionsView.ShowGroupPanel = false;
            gridView1.RowHeight = 20;

            gridView1.Appearance.Row.Font = new Font("Tahoma", 10, System.Drawing.FontStyle.Bold);
            gridView1.Appearance.Row.Options.UseFont = true;

            gridView1.AppearancePrint.Row.Options.UseTextOptions = true;
            gridView1.AppearancePrint.Row.TextOptions.Trimming = DevExpress.Utils.Trimming.Word;
            gridView1.AppearancePrint.Row.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;


            //
            // context
            //
            context.Popup += new EventHandler(context_Popup);




            // 
            // GridControl1
            // 
            this.GridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            int i = 0;
            if (Id != null && Dataobject != null)
            {
                Matrix matrix = Dataobject[Id] as Matrix;
                if (matrix == null)
                {
                    matrix = new Matrix();
                    for (i = 0; i < Questions.Count; ++i) // I assume that all years can be treated as doubles
                    {
                        Row row = new Row();
                        for (int j = Dataobject.StartYear; j <= Dataobject.StopYear; ++j)
                        {
                            row.Add(0.0);
                        }
                        matrix.Add(row);

                    }
                }
                Dataobject[Id] = matrix;

                ArrayList visibleQuestions = new ArrayList();
                ArrayList invisibleIndex = new ArrayList();
                int visibilityIndex = 0;
                foreach (TableItem question in Questions)
                {
                    Hashtable visibleOnButtons = question.Visibleonbuttons;
                    Boolean visible = true;
                    if (visibleOnButtons.Count > 0)
                    {
                        foreach (String key in visibleOnButtons.Keys)
                        {
                            if (Dataobject[key] != null && (int)Dataobject[key] != (int)visibleOnButtons[key])
                            {
                                visible = false;
                                break;
                            }

                        }
                        if (visible)
                        {
                            visibleQuestions.Add(question);
                        }
                        else
                        {

                            invisibleIndex.Add(visibilityIndex);
                        }
                    }
                    else
                    {
                        visibleQuestions.Add(question);
                    }
                    ++visibilityIndex;
                }
                Matrix visibleMatrix=new Matrix();
                int rowIndex = 0;
                foreach (Row row in matrix.Rows)
                {
                    if (!invisibleIndex.Contains(rowIndex))
                    {
                        visibleMatrix.Add(row);
                    }
                    ++rowIndex;
                }

                MatrixAdapter adap = new MatrixAdapter(visibleMatrix, visibleQuestions, dataobject.StartYear, dataobject.StopYear, internationalization_);

                GridControl1.DataSource = adap;
                GridControl1.MainView.PopulateColumns();
                
            }

            // 
            // GridControl1
            // 
            this.GridControl1.Name = "Control1";
            this.GridControl1.TabIndex = 0;



            // 
            // DynamicControl
            // 
            this.Dock = DockStyle.Fill;
            DevExpress.LookAndFeel.UserLookAndFeel.Default.UseWindowsXPTheme = true;
            this.AutoSize = true;


            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            GridControl1.AutoSize = true;
            this.ContextMenu = context;
            this.Controls.Add(this.GridControl1);
            ((System.ComponentModel.ISupportInitialize)(this.GridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            Load += new EventHandler(this.IntelligentDataGrid_Load);

            gridView1.BestFitColumns();
            this.ResumeLayout(true);

        }



        /// <summary>
        /// The menu is refilled on each popup; only "Copy table" is added, so the other handlers
        /// stay unreachable from this menu.
        /// </summary>
        private void context_Popup(object sender, EventArgs e)
        {
            // Five items are built on each popup, but only item5 is placed in the menu.
            MenuItem item1 = new MenuItem("&Copy table to clipboard for Excel import");
            MenuItem item2 = new MenuItem("&Copy table to clipboard for Word import");
            MenuItem item3 = new MenuItem("&Copy table to clipboard (html)");
            MenuItem item5 = new MenuItem("&Copy table");
            MenuItem item4 = new MenuItem("&Print");

            // Clearing first stops the Copy item from being added again on every popup.
            context.MenuItems.Clear();


            item1.Click += new EventHandler(menuItem1_Click);
            item2.Click += new EventHandler(menuItem2_Click);
            item3.Click += new EventHandler(menuItem3_Click);
            item4.Click += new EventHandler(menuItem4_Click);
            item5.Click += new EventHandler(menuItem5_Click);

            context.MenuItems.Add(item5);
        }

        /// <summary>
        /// Exports into an in-memory stream and reads it back as a string.
        /// </summary>
        private string ConvertGridToRTF()
        {
            // RTF export of the whole view; StreamToText rewinds the stream and reads it.
            Stream stream = new MemoryStream();
            gridView1.ExportToRtf(stream);
            return StreamToText(stream);
        }

        private string ConvertGridToText()
        {
            Stream stream = new MemoryStream();
            // Tab-separated UTF-8, which matches the default encoding StreamReader uses in
            // StreamToText.
            DevExpress.XtraPrinting.TextExportOptions opt =
                new DevExpress.XtraPrinting.TextExportOptions("\t", System.Text.Encoding.UTF8);
            gridView1.ExportToText(stream, opt);
            return StreamToText(stream);
        }

        /// <summary>
        /// Reads from the start to the end as one string. The stream is left open for the caller.
        /// </summary>
        private string StreamToText(Stream stream)
        {
            // The export leaves the position at the end, so it is reset before reading.
            stream.Seek(0, SeekOrigin.Begin);
            StreamReader sr = new StreamReader(stream);
            return sr.ReadToEnd();
        }

        /// <summary>
        /// Puts tab-separated text, the same text as CSV, and RTF on the clipboard together, so the
        /// target program chooses the format.
        /// </summary>
        private void menuItem5_Click(object sender, EventArgs e)
        {
            gridView1.SelectAll();
            gridView1.BestFitColumns();

             DataObject dObj = new DataObject();
             // Column 0 holds the question text; the year columns need no flattening.
             GridColumn col=gridView1.Columns[0];
             ArrayList retArr = new ArrayList();
             // The count is read once so that both loops cover the same rows and retArr[i] matches
             // row i.
             int rowCount = gridView1.RowCount;
             for (int i = 0; i < rowCount; ++i)
             {
                 // The displayed text is saved, and that same text is written back later as the
                 // cell value.
                 string old = gridView1.GetRowCellDisplayText(i, col);
                 retArr.Add(old);
                 string reduced = old;
                 // Line breaks in the question text would split one grid row across several lines
                 // of text, so they are turned into spaces for the export only.
                 reduced = reduced.Replace("\r", " ");
                 reduced = reduced.Replace("\n", " ");
                 // Each SetRowCellValue also fires gridView1_CellValueChanged, so the columns are
                 // refitted once for every row.
                 gridView1.SetRowCellValue(i, col,reduced);
             }
            string text=this.ConvertGridToText();
             for (int i = 0; i < rowCount; ++i)
             {
                 
                 // Restores the original multi-line text once the export is done.
                 gridView1.SetRowCellValue(i, col,retArr[i]);
             }

             // The same tab-separated text is offered both as plain text and as CSV.
             dObj.SetData(DataFormats.Text, text);
            dObj.SetData(DataFormats.CommaSeparatedValue, text);
            
            
            // RTF is exported after the restore, so it keeps the original line breaks.
            dObj.SetData(DataFormats.Rtf,this.ConvertGridToRTF());
             // Without the copy flag, the data is not kept on the clipboard after the program
             // exits, unlike the other copy handlers, which pass true.
             Clipboard.SetDataObject(dObj);
        }
        /// <summary>
        /// Opens the year dialog, which leads to the print preview.
        /// </summary>
        private void menuItem4_Click(object sender, EventArgs e)
        {
            CreateMyForm();
        }

        private void menuItem3_Click(object sender, EventArgs e)
        {
            gridView1.SelectAll();
            using (Stream stream = new MemoryStream())
            {
                // This print option stays false after the export, so later prints and exports keep
                // the same setting.
                gridView1.OptionsPrint.AutoWidth = false;
                // Also writes a file named test_out.html to the working directory on every call.
                gridView1.ExportToHtml(@"test_out.html");
                // This second export fills the stream that goes to the clipboard as HTML.
                gridView1.ExportToHtml(stream);
                stream.Seek(0, System.IO.SeekOrigin.Begin);
                DataObject obj2 = new DataObject(DataFormats.Html, stream);
                // True keeps the data on the clipboard after the program exits.
                Clipboard.SetDataObject(obj2, true);
                stream.Close();
            }
        }
        private void menuItem2_Click(object sender, EventArgs e)
        {
            gridView1.SelectAll();
            using (Stream stream = new MemoryStream())
            {
                gridView1.BestFitColumns();
                // Exports RTF for Word; BestFitColumns runs first to fit the column widths.
                gridView1.ExportToRtf(stream);
                stream.Seek(0, System.IO.SeekOrigin.Begin);
                DataObject obj2 = new DataObject(DataFormats.Rtf, stream);
                Clipboard.SetDataObject(obj2, true);
                stream.Close();
            }
        }
        /// <summary>
        /// Builds semicolon-separated CSV for Excel. The finally block disposes the stream even if
        /// the export throws.
        /// </summary>
        private void menuItem1_Click(object sender, EventArgs e)
        {
            gridView1.SelectAll();
            Stream stream = new MemoryStream();
            try
            {
                gridView1.BestFitColumns();
                GridColumn col = gridView1.Columns[0];
                ArrayList retArr = new ArrayList();
                int rowCount = gridView1.RowCount;
                for (int i = 0; i < rowCount; ++i)
                {
                    string old = gridView1.GetRowCellDisplayText(i, col);
                    retArr.Add(old);
                    string reduced = old;
                    reduced = reduced.Replace("\r", " ");
                    reduced = reduced.Replace("\n", " ");
                    gridView1.SetRowCellValue(i, col, reduced);
                }
                // Semicolon-separated text; the first column has its line breaks flattened the
                // same way as in the copy.
                gridView1.ExportToText(stream, ";", true);
                for (int i = 0; i < rowCount; ++i)
                {

                    gridView1.SetRowCellValue(i, col, retArr[i]);
                }
                stream.Seek(0, System.IO.SeekOrigin.Begin);
                // The clipboard gets the CSV data as a stream rather than as a string.
                DataObject obj = new DataObject(DataFormats.CommaSeparatedValue, stream);
                Clipboard.SetDataObject(obj, true);
                stream.Close();
            }
            finally
            {
                // Disposing a MemoryStream that is already closed does no further work. This block
                // matters only when an exception skips the Close.
                if (stream != null)
                    stream.Dispose();
            }
        }

        /// <summary>
        /// ASCII encoding turns every character above 127 into '?' (63), so "é" becomes the single
        /// byte 63.
        /// </summary>
        public static Byte[] StrToByteArray(String str)
        {
            System.Text.ASCIIEncoding ascii = new System.Text.ASCIIEncoding();
            return ascii.GetBytes(str);
        }

        /// <summary>
        /// Refits every column after each edit, so the widths follow the longest value. It also
        /// runs for each row during the copy loops.
        /// </summary>
        private void gridView1_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            gridView1.BestFitColumns();
        }
        /// <summary>
        /// Asks for up to five print years and adds each valid year once. Empty boxes are skipped,
        /// a year outside StartYear..StopYear shows a message and stops printing, and text that is
        /// not a number ends the whole parse with a message.
        /// </summary>
        public void CreateMyForm()
        {
            // A new list on each call keeps years from an earlier print out of this one.
            selectedYearsForPrinting = new SortedList();

            Form form = new Form();
            form.Size = new Size(400, 300);

            Label info = new Label();
            info.Size = new Size(400, 20);
            Label label1 = new Label();
            Label label2 = new Label();
            Label label3 = new Label();
            Label label4 = new Label();
            Label label5 = new Label();
            TextBox textBox1 = new TextBox();
            TextBox textBox2 = new TextBox();
            TextBox textBox3 = new TextBox();
            TextBox textBox4 = new TextBox();
            TextBox textBox5 = new TextBox();

            Button okButton = new Button();
            Button cancelButton = new Button();

            // Any number of boxes from none to five may be filled; empty boxes are ignored.
            info.Text = "Please select 5 years between " + dataobject.StartYear + " and " + dataobject.StopYear;
            label1.Text = "Year 1:";
            label2.Text = "Year 2:";
            label3.Text = "Year 3:";
            label4.Text = "Year 4:";
            label5.Text = "Year 5:";

            label1.Size = new Size(50, 20);
            label2.Size = new Size(50, 20);
            label3.Size = new Size(50, 20);
            label4.Size = new Size(50, 20);
            label5.Size = new Size(50, 20);

            label1.Location = new Point(0, 40);
            label2.Location = new Point(0, 80);
            label3.Location = new Point(0, 120);
            label4.Location = new Point(0, 160);
            label5.Location = new Point(0, 200);

            textBox1.Location = new Point(60, 40);
            textBox2.Location = new Point(60, 80);
            textBox3.Location = new Point(60, 120);
            textBox4.Location = new Point(60, 160);
            textBox5.Location = new Point(60, 200);
            okButton.Text = "OK";
            okButton.Location = new Point(125, 240);
            cancelButton.Location = new Point(225, 240);
            cancelButton.Text = "Cancel";

            okButton.DialogResult = DialogResult.OK;
            cancelButton.DialogResult = DialogResult.Cancel;
            form.Text = "Please select years for printing";
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.AcceptButton = okButton;
            form.CancelButton = cancelButton;
            form.StartPosition = FormStartPosition.CenterScreen;

            form.Controls.Add(info);
            form.Controls.Add(label1);
            form.Controls.Add(label2);
            form.Controls.Add(label3);
            form.Controls.Add(label4);
            form.Controls.Add(label5);
            form.Controls.Add(textBox1);
            form.Controls.Add(textBox2);
            form.Controls.Add(textBox3);
            form.Controls.Add(textBox4);
            form.Controls.Add(textBox5);
            form.Controls.Add(okButton);
            form.Controls.Add(cancelButton);

            // Blocks until OK, Enter, Cancel or Escape closes the form through the buttons'
            // DialogResult values.
            form.ShowDialog();

            // On an error nothing is printed.
            if (form.DialogResult == DialogResult.OK)
            {
                Boolean ok = true;
                try
                {
                    // The boxes are read from five down to one. The order does not matter, because
                    // the SortedList sorts its keys.
                    if (textBox5.Text != "")
                    {
                        int val = int.Parse(textBox5.Text);
                        // Both bounds are inclusive, so with 2010 to 2020 the years 2010 and 2020
                        // are accepted and 2021 is rejected.
                        if (val >= dataobject.StartYear && val <= dataobject.StopYear)
                        {
                            if (!selectedYearsForPrinting.ContainsKey(val))
                                selectedYearsForPrinting.Add(val, null);
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("Please insert only years between " + dataobject.StartYear + " and " + dataobject.StopYear);
                            // The remaining boxes are still checked, so each out-of-range box
                            // shows its own message.
                            ok = false;
                        }
                    }
                    if (textBox4.Text != "")
                    {
                        int val = int.Parse(textBox4.Text);
                        if (val >= dataobject.StartYear && val <= dataobject.StopYear)
                        {
                            if (!selectedYearsForPrinting.ContainsKey(val))
                                selectedYearsForPrinting.Add(val, null);
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("Please insert only years between " + dataobject.StartYear + " and " + dataobject.StopYear);
                            ok = false;
                        }
                    }
                    if (textBox3.Text != "")
                    {
                        int val = int.Parse(textBox3.Text);
                        if (val >= dataobject.StartYear && val <= dataobject.StopYear)
                        {
                            if (!selectedYearsForPrinting.ContainsKey(val))
                                selectedYearsForPrinting.Add(val, null);
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("Please insert only years between " + dataobject.StartYear + " and " + dataobject.StopYear);
                            ok = false;
                        }
                    }
                    if (textBox2.Text != "")
                    {
                        int val = int.Parse(textBox2.Text);
                        if (val >= dataobject.StartYear && val <= dataobject.StopYear)
                        {
                            if (!selectedYearsForPrinting.ContainsKey(val))
                                selectedYearsForPrinting.Add(val, null);
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("Please insert only years between " + dataobject.StartYear + " and " + dataobject.StopYear);
                            ok = false;
                        }
                    }
                    if (textBox1.Text != "")
                    {
                        // int.Parse throws FormatException for text such as "20a0", which skips
                        // the remaining boxes and jumps to the catch.
                        int val = int.Parse(textBox1.Text);
                        if (val >= dataobject.StartYear && val <= dataobject.StopYear)
                        {
                            if (!selectedYearsForPrinting.ContainsKey(val))
                                selectedYearsForPrinting.Add(val, null);
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("Please insert only years between " + dataobject.StartYear + " and " + dataobject.StopYear);
                            ok = false;
                        }
                    }
                    // With every box empty, ok stays true and the preview shows only the question
                    // column.
                    if (ok)
                    {
                        createPrintingDialog();
                        form.Dispose();
                    }
                }
                catch (FormatException)
                {
                    System.Windows.Forms.MessageBox.Show("Please insert only valid years between " + dataobject.StartYear + " and " + dataobject.StopYear);
                }
                // Reached on every OK path, both after printing and after the format message.
                form.Dispose();
            }
            else
            {
                form.Dispose();
            }
        }

        /// <summary>
        /// Previews only the first column plus the chosen years, then shows every column again.
        /// </summary>
        public void createPrintingDialog()
        {
            // Prints the grid control through a new PrintingSystem, on landscape pages.
            DevExpress.XtraPrinting.PrintableComponentLink link1 = new DevExpress.XtraPrinting.PrintableComponentLink(new DevExpress.XtraPrinting.PrintingSystem());
            link1.Component = GridControl1;
            link1.Landscape = true;




            // The count includes column 0, the question column.
            int columnCount = this.gridView1.Columns.Count;

            SortedList lookArray = new SortedList();
            foreach (int i in this.selectedYearsForPrinting.Keys)
            {
                // Turns the year into its zero-based offset from StartYear. This relies on the
                // year columns following column 0 in year order.
                int x = i - dataobject.StartYear;
                // Year column index is its offset from StartYear plus one, because column 0 holds
                // the questions; with StartYear 2010, year 2012 is column 3.
                lookArray.Add(x + 1, null);
            }

            // Starts at 1 so the question column is never hidden.
            for (int i = 1; i < columnCount; ++i)
            {
                this.gridView1.Columns[i].Visible = false;
            }
            foreach (int i in lookArray.Keys)
            {

                this.gridView1.Columns[i].Visible = true;
            }

            // The preview is shown while the unselected columns are hidden; they are shown again
            // only afterwards.
            link1.ShowPreview();

            // Starting at 0 also touches the question column, which was never hidden, so every
            // column ends up visible.
            for (int i = 0; i < columnCount; ++i)
            {
                this.gridView1.Columns[i].Visible = true;
            }

            this.GridControl1.ForceInitialize();
        }
    }
}
