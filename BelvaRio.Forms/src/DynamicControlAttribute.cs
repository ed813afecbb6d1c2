using System;



namespace BelvaRio.Forms
{
    /// <summary>
    ///   The attribute used to mark classes that are dynamic controls
    /// </summary>
    public class DynamicControlAttribute : Attribute
    {
        /// <summary>
        ///   The name of the dynamic control.
        /// </summary>
        protected String name;

        #region Constructor

        ///<summary>
        ///  Creates a new dynamic control attribute.
        ///</summary>
        ///<param name = "name">The name of the dynamic control</param>
        public DynamicControlAttribute(String name)
        {
            // The name is stored exactly as given; null or empty values are not rejected.
            this.name = name;
        }

        /// <summary>
        ///   Gets or sets the dynamic control&rsquo;s name
        /// </summary>
        public String Name
        {
            get { return name; }
            // The name stays writable after construction, so the registered name can be changed at
            // run time.
            set { name = value; }
        }

        #endregion

    }
}
