// Stand-in for the DevExpress XtraCharts members that BelvaRio.Forms' chart controls call (not
// served by any registry). ChartControl draws its series with ZedGraph: a line for a
// LineSeriesView, bars stacked per argument for a StackedBarSeriesView, with a legend of the
// series names. It has no printing: IsPrintingAvailable is false and ExportToPdf is not supported.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using ZedGraph;

namespace DevExpress.XtraCharts
{
    public enum ScaleType { Qualitative, Numerical }

    public enum NumericFormat { General, Number }

    public class AxisRange
    {
        /// <summary>Leaves room above and below the values.</summary>
        public bool SideMarginsEnabled { get; set; } = true;
    }

    public class NumericOptions
    {
        public NumericFormat Format { get; set; }

        /// <summary>Decimal places of the axis labels when Format is Number.</summary>
        public int Precision { get; set; }
    }

    public class Axis
    {
        public AxisRange Range { get; } = new AxisRange();
        public NumericOptions NumericOptions { get; } = new NumericOptions();
        public bool GridSpacingAuto { get; set; } = true;
        public double GridSpacing { get; set; } = 1;
    }

    public class RectangleIndents
    {
        public int Left { get; set; }
    }

    public class XYDiagram : ISupportInitialize
    {
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        public RectangleIndents Padding { get; } = new RectangleIndents();

        public void BeginInit() { }

        public void EndInit() { }
    }

    public class SeriesLabel
    {
        public bool Visible { get; set; } = true;
    }

    public abstract class SeriesViewBase
    {
    }

    public class LineSeriesView : SeriesViewBase
    {
    }

    public class StackedBarSeriesView : SeriesViewBase
    {
    }

    public class SeriesBase
    {
        public string PointOptionsTypeName { get; set; }
    }

    public class Series
    {
        public string Name { get; set; }

        /// <summary>A list of points, read by Count and indexer.</summary>
        public object DataSource { get; set; }

        public string ArgumentDataMember { get; set; }
        public List<string> ValueDataMembers { get; } = new List<string>();
        public ScaleType ArgumentScaleType { get; set; }
        public ScaleType ValueScaleType { get; set; }
        public SeriesLabel Label { get; } = new SeriesLabel();
        public SeriesViewBase View { get; set; } = new LineSeriesView();

        /// <summary>
        /// Every argument and value is converted to a double, and only the first value member is
        /// read, whatever ArgumentScaleType says. XtraCharts places Qualitative arguments as
        /// categories instead.
        /// </summary>
        internal PointPairList Points()
        {
            PointPairList points = new PointPairList();
            IList list = (IList)DataSource;
            for (int i = 0; i < list.Count; i++)
                points.Add(Member(list[i], ArgumentDataMember), Member(list[i], ValueDataMembers[0]));
            return points;
        }

        private static double Member(object point, string member)
        {
            return Convert.ToDouble(TypeDescriptor.GetProperties(point)[member].GetValue(point));
        }
    }

    public class ChartControl : Control, ISupportInitialize
    {
        private static readonly Color[] Palette = { Color.SteelBlue, Color.Firebrick, Color.OliveDrab, Color.DarkOrange, Color.MediumPurple, Color.Teal, Color.Goldenrod, Color.SlateGray };

        public ChartControl()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
            BackColor = Color.White;
        }

        public XYDiagram Diagram { get; set; } = new XYDiagram();
        /// <summary>
        /// The palette name is stored but never read. Series colours always come from the fixed
        /// Palette, cycled by series index, whereas XtraCharts picks colours from the named
        /// palette.
        /// </summary>
        public string PaletteName { get; set; }
        public SeriesBase SeriesTemplate { get; } = new SeriesBase();
        public List<Series> Series { get; } = new List<Series>();
        public bool IsPrintingAvailable
        {
            get { return false; }
        }

        public Series[] SeriesSerializable
        {
            get { return Series.ToArray(); }
            set { Series.Clear(); Series.AddRange(value); }
        }

        public void ExportToImage(Stream stream, ImageFormat format)
        {
            using (Bitmap picture = new Bitmap(Math.Max(1, Width), Math.Max(1, Height)))
            {
                using (Graphics graphics = Graphics.FromImage(picture))
                {
                    graphics.Clear(BackColor);
                    Draw(graphics, new Rectangle(Point.Empty, picture.Size));
                }
                picture.Save(stream, format);
            }
        }

        public void ExportToPdf(Stream stream)
        {
            throw new NotSupportedException("This chart has no printing; IsPrintingAvailable is false.");
        }

        public void BeginInit() { }

        public void EndInit() { }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Draw(e.Graphics, ClientRectangle);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            ContextMenus.ShowOnRightClick(this, e);
        }

        private void Draw(Graphics graphics, Rectangle bounds)
        {
            if (bounds.Width < 10 || bounds.Height < 10) return;
            GraphPane pane = new GraphPane(bounds, "", "", "");
            pane.Title.IsVisible = false;
            pane.XAxis.Title.IsVisible = false;
            pane.YAxis.Title.IsVisible = false;
            pane.Margin.Left = Diagram.Padding.Left;
            pane.XAxis.Scale.MagAuto = false;
            pane.YAxis.Scale.MagAuto = false;
            if (!Diagram.AxisX.GridSpacingAuto) pane.XAxis.Scale.MajorStep = Diagram.AxisX.GridSpacing;
            NumericOptions numbers = Diagram.AxisY.NumericOptions;
            if (numbers.Format == NumericFormat.Number) pane.YAxis.Scale.Format = "N" + numbers.Precision;
            if (!Diagram.AxisY.Range.SideMarginsEnabled) pane.YAxis.Scale.MinGrace = pane.YAxis.Scale.MaxGrace = 0;
            pane.BarSettings.Type = BarType.Stack;
            for (int i = 0; i < Series.Count; i++)
            {
                Color color = Palette[i % Palette.Length];
                if (Series[i].View is StackedBarSeriesView)
                    pane.AddBar(Series[i].Name, Series[i].Points(), color).Bar.Fill = new Fill(color);
                else
                    pane.AddCurve(Series[i].Name, Series[i].Points(), color, SymbolType.None).Line.Width = 2;
            }
            pane.AxisChange(graphics);
            pane.Draw(graphics);
        }
    }
}
