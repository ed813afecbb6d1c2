/*
 * Turns one Row into a list of year/value pairs for a chart. The constructor reads the row once
 * and stores one SingleItem per year in an internal ArrayList. Count, the indexer, Add and
 * Contains all work on that list, so later changes to the Row do not reach items already built.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace BelvaRio.DataHandler
{
    /// <summary>
    /// List of year/value pairs for one row, used as chart data.
    /// </summary>
    public class MatrixGraphAdapter : System.Collections.IList
    {

        ArrayList list;
        string[] questions;
        int start;
        int end;
        CurrentLanguageObject internationalization_;
        private Row row;

        /// <summary>
        /// Returns an empty string when no language object is set; otherwise it reads the cached
        /// question table, where an unknown id gives a null entry and ToString on it throws.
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

        public MatrixGraphAdapter(Row row, int start, int end, CurrentLanguageObject inter, int startvalue)
        {
            list = new ArrayList();
            this.start = start;
            this.end = end;
            this.row = row;
            this.internationalization_ = inter;

            // counter is the offset from the first shown year, so year internal_start + k reads
            // cell startvalue + k.
            int counter = 0;
            int internal_start = 0;

            // The first startvalue cells are skipped; e.g. start 2010 and startvalue 2 begin at
            // year 2012 with row[2].
            internal_start = start + startvalue;

            // One cell is read for each year up to end, so the row needs at least end - start + 1
            // cells, otherwise the indexer throws.
            for (int i = internal_start; i <= end; i++)
            {
                // Row's indexer returns a double, so each item keeps a copy of the cell value,
                // including NaN for cells never filled.
                SingleItem item = new SingleItem(i, row[counter + startvalue]);
                list.Add(item);
                counter++;
            }



        }

        /// <summary>
        /// get list of questions.
        /// </summary>
        public string[] Questions
        {
            get { return questions; }
        }

        #region IList Members

        /// <summary>
        /// Appends without a type check and returns the new index, Count - 1, e.g. 0 for the first
        /// item in an empty list.
        /// </summary>
        public int Add(object value)
        {
            list.Add(value);
            return list.Count - 1;
        }

        public void Clear()
        {
            list.Clear();
        }

        /// <summary>
        /// ArrayList.Contains compares with Equals, so a SingleItem matches only under that type's
        /// own equality.
        /// </summary>
        public bool Contains(object value)
        {
            if (list.Contains(value))
                return true;
            else
                return false;
        }

        public int IndexOf(object value)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void Insert(int index, object value)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool IsFixedSize
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public bool IsReadOnly
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public void Remove(object value)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void RemoveAt(int index)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// Index operator
        /// </summary>
        public object this[int index]
        {
            // Returns the stored item as object, so callers cast it to SingleItem or to whatever
            // Add or the setter placed there.
            get
            {
                return list[index];
            }
            set
            {
                list[index] = value;
            }
        }

        #endregion

        #region ICollection Members

        public void CopyTo(Array array, int index)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Counts the years built plus any added items, e.g. start 2010, end 2020 and startvalue 2
        /// give 9; a startvalue past end - start gives 0.
        /// </summary>
        public int Count
        {
            get { return list.Count; }
        }

        public bool IsSynchronized
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public object SyncRoot
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        #endregion

        #region IEnumerable Members

        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}
