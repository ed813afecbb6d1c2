/*
 * Pairs a text id, looked up in the question table for the button caption, with the int value that
 * option stores when chosen.
 */
namespace BelvaRio.Forms
{
	public class RadioItem
	{
		private int value_;
		private string id_;
		public int Value_
		{
			get{return value_;}
			set{value_ = value;}
		}

		public string Id_
		{
			get{return id_;}
			set{id_ = value;}
		}

		public RadioItem(string id, int value)
		{
			this.value_ = value;
			this.id_ = id;
		}
	}
}
