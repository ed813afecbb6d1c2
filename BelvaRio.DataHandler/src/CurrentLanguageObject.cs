using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;

namespace BelvaRio.DataHandler
{
	/// <summary>
	/// this class contains the questions and answeres to displayed. All strings
	/// for the projection are defined here.
	/// </summary>
	public class CurrentLanguageObject
	{
		private Hashtable questiontable_;
		private DataStorage dataObject_;

		/// <summary>
		/// a storage item for the data, must be a reference so the datastorage can be manipulated
		/// in all layers
		/// </summary>
		public DataStorage DataObject
		{
			get
			{
				if (dataObject_ == null)
				{
					// A missing storage is created empty on first access, so placeholders resolve
					// with StartYear 0 and attendance 6.
					dataObject_ = new DataStorage();
				}

				return dataObject_;
			}
			set { dataObject_ = value; }
		}

		/// <summary>
		/// generated hash of the questions
		/// </summary>
		[XmlIgnore]
		public Hashtable Questiontable_
		{
			// Built once and cached, so year values change later in DataObject do not reach texts
			// already generated; set it to null to rebuild.
			get {
				if(questiontable_ == null)
				{
					questiontable_ = generateHashTable();
				}

				return questiontable_; }
			set { questiontable_ = value; }
		}

		/// <summary>
		/// parse given filename.
		/// </summary>
		/// <param name="path">path to xml</param>
		/// <returns>CurrentLanguageObject</returns>
		public static CurrentLanguageObject Load(string path)
		{
			XmlTextReader reader = new XmlTextReader(path);
			// A null resolver stops the reader from fetching external DTDs or entities.
			reader.XmlResolver = null;

			return Load(reader);
		}

		/// <summary>
		/// parse given xml.
		/// </summary>
		/// <param name="reader">xml-reader</param>
		/// <returns>CurrentLanguageObject</returns>
		public static CurrentLanguageObject Load(XmlReader reader)
		{
			try
			{
				return (CurrentLanguageObject)Serializer.Deserialize(reader);
			}
			finally
			{
				// The reader is closed even when deserialization fails, which also closes the file
				// opened by the path overload.
				reader.Close();
			}
		}

		private static XmlSerializer serializer;

		/// <summary>
		/// serializer for parsing, built once: each new serializer with overrides generates a new
		/// assembly that is never unloaded
		/// </summary>
		private static XmlSerializer Serializer
		{
			get
			{
				if (serializer != null) return serializer;
				// add items; the overrides replace the member's own attributes, so its array and
				// item names are given again
				XmlAttributes attr = new XmlAttributes();
				attr.XmlArray = new XmlArrayAttribute("strings");
				attr.XmlArrayItems.Add(new XmlArrayItemAttribute("question", typeof(Question)));

				// register questions which are implemented now
				// per language there can be only one question id
				foreach (Type t in typeof(CurrentLanguageObject).Assembly.GetTypes())
				{
					// Every Question subclass gets an array item named by its full type name.
					if (t.IsSubclassOf(typeof(Question)))
					{
						attr.XmlArrayItems.Add(new XmlArrayItemAttribute(t.ToString(), t));
					}
				}
				// regsiter some attributes
				XmlAttributeOverrides overrides = new XmlAttributeOverrides();
				overrides.Add(typeof(CurrentLanguageObject), "questions", attr);
				// to parse the array with diverent questions, add them here
				ArrayList ar = new ArrayList();

				return serializer = new XmlSerializer(
							typeof(CurrentLanguageObject),
							overrides,
							ar.ToArray(typeof(System.Type)) as Type[],
							new XmlRootAttribute("currentlanguageobject"),	// note the small chars
							"http://www.belvario.example/internationalization");  // and the namespace

			}
		}

		/// <summary>
		/// generate hash of the question and answers.
		/// </summary>
		/// <returns></returns>
		public Hashtable generateHashTable()
		{
			Hashtable questiontable = new Hashtable();
			foreach (Question q in this.questions)
			{
				// When an id occurs more than once, the first occurrence wins and later duplicates
				// are dropped.
				if (!questiontable.ContainsKey(q.ID))
					questiontable.Add(q.ID, this.ReplaceText(q.quest));
			}

			return questiontable;
		}
		/// <summary>
		/// This method replaces set strings in the question- and answertextes such as
		/// the ${baseyear} variable with the start date (optionally plus a number of years)
		/// or the ${attendance} variable with the year of school attendance.
		/// </summary>
		/// <param name="unmodified">original sentence to modify</param>
		/// <returns>new modified sentence</returns>
		private String ReplaceText(String unmodified)
		{
			// Each baseyear form is worked out in turn, and Replace swaps every copy of it.
			String result = unmodified;
			System.Text.RegularExpressions.Regex r;
			System.Text.RegularExpressions.Regex i;
			r = new System.Text.RegularExpressions.Regex(@"[\$]{baseyear[+;0-9]*}");
			i = new System.Text.RegularExpressions.Regex(@"[\$]{attendance}");
			System.Text.RegularExpressions.MatchCollection m = r.Matches(unmodified);
			System.Text.RegularExpressions.MatchCollection v = i.Matches(unmodified);
			foreach (System.Text.RegularExpressions.Match match in m)
			{
				String regMatch = match.ToString();
				if (!regMatch.Contains("+"))
				{
					result = result.Replace(regMatch, this.DataObject.StartYear.ToString());
				}
				else
				{
					// Takes the digits between "+" and the closing brace, e.g. "${baseyear+3}"
					// with StartYear 2010 gives 2013; a ";" in the match makes int.Parse throw.
					String number = regMatch.Substring(regMatch.IndexOf("+"));
					number = number.Remove(0, 1);
					number = number.Remove(number.Length-1, 1);
					int resultingYear = this.DataObject.StartYear + int.Parse(number);
					result = result.Replace(regMatch, resultingYear.ToString());
				}
			}

			if (v.Count > 0)
			{
				result = result.Replace(v[0].ToString(), this.DataObject.SchoolAttendance.ToString());
			}
			return result;
		}

		/// <summary>
		/// the questions list
		/// </summary>
		[XmlArray("strings"), XmlArrayItem("question")]
		public Question[] questions;
	}
}
