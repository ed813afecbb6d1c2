/*
 * Describes one matrix row for MatrixAdapter. Id is looked up for the row's label, and Decimals
 * sets the rounding, with 0 giving grouped whole numbers. Start offsets the first shown year: with
 * a first year of 2000 and Start 2, the 2000 and 2001 columns show " - ".
 */
using System.Collections;

namespace BelvaRio.DataHandler
{
	public class TableItem
	{
		int decimals;
		string id;
		int start;
		private Hashtable visibleonbuttons;

		public int Decimals
		{
			get { return decimals; }
			set { decimals = value; }
		}
		public string Id
		{
			get { return id; }
			set { id = value; }
		}

		public int Start
		{
			get { return start; }
			set { start = value; }
		}
		/// <summary>
		/// which button is usefull for this action
		/// </summary>
		public Hashtable Visibleonbuttons
		{
			get { return visibleonbuttons; }
			set { visibleonbuttons = value; }
		}



		

		public TableItem(string id, int start, int decimals)
		{
			this.decimals = decimals;
			this.id = id;
			this.start = start;
			this.visibleonbuttons = new Hashtable();
		}

		/// <summary>
		/// Stores the passed hashtable reference, and a null argument stays null.
		/// </summary>
		public TableItem(string id, int start, int decimals, Hashtable visible)
		{
			this.decimals = decimals;
			this.id = id;
			this.start = start;
			this.visibleonbuttons = visible;
		}
	}
}
