/*
 * Registered as the "HeadLine" dynamic control, it shows its text as a bold IntelligentLabel, or
 * shrinks to zero size when its visibility rules exclude it. The rules are built from the
 * constructor arguments and map data keys to lists of integer values. The label is shown when any
 * key's stored value matches one of its listed values, or when there is no data object or no
 * rules. Each new Dataobject reruns this check and rebuilds the label.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using BelvaRio.Forms;
using System.Drawing;
using BelvaRio.DataHandler;
namespace BelvaRio.Forms
{
    [DynamicControl("HeadLine")]
    public class HeadLineControl : DynamicControl
    {
        private IContainer components = null;
        protected IntelligentLabel intelligentLabel1;
        private String controltext;
        private System.Collections.Hashtable visibleonradiobuttons;

        public HeadLineControl(string id, string text) : base(id)
        {                
            InitializeComponent();
            ControlText = text;
        }
        public HeadLineControl(string id, System.Collections.IEnumerable args1,string text)
            : base(id)
        {
            visibleonradiobuttons = VisibleBasedOnRadioButtons(args1);                
            InitializeComponent();
            ControlText = text;            
            InitializeComponent();
        }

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
    
        /// <summary>
        /// Example: with rules {"q1": [1, 2]}, a Dataobject["q1"] of 2 shows the label. A missing
        /// value is read as -1, so it hides the label unless -1 is listed. The label sits at y =
        /// (int)Textsize + 3, so a size of 12 gives 15.
        /// </summary>
        private void InitializeComponent()
        {
            if (this.intelligentLabel1 != null) this.intelligentLabel1.Dispose();
            this.Controls.Clear();   
            bool visible = false;
            //tarkastetaan, tuleeko kontrolli näkyviin vai ei
            if(Dataobject != null && visibleonradiobuttons != null)
            {
                foreach (string key in visibleonradiobuttons.Keys)
                {
                   int i = (int)(Dataobject[key] ?? -1);
                    foreach (int k in (System.Collections.ArrayList)visibleonradiobuttons[key])
                    {
                        if (k == i)
                        {
                            visible = true;
                            break;
                        }
                    }
                    if (visible)
                    {
                        break;                  
                    }
                }
            }
            else { visible = true; }
            if (visible)
            {
            this.intelligentLabel1 = new IntelligentLabel(this.Internationalization);
            this.SuspendLayout();
            // 
            // intelligentLabel1
            // 
            
            this.intelligentLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", intelligentLabel1.Textsize, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.intelligentLabel1.AutoSize = true;
            this.intelligentLabel1.TextId = ControlText;
            this.intelligentLabel1.Location = new System.Drawing.Point(0, ((int)this.intelligentLabel1.Textsize + 3));
            this.intelligentLabel1.Name = "intelligentLabel1";
            this.intelligentLabel1.Size = new System.Drawing.Size(3, 13);
            this.intelligentLabel1.TabIndex = 0;
            // 
            // HeadLineControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.intelligentLabel1);
            this.Name = "HeadLineControl";
            this.Size = new System.Drawing.Size(60, 50);            
            this.ResumeLayout(false);
            this.PerformLayout();
            }
            else { this.Size = new Size(0, 0); this.Controls.Clear(); }
          
        }
        public String ControlText
        {
            set{

                controltext = value;
                this.intelligentLabel1.TextId = value;
            }
            get
            {
                return controltext;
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


        public override DataStorage Dataobject
        {
            get
            {
                return base.Dataobject;
            }
            set
            {
                base.Dataobject = value;
            
                InitializeComponent();
            
            }
        }
    }
}
