/*
 * A form control that asks one single-choice question: the question label sits in column 0 and one
 * radio button per RadioItem sits in column 1 of a table layout. The chosen option's value is kept
 * in Value, with -1 for none, and UpdateDataObject copies it into the data object under the
 * control's Id, showing a red error when nothing is chosen. Assigning Dataobject rebuilds the
 * whole layout, checks the visibility rules against the stored answers, then restores the stored
 * choice.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using BelvaRio.DataHandler;

namespace BelvaRio.Forms
{
	[DynamicControl("SingleRadioButton")]
	public partial class SingleRadioButtonControl : DynamicControl
	{
		public IntelligentLabel intelligentLabel1;
		private string textid;
		ArrayList questions;
		Hashtable rbvaluetable;
		Panel panel1;
		private Hashtable visibleonradiobuttons;
		/// <summary>
		/// The result of the last visibility check of InitializeComponent.
		/// </summary>
		private bool visible;
		private Label errorLabel;
		private FloatNumberBox box;

		/// <summary>
		/// -1 means no option chosen; each constructor starts from -1.
		/// </summary>
		private int value;
		private int numberofbuttons;
		ArrayList subcontrols;
		#region Id&DataObject&language

		public string TextId
		{
			get
			{
				return this.textid;
			}
			set
			{
				this.textid=value;
				// This needs intelligentLabel1 to exist, which is why the constructors set TextId
				// only after InitializeComponent has built the label.
				this.intelligentLabel1.TextId=value;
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
				base.Dataobject = value;
				this.intelligentLabel1.Dataobject = value;
				// The rebuild runs first so that visibility uses the new data. The stored int then
				// becomes Value, and the button named "button_" plus that value is checked; for
				// example, a stored 3 checks button_3. When the rules hid the question the table
				// is empty, so no button is checked, but Value still takes the stored answer.
				this.InitializeComponent();
				if(value[this.Id] != null)
				{
					this.Value = (int)value[this.Id];
					foreach(Control x in this.tableLayoutPanel1.Controls)
					{
						if(x.Name == "button_" + value[this.Id])
						{
							RadioButton button = x as RadioButton;
							button.Checked = true;
						}
					}
				}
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
				intelligentLabel1.Internationalization=value;
			}
		}
		#endregion Id&DataObject&language
		private System.ComponentModel.IContainer components = null;
		#region constructors
		public SingleRadioButtonControl(string id, string questid, ArrayList quests): base(id)
		{
			this.questions = quests;
			rbvaluetable = new Hashtable();
			this.Value = -1;
			subcontrols = new ArrayList();
			InitializeComponent();
			this.TextId = questid;

		}
		
		public SingleRadioButtonControl(string id, string questid, IEnumerable args1): base(id)
		{
			this.questions = ToArrayList(args1);
			rbvaluetable = new Hashtable();
			this.Value = -1;
			subcontrols = new ArrayList();
			InitializeComponent();
			this.TextId = questid;
		}
		/// <summary>
		/// Overloads with args3 build the visibility rules that InitializeComponent reads; without
		/// them visibleonradiobuttons stays null and the question always shows.
		/// </summary>
		public SingleRadioButtonControl(string id, IEnumerable args3,string questid, IEnumerable args1): base(id)
		{
			this.questions = ToArrayList(args1);
			this.rbvaluetable = new Hashtable();
			this.visibleonradiobuttons = VisibleBasedOnRadioButtons(args3);
			this.Value = -1;
			subcontrols = new ArrayList();
			InitializeComponent();
			this.TextId = questid;
		}

		public SingleRadioButtonControl(string id, string questid, IEnumerable args1, IEnumerable args2): base(id)
		{
			this.questions = ToArrayList(args1);
			this.rbvaluetable = ToQuestionsTableBasedOnRadioButtons(args2);
			this.Value = -1;
			subcontrols = new ArrayList();
			InitializeComponent();
			this.TextId = questid;
		}
		public SingleRadioButtonControl(string id, IEnumerable args3, string questid, IEnumerable args1, IEnumerable args2): base(id)
		{
			this.questions = ToArrayList(args1);
			this.rbvaluetable = ToQuestionsTableBasedOnRadioButtons(args2);
			this.visibleonradiobuttons = VisibleBasedOnRadioButtons(args3);
			this.Value = -1;
			subcontrols = new ArrayList();
			InitializeComponent();
			this.TextId = questid;
		}
		#endregion constructors
		#region verification
		public override void UpdateDataObject()
		{
			// A question hidden by the visibility rules is neither stored nor checked, as in the
			// other controls.
			if (!this.visible) { InputDataHasError = false; return; }
			// The value is written before the check, so an unanswered question still stores -1.
			this.Dataobject[this.Id] = this.Value;
			InputDataHasError = false;
			if (this.Value == -1)
			{
				this.errorLabel.Text = "Please fill out this question.";
				this.errorLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
				this.Controls.Add(this.errorLabel);
				inputDataHasError = true;

			}
			// On a later call with an answer, this removes the error label added earlier.
			if (!inputDataHasError)
				this.Controls.Remove(this.errorLabel);

		}
		#endregion verification
		public int Value
		{
			get{return value;}
			set{this.value = value;}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// Shows the question when there are no rules or no data. Otherwise it shows it only if
		/// some rule key's stored int equals one of that key's listed values, with an unanswered
		/// key counting as -1. For example, the rule q1 → [1, 2] shows the question when q1 is
		/// stored as 2 and hides it when q1 is unanswered. A hidden question has size 0×0 and no
		/// children.
		/// </summary>
		private void  InitializeComponent()
		{
			this.Controls.Clear();
			
			visible = false;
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

			//set visibility of question

			if(visible == true)
			{
				this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
				//
				// intelligentLabel1
				//
				this.intelligentLabel1 = new IntelligentLabel(this.Internationalization);
				//
				// errorLabel
				// 
				this.errorLabel = new System.Windows.Forms.Label();
				this.errorLabel.Location = new System.Drawing.Point(0, 0);
				this.errorLabel.ForeColor = System.Drawing.Color.Red;
				System.Drawing.Font f = new System.Drawing.Font(intelligentLabel1.Font.FontFamily, intelligentLabel1.Textsize);
				this.errorLabel.Font = f;
				this.intelligentLabel1.Font = f;
				this.errorLabel.AutoSize = true;
				this.tableLayoutPanel1.SuspendLayout();
				this.SuspendLayout();
				this.BackColor = System.Drawing.Color.LightSteelBlue;

				//
				// tableLayoutPanel1
				//
				this.tableLayoutPanel1.AutoScroll = true;
				this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
				this.tableLayoutPanel1.AutoSize = true;
				this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
				this.tableLayoutPanel1.Controls.Add(this.intelligentLabel1, 0, 0);
				this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
				this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0,0,0,0);
				this.tableLayoutPanel1.Name = "tableLayoutPanel1";
				this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 14);
				this.tableLayoutPanel1.ColumnCount = 2;

				this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
				this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));

				this.tableLayoutPanel1.RowCount = this.questions.Count - 1;
				this.setRadioButtonsAndTexts();
				//
				// intelligentLabel1
				//
				this.intelligentLabel1.AutoSizeMode=System.Windows.Forms.AutoSizeMode.GrowAndShrink;
				this.intelligentLabel1.AutoSize=true;
				this.intelligentLabel1.TextId = this.TextId;
				this.intelligentLabel1.Dataobject = null;
				this.intelligentLabel1.Location = new System.Drawing.Point(0, 0);
				
				this.intelligentLabel1.Name = "intelligentLabel1";
				this.intelligentLabel1.Anchor = System.Windows.Forms.AnchorStyles.Left;
				this.intelligentLabel1.TabIndex = 2;
				//
				// SingleRadioButtonControl
				//
				this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
				this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
				this.Dock = System.Windows.Forms.DockStyle.Fill;
				this.Controls.Add(this.tableLayoutPanel1);
				this.AutoSize = true;
				this.tableLayoutPanel1.ResumeLayout(false);
				this.tableLayoutPanel1.PerformLayout();

				this.ResumeLayout(false);
				this.PerformLayout();
			}
			else
			{
				this.Size = new System.Drawing.Size(0,0);
				tableLayoutPanel1.Controls.Clear();
				this.Controls.Clear();
			}

		}

		/// <summary>
		/// Every entry in questions must be a RadioItem, since foreach casts each one. Buttons go
		/// into column 1 at rows 0, 1, 2… in list order, and their captions stay empty without a
		/// language object.
		/// </summary>
		private void setRadioButtonsAndTexts()
		{
			this.Controls.Clear();
			this.tableLayoutPanel1.Controls.Clear();
			this.intelligentLabel1 = new IntelligentLabel(this.Internationalization);
			this.intelligentLabel1.TextId = this.TextId;
			this.intelligentLabel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.intelligentLabel1.Dataobject = null;
			this.intelligentLabel1.Location = new System.Drawing.Point(0,0);
			this.intelligentLabel1.Name = "intelligentLabel1";
			this.intelligentLabel1.AutoSize = true;
			this.AutoScroll = false;
			System.Drawing.Font f = new System.Drawing.Font(intelligentLabel1.Font.FontFamily, intelligentLabel1.Textsize);
			this.intelligentLabel1.Font = f;
			this.tableLayoutPanel1.Controls.Add(this.intelligentLabel1, 0, 0);
			int i=0;
			foreach(RadioItem item in this.questions)
			{
					RadioButton newFormObject = new System.Windows.Forms.RadioButton();
					
					// The name carries the option's value, which rb_CheckedChanged parses back.
					newFormObject.Name = "button_" + item.Value_;

					newFormObject.CheckedChanged += new System.EventHandler(rb_CheckedChanged);

					newFormObject.AutoSize = true;

					// The size comes from the label's Textsize, so it is 10 unless one was set.
					newFormObject.Font = new System.Drawing.Font(newFormObject.Font.FontFamily, this.intelligentLabel1.Textsize);

				if(this.Internationalization != null)
					newFormObject.Text = this.Internationalization.Questiontable_[item.Id_].ToString();
				newFormObject.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
				newFormObject.Anchor = System.Windows.Forms.AnchorStyles.Left;

				this.tableLayoutPanel1.Controls.Add(newFormObject, 1, i);
				// The handler is already attached, so checking here also runs rb_CheckedChanged,
				// which writes the same value back into Value.
				if(item.Value_ == this.Value)
				{
					newFormObject.Checked = true;
				}
				i++;
			}
			this.numberofbuttons = i;
		}
		
		private void rb_CheckedChanged(object sender, EventArgs e)
		{
			RadioButton b = (RadioButton)sender;
			// Substring(7) drops the seven-character "button_" prefix, so "button_12" gives 12.
			this.Value = Int32.Parse(b.Name.Substring(7));
		}
	}
}
