/*
 * Two plain holders with settable properties. RadioButtonItem ties an id, a main question id, a
 * text id and an int value together, and FloatNumberItem ties an id to a text id. Neither one
 * checks its input; the constructors store the arguments as given.
 */
namespace BelvaRio.Forms
{
	public class RadioButtonItem
	{
		string id;
		string textid;
		int value;
		string mainquest;
		public string Mainquest
		{
			get{return mainquest;}
			set{mainquest = value;}
		}
		public int Value
		{
			get{return this.value;}
			set{this.value = value;}
		}
		public string Id
		{
			get{return id;}
			set{id = value;}
		}
		public string Textid
		{
			get{return textid;}
			set{textid = value;}
		}
		public RadioButtonItem(string id, string mainquest, string textid, int value)
		{
			this.id = id;
			this.textid = textid;
			this.value = value;
			this.mainquest = mainquest;
		}
	}
	public class FloatNumberItem
	{
		string id;
		string textid;
		public string Id
		{
			get{return id;}
			set{id = value;}
		}
		public string Textid
		{
			get{return textid;}
			set{textid = value;}
		}
		public FloatNumberItem(string id ,string textid)
		{
			this.id = id;
			this.textid = textid;
		}
	}
}
