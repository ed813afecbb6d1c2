using System;
using System.Collections;

namespace BelvaRio.DataHandler
{
	/// <summary>
	/// A matrix is a list of rows, hence a list
	/// of lists. Each row is a row item which
	/// stands for the corresponding data for questions.
	/// </summary>
	public class Matrix : System.Collections.CollectionBase, IEnumerable
	{
		public Matrix() { }

		/// <summary>
		/// creates a new matrix with the given size. Each row is defined with the
		/// rowsize as length.
		/// </summary>
		/// <param name="size">amount of data sets</param>
		/// <param name="rowsize">length of a single data set</param>
		public Matrix(int size, int rowsize)
		{
			// rowsize is passed on as is, so every row has rowsize + 1 cells.
			for (int i = 0; i < size; i++)
				InnerList.Add(new Row(rowsize));
		}

		/// <summary>
		/// creates a new matrix with the given size. Each row is defined with a default row size.
		/// </summary>
		/// <param name="size">amount of data sets</param>
		public Matrix(int size)
		{
			// Rows start empty, with no cells, unlike the sized constructor.
			for (int i = 0; i < size; i++)
				InnerList.Add(new Row());
		}

		/// <summary>
		/// Returns an arraylist
		/// </summary>
		public ArrayList Rows
		{
			get
			{
				return InnerList;
			}
		}

		/// <summary>
		/// Index operator
		/// </summary>
		public Row this[int i]
		{
			get
			{
				return (Row)InnerList[i];
			}

            set
            {
                InnerList[i] = value;
            }
		}

		/// <summary>
		/// Returns an enumerator
		/// </summary>
		public new IEnumerator GetEnumerator()
		{
			return InnerList.GetEnumerator();
		}

		/// <summary>
		/// Add a row to the matrix
		/// </summary>
		public void Add(object row)
		{
			InnerList.Add((Row)row);
		}

		/// <summary>
		/// Count all rows inside the matrix
		/// </summary>
		public new int Count
		{
			get
			{
				return InnerList.Count;
			}
		}
	}
}
