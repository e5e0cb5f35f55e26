using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Alvovio.UI.UsageAnalysis
{
	/// <summary>
	/// Where usage data is kept, and how it is written and read.
	/// </summary>
	public static class Util
	{
		/// <summary>
		/// The folder of the usage data in the user's local application data, ending with a
		/// separator; made when it does not exist yet.
		/// </summary>
		public static string DataFolder
		{
			get
			{
				string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
					Path.Combine("Alvovio", "UsageAnalysis"));
				Directory.CreateDirectory(folder);
				return folder + Path.DirectorySeparatorChar;
			}
		}

		/// <summary>
		/// The running application, whose usage is recorded: its product name and version.
		/// </summary>
		public static string ActiveContext
		{
			get { return Application.ProductName + " " + Application.ProductVersion; }
		}

		public static void SerializeToXml<T>(T value, string path)
		{
			using (StreamWriter writer = new StreamWriter(path))
			{
				new XmlSerializer(typeof(T)).Serialize(writer, value);
			}
		}

		public static T DeserializeFromXml<T>(string path)
		{
			using (StreamReader reader = new StreamReader(path))
			{
				return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
			}
		}
	}
}
