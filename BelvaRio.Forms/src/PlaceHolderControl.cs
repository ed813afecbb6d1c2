/*
 * Shows one docked label as a dynamic control registered under "PlaceHolder". Setting the language
 * object, the data object or the text id rebuilds the label, which resets its text to "Test".
 * ActivateSection reads a radio button's value and appends it to the label text.
 */
using System;
using System.Windows.Forms;

using BelvaRio.DataHandler;

namespace BelvaRio.Forms
{
    [DynamicControlAttribute("PlaceHolder")]
    public class PlaceHolderControl : DynamicControl
    {
        private System.ComponentModel.IContainer components = null;
        private DataStorage dataobject;
        string textid;
        private System.Windows.Forms.Label label1;
        private CurrentLanguageObject internationalization_;
        public CurrentLanguageObject Internationalization
        {
            get
            {
                return internationalization_;
            }
            set
            {
                internationalization_ = value;
                // The rebuild swaps in a new label1, so any text set earlier through SetLabel is
                // lost.
                InitializeComponent();


            }
        }

        public PlaceHolderControl(string id)
            : base(id)
        {
            Name = id;
            InitializeComponent();
        }

        public override void UpdateDataObject()
        {

            
        }

        public BelvaRio.DataHandler.DataStorage Dataobject
        {
            get
            {
                return dataobject;
            }
            set
            {
                dataobject = value;
                InitializeComponent();

            }
        }

        public string TextId
        {
            get
            {
                // Returns an empty string while no id has been set, so callers never get null.
                return (textid == null) ? "" : textid;
            }
            set
            {
                textid = value;
                InitializeComponent();

            }
        }

        protected override void Dispose(bool disposing)
        {
                        if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public void SetLabel(string text)
        {
            label1.Text = text;
        }

        public void ActivateSection()
        {
            try
            {
                // Any exception raised while finding the radio button or reading its Value is
                // caught, and the label keeps its text.
                RadioButtonControl radio = FindRadioButton(this,"basic_settings_14");
                int sel=radio.Value;
                SetLabel(label1.Text+" noch dabei: "+sel);
            }
            catch (Exception)
            {
            }
        }





        /// <summary>
        /// Disposes the old label and clears all child controls before adding the new one, so
        /// repeated calls leave exactly one child.
        /// </summary>
        private void InitializeComponent()
        {
            if (this.label1 != null) this.label1.Dispose();
            Controls.Clear();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.IsAccessible = true;

            // 
            // DynamicControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;

        


            this.label1.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.Controls.Add(this.label1);
            this.label1.Text = "Test";



            this.ResumeLayout(false);
            this.PerformLayout();
            
        }
    }

}
