namespace BelvaRio.Forms
{
	partial class SingleRadioButtonControl
	{
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
	}
}
