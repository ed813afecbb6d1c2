using System;
using System.ComponentModel;
using System.Globalization;

namespace BelvaRio.DataHandler
{
    /// <summary>
    /// Descriptor class to provide property necessary for binding
	/// to table form widgets
    /// </summary>
    public class MatrixPropertyDescriptor : PropertyDescriptor
    {
		/// <summary>
		/// Adapter for extended row information.
		/// </summary>
        MatrixAdapter adapter;
        private int startvalue;

        /// <summary>
        /// generate new descriptor for a given name and adapter
        /// </summary>
        /// <param name="name">name of descriptor/column</param>
        /// <param name="m">adapter of the matrix</param>
        public MatrixPropertyDescriptor(string name, MatrixAdapter m)
            : base(name, getPropertyDescriptorAttributes(name))
        {
            adapter = m;
            // Set only in the adapter column constructor and never read in the code shown.
            startvalue = 1;
        }
		/// <summary>
		/// retrieve a new descriptor with the correct name. Information is provided by 
		/// the user. No default dates are used.
		/// </summary>
		/// <param name="name"></param>
		public MatrixPropertyDescriptor(string name)
			: base(name, getPropertyDescriptorAttributes(name))
		{
		}
		/// <summary>
        /// set the MatrixAdapters value(adaptates the matrix value)
        /// </summary>
        /// <param name="component">row view</param>
        /// <param name="value">value to set</param>
        public override void SetValue(object component, object value)
        {
            RowAdapter rowAdapter = component as RowAdapter;
            if (rowAdapter != null)
            {
                // The question column is matched by the name " "; it must stay equal to the name
                // used in MatrixAdapter.GetItemProperties.
                if (this.Name == " ")
                    rowAdapter.Question = (string)value;

                int counter = 0;
                // Column name is matched to a year; counter maps year Start+k to cell k, e.g.
                // Start 2010, column "2013" gives cell 3.
                for (int i = rowAdapter.Start; i <= rowAdapter.End; i++)
                {
                    if (this.Name == i.ToString())
                        rowAdapter.Row[counter] = (double)value;
                    counter++;
                }

            }
        }
        /// <summary>
        /// get the MatrixAdapters value(adaptates the matrix value)
        /// </summary>
        /// <param name="component">row view</param>
        ///<returns></returns>
        public override object GetValue(object component)
        {
            RowAdapter rowAdapter = component as RowAdapter;
			// en-US with zero decimals formats whole numbers with group separators, e.g. 12345.6
			// gives "12,346".
			System.Globalization.NumberFormatInfo n = new System.Globalization.CultureInfo("en-US", false).NumberFormat;
			n.NumberGroupSeparator = ",";
			n.CurrencyDecimalDigits = 0;
			n.NumberDecimalDigits = 0;

			if (rowAdapter != null)
            {
                if (this.Name == " ")
                    return rowAdapter.Question;

				if (rowAdapter.Decimals == 0)
				{
					int counter = 0;
					for (int i = rowAdapter.Start; i <= rowAdapter.End; i++)
					{
						if (this.Name == i.ToString())
						{
							// Years before Start + Startyear, and values at or below -1e308, show
							// " - ". NaN fails the comparison and also shows " - ".
							if (i >= rowAdapter.Start + rowAdapter.Startyear && rowAdapter.Row[counter] > -1e+308)
							{
								// Round before Floor, so 2.5 rounds to even (2) and 3.5 gives 4.
								long val = (long)Math.Floor(Math.Round(rowAdapter.Row[counter], 0));
								return val.ToString("N", n);
							}
							else
							{
								return " - ";
							}
						}
						counter++;
					}
				}
				else
				{
					int counter = 0;
					for (int i = rowAdapter.Start; i <= rowAdapter.End; i++)
					{
						if (this.Name == i.ToString())
						{
							if (i >= rowAdapter.Start + rowAdapter.Startyear && rowAdapter.Row[counter] > -1e+308)
							{
								return Math.Round(rowAdapter.Row[counter], rowAdapter.Decimals);
							}
							else
							{
								return " - ";
							}
						}
						counter++;
					}
				}
            }           		

            // Reached when the component is not a RowAdapter or the column name matches no year in
            // range.
            return null;
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override void ResetValue(object component)
        {
        }

        public override System.Type PropertyType
        {
			get 
            {
				if (this.Name == " ")
					return typeof(string);
				else
					return typeof(double); 
			}
		}

        public override bool IsReadOnly
        {
            get { return false; }
        }
        public override System.Type ComponentType
        {
            // Reports Matrix, although GetValue and SetValue work on RowAdapter components.
            get { return typeof(Matrix); }
        }

        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }
        /// <summary>
        /// retrieve a single property descriptor for the property
        /// with the given group
        /// </summary>
        /// <param name="name">name of group</param>
        /// <returns>property descriptor item or null</returns>
        private static PropertyDescriptor getPropertyDescriptor(string name)
        {
            // create a new descriptor. it collects all properties from the
            // actual matrix type.
            PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(typeof(Matrix));
            foreach (PropertyDescriptor pd in pdc)
            {
                // if the name of this specific property is the
                // same like the wished descriptor type, then
                // return it
                if (pd.Name == name)
                    return pd;
            }

            return null;
        }

        /// <summary>
        /// Return the descriptor attributes.
        /// </summary>
        /// <param name="name">name of the desired descriptor/column</param>
        /// <returns>attribute information list</returns>
        private static Attribute[] getPropertyDescriptorAttributes(string name)
        {
            // get property descriptor for the given property
            PropertyDescriptor pd = getPropertyDescriptor(name);
            if (pd == null)
                return null;

            Attribute[] attributes = new Attribute[pd.Attributes.Count];
            // parse collection to array
            pd.Attributes.CopyTo(attributes, 0);

            return attributes;
        }
    }
}
