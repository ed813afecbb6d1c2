using System.Xml.Serialization;

namespace BelvaRio.DataHandler
{
	/// <summary>
	/// this class represents the question and a given ID.
	/// The ID is refered from the TableItem and GraphItem
	/// variables to gain access to the string.
	/// </summary>
	public class Question
	{
		/// <summary>
		/// ID attribute
		/// </summary>
		[XmlAttribute("id")] 
		public string ID;
		/// <summary>
		/// the question string
		/// </summary>
		public string quest;
 
	} 
}
