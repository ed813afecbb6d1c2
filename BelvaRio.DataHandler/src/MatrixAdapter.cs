using System;
using System.Collections;
using System.ComponentModel;

namespace BelvaRio.DataHandler
{
    /// <summary>
    /// The adapter connects the actual Matrix with the needed questions and creates
	/// a row-views of the actual Matrix. Due to number overflow issues, the datagridview
	/// shows only the desired years, not all. This is the overflow issue fix.
    /// </summary>
	public class MatrixAdapter : System.Collections.CollectionBase, System.ComponentModel.ITypedList
	{
        ArrayList questions;
		int start;
		int end;
		CurrentLanguageObject internationalization_;
		private Matrix matrix;

		/// <summary>
		/// Returns an empty string when no language object is set. An unknown id gives a null table
		/// entry, and ToString on it throws.
		/// </summary>
		private string getQuestion(string id)
		{
			string res = "";
			if (internationalization_ != null)
			{
				res = internationalization_.Questiontable_[id].ToString();
			}

			return res;
		}
        /// <summary>
        /// create the adapter with the given matrix, question and 
        /// start and end information
        /// </summary>
        /// <param name="matrix">the matrix to use</param>
        /// <param name="questions">a questions array</param>
        /// <param name="start">first year</param>
        /// <param name="end">last year</param>
        /// <param name="inter">language object for the question texts</param>
		public MatrixAdapter(Matrix matrix, ArrayList questions, int start, int end, CurrentLanguageObject inter)
		{
			this.questions = questions;
			this.start = start;
			this.end = end;
			this.matrix = matrix;
			this.internationalization_ = inter;


			int i = 0;
			// Row i is paired with questions[i], so the question list must have at least as many
			// entries as the matrix has rows.
			foreach (Row row in matrix.Rows)
			{
				RowAdapter item = new RowAdapter(
					row, 
					getQuestion(((TableItem)questions[i]).Id),
					start, 
					end, 
					((TableItem)questions[i]).Start,
					((TableItem)questions[i]).Decimals);
				
				InnerList.Add(item);
				i++;
			}
			
		}

		/// <summary>
		/// get list of questions.
		/// </summary>
		public ArrayList Questions
		{
			get { return questions; }
		}

		/// <summary>
		/// get list of rows
		/// </summary>
		public ArrayList Rows
		{
			get { return InnerList; }
		}
		/// <summary>
		/// Index operator
		/// </summary>
		public RowAdapter this[int i]
		{
			get{
				return (RowAdapter) InnerList[i];
			}
			set{
				InnerList[i] = value;
			}
		}
				
		/// <summary>
		/// Returns an enumerator on the current row
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return InnerList.GetEnumerator();
		}
		/// <summary>
		/// Add a row
		/// </summary>
		public void Add(Object row)
		{
			// Wrapped as the constructor does, with the question of the same index.
			TableItem question = (TableItem)questions[InnerList.Count];
			InnerList.Add(new RowAdapter((Row) row, getQuestion(question.Id), start, end, question.Start, question.Decimals));
		}

//#################################################################
//#                   Typedlist overrides                         #
//#################################################################
		
		/// <summary>
		/// create property descriptor for every column to support
		/// different datatypes
		/// </summary>
		public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
		{
			// Column order matters: the first column is named " " and holds the question text,
			// then one column per year from start to end inclusive, named by the year.
			ArrayList list = new ArrayList();
			// extra column for desired questions
			MatrixPropertyDescriptor pd1 = new MatrixPropertyDescriptor(" ", this);
			list.Add(pd1);
			for (int i = start; i <= end; i++)
			{
				// Year columns use the constructor without an adapter; values are reached only
				// through the RowAdapter passed as component.
				list.Add(new MatrixPropertyDescriptor(i.ToString()));    
			}			

			// create store and return it		
			PropertyDescriptor[] store = new PropertyDescriptor[list.Count];
			list.CopyTo(store, 0);

			return new PropertyDescriptorCollection(store) ;
		}

		public string GetListName(PropertyDescriptor[] listAccessors)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		
	}
}
