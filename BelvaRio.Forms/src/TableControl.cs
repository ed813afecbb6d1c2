using System.Collections;
using System.Windows.Forms;
using BelvaRio.DataHandler;


namespace BelvaRio.Forms
{
	[DynamicControl("Table")]
	public partial class TableControl : DynamicControl
	{
		IntelligentDataGrid intelligentDataGrid1;
		private Panel panel1;
		ArrayList questions;
		private Hashtable visibleonradiobuttons;
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			// The grid is disposed also while the answers keep it out of the controls.
			if (disposing) this.intelligentDataGrid1.Dispose();
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// Same rule as the chart: the grid stays when there are no rules or no data, or when any
		/// rule key's stored int matches a listed value; an unanswered key matches none. Otherwise
		/// it is removed, and added back once the answers show it again.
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

			//set visibility of grid
			if(visible == false)
			{
				this.Controls.Remove(this.intelligentDataGrid1);
			}
			else if(this.intelligentDataGrid1.Parent == null)
			{
				// A grid hidden by earlier answers comes back in its first place, above the spacer.
				this.Controls.Add(this.intelligentDataGrid1);
				this.Controls.SetChildIndex(this.intelligentDataGrid1, 0);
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
				this.intelligentDataGrid1.Dataobject=value;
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
				this.intelligentDataGrid1.Internationalization=value;
			}
		}
		/// <summary>
		/// Without visibility rules the grid is always shown.
		/// </summary>
		public TableControl(string id, IEnumerable args) :base(id)
		{
			this.questions = ToDetailedTableList(args);
			this.visibleonradiobuttons = null;
			
			// The grid gets whatever Internationalization the base holds now; later changes reach
			// it through the setter.
			intelligentDataGrid1 = new IntelligentDataGrid(Internationalization, questions);
			intelligentDataGrid1.Id = this.Id;
			intelligentDataGrid1.Name = "IntelligentDataGrid" + Id;
			intelligentDataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;

			panel1 = new System.Windows.Forms.Panel();

			this.Controls.Add(this.intelligentDataGrid1);
			
			panel1.Name = "SpacePanel";
			panel1.Size = new System.Drawing.Size(1280, 20);
			panel1.IsAccessible = true;
			panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			// The grid is added first and fills the control, so this 20-pixel spacer, added after
			// it, keeps its strip at the bottom.
			this.Controls.Add(panel1);
			
			//
			// TableControl
			//
			this.SuspendLayout();
			this.Dock = System.Windows.Forms.DockStyle.Fill;
			this.AutoSize = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "TableControl";
			this.ResumeLayout(false);
		}
		/// <summary>
		/// args1 supplies the visibility rules and args2 the table questions.
		/// </summary>
		public TableControl(string id, IEnumerable args1, IEnumerable args2) :base(id)
		{
			this.questions = ToDetailedTableList(args2);
			this.visibleonradiobuttons = VisibleBasedOnRadioButtons(args1);
			
			intelligentDataGrid1 = new IntelligentDataGrid(Internationalization, questions);
			intelligentDataGrid1.Id = this.Id;
			intelligentDataGrid1.Name = "IntelligentDataGrid" + Id;
			intelligentDataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;

			panel1 = new System.Windows.Forms.Panel();

			this.Controls.Add(this.intelligentDataGrid1);
			
			panel1.Name = "SpacePanel";
			panel1.Size = new System.Drawing.Size(1280, 20);
			panel1.IsAccessible = true;
			panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.Controls.Add(panel1);
			
			//
			// TableControl
			//
			this.SuspendLayout();
			this.Dock = System.Windows.Forms.DockStyle.Fill;
			this.AutoSize = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "TableControl";
			this.ResumeLayout(false);
		}
		/// <summary>
		/// This control writes no answer back to the data storage.
		/// </summary>
		public override void UpdateDataObject()
		{}
	}
}
