/*
 * Plain holder for one graph entry: a table name, a row index in it, a question id, a start value
 * and a hashtable of buttons. Every property reads and writes its field with no checks.
 */
using System;
using System.Collections;

namespace BelvaRio.DataHandler
{
	public class GraphItem
	{
		private String table;
		private int row;
		private string questid;
		private int start;
		private Hashtable visibleonbuttons;

		public Hashtable Visibleonbuttons
		{
			get { return visibleonbuttons; }
			set { visibleonbuttons = value; }
		}


		public GraphItem(String table, int row, string questid, int start)
		{
			this.table = table;
			this.row = row;
			this.questid = questid;
			this.start = start;
			this.visibleonbuttons = new Hashtable();
		}

		/// <summary>
		/// Keeps the caller's hashtable reference, so later changes by the caller show here. A null
		/// argument leaves Visibleonbuttons null, unlike the other constructor, which creates an
		/// empty table.
		/// </summary>
		public GraphItem(String table, int row, string questid, int start, Hashtable tab)
		{
			this.table = table;
			this.row = row;
			this.questid = questid;
			this.start = start;
			this.visibleonbuttons = tab;
		}
		public int Start
		{
			get { return start; }
			set { start = value; }
		}
		/// <summary>
		/// table item/matrix 
		/// </summary>
		public String Table
		{
			get { return table; }
			set { table = value; }
		}
		/// <summary>
		/// selected row in table
		/// </summary>
		public int Row
		{
			get { return row; }
			set { row = value; }
		}
		/// <summary>
		/// question id
		/// </summary>
		public string Questid
		{
			get { return questid; }
			set { questid = value; }
		}
	}
}
