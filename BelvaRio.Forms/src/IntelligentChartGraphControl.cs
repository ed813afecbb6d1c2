/*
 * Draws a list of GraphItem entries as line series on a chart, with a right-click entry that
 * copies the chart to the clipboard as a bitmap. InitializeComponentWithData rebuilds the whole
 * chart, and the constructor and both the Dataobject and Internationalization setters call it, so
 * each assignment discards and recreates the chart and its menu. An item gets a series only when
 * its table is in the DataStorage and none of its stored answers differs from the required value.
 * Its points come from a MatrixGraphAdapter over the item's row between the storage's start and
 * stop years.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using IronPython.Runtime;
using BelvaRio.DataHandler;
using DevExpress.XtraCharts;
using System.Drawing.Imaging;
using System.IO;

namespace BelvaRio.Forms
{
    /// <summary>
    /// Summary description for IntelligentChartGraphControl.
    /// </summary>
    public class IntelligentChartGraphControl : System.Windows.Forms.UserControl
    {
        private DevExpress.XtraCharts.XYDiagram xyDiagram1;
        private BelvaRio.DataHandler.DataStorage dataobject;
        private string id;
        private ContextMenu context;
        private DevExpress.XtraCharts.ChartControl chartControl1;
        protected System.Collections.ArrayList items;
        protected BelvaRio.DataHandler.CurrentLanguageObject internationalization_;
        /// <summary>
        /// Decimal places for the Y axis; InitializeComponent reads it, so it must be set before
        /// the first rebuild.
        /// </summary>
        private int digits;
        private System.ComponentModel.IContainer components = null;

        public IntelligentChartGraphControl(BelvaRio.DataHandler.CurrentLanguageObject inter, ArrayList items, int digits)
        {
            this.items = items;
            this.internationalization_ = inter;
            this.digits = digits;
            // Dataobject is still null here, so this builds only an empty chart. Both rebuild
            // methods are virtual, so an override runs before a derived constructor's body.
            this.InitializeComponentWithData();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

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
        public BelvaRio.DataHandler.DataStorage Dataobject {
            get {
                return dataobject;
            }
            set {
                dataobject = value;
                // Rebuilds the chart with the new data; assigning null leaves an empty chart.
                this.InitializeComponentWithData();
            }
        }

        public BelvaRio.DataHandler.CurrentLanguageObject Internationalization 
        {
            get 
            {
                return internationalization_;
            }
            set 
            {
                internationalization_ = value;
                // Rebuilds so that series names come from the new language's question table.
                this.InitializeComponentWithData();
            }
        }

        protected virtual void InitializeComponentWithData() 
        {
            // The chart is null on the first call; on later calls the old chart and menu are
            // disposed before InitializeComponent creates new ones.
            if (this.chartControl1 != null) { this.chartControl1.Dispose(); this.context.Dispose(); }
            this.Controls.Clear();
            this.InitializeComponent();
            if (Dataobject != null) 
            {
                foreach (GraphItem x in this.Items) 
                {       
                    Hashtable visibleQuestions = x.Visibleonbuttons;
                    // itemIndex and hiddenItems are created fresh for each item, so the Contains
                    // test below reflects only this item's own answers.
                    int itemIndex = 0;
                    ArrayList hiddenItems = new ArrayList();
                    if (visibleQuestions.Count > 0)
                        foreach (string key in visibleQuestions.Keys) 
                        {
                            // An answer that is not stored yet does not hide the item. The first
                            // stored answer that differs from the required int hides it, for
                            // example required 1 and stored 2.
                            if (Dataobject[key] != null 
                                && (int)Dataobject[key] != (int)visibleQuestions[key]) 
                            {
                                hiddenItems.Add(itemIndex);
                                break;
                            }
                        }
                    if (Dataobject[x.Table] != null && !hiddenItems.Contains(itemIndex)) 
                    {
                        // The table entry must be a Matrix, and x.Row picks the row to plot.
                        Row row = ((Matrix)Dataobject[x.Table])[x.Row];
                        MatrixGraphAdapter graphAdapter = new MatrixGraphAdapter(row, Dataobject.StartYear, Dataobject.StopYear,this.internationalization_,x.Start);
                        Series seriesObject = new Series();
                        // Internationalization must be set at this point, because the series name
                        // is looked up by x.Questid in its question table.
                        seriesObject.Name = Internationalization.Questiontable_[x.Questid].ToString();
                        seriesObject.DataSource = graphAdapter;
                        seriesObject.ArgumentDataMember = "Year";

                        // Binds the adapter's Year and Value members as numeric x and y.
                        seriesObject.ValueDataMembers.AddRange(new string[] { "Value" });
                        seriesObject.ArgumentScaleType = ScaleType.Numerical;
                        seriesObject.ValueScaleType = ScaleType.Numerical;
                        seriesObject.Label.Visible = false;
                        seriesObject.View = new LineSeriesView();
                        this.chartControl1.Series.Add(seriesObject);
                    }
                    itemIndex++;
                }                
            }
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        protected virtual void InitializeComponent()
        {
            this.chartControl1 = new DevExpress.XtraCharts.ChartControl();

            this.context = new ContextMenu();
            this.xyDiagram1 = new DevExpress.XtraCharts.XYDiagram();

            ((System.ComponentModel.ISupportInitialize)(this.chartControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyDiagram1)).BeginInit();
            this.SuspendLayout();
            
            
            this.xyDiagram1.AxisY.Range.SideMarginsEnabled = true;
            this.xyDiagram1.AxisY.NumericOptions.Format = DevExpress.XtraCharts.NumericFormat.Number;
            this.xyDiagram1.AxisY.NumericOptions.Precision = this.digits;

            this.xyDiagram1.AxisX.GridSpacingAuto = false;
            this.xyDiagram1.AxisX.GridSpacing = 5;
            this.xyDiagram1.Padding.Left = 60;
            
            this.chartControl1.Diagram = this.xyDiagram1;
            this.chartControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.chartControl1.Location = new System.Drawing.Point(0, 0);
            this.chartControl1.Name = "chartControl1";
            this.chartControl1.PaletteName = "Oriel";
            this.chartControl1.SeriesSerializable = new DevExpress.XtraCharts.Series[0];
            this.chartControl1.SeriesTemplate.PointOptionsTypeName = "PointOptions";
            this.chartControl1.Size = new System.Drawing.Size(150, 400);
            this.chartControl1.TabIndex = 0;
            context.Popup+= new EventHandler(context_Popup);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ContextMenu = context;
            this.Controls.Add(this.chartControl1);
            this.Name = "IntelligentChartGraphControl";
            this.Size = new System.Drawing.Size(150, 400);
            ((System.ComponentModel.ISupportInitialize)(this.chartControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyDiagram1)).EndInit();
            this.ResumeLayout(false);
        }
        /// <summary>
        /// The menu items are rebuilt on each popup; Clear keeps a single entry instead of adding
        /// one more per opening.
        /// </summary>
        void context_Popup(object sender, EventArgs e) 
        {
            MenuItem menuItem1 = new MenuItem("&Copy to clipboard");
            this.context.MenuItems.Clear();
            menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            this.context.MenuItems.Add(menuItem1);
        }
        private void menuItem1_Click(object sender, System.EventArgs e)
        {
            // Copy to the clip board
            //get the picture
            Image image;
            using (MemoryStream stream = new MemoryStream()) 
            {
                this.chartControl1.ExportToImage(stream, ImageFormat.Bmp);
                // Read from the start, and copied so that the picture outlives the stream.
                stream.Seek(0, SeekOrigin.Begin);
                image = new Bitmap(Image.FromStream(stream));
            }
            // Passing true keeps the bitmap on the clipboard after the application exits.
            Clipboard.SetDataObject(new DataObject(DataFormats.Bitmap, image), true);
        }

        private void button1_Click(object sender, System.EventArgs e) 
        {
            if (this.chartControl1.IsPrintingAvailable) 
            {
                FileStream fs = new FileStream("Output.pdf", FileMode.Create);
                this.chartControl1.ExportToPdf(fs);
                fs.Close();
            }
        }

        public ArrayList Items {
            get {
                return items;
            }
        }
    }
}
