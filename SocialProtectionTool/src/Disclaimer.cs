/*
 * A fixed-size dialog that shows the tool's disclaimer text and closes when OK is clicked or Enter
 * is pressed, since OK is its AcceptButton.
 */
using System;
using System.Windows.Forms;

namespace SocialProtectionTool
{
	/// <summary>
	/// The disclaimer window of the Help menu.
	/// </summary>
	public class Disclaimer : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label DisclaimerLabel;
		private System.Windows.Forms.Button CloseButton;

		public Disclaimer()
		{
			this.InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.DisclaimerLabel = new System.Windows.Forms.Label();
			this.CloseButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// DisclaimerLabel
			// 
			this.DisclaimerLabel.Location = new System.Drawing.Point(12, 12);
			this.DisclaimerLabel.Name = "DisclaimerLabel";
			this.DisclaimerLabel.Size = new System.Drawing.Size(396, 110);
			this.DisclaimerLabel.Text = "The Social Protection Tool computes its results from the data and assumptions that you enter. "
				+ "The results are estimates and projections, not forecasts, and depend entirely on that input.\n\n"
				+ "The tool is provided as is, without warranty of any kind. No one involved in making it is liable "
				+ "for decisions taken on the basis of its results.";
			// 
			// CloseButton
			// 
			this.CloseButton.Location = new System.Drawing.Point(333, 130);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Size = new System.Drawing.Size(75, 23);
			this.CloseButton.Text = "OK";
			this.CloseButton.UseVisualStyleBackColor = true;
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// Disclaimer
			// 
			this.AcceptButton = this.CloseButton;
			this.ClientSize = new System.Drawing.Size(420, 165);
			this.Controls.Add(this.DisclaimerLabel);
			this.Controls.Add(this.CloseButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Disclaimer";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Disclaimer";
			this.ResumeLayout(false);
		}

		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
