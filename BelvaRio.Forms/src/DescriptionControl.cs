/*
 * Registered as the "Description" dynamic control, it shows a single IntelligentLabel on a light
 * steel blue background, with the control's text as the label's TextId. The constructor builds the
 * label first and then stores the text. Each new Dataobject rebuilds the label from scratch,
 * reusing the stored text and passing the data object on. Language changes are forwarded to
 * whichever label is current.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using BelvaRio.Forms;
using System.Drawing;
using BelvaRio.DataHandler;

namespace BelvaRio.Forms
{
    [DynamicControl("Description")]
    public class DescriptionControl : DynamicControl
    {
        private IContainer components = null;
        protected IntelligentLabel intelligentLabel1;

        public DescriptionControl(string id, string text)
            : base(id)
        {
            InitializeComponent();
            ControlText = text;
        }
        /// <summary>
        /// The control only displays text, so it writes nothing back to the data object.
        /// </summary>
        public override void UpdateDataObject()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private String controltext;

        public String ControlText
        {
            set
            {

                controltext = value;
                this.intelligentLabel1.TextId = value;
            }
            get
            {
                return controltext;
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
                // Rebuilding disposes the old label and creates a new one that receives this data
                // object and the stored ControlText.
                InitializeComponent();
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
                this.intelligentLabel1.Internationalization = value;
            }
        }

        private void InitializeComponent()
        {
            if (this.intelligentLabel1 != null) this.intelligentLabel1.Dispose();
            this.Controls.Clear();  
            this.intelligentLabel1 = new IntelligentLabel(this.Internationalization);
            this.SuspendLayout();

            this.BackColor = Color.LightSteelBlue;
            // 
            // intelligentLabel1
            // 
            
            this.intelligentLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.intelligentLabel1.AutoSize = true;
            this.intelligentLabel1.TextId = ControlText;
            this.intelligentLabel1.Dataobject = Dataobject;
            this.intelligentLabel1.Location = new System.Drawing.Point(3, 0);
            this.intelligentLabel1.Name = "intelligentLabel1";
            this.intelligentLabel1.Size = new System.Drawing.Size(3, 13);
            this.intelligentLabel1.TabIndex = 0;
            Font font = new Font(intelligentLabel1.Font.FontFamily, intelligentLabel1.Textsize);
            this.intelligentLabel1.Font = font;
            // 
            // HeadLineControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.intelligentLabel1);
            this.Name = "HeadLineControl";
            this.Size = new System.Drawing.Size(60, 26);
            this.ResumeLayout(false);
            this.PerformLayout();
           
        }
    }
}
