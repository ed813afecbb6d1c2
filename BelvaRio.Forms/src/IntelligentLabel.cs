/*
 * Shows one localized question text in a single docked, auto-sized Label. The text is looked up by
 * TextId in the language object's Questiontable_, and stays empty when there is no language object
 * or the id is empty. Each setter for language, data object or text id stores its value and then
 * rebuilds the label through InitializeComponent, so the shown text follows the latest values.
 */
using System.Drawing;
using System.Windows.Forms;
using BelvaRio.DataHandler;

namespace BelvaRio.Forms
{
	public partial class IntelligentLabel : UserControl
	{
		CurrentLanguageObject internationalization_;
		DataStorage dataobject;
		float textsize;
		string textid;
		/// <summary>
		/// An unset (zero) size reads as 10, so fonts built from it always get a size.
		/// </summary>
		public float Textsize
		{
			get
			{
				if (textsize == 0)
				{
					return 10;
				}
				else
					return textsize;
			}
			set
			{
				this.textsize = value;
			}
		}
		public IntelligentLabel()
		{
			InitializeComponent();
		}
		public IntelligentLabel(CurrentLanguageObject inter)
		{
			this.internationalization_ = inter;
			InitializeComponent();
		}
		public CurrentLanguageObject Internationalization
		{
			get
			{
				return internationalization_;
			}
			set
			{
				this.internationalization_ = value;
				// InitializeComponent reads internationalization_, so the field must be stored
				// before the rebuild for the new language to show.
				InitializeComponent();
			}
		}
		public DataStorage Dataobject
		{
			get
			{
				return this.dataobject;
			}
			set
			{
				this.dataobject=value;
				InitializeComponent();
			}
		}
		public string TextId
		{
			get
			{
				// A null id reads as empty, which getQuestion treats as no text.
				return textid == null ? "" : textid;
			}
			set
			{
				this.textid=value;
				InitializeComponent();
			}
		}

		string getQuestion(string id)
		{
			string question = "";
			if (internationalization_ != null && id != "")
			{
				question = internationalization_.Questiontable_[id].ToString();
			}
			return question;
		}
		
		/// <summary>
		/// Every setter calls this, so each change disposes the old Label and builds a new one.
		/// </summary>
		private void InitializeComponent()
		{
			if (this.label1 != null) this.label1.Dispose();
			this.Controls.Clear();
			//
			// label1
			//
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label1.Name = "label1";
			this.label1.TabIndex = 0;
			this.label1.IsAccessible = true;
			//
			// IntelligentLabel
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.label1.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.Controls.Add(this.label1);
			this.Name = "IntelligentLabel";

			this.label1.Text = getQuestion(TextId);

			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
