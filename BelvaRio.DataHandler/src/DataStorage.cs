using System;
using System.Collections;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Text;

namespace BelvaRio.DataHandler
{
    /// <summary>
    /// this is a storage class for all things that are needed in the management of
    /// data relevant stuff
    /// </summary>
	[XmlIncludeAttribute(typeof(Row))]
    [XmlInclude(typeof(StorageItem))] // used for reading the item in the collection without prefix
	
    [XmlInclude(typeof(Matrix))]
	public class DataStorage
	{
		/// <summary>
		/// data storage
		/// </summary>
		private StorageItemsCollection storageItems;
		/// <summary>
		/// Keys of temporary matrices; Save leaves these out of the file. Not serialized, so after
		/// Load it is empty.
		/// </summary>
		private Hashtable virtualItems;
		private int schoolattendance;
		[XmlAttribute("school_attendance")]
		/// <summary>
		/// year of school attendance
		/// </summary>
		public int SchoolAttendance
		{
			// Zero means unset, so the getter falls back to 6; this also turns an explicit zero
			// into 6.
			get { if (schoolattendance == 0) { schoolattendance = 6; } return schoolattendance; }
			set { schoolattendance = value; }
		}

		/// <summary>
		/// start of data range
		/// </summary>
        [XmlAttribute("StartYear")]
        public int StartYear;

        /// <summary>
        /// end of data range
        /// </summary>
        [XmlAttribute("StopYear")]
        public int StopYear;

        /// <summary>
        /// name of data project if choosen
        /// </summary>
        [XmlAttribute("name")]
        public string Name;

        /// <summary>
        /// autor of data range if choosen
        /// </summary>
        [XmlAttribute("author")]
        public string Author;

        /// <summary>
        /// description of data range if chosen
        /// </summary>
        [XmlAttribute("description")]
        public string Description;

        /// <summary>
        /// version of data range.
        /// </summary>
        [XmlAttribute("version")]
        public string Version;

        /// <summary>
        /// store wether datasets are modified
        /// </summary>
        private bool isModified;

        /// <summary>
        /// Flag Modified information
        /// </summary>
        public bool IsModified
        {
            set { isModified = value; }
            get { return isModified; }
        }

        /// <summary>
        /// get item with the given data
        /// </summary>
        /// <param name="name">name/key to ref required data</param>
        [XmlArrayItem(typeof(StorageItem))]
        public object this[string name]
        {
            get
            {
                return storageItems[name];
            }
            set
            {
                storageItems[name] = value;
            }
        }

        /// <summary>
        /// get storage items object
        /// </summary>
        public StorageItemsCollection Items
        {
            get
            {
                return storageItems;
            }
            set
            {
                storageItems = value;
            }
        }
		/// <summary>
		/// creates new temporary matrix.
		/// </summary>
		/// <param name="id">name of matrix</param>
		/// <param name="size">size of matrix</param>
		public void generateNewTmpMatrix(String id, int size)
		{
			// A key that is already temporary is left alone, so calling twice keeps the first
			// matrix and its values.
			if (!virtualItems.ContainsKey(id))
			{
				// Rows get StopYear - StartYear + 1 cells because Row(size) holds size + 1 values,
				// one per year in the inclusive range, e.g. 2010..2020 gives 11.
				Matrix m = new Matrix(size, StopYear - StartYear);
				StorageItem item = new StorageItem(id, m);

				Items.Add(item);
				virtualItems.Add(id, m);
			}
		}
        /// <summary>
        /// initiate new storage with default values set by settings storage
        /// </summary>
        public DataStorage()
        {
            storageItems = new StorageItemsCollection();
			virtualItems = new Hashtable();
            IsModified = false;
        }
        /// <summary>
        /// initiate new storage within a given range
        /// </summary>
        /// <param name="start">start of projection range</param>
        /// <param name="end">end of projection range</param>
        public DataStorage(int start, int end)
        {
            storageItems = new StorageItemsCollection();
            StartYear = start;
            StopYear = end;
			virtualItems = new Hashtable();
            IsModified = false;
        }
        /// <summary>
        /// initiante new storage within a given range, autor and description information
        /// </summary>
        /// <param name="start">start of projection range</param>
        /// <param name="end">end of projection range</param>
        /// <param name="author">autor of project</param>
		/// <param name="datasetname">namespace of dataproject</param>
        /// <param name="description">description of data source</param>
		/// <param name="attendance">year of school attendance</param>
		public DataStorage(int start, int end, string author, string datasetname, string description, int attendance)
        {
            storageItems = new StorageItemsCollection();
            StartYear = start;
            StopYear = end;
			SchoolAttendance = attendance;
			virtualItems = new Hashtable();
            Author = author;
            Name = datasetname;
            Description = description;
            IsModified = false;
        }
		/// <summary>
        /// Serializes the storage without temporary items to the specified file.
		/// </summary>
		/// <param name="path">file path</param>
		public void Save(string path)
        {
            XmlTextWriter writer = new XmlTextWriter(path, new UTF8Encoding());

            writer.Formatting = Formatting.Indented; // better to read
            writer.Indentation = 4;

			// Items is swapped for a copy without the temporary keys only while serializing, then
			// restored so the temporary matrices stay in memory.
			StorageItemsCollection old = Items;
			StorageItemsCollection nItems = new StorageItemsCollection();
			foreach(StorageItem i in Items)
			{
				if (!virtualItems.ContainsKey(i.Key))
				{
					nItems.Add(i);
				}
			}

			try
			{
				Items = nItems;
				Serializer.Serialize(writer, this);
			}
			finally
			{
				Items = old;
				writer.Close();
			}
        }

        /// <summary>
        /// Deserializes the xml file to a DataStorage object
        /// </summary>
        /// <param name="path">file path</param>
        public static DataStorage Load(string path)
        {
            // StreamReader reads UTF-8 by default, matching the encoding that Save writes.
            StreamReader reader = new StreamReader(path);
			try
			{
			    return (DataStorage)Serializer.Deserialize(reader);
			}
			finally
			{
				reader.Close();
			}
        }

        /// <summary>
		/// Deserializes the xml according to given parameters
        /// </summary>
        public static DataStorage Load(TextReader reader)
        {
            return (DataStorage)Serializer.Deserialize(reader);
        }

		/// <summary>
		/// load xml data into storage
		/// </summary>
		/// <param name="reader">xml-reader</param>
		/// <returns>loaded storage</returns>
		public static DataStorage Load(XmlReader reader)
		{
			return (DataStorage)Serializer.Deserialize(reader);
		}

		private static System.Xml.Serialization.XmlSerializer serializer;

		/// <summary>
		/// initiate and retrieve serializer object
		/// </summary>
		private static System.Xml.Serialization.XmlSerializer Serializer
		{
			
			get
			{
				// The serializer is built once, since each one built with overrides generates an
				// assembly that is never unloaded. Root name, namespace and extra types must match
				// between saving and loading, or files cannot be read back.
				if (serializer != null) return serializer;
				System.Xml.Serialization.XmlAttributeOverrides attributeOverrides = new XmlAttributeOverrides();
				System.Xml.Serialization.XmlRootAttribute rootAttribute = new XmlRootAttribute("DataStorage");
				return serializer = new XmlSerializer(typeof(DataStorage), attributeOverrides, new Type[] { typeof(Row), typeof(Matrix) }, rootAttribute, "http://www.belvario.example/SPT");

			}

		}
	}
}
