// Stand-in for the DevExpress XtraGrid members that BelvaRio.Forms' IntelligentDataGrid calls (not
// served by any registry). The grid hands on to Windows Forms' DataGridView: the columns come from
// the data source's ITypedList descriptors, the rows from its IList, and each cell shows the
// descriptor's value as text. An edited cell is parsed to the column's type and written back with
// the descriptor's SetValue.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraGrid
{
    public enum FixedStyle { None, Left, Right }

    public class GridControl : Control, ISupportInitialize
    {
        private BaseView mainView;

        internal DataGridView Grid { get; } = new DataGridView();

        public GridControl()
        {
            Grid.Dock = DockStyle.Fill;
            Grid.AllowUserToAddRows = false;
            Grid.AllowUserToDeleteRows = false;
            Grid.MouseUp += (sender, e) => ContextMenus.ShowOnRightClick(Grid, e);
            Controls.Add(Grid);
        }

        public BaseView MainView
        {
            get { return mainView; }
            set { mainView = value; mainView.GridControl = this; }
        }

        public List<BaseView> ViewCollection { get; } = new List<BaseView>();

        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();

        /// <summary>An ITypedList that is also an IList; PopulateColumns shows it.</summary>
        public object DataSource { get; set; }

        /// <summary>Builds the columns and rows now if the data source has not been shown yet.</summary>
        public void ForceInitialize()
        {
            // Only here and in PopulateColumns does the stub show data. Setting DataSource alone
            // shows nothing, unlike XtraGrid, which binds as soon as the data source is set.
            if (DataSource != null && Grid.ColumnCount == 0) MainView.PopulateColumns();
        }

        public void BeginInit() { }

        public void EndInit() { }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        private RepositoryItem columnEdit;

        internal GridColumn(DataGridViewColumn column, PropertyDescriptor descriptor)
        {
            Column = column;
            Descriptor = descriptor;
        }

        internal DataGridViewColumn Column { get; }

        internal PropertyDescriptor Descriptor { get; }

        /// <summary>A column fixed to the left stays in view while the others scroll.</summary>
        public FixedStyle Fixed
        {
            get { return Column.Frozen ? FixedStyle.Left : FixedStyle.None; }
            // Right freezes the column just as Left does. A frozen DataGridView column also
            // freezes every column to its left. XtraGrid keeps a right-fixed column at the right
            // edge instead.
            set { Column.Frozen = value != FixedStyle.None; }
        }

        /// <summary>A memo editor wraps the column's text over several lines.</summary>
        public RepositoryItem ColumnEdit
        {
            get { return columnEdit; }
            set
            {
                columnEdit = value;
                Column.DefaultCellStyle.WrapMode = value is RepositoryItemMemoEdit ? DataGridViewTriState.True : DataGridViewTriState.NotSet;
            }
        }

        public bool Visible
        {
            get { return Column.Visible; }
            set { Column.Visible = value; }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    /// <summary>
    /// Carries no row, column or value, unlike XtraGrid's event arguments, so a handler must read
    /// the view again to learn what changed.
    /// </summary>
    public class CellValueChangedEventArgs : EventArgs
    {
    }

    public abstract class BaseView
    {
        internal GridControl GridControl { get; set; }

        /// <summary>Makes one column for each property of the data source.</summary>
        public abstract void PopulateColumns();
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsBehavior
    {
        public bool AutoExpandAllGroups { get; set; }
    }

    public class GridOptionsCustomization
    {
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowRowSizing { get; set; }
        public bool AllowColumnResizing { get; set; } = true;
        public bool AllowSort { get; set; } = true;
    }

    public class GridOptionsView
    {
        public bool ColumnAutoWidth { get; set; } = true;
        public bool RowAutoHeight { get; set; }
        public bool ShowGroupPanel { get; set; } = true;
    }

    public class GridOptionsSelection
    {
        public bool MultiSelect { get; set; }
    }

    public class GridOptionsPrint
    {
        public bool AutoWidth { get; set; } = true;
    }

    public class GridViewAppearances
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
    }

    public class GridView : BaseView, ISupportInitialize
    {
        private IList items;
        private bool filling;

        public event CellValueChangedEventHandler CellValueChanged;

        /// <summary>
        /// The grouping, filtering and print options, ShowGroupPanel, PaintStyleName and
        /// AppearancePrint are stored but never read by this stub. XtraGrid uses them for its group
        /// panel, filters, paint style and printed output.
        /// </summary>
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public GridViewAppearances AppearancePrint { get; } = new GridViewAppearances();
        public string PaintStyleName { get; set; }
        public int RowHeight { get; set; } = 20;
        public List<GridColumn> Columns { get; } = new List<GridColumn>();

        public int RowCount
        {
            get { return items == null ? 0 : items.Count; }
        }

        private DataGridView Grid
        {
            get { return GridControl.Grid; }
        }

        private GridViewInfo ViewInfo
        {
            get { return new GridViewInfo(this); }
        }

        public override void PopulateColumns()
        {
            DataGridView grid = Grid;
            grid.Columns.Clear();
            Columns.Clear();
            grid.AllowUserToOrderColumns = OptionsCustomization.AllowColumnMoving;
            grid.AllowUserToResizeRows = OptionsCustomization.AllowRowSizing;
            grid.AllowUserToResizeColumns = OptionsCustomization.AllowColumnResizing;
            grid.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            grid.MultiSelect = OptionsSelection.MultiSelect;
            grid.RowTemplate.Height = RowHeight;
            if (Appearance.Row.Options.UseFont) grid.DefaultCellStyle.Font = Appearance.Row.Font;

            items = (IList)GridControl.DataSource;
            foreach (PropertyDescriptor descriptor in ((ITypedList)GridControl.DataSource).GetItemProperties(null))
            {
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                column.Name = descriptor.Name;
                column.HeaderText = descriptor.Name;
                column.SortMode = OptionsCustomization.AllowSort ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
                grid.Columns.Add(column);
                Columns.Add(new GridColumn(column, descriptor));
            }
            grid.CellValueChanged -= OnCellEdited;
            grid.CellValueChanged += OnCellEdited;
            for (int row = 0; row < items.Count; row++)
            {
                grid.Rows.Add();
                foreach (GridColumn column in Columns) ShowCell(row, column);
            }
            FitRowHeights();
        }

        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            return Convert.ToString(Grid.Rows[rowHandle].Cells[column.Column.Index].Value, CultureInfo.CurrentCulture);
        }

        /// <summary>Writes the value into the data source and shows what the data source then holds.</summary>
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            column.Descriptor.SetValue(items[rowHandle], value);
            ShowCell(rowHandle, column);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs());
        }

        public void SelectAll()
        {
            Grid.SelectAll();
        }

        public void BestFitColumns()
        {
            Grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            FitRowHeights();
        }

        public void ExportToText(Stream stream, TextExportOptions options)
        {
            ExportToText(stream, options.Separator, options.Encoding, false);
        }

        public void ExportToText(Stream stream, string separator, bool quoteStringsWithSeparators)
        {
            ExportToText(stream, separator, Encoding.UTF8, quoteStringsWithSeparators);
        }

        /// <summary>
        /// Writes a bare table of the visible cells' text in one fixed font, with no colours or
        /// cell formatting. XtraGrid's export follows the view's appearance.
        /// </summary>
        public void ExportToRtf(Stream stream)
        {
            StringBuilder cells = new StringBuilder(@"\trowd");
            int right = 0;
            foreach (GridColumn column in VisibleColumns())
            {
                right += column.Column.Width * 15; // pixels to twips
                cells.Append(@"\cellx").Append(right);
            }
            StringBuilder rtf = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0 Tahoma;}}");
            foreach (string[] line in VisibleText())
            {
                rtf.Append(cells);
                foreach (string text in line) rtf.Append(@"\intbl ").Append(RtfText(text)).Append(@"\cell");
                rtf.Append(@"\row").AppendLine();
            }
            rtf.Append('}');
            Write(stream, rtf.ToString(), Encoding.ASCII);
        }

        public void ExportToHtml(string path)
        {
            using (FileStream stream = File.Create(path)) ExportToHtml(stream);
        }

        public void ExportToHtml(Stream stream)
        {
            StringBuilder html = new StringBuilder("<html><body><table border=\"1\">");
            foreach (string[] line in VisibleText())
            {
                html.Append("<tr>");
                foreach (string text in line) html.Append("<td>").Append(WebUtility.HtmlEncode(text)).Append("</td>");
                html.AppendLine("</tr>");
            }
            html.Append("</table></body></html>");
            Write(stream, html.ToString(), Encoding.UTF8);
        }

        public void BeginInit() { }

        public void EndInit() { }

        /// <summary>The height that the row needs to show the text of all of its cells.</summary>
        internal int MeasureRowHeight(int row)
        {
            int height = RowHeight;
            foreach (DataGridViewCell cell in Grid.Rows[row].Cells)
            {
                DataGridViewCellStyle style = cell.InheritedStyle;
                TextFormatFlags flags = style.WrapMode == DataGridViewTriState.True ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine;
                Size text = TextRenderer.MeasureText(Convert.ToString(cell.Value), style.Font, new Size(cell.OwningColumn.Width, int.MaxValue), flags);
                height = Math.Max(height, text.Height + 4);
            }
            return height;
        }

        private void FitRowHeights()
        {
            if (!OptionsView.RowAutoHeight) return;
            for (int row = 0; row < Grid.RowCount; row++) Grid.Rows[row].Height = MeasureRowHeight(row);
        }

        private void ShowCell(int row, GridColumn column)
        {
            filling = true;
            Grid.Rows[row].Cells[column.Column.Index].Value = Convert.ToString(column.Descriptor.GetValue(items[row]), CultureInfo.CurrentCulture);
            filling = false;
        }

        /// <summary>A cell edited by the user: its text is parsed to the column's type and written
        /// back; text that is no such value gives way to the value held before.</summary>
        private void OnCellEdited(object sender, DataGridViewCellEventArgs e)
        {
            if (filling || e.RowIndex < 0) return;
            GridColumn column = Columns[e.ColumnIndex];
            object value;
            try
            {
                value = Convert.ChangeType(Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value, column.Descriptor.PropertyType, CultureInfo.CurrentCulture);
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
            {
                ShowCell(e.RowIndex, column);
                return;
            }
            SetRowCellValue(e.RowIndex, column, value);
        }

        private List<GridColumn> VisibleColumns()
        {
            return Columns.FindAll(column => column.Visible);
        }

        /// <summary>The headers, then each row's display text, of the visible columns.</summary>
        private List<string[]> VisibleText()
        {
            List<GridColumn> columns = VisibleColumns();
            List<string[]> lines = new List<string[]>();
            lines.Add(columns.ConvertAll(column => column.Column.HeaderText).ToArray());
            for (int row = 0; row < RowCount; row++)
                lines.Add(columns.ConvertAll(column => GetRowCellDisplayText(row, column)).ToArray());
            return lines;
        }

        private void ExportToText(Stream stream, string separator, Encoding encoding, bool quote)
        {
            StringBuilder text = new StringBuilder();
            foreach (string[] line in VisibleText())
            {
                if (quote)
                    for (int i = 0; i < line.Length; i++)
                        if (line[i].Contains(separator)) line[i] = "\"" + line[i].Replace("\"", "\"\"") + "\"";
                text.AppendLine(string.Join(separator, line));
            }
            Write(stream, text.ToString(), encoding);
        }

        private static string RtfText(string text)
        {
            StringBuilder rtf = new StringBuilder();
            foreach (char c in text.Replace("\r\n", "\n"))
            {
                if (c == '\\' || c == '{' || c == '}') rtf.Append('\\').Append(c);
                else if (c == '\n') rtf.Append(@"\line ");
                else if (c > 127) rtf.Append(@"\u").Append((int)(short)c).Append('?');
                else rtf.Append(c);
            }
            return rtf.ToString();
        }

        private static void Write(Stream stream, string text, Encoding encoding)
        {
            using (StreamWriter writer = new StreamWriter(stream, encoding, 1024, true)) writer.Write(text);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridViewInfo
    {
        private readonly GridView view;

        internal GridViewInfo(GridView view)
        {
            this.view = view;
        }

        /// <summary>The height that the row needs to show all of its cells.</summary>
        public int CalcRowHeight(Graphics graphics, int rowHandle, int level)
        {
            return view.MeasureRowHeight(rowHandle);
        }
    }
}
