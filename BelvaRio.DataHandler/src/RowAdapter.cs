namespace BelvaRio.DataHandler
{
    /// <summary>
    /// Adapter class for a row
    /// </summary>
    public class RowAdapter
    {
        /// <summary>
        /// Row view for one grid line: the question text plus the year span start..end that maps
        /// onto cell 0 upward.
        /// </summary>
        Row row;
        string question;
		int start;
		int end;
		/// <summary>
		/// Offset in years from Start; the grid shows " - " for years before Start + Startyear.
		/// </summary>
		private int startyear;
		/// <summary>
		/// Zero makes the grid show whole numbers with group separators; any other value rounds to
		/// that many places and returns a double.
		/// </summary>
		private int decimals;

		/// <summary>
		/// start year 
		/// </summary>
		public int Startyear
		{
			get { return startyear; }
			set { startyear = value; }
		}
		/// <summary>
		/// decimals to display
		/// </summary>
		public int Decimals
		{
			get { return decimals; }
			set { decimals = value; }
		}

        /// <summary>
        /// create the adapter with the given row, question and 
        /// start and end information
        /// </summary>
        /// <param name="row">the row to use</param>
        /// <param name="question">the question of the row</param>
        /// <param name="start">first year</param>
        /// <param name="end">last year</param>
        /// <param name="startyear">start year</param>
        /// <param name="decimals">decimals to display</param>
		public RowAdapter(Row row, string question, int start, int end, int startyear, int decimals)
        {
            this.row = row;
            this.question = question;
            this.start = start;
            this.end = end;
			this.startyear = startyear;
			this.decimals = decimals;
        }

        /// <summary>
        /// Get/Set the row of the adapter
        /// </summary>
        public Row Row
        {
			get { return row; }
			set { row = value; }
		}

        /// <summary>
        /// Get/Set the question of the adapter
        /// </summary>
        public string Question
        {
			get { return question; }
			set { question = value; }
		}
		/// <summary>
		/// get first possible year 
		/// </summary>
		public int Start
		{
			get { return start; }
		}
		/// <summary>
		/// Get last possible year
		/// </summary>
		public int End
		{
			get { return end; }
		}
	}
}
