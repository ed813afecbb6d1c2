using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using BelvaRio.DataHandler;   
using DevExpress.XtraCharts;   

namespace BelvaRio.Forms
{
	///<summary>
	/// Base class for charts using the devexpress framework <see href="http://demos.devexpress.com/XtraChartsDemos/">examples for some chart types</see>
	///</summary>
    [DynamicControlAttribute("Graph")]
    public class GraphControl : DynamicControl
    {	
		private Panel panel1;



		/// <summary>
		/// The collection of questions for which the graphs will be generated.
		/// </summary>
		private System.Collections.ArrayList questions;

		/// <summary>
		/// The intelligent graph control.
		/// </summary>
		private IntelligentChartGraphControl intelligentChart;

		/// <summary>
		/// Visibility based on radio button answers
		/// </summary>
		private System.Collections.Hashtable visibleonradiobuttons;

		private int digits;

		private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			// The chart is disposed also while the answers keep it out of the controls.
			if (disposing) this.intelligentChart.Dispose();
			base.Dispose(disposing);
		}

        /// <summary>
        /// Visibility follows the same rule as in RadioButtonControl: shown if any listed
        /// question's int answer is one of its allowed values, and always shown without a data
        /// object or visibility table.
        /// </summary>
        private void InitializeComponent()
		{
			isvisible = false;

			if (Dataobject != null && visibleonradiobuttons != null)
			{

				foreach (var qid in visibleonradiobuttons.Keys)
				{
					var controlid = (int)(Dataobject[(string)qid] ?? -1);
					foreach (int value in (System.Collections.ArrayList)visibleonradiobuttons[qid])
					{
						if (value == controlid)
						{
							isvisible = true;
							break;
						}
					}

					if (isvisible)
					{
						break;
					}
				}
			}
			else
			{
				isvisible = true;
			}

			if (!isvisible)
			{
				this.Controls.Remove(intelligentChart);
			}
			else if (intelligentChart.Parent == null)
			{
				// A chart hidden by earlier answers comes back in its first place, above the spacer.
				this.Controls.Add(intelligentChart);
				this.Controls.SetChildIndex(intelligentChart, 0);
			}
		}

		private bool isvisible;


		/// <summary>
		/// Sets the Datastorage containing the values to be displayed.
		/// </summary>
		/// <value>
		/// The dataobject.
		/// </value>
		public override DataStorage Dataobject
		{
			set
			{
				base.Dataobject = value;
				// The chart receives the data object before visibility is evaluated, so it holds
				// current data even while hidden.
				this.intelligentChart.Dataobject = value;
				InitializeComponent();
			}
			get
			{
				return base.Dataobject;
			}
		}

		/// <summary>
		/// Sets the CurrentLanguage Object used for internationalization.
		/// </summary>
		/// <value>
		/// The containing language and question texts.
		/// </value>
		public override BelvaRio.DataHandler.CurrentLanguageObject Internationalization
		{
			set
			{
				base.Internationalization = value;
				this.intelligentChart.Internationalization = value;
			}
			get
			{
				return base.Internationalization;
			}
		}

		/// <summary>
		/// Initializes a new instance of the GraphControl class.
		/// </summary>
		/// <param name="id">
		/// The ID.
		/// </param>
		/// <param name="digits">
		/// The number of decimal digits.
		/// </param>
		/// <param name="args">
		/// An enumerable list (python | ironlist) of question IDs or links to questions.
		/// </param>
        public GraphControl(string id, int digits, System.Collections.IEnumerable args) : base(id)
        {
            questions = this.ToGraphArrayList(args);
            // Without a visibility table this control is always shown.
            this.visibleonradiobuttons = null;


			intelligentChart = new IntelligentChartGraphControl(Internationalization, questions, digits);
			intelligentChart.Id = Id; 
			intelligentChart.Name = "IntelligentChartGraphControl" + Id;
			this.Controls.Add(intelligentChart); 
			intelligentChart.Dock = DockStyle.Fill;
            this.Controls.Add(intelligentChart);
 			// 
			// panel1
			// 
			panel1 = new Panel();
			panel1.Name = "SpacePanel";
			// The spacer adds a 15 pixel strip below the chart to separate it from the next
			// control.
			panel1.Size = new Size(1280, 15);
			panel1.IsAccessible = true;
			panel1.Dock = DockStyle.Bottom;
			this.Controls.Add(panel1);
			this.SuspendLayout();
			this.Dock = DockStyle.Fill;
 			this.AutoSize = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "GraphControl";
			this.ResumeLayout(false);
 		}

		/// <summary>
		/// Initializes a new instance of the GraphControl class.
		/// </summary>
		/// <param name="id">
		/// The ID.
		/// </param>
		/// <param name="digits">
		/// The number of decimal digits.
		/// </param>
		/// <param name="args1">
		/// An enumerable list (python | ironlist) of visibility.
		/// </param>
		/// <param name="args2">
		/// An enumerable list (python | ironlist) of question IDs or links to questions.
		/// </param>
        public GraphControl(string id, int digits, System.Collections.IEnumerable args1, System.Collections.IEnumerable args2) : base(id)
        {
            questions = this.ToGraphArrayList(args2);
            this.visibleonradiobuttons = this.VisibleBasedOnRadioButtons(args1);

			intelligentChart = new IntelligentChartGraphControl(Internationalization, questions, digits);
            this.Controls.Add(intelligentChart);  
			intelligentChart.Id = Id; 
			intelligentChart.Name = "IntelligentChartGraphControl" + Id;
			intelligentChart.Dock = DockStyle.Fill;
             // 
			// panel1
			// 
			panel1 = new Panel();
			panel1.Name = "SpacePanel";
			panel1.Size = new Size(1280, 15);
			panel1.IsAccessible = true;
			panel1.Dock = DockStyle.Bottom;
			this.Controls.Add(panel1);
			this.SuspendLayout();
			this.Dock = DockStyle.Fill;
 			this.AutoSize = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "GraphControl";
			this.ResumeLayout(false);
        }


		///<summary>
		/// Method to update the given Dataobject
		/// This method serves no purpose at the moment.
		/// </summary>
        public override void UpdateDataObject()
        {
        }
    }
}
