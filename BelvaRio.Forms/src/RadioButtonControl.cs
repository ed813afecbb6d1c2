using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using BelvaRio.DataHandler;
using System.Collections;

namespace BelvaRio.Forms
{ 

    /// <summary>
    /// This class creates Radiobuttons with subquestions.
    /// The subquestions are another question objects (textboxes, radiobuttons etc.)
    /// Only the subquestions are visible (environmental setting) by a specific radiobutton position and the value is positive.
    /// </summary>
    [DynamicControlAttribute("RadioButton")]
    public class RadioButtonControl : DynamicControl
    {
        private Label errorLabel;
        /// <summary>
        /// The subquestion (FloatNumberBox)
        /// </summary>
        private FloatNumberBox box;
        /// <summary>
        /// The actual value of the RadioButtonControl
        /// It checks the actual checked radiobutton
        /// </summary>
        private int value;
        /// <summary>
        /// Sets the number of the buttons
        /// </summary>
        private int numberofbuttons;
        /// <summary>
        /// Array of the subcontrols (subquestions).
        /// </summary>
        private ArrayList subcontrols;
        private TableLayoutPanel tableLayoutPanel1;
        protected IntelligentLabel intelligentLabel1;
        private string textid;
        private ArrayList questions;
        private Hashtable rbvaluetable;
        private Hashtable rbvaluetableradiobuttons;
        private Panel panel1;
        private Hashtable visibleonradiobuttons;
        private bool isvisible;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The actual value of the RadioButtonControl
        /// </summary>
        public int Value { get { return value; } set { this.value = value; } }



        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        private void InitializeComponent()
        {
            // certain RadioButtons visible

            Controls.Clear();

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
            
            if(isvisible)
            {
                tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
                intelligentLabel1 = new IntelligentLabel(Internationalization);
                // 
                // errorLabel
                // 
                errorLabel = new Label();
                errorLabel.Location = new Point(0, 0);
                errorLabel.ForeColor = Color.Red;
                Font errorfont = new Font(intelligentLabel1.Font.FontFamily, intelligentLabel1.Textsize);
                errorLabel.Font = errorfont;
                errorLabel.AutoSize = true;
                // 
                // tableLayoutPanel1
                // 
                this.tableLayoutPanel1.SuspendLayout();
                this.SuspendLayout();
                this.BackColor = System.Drawing.Color.LightSteelBlue;
                tableLayoutPanel1.AutoScroll = true;
                tableLayoutPanel1.Dock = DockStyle.Fill;
                tableLayoutPanel1.AutoSize = true;
                tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                tableLayoutPanel1.Controls.Add(intelligentLabel1, 0, 0);
                tableLayoutPanel1.Location = new System.Drawing.Point(0, 20);
                tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
                tableLayoutPanel1.Name = "tableLayoutPanel1";
                tableLayoutPanel1.ColumnCount = 2;
                tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60));
                tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40));
                tableLayoutPanel1.RowCount = questions.Count - 1;
                this.setRadioButtonsAndTexts();
                // 
                // intelligentLabel1
                // 
                this.intelligentLabel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                this.intelligentLabel1.AutoSize = true;
                this.intelligentLabel1.TextId = this.TextId;
                this.intelligentLabel1.Dataobject = null;
                this.intelligentLabel1.Location = new System.Drawing.Point(0, 0);
                this.intelligentLabel1.Name = "intelligentLabel1";
                this.intelligentLabel1.Anchor = AnchorStyles.Left;
                this.intelligentLabel1.TabIndex = 2;
                this.intelligentLabel1.Font = errorfont;
                // 
                // RadioButtonControl
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.Dock = DockStyle.Fill;
                this.Controls.Add(tableLayoutPanel1);
                this.AutoSize = true;
                this.tableLayoutPanel1.ResumeLayout(false);
                this.tableLayoutPanel1.PerformLayout();
                this.ResumeLayout(false);
                this.PerformLayout();
            }
            else
            {
                Size = new Size(0,0);
                tableLayoutPanel1.Controls.Clear();
                this.Controls.Clear(); 
            }
            
        }

        /// <summary>
        /// This method sets the radiobuttons.
        /// When editing in the non-questionnaire environment, the subquestions 
        /// for the checked RB should be shown 
        /// </summary>
        private void setRadioButtonsAndTexts()
        {   

            this.Controls.Clear();
            tableLayoutPanel1.Controls.Clear();
            
            intelligentLabel1 = new IntelligentLabel(this.Internationalization);
            intelligentLabel1.TextId = this.TextId;
            intelligentLabel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            intelligentLabel1.Dataobject = null;
            intelligentLabel1.Location = new System.Drawing.Point(0, 0);
            intelligentLabel1.Name = "intelligentLabel1";
            intelligentLabel1.AutoSize = true;
            this.AutoScroll = false; //Breaks the Environments
            tableLayoutPanel1.Controls.Add(intelligentLabel1, 0, 0);

            // Buttons fill column 1 from row 0, so numberofbuttons also marks where subquestion
            // rows begin.
            int row = 0;
            foreach (RadioItem q in questions)
            {
                var button = new RadioButton();
                button.Name = "button_" + q.Value_;
                button.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
                Font errorfont = new Font(button.Font.FontFamily, intelligentLabel1.Textsize);
                button.Font = errorfont;
                button.AutoSize = true;
                if (this.Internationalization != null)
                    button.Text = this.Internationalization.Questiontable_[q.Id_].ToString();
                button.Anchor = AnchorStyles.Bottom;
                button.Anchor = AnchorStyles.Left;
                tableLayoutPanel1.Controls.Add(button, 1, row);
                // Value starts at -1, so no button is checked until a stored answer or a click
                // sets it.
                if (q.Value_ == Value)
                {
                    button.Checked = true;
                    SetSubquestions(button);
                }
                row++;
            }
            numberofbuttons = row;
        }

        /// <summary>
        /// This method sets the radiobuttons and the textblocks
        /// You need this in questionnaire environment, because of the same id problem
        /// </summary>
        private void setRadioButtonsAndTextForSubs()
        {
            this.Controls.Clear();
            tableLayoutPanel1.Controls.Clear();
            intelligentLabel1 = new IntelligentLabel(this.Internationalization);
            intelligentLabel1.TextId = "";
            intelligentLabel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            intelligentLabel1.Dataobject = null;
            intelligentLabel1.Location = new System.Drawing.Point(0, 0);
            intelligentLabel1.Name = "intelligentLabel1";
            intelligentLabel1.AutoSize = true;
            this.AutoScroll = false; //Breaks the Environments
            tableLayoutPanel1.Controls.Add(intelligentLabel1, 0, 0);

            int row = 0;
            foreach (RadioItem q in questions)
            {
                RadioButton button = new RadioButton();
                button.Name = "button_" + q.Value_;
                button.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
                button.AutoSize = true;
                if (this.Internationalization != null)
                    button.Text = this.Internationalization.Questiontable_[q.Id_].ToString();
                button.Anchor = AnchorStyles.Bottom;
                button.Anchor = AnchorStyles.Left;
                tableLayoutPanel1.Controls.Add(button, 1, row);
                if (q.Value_ == Value)
                {
                    button.Checked = true;
                    this.SetSubquestions(button);
                }
                row++;
            }
            numberofbuttons = row;
        }

        /// <summary>
        /// Function used to listen to radiobuttons being changed. 
        /// </summary>
        private void rb_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton button = (RadioButton)sender;
            // The button name is "button_" followed by the item value, so skipping the
            // seven-character prefix yields the value, e.g. "button_3" gives 3. Renaming the
            // buttons breaks this parse with a FormatException.
            Value = Int32.Parse(button.Name.Substring(7));
            this.SetSubquestions(button);
        }

        /// <summary>
        /// This method adds the subquestions under the radiobutton.
        /// So the subquestion for the checked button should be placed under it.
        /// First it deletes all the subquestions which are on diffrent levels/rows.
        /// Then if there are need for subquestions they will be added.
        /// </summary>
        /// <param name="b">
        /// The RadioButton which was checked.
        /// </param>
        public void SetSubquestions(RadioButton b)
        {   
            // check if the button is checked or not.
            if((b.Checked==true))
            {

                // clear the old subquestions
                ArrayList controlstoremove = new ArrayList();
                // Subquestion controls are found only by name: float boxes carry "FloatNumberBox"
                // and nested radio controls "dyn_radio_". Any new subquestion type needs one of
                // these markers or it stays on screen after the selection changes.
                foreach (Control subq in tableLayoutPanel1.Controls)
                {
                    if (subq.Name.Contains("FloatNumberBox") || subq.Name.Contains("dyn_radio_")) //Boxes and sub radio buttons
                    {
                        controlstoremove.Add(subq);
                    }
                }

                // Removal happens in a second pass because removing from a control collection
                // while enumerating it changes the collection under the loop.
                foreach (Control subq in controlstoremove)
                {
                    tableLayoutPanel1.Controls.Remove(subq);
                }

                subcontrols = new ArrayList();

                // if there is need for subquestions
                int subcounter = 1;
                // rbvaluetable maps an answer value to the list of items shown for it; only
                // FloatNumberItem entries become boxes and other entries are skipped.
                if (rbvaluetable.ContainsKey(Value))
                {
                    var subdescriptions = ((System.Collections.ArrayList)rbvaluetable[Value]);

                    foreach (var obj in subdescriptions)
                    {
                        var floatbox = obj as FloatNumberItem;
                        if(floatbox != null)
                        { 
                            this.SuspendLayout();
                            box = new FloatNumberBox (floatbox.Id, floatbox.Textid);
                            // The box is numbered by subcounter so several boxes for one answer
                            // get distinct names that still contain the removal marker.
                            box.Name = "FloatNumberBox" + subcounter;
                            box.Internationalization = Internationalization;
                            box.Dataobject = this.Dataobject;
                            box.Size = new Size(box.Size.Width, box.Size.Height + 50);
                            
                            // A storage entry keyed by the subquestion id is added before the box
                            // writes its value, so the box has a slot in the data object.
                            StorageItem storageitem = new StorageItem();
                            storageitem.Key = floatbox.Id;
                            Dataobject.Items.Add(storageitem);

                            tableLayoutPanel1.SetColumnSpan(box, 2);
                            // 2 is the column, numberofbuttons+subcounter is the row where the fnbox will be added.
                            tableLayoutPanel1.Controls.Add(box, 0, numberofbuttons + subcounter);

                            subcontrols.Add(box);

                            box.UpdateDataObject();

                            subcounter++;
                            this.ResumeLayout(true);
                        }
                    }
                }
                else //Otherwise remove the previous bound textboxes
                {
                    foreach (Control subq in tableLayoutPanel1.Controls)
                    {
                        if (subq.Name.Contains("FloatNumberBox")) //Boxes and sub radio buttons
                        {
                            tableLayoutPanel1.Controls.Remove(subq);
                        }
                    }
                    box = null;
                }

                // The nested radio control takes its id and main question from the last
                // RadioButtonItem in the list, so all items for one answer are meant to share
                // them; every item adds one choice.
                if(rbvaluetableradiobuttons != null && rbvaluetableradiobuttons.ContainsKey(Value))
                {
                    var subdescriptions = ((System.Collections.ArrayList)rbvaluetableradiobuttons[Value]);
                    System.Collections.ArrayList newradiobuttons = new System.Collections.ArrayList();
                    string id = "";
                    string mainquest = "";

                    foreach (var obj in subdescriptions)
                    {
                        var radiobutton = obj as RadioButtonItem;
                        if (radiobutton != null)
                        {
                            var singlebutton = new RadioItem(radiobutton.Textid, radiobutton.Value);
                            newradiobuttons.Add(singlebutton);

                            id = radiobutton.Id;
                            mainquest = radiobutton.Mainquest;
                        }
                    }

                    this.SuspendLayout();
                    // A single nested radio control is built for all listed choices and placed in
                    // the row after any float boxes, since subcounter continues from that loop.
                    var box = new SingleRadioButtonControl(id, mainquest, newradiobuttons);
                    box.Name = "dyn_radio_" + subcounter;
                    box.Internationalization = Internationalization;
                    box.Dataobject = Dataobject;
                    box.AutoSize = true;
                    box.intelligentLabel1.TextId = mainquest;
                    subcontrols.Add(box);
                    tableLayoutPanel1.SetColumnSpan(box, 2);
                    // 2 is the column, numberofbuttons+subcounter is the row where the fnbox will be added.
                    tableLayoutPanel1.Controls.Add(box, 0, numberofbuttons + subcounter);

                    subcontrols.Add(box);

                    StorageItem storageitem = new StorageItem();
                    storageitem.Key = id;
                    Dataobject.Items.Add(storageitem);

                    box.UpdateDataObject();

                    subcounter++;
                    this.ResumeLayout(true);
                }
                else //Otherwise remove the previous bound singlebuttons
                {
                    foreach (Control subq in tableLayoutPanel1.Controls)
                    {
                        if (subq.Name.Contains("dyn_radio_")) //Boxes and sub radio buttons
                        {
                            tableLayoutPanel1.Controls.Remove(subq);
                        }
                    }
                }
            }
            else
            {
                // if radiobutton is not checked: no subquestions
                subcontrols = new ArrayList();
                box = null;

                // clear the old subquestions
                ArrayList controlstoremove = new ArrayList();
                foreach (Control subq in tableLayoutPanel1.Controls)
                {
                    if (subq.Name.Contains("FloatNumberBox") || subq.Name.Contains("dyn_radio_")) //Boxes and sub radio buttons
                    {
                        controlstoremove.Add(subq);
                    }
                }

                foreach (Control subq in controlstoremove)
                {
                    tableLayoutPanel1.Controls.Remove(subq);
                }
            }

        }

        /// <summary>
        /// Sets the control visible (similar to Dynamic).
        /// </summary>
        public bool Isvisible
        {
            get { return isvisible; }
            set { isvisible = value; }
        }

        /// <summary>
        /// Sets the textid of the question
        /// </summary>
        public string TextId
        {
            get { return textid; }
            set { textid = value; intelligentLabel1.TextId = value; }
        }


		///<summary>
		///Sets the the new Dataobject and stores the data onto the new Object.
		///</summary>
		public override DataStorage Dataobject {
			set {
				base.Dataobject = value;
				this.intelligentLabel1.Dataobject = value;

				// The layout is rebuilt on every data object change because visibility depends on
				// answers held in that object.
				InitializeComponent();

				// The stored answer must be an int; it restores Value and checks the matching
				// button, which in turn shows its subquestions.
				if (value[Id] != null)
				{
					Value = ((int)value[Id]);
					foreach (Control ctr in tableLayoutPanel1.Controls)
					{
						if (ctr.Name == "button_" + value[Id])
						{
							RadioButton r = (RadioButton)ctr;
							r.Checked = true;
						}
					}
				}
			}
			get {
				return base.Dataobject;
			}
		}
        
		///<summary>
		///Sets the CurrentLanguageObject of this control and its internal IntelligentLabel
		///</summary>
		public override BelvaRio.DataHandler.CurrentLanguageObject Internationalization {
			set {
				base.Internationalization = value;
				this.intelligentLabel1.Internationalization = value;
			}
			get {
				return base.Internationalization;
			}
		}
                
		/// <summary>
		/// Initializes a new instance of the RadioButtonControl class.
		/// </summary>
		/// <param name="id">The Id</param>
		/// <param name="questid">The Textid of the question</param>
		/// <param name="quests">An arraylist of RadioItems</param>
        public RadioButtonControl(string id, string questid, System.Collections.ArrayList quests): base(id)
        {
            questions = quests;
			rbvaluetable = new System.Collections.Hashtable();
            rbvaluetableradiobuttons = new System.Collections.Hashtable();
            // -1 means no answer yet; UpdateDataObject reports it as an unanswered question.
            Value = -1;
            subcontrols = new ArrayList();
            InitializeComponent();
            TextId = questid;
        }
		/// <summary>
		/// Initializes a new instance of the RadioButtonControl class.
		/// </summary>
		/// <param name="id">The Id</param>
		/// <param name="questid">The Textid of the question</param>
		/// <param name="args1">An enumerable list (python | ironlist) of the datacontent</param>
        public RadioButtonControl(string id, string questid, System.Collections.IEnumerable args1) : base(id)
        {
            questions = this.ToArrayList(args1);
			rbvaluetable = new System.Collections.Hashtable();
            rbvaluetableradiobuttons = new System.Collections.Hashtable();
            Value = -1;
            subcontrols = new ArrayList();
            InitializeComponent();
            TextId = questid;
        }
		
		/// <summary>
		/// Initializes a new instance of the RadioButtonControl class.
		/// </summary>
		/// <param name="id">The Id</param>
		/// <param name="args3">An enumerable list (python | ironlist) of visibility</param>
		/// <param name="questid">The Textid of the question</param>
		/// <param name="args1">An enumerable list (python | ironlist) of the datacontent</param>
        public RadioButtonControl(string id, System.Collections.IEnumerable args3, string questid, System.Collections.IEnumerable args1) : base(id)
        {
            questions = this.ToArrayList(args1);
			rbvaluetable = new System.Collections.Hashtable();
            rbvaluetableradiobuttons = new System.Collections.Hashtable();
            visibleonradiobuttons = this.VisibleBasedOnRadioButtons(args3);
            Value = -1;
            subcontrols = new ArrayList();
            InitializeComponent();
            TextId = questid;
        }
  		/// <summary>
		/// Initializes a new instance of the RadioButtonControl class.
		/// </summary>
		/// <param name="id">The Id</param>
		/// <param name="questid">The Textid of the question</param>
		/// <param name="args1">An enumerable list (python | ironlist) of the datacontent</param>
		/// <param name="args2">An enumerable list (python | ironlist) of datacontent by condition</param>
		/// <param name="args3">An enumerable list (python | ironlist) of radiobutton questions by condition</param>
        public RadioButtonControl(string id, string questid, System.Collections.IEnumerable args1, System.Collections.IEnumerable args2, System.Collections.IEnumerable args3) : base(id)
        {
            questions = this.ToArrayList(args1);
			rbvaluetable = this.ToQuestionsTableBasedOnRadioButtons(args2);
            rbvaluetableradiobuttons = this.ToRadioButtonQuestionsTableBasedOnRadioButtons(args3);
            Value = -1;
            subcontrols = new ArrayList();
            InitializeComponent();
            TextId = questid;
        }
		/// <summary>
		/// Initializes a new instance of the RadioButtonControl class.
		/// </summary>
		/// <param name="id">The Id</param>
		/// <param name="args3">An enumerable list (python | ironlist) of visibility</param>
		/// <param name="questid">The Textid of the question</param>
		/// <param name="args1">An enumerable list (python | ironlist) of the datacontent</param>
		/// <param name="args2">An enumerable list (python | ironlist) of datacontent by condition</param>
		/// <param name="args4">An enumerable list (python | ironlist) of radiobutton questions by condition</param>
        public RadioButtonControl(string id, System.Collections.IEnumerable args3, string questid, System.Collections.IEnumerable args1, System.Collections.IEnumerable args2, System.Collections.IEnumerable args4) : base(id)
        {
            questions = this.ToArrayList(args1);
			rbvaluetable = this.ToQuestionsTableBasedOnRadioButtons(args2);
            rbvaluetableradiobuttons = new System.Collections.Hashtable();
            visibleonradiobuttons = this.VisibleBasedOnRadioButtons(args3);
            rbvaluetableradiobuttons = this.ToRadioButtonQuestionsTableBasedOnRadioButtons(args4);
            Value = -1;
            subcontrols = new ArrayList();
            InitializeComponent();
            TextId = questid;
        }
  		/// <summary>
		/// Initializes a new instance of the RadioButtonControl class.
		/// </summary>
		/// <param name="id">The Id</param>
		/// <param name="questid">The Textid of the question</param>
		/// <param name="args1">An enumerable list (python | ironlist) of the datacontent</param>
		/// <param name="args2">An enumerable list (python | ironlist) of datacontent by condition</param>
        public RadioButtonControl(string id, string questid, System.Collections.IEnumerable args1, System.Collections.IEnumerable args2) : base(id)
        {
            questions = this.ToArrayList(args1);
			rbvaluetable = this.ToQuestionsTableBasedOnRadioButtons(args2);
            rbvaluetableradiobuttons = new System.Collections.Hashtable();
            Value = -1;
            subcontrols = new ArrayList();
            InitializeComponent();
            TextId = questid;
        }
		/// <summary>
		/// Initializes a new instance of the RadioButtonControl class.
		/// </summary>
		/// <param name="id">The Id</param>
		/// <param name="args3">An enumerable list (python | ironlist) of visibility</param>
		/// <param name="questid">The Textid of the question</param>
		/// <param name="args1">An enumerable list (python | ironlist) of the datacontent</param>
		/// <param name="args2">An enumerable list (python | ironlist) of datacontent by condition</param>
        public RadioButtonControl(string id, System.Collections.IEnumerable args3, string questid, System.Collections.IEnumerable args1, System.Collections.IEnumerable args2) : base(id)
        {
            questions = this.ToArrayList(args1);
			rbvaluetable = this.ToQuestionsTableBasedOnRadioButtons(args2);
            rbvaluetableradiobuttons = new System.Collections.Hashtable();
            visibleonradiobuttons = this.VisibleBasedOnRadioButtons(args3);
            Value = -1;
            subcontrols = new ArrayList();
            InitializeComponent();
            TextId = questid;
        }
		
		
		///<summary>
		/// Method to update the given Dataobject
		/// The methode save the value of the controll if it's valid and set the InputDataHasError Flag accordingly
		/// </summary>
        public override void UpdateDataObject()
        {
            try
            {
                // check if its visible
                if(isvisible)
                {
                    // Validation only runs while visible, so hidden questions never write an
                    // answer or raise an error.
                    errorLabel.Text = "";

                    // if the box has value
                    if (Dataobject[Id] != null && (int)Dataobject[Id] != Value) Dataobject.IsModified = true;
                    Dataobject[Id] = this.Value;
                    this.InputDataHasError = false;

                    // if there are subquestions: check them too
                    foreach (var subfield in subcontrols)
                    {
                        var subbox = subfield as FloatNumberBox;
                        if (subbox != null)
                        {
                            // update the datastorage
                            if (subbox.textBox.Text != "")
                            {
                                if (Dataobject[subbox.Id] != null && (double)Dataobject[subbox.Id] != double.Parse(subbox.textBox.Text)) Dataobject.IsModified = true;
                                Dataobject[subbox.Id] = double.Parse(subbox.textBox.Text);

                                subbox.UpdateDataObject();
                            }
                            else
                            {
                                this.InputDataHasError = true;
                            }
                            // An error of any subquestion stays for the whole question.
                            this.InputDataHasError |= subbox.InputDataHasError;
                        }
                        else
                        {
                            var subradio = subfield as SingleRadioButtonControl;
                            if (subradio != null)
                            {
                                // update the datastorage
                                if (Dataobject[subradio.Id] != null && (int)Dataobject[subradio.Id] != subradio.Value) Dataobject.IsModified = true;
                                Dataobject[subradio.Id] = subradio.Value;
                                subradio.UpdateDataObject();
                                this.InputDataHasError |= subradio.InputDataHasError;
                            }
                        }
                        if(InputDataHasError)
                        {
                            errorLabel.Text = "Please insert valid values for all subquestions.";
                            errorLabel.Dock = DockStyle.Bottom;
                            this.Controls.Add(errorLabel);
                            this.inputDataHasError = true;
                        }
                    }

                    // An unanswered main question is an error even when all subquestions are fine.
                    if (Value == -1)
                    {
                        errorLabel.Text = "Please fill out this question.";
                        errorLabel.Dock = DockStyle.Bottom;
                        this.Controls.Add(errorLabel);
                        this.inputDataHasError = true;
                    }

                    if (!inputDataHasError)
                        this.Controls.Remove(errorLabel);
                }
            }
            catch (FormatException)
            {
                errorLabel.Text = "Please insert a valid value!";
                errorLabel.Dock = DockStyle.Bottom;
                this.Controls.Add(errorLabel);
                this.inputDataHasError = true;
            }
        }
    }
}
