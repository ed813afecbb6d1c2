using System.Collections;
using System.Windows.Forms;
using BelvaRio.DataHandler;

namespace BelvaRio.Forms
{
	[DynamicControl("StackGraph")]
	public partial class StackGraphControl : DynamicControl {
		private Panel panel1;
		private ArrayList questions;
		StackChartControl intelligentChart;
		Hashtable visibleonradiobuttons;
		private int digits;
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			// The chart is disposed also while the answers keep it out of the controls.
			if (disposing) this.intelligentChart.Dispose();
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// Runs on every Dataobject assignment and decides only whether the chart stays. It stays
		/// when there are no rules or no data, or when any rule key's stored int equals one of its
		/// listed values; an unanswered key matches none. A removed chart is added back once the
		/// answers show it again.
		/// </summary>
		private void  InitializeComponent()
		{
			bool visible = false;
			if(this.Dataobject != null && visibleonradiobuttons != null)
			{
				foreach(string key in visibleonradiobuttons.Keys)
				{
					int value = (int)(this.Dataobject[key] ?? -1);
					foreach(int x in (ArrayList)visibleonradiobuttons[key])
					{
						if(x == value)
						{
							visible = true;
							break;
						}
					}
					if(visible == true)
						break;
				}
			}
			else
				visible = true;

			//set visibility of chart
			if(visible == false)
			{
				this.Controls.Remove(this.intelligentChart);
			}
			else if(this.intelligentChart.Parent == null)
			{
				// A chart hidden by earlier answers comes back in its first place, above the spacer.
				this.Controls.Add(this.intelligentChart);
				this.Controls.SetChildIndex(this.intelligentChart, 0);
			}
		}
		public override DataStorage Dataobject
		{
			get
			{
				return base.Dataobject;
			}
			set
			{
				// The base value must be set first, because the visibility check reads
				// this.Dataobject.
				base.Dataobject=value;
				this.intelligentChart.Dataobject=value;
				this.InitializeComponent();
			}
		}
		public override CurrentLanguageObject Internationalization
		{
			get
			{
				return base.Internationalization;
			}
			set
			{
				base.Internationalization=value;
				this.intelligentChart.Internationalization=value;
			}
		}
		/// <summary>
		/// Without visibility rules the chart is always shown.
		/// </summary>
		public StackGraphControl(string id, int digits, IEnumerable args) :base(id)
		{
			this.questions = ToGraphArrayList(args);
			this.digits = digits;
			this.visibleonradiobuttons = null;
		
			// The chart gets whatever Internationalization the base holds now; later language
			// changes reach it through the setter.
			intelligentChart = new StackChartControl(Internationalization, questions, digits);
			intelligentChart.Id = this.Id;
			intelligentChart.Dock = System.Windows.Forms.DockStyle.Fill;
			intelligentChart.Name = "IntelligentChart" + Id;
			this.Controls.Add(intelligentChart);
			
			panel1 = new System.Windows.Forms.Panel();
			
			panel1.Name = "SpacePanel";
			panel1.Size = new System.Drawing.Size(1280, 15);
			panel1.IsAccessible = true;
			panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			// The chart is added first and fills the control, so this 15-pixel spacer, added after
			// it, keeps its strip at the bottom.
			this.Controls.Add(panel1);
			
			//
			// GraphControl
			//
			this.SuspendLayout();
			this.Dock = System.Windows.Forms.DockStyle.Fill;
			this.AutoSize = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "GraphControl";
			this.ResumeLayout(false);
		}
		/// <summary>
		/// args1 supplies the visibility rules and args2 the chart questions.
		/// </summary>
		public StackGraphControl(string id, int digits, IEnumerable args1, IEnumerable args2) :base(id)
		{
			this.questions = ToGraphArrayList(args2);
			this.digits = digits;
			this.visibleonradiobuttons = VisibleBasedOnRadioButtons(args1);

			intelligentChart = new StackChartControl(Internationalization, questions, digits);
			intelligentChart.Id = this.Id;
			intelligentChart.Dock = System.Windows.Forms.DockStyle.Fill;
			intelligentChart.Name = "IntelligentChart" + Id;
			this.Controls.Add(intelligentChart);
			
			panel1 = new System.Windows.Forms.Panel();
			
			panel1.Name = "SpacePanel";
			panel1.Size = new System.Drawing.Size(1280, 15);
			panel1.IsAccessible = true;
			panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.Controls.Add(panel1);
			
			//
			// GraphControl
			//
			this.SuspendLayout();
			this.Dock = System.Windows.Forms.DockStyle.Fill;
			this.AutoSize = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "GraphControl";
			this.ResumeLayout(false);
		}
		/// <summary>
		/// This control writes no answer back to the data storage.
		/// </summary>
		public override void UpdateDataObject()
		{}
	}
}
