using System;
using System.Collections;
using System.Collections.Generic;


namespace BelvaRio.DataHandler
{
	/// <summary>
	/// this is the row item
	/// </summary>
	public class Row : IEnumerable
	{
		List<double> data;

		/// <summary>
		/// if no size for the row is given, then create an empty
		/// list.
		/// </summary>
		public Row()
		{
			data = new List<double>();
		}

		/// <summary>
		/// if the size is given, the default is generated.
		/// </summary>
		/// <param name="size"></param>
		public Row(int size)
		{
			data = new List<double>();

			// The loop runs inclusively, so size + 1 cells are created, all NaN to mark a missing
			// value; size 10 gives 11 cells.
			for (int i = 0; i <= size; i++)
				data.Add(double.NaN);
		}

		/// <summary>
		/// Index operator.
		/// </summary>
		public double this[int i]
		{
			get
			{
				return data[i];
            }
            set
            {
                data[i] = value;
            }
        }

		/// <summary>
		/// Returns an enumerator
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return data.GetEnumerator(); ;
		}

		/// <summary>
		/// Adds to the current list.
		/// Automatic conversion to double occurs.
		/// </summary>
		/// <param name="item">something to be converted</param>
		public void Add(Object item)
		{
			data.Add(Convert.ToDouble(item));
		}

		/// <summary>
		/// get number of cells in row
		/// </summary>
		public int Count
		{
			get
			{
				return data.Count;
			}
		}
	}
}
