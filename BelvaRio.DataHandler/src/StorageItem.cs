using System.Xml.Serialization;

namespace BelvaRio.DataHandler
{
	/// <summary>
	/// data saved in the storage
	/// </summary>
	public class StorageItem
	{
		/// <summary>
		/// key to ref stored item
		/// </summary>
		[XmlAttribute("key")]
		public string Key;

		/// <summary>
		/// stored data (scalar, matrix,...)
		/// </summary>
		[XmlElement(typeof(StorageItem))]
		[XmlElement(typeof(double))]
		[XmlElement(typeof(Matrix))]
		[XmlElement(typeof(int))]
		[XmlElement(typeof(float))]
		public object Data;

		/// <summary>
		/// Parameterless constructor is required by XmlSerializer to rebuild the item on load.
		/// </summary>
		public StorageItem() {}

		public StorageItem(string key, object data) { Key = key; Data = data;}
	}
}
