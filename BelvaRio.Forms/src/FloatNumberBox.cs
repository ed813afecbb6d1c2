using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using BelvaRio.DataHandler;

namespace BelvaRio.Forms
{
     #region Dynamic float number box
    /// <summary>
    /// Represents dynamic form for float number.
    /// </summary>
    [DynamicControl("FloatNumberBox")]
    public class FloatNumberBox : DynamicControl
    {

        /// <summary>
        /// Represents form component object.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Represents form control: form text box.
        /// </summary>
        public TextBox textBox;
        /// <summary>
        /// Represents form control: label showing input errors.
        /// </summary>
        private Label errorLabel;
        /// <summary>
        /// Represents string identifier of form label used for find required string using Text Manager object.
        /// </summary>
        private string textid;
        /// <summary>
        /// Represents the current visibility of a widget.
        /// </summary>
        private bool isvisible;
        /// <summary>
        /// Represents form control: base table layout.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Represents the label of a widget to desribe the float number box in conjunction with another label referenced by tableLayoutPanel1.
        /// </summary>
        public IntelligentLabel intelligentLabel1;
        /// <summary>
        /// Represents the visibility of a widget when another widget set value at least onc.
        /// </summary>
        private Hashtable visibleonradiobuttons;

        /// <summary>
        /// Represents the and-like flag used for visibility property determination.
        /// </summary>
        private bool andlike;

        /// <summary>
        /// This holds the result of the last visibility evaluation in InitializeComponent. Setting
        /// it does not add or remove any controls.
        /// </summary>
        public bool Isvisible
        {
            get
            {
                return this.isvisible;
            }
            set
            {
                this.isvisible = value;
            }
        }

        /// <summary>
        /// Custom form Dispose.
        /// </summary>
        /// <param name="disposing">message used to Dispose the form.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes the controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.Controls.Clear();
            this.isvisible = false;
            String tocheckid;
            int answer;
            if (this.Dataobject != null & this.visibleonradiobuttons != null)
            {
                if (andlike == false)
                {

                    foreach (Object tocheckidObject in this.visibleonradiobuttons.Keys)
                    {
                        tocheckid = (String)tocheckidObject;
                        answer = (int)(this.Dataobject[tocheckid] ?? -1);
                        foreach (int listed in (ArrayList)this.visibleonradiobuttons[tocheckid])
                        {
                            if (listed == answer)
                            {
                                this.isvisible = true;
                                break;
                            }
                        }
                        if (this.isvisible)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    this.isvisible = false;
                    foreach (Object tocheckidObject in this.visibleonradiobuttons.Keys)
                    {
                        tocheckid = (String)tocheckidObject;
                        answer = (int)(this.Dataobject[tocheckid] ?? -1);
                        foreach (int listed in (ArrayList)this.visibleonradiobuttons[tocheckid])
                        {
                            if (listed == answer)
                            {
                                this.isvisible = true;
                            }
                            else
                            {
                                this.isvisible = false;
                                break;
                            }
                        }
                        if (this.isvisible)
                        {
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
            else
            {
                this.isvisible = true;
            }
            #region Widget instruction

            if (this.isvisible)
            {
                this.textBox = new System.Windows.Forms.TextBox();
                this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
                this.SuspendLayout();
                this.tableLayoutPanel1.SuspendLayout();

                //This
                this.BackColor = Color.LightSteelBlue;

                //Components
                this.intelligentLabel1 = new IntelligentLabel(this.Internationalization);

                //Components: label objects
                this.errorLabel = new Label();
                this.errorLabel.Location = new System.Drawing.Point(0, 0);
                this.errorLabel.ForeColor = System.Drawing.Color.Red;
                Font font1 = new System.Drawing.Font(intelligentLabel1.Font.FontFamily, intelligentLabel1.Textsize);
                this.errorLabel.Font = font1;
                this.intelligentLabel1.Font = font1;

                //Components: Panel
                this.tableLayoutPanel1.AutoScroll = true;
                this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
                this.tableLayoutPanel1.AutoSize = true;
                this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
                this.tableLayoutPanel1.ColumnCount = 2;
                this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
                this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));

                this.intelligentLabel1.Anchor = AnchorStyles.Left;
                this.textBox.Anchor = AnchorStyles.Bottom;
                this.textBox.Anchor = AnchorStyles.Left;

                this.tableLayoutPanel1.Controls.Add(this.textBox, 1, 0);
                this.tableLayoutPanel1.AutoSize = true;
                this.tableLayoutPanel1.Controls.Add(this.intelligentLabel1, 0, 0);
                this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
                this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
                this.tableLayoutPanel1.Name = "tableLayoutPanel1";
                this.tableLayoutPanel1.RowCount = 1;
                this.tableLayoutPanel1.TabIndex = 2;

                //Components: textbox
                this.textBox.Size = new System.Drawing.Size(100, 20);
                this.textBox.TabIndex = 1;

                

                //Components: textbox related things
                this.intelligentLabel1.TextId = TextId;
                
                //This
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.Controls.Add(this.tableLayoutPanel1);
                this.AutoSize = true;
                this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                this.Dock = System.Windows.Forms.DockStyle.Fill;
                this.Name = "FloatNumberBox";

                this.tableLayoutPanel1.ResumeLayout(true);
                this.tableLayoutPanel1.PerformLayout();
                this.ResumeLayout(true);
                this.PerformLayout();
            }
            else
            {
                this.Size = new Size(0,0);
                this.tableLayoutPanel1.Controls.Clear();
                this.Controls.Clear();
            }


            #endregion

           
        }

        /// <summary>
        /// Represents string identifier of form label used for find required string using Text Manager object.
        /// </summary>
        public string TextId
        {
            get
            {
                return this.textid;
            }
            set
            {
                this.textid = value;
                // The label is kept in step so that it looks up its localized string by the same
                // identifier.
                this.intelligentLabel1.TextId = value;
            }
        }

        /// <summary>
        /// Represents widget data to change control.
        /// </summary>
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
                // Visibility depends on the answers in the new data, so the controls are rebuilt
                // before the stored value is copied into the text box.
                this.InitializeComponent();
                // With no stored value for Id, the text box keeps whatever text it already had.
                if (value[Id] != null) this.textBox.Text = value[Id].ToString();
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
                base.Internationalization = value;
                // The label resolves its text through this language object, so it has to receive
                // the same one as the widget.
                this.intelligentLabel1.Internationalization = value;
            }
        }

        #region Intialization

        /// <summary>
        /// Initializes an instance of the FloatNumberBox class, using the specified data key.
        /// </summary>
        /// <param name="id">Represents data key string</param>
        public FloatNumberBox(string id, String text)
            : base(id)
        {
            // With andlike false, a single matching answer among the dependences is enough to show
            // the widget.
            this.andlike = false;
            // InitializeComponent runs before TextId is assigned, because the TextId setter
            // forwards the value to intelligentLabel1, which is created there.
            this.InitializeComponent();
            this.TextId = text;
        }

        /// <summary>
        /// Initializes an instance of the FloatNumberBox class, using the specified data key, 
        /// specified collection of visibility dependence ids, and specified form label string identifier.
        /// </summary>
        /// <param name="id">Represents data key string</param>
        /// <param name="args1">Represents specified collection of visibility dependence ids.</param>
        /// <param name="text">Represents string identifier (data key) of form label.</param>
        public FloatNumberBox(string id, System.Collections.IEnumerable args1, String text)
            : base(id)
        {
            // The visibility map must be set before InitializeComponent, which reads it to decide
            // whether to build the controls.
            this.visibleonradiobuttons = this.VisibleBasedOnRadioButtons(args1);
            this.andlike = false;
            this.InitializeComponent();
            this.TextId = text;
        }

        /// <summary>
        /// Initializes an instance of the FloatNumberBox class, using the specified data key, specified string identifier of form label.
        /// If there is more than one widget dependence specified, this constructor is used to create visibility relations between widgets.
        /// </summary>
        /// <param name="id">Represents data key string</param>
        /// <param name="andlike">Represents whether all visibility dependences must match.</param>
        /// <param name="args1">Represents specified collection of visibility dependence ids.</param>
        /// <param name="text">Represents string identifier (data key) of form label.</param>
        public FloatNumberBox(string id, bool andlike, System.Collections.IEnumerable args1, String text)
            : base(id)
        {
            this.visibleonradiobuttons = this.VisibleBasedOnRadioButtons(args1);
            // With andlike true, every listed value of every dependence must equal the stored
            // answer, otherwise the widget stays hidden.
            this.andlike = andlike;
            this.InitializeComponent();
            this.TextId = text;
        }

        #endregion Intialization

        /// <summary>
        /// Updates data using <see cref="DataStorage"/> object the float value in text box.
        /// </summary>
        public override void UpdateDataObject()
        {
            try
            {
                if (isvisible)
                {
                    // Empty text counts as an error for a visible widget. Nothing is written to
                    // Dataobject in that case.
                    if (this.textBox.Text != "")
                    {
                        // Double.Parse with only AllowDecimalPoint accepts digits and the current
                        // culture's decimal separator. A sign, thousands separators or an exponent
                        // throw FormatException, so "-1.5" or "1,000.5" is rejected. The record is
                        // marked modified only when a value was already stored and differs: stored
                        // 2.5 with text "2.50" parses to 2.5 and leaves IsModified alone, and a
                        // first entry into an empty slot never sets it.
                        if (Dataobject[Id] != null && (Double)Dataobject[Id] != Double.Parse(this.textBox.Text, NumberStyles.AllowDecimalPoint))
                        {
                            Dataobject.IsModified = true;
                        }
                        this.Controls.Remove(this.errorLabel);
                        this.errorLabel.Text = "";
                        // The text is parsed again here. A bad value has already thrown at the
                        // check above or here, before the assignment, so Dataobject keeps its
                        // previous value on invalid input.
                        Dataobject[Id] = Double.Parse(this.textBox.Text, NumberStyles.AllowDecimalPoint);
                        this.inputDataHasError = false;
                    }
                    else
                    {
                        this.errorLabel.Text = "";
                        this.errorLabel.Text = "Please insert any value.";
                        this.errorLabel.Dock = DockStyle.Bottom;
                        this.Controls.Add(this.errorLabel);
                        this.inputDataHasError = true;
                    }
                }
                else
                {
                    // A hidden widget never reports an error and leaves any stored value as it
                    // was.
                    this.inputDataHasError = false;
                }
            }
            catch (FormatException)
            {
                // Reached only from Double.Parse, so the stored value is unchanged and the widget
                // reports an error until valid text is entered.
                this.errorLabel.Text = "Please insert a valid value!";
                this.errorLabel.Dock = DockStyle.Bottom;
                this.Controls.Add(this.errorLabel);
                this.inputDataHasError = true;
            }
        }
    }
    #endregion Dynamic float number box
}
