using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Alvovio.UI.UsageAnalysis
{
	/// <summary>
	/// How often each action was taken and how many runs ended abnormally, for each application,
	/// over all its runs.
	/// </summary>
	public class Tallies
	{
		/// <summary>
		/// The tallies of one application.
		/// </summary>
		public class ContextTallies
		{
			public string Context;
			public int AbendCount;
			public List<ActionTally> Actions = new List<ActionTally>();

			/// <summary>
			/// Counts the action once more.
			/// </summary>
			public void Add(string action)
			{
				ActionTally tally = Actions.Find(t => t.Action == action);
				if (tally == null)
				{
					tally = new ActionTally();
					tally.Action = action;
					Actions.Add(tally);
				}
				tally.Count++;
			}
		}

		public class ActionTally
		{
			public string Action;
			public int Count;
		}

		public List<ContextTallies> Contexts = new List<ContextTallies>();

		[XmlIgnore]
		public ContextTallies ActiveContextTallies;

		private static string FilePath
		{
			get { return Util.DataFolder + "tallies.xml"; }
		}

		/// <summary>
		/// The saved tallies, or none when nothing is saved yet, with the running application's
		/// entry active.
		/// </summary>
		public static Tallies MakeForActiveContext()
		{
			Tallies tallies = File.Exists(FilePath) ? Util.DeserializeFromXml<Tallies>(FilePath) : new Tallies();
			string context = Util.ActiveContext;
			tallies.ActiveContextTallies = tallies.Contexts.Find(c => c.Context == context);
			if (tallies.ActiveContextTallies == null)
			{
				tallies.ActiveContextTallies = new ContextTallies();
				tallies.ActiveContextTallies.Context = context;
				tallies.Contexts.Add(tallies.ActiveContextTallies);
			}
			return tallies;
		}

		public void Save()
		{
			Util.SerializeToXml(this, FilePath);
		}
	}
}
