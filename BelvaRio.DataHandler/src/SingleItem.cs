/*
 * Pairs a year with a value that the setter and getter round to two decimals.
 */
using System;

namespace BelvaRio.DataHandler
{
    public class SingleItem
    {
        int year;
        private double value;

        public SingleItem(int year, double value)
        {
            this.year = year;
            this.value = value;
        }

        public int Year
        {
            get { return year; }
            set { year = value; }
        }
        public double Value
        {
			get
			{
				// NaN, negative infinity and values at or below -1e+308 read as 0. The constructor
				// does not round, so 3.14159 passed there reads back as 3.14.
				if (this.value > -1e+308)
					return Math.Round(this.value, 2);
				else
					return 0;

			}
            set { this.value = Math.Round(value, 2); }
        }
    }
}
