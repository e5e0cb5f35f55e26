using System;
using System.Collections.Generic;

namespace Alvovio.UI.UsageAnalysis
{
	/// <summary>
	/// The actions of one run of an application, in the order the user took them.
	/// </summary>
	public class ActionSequence
	{
		/// <summary>
		/// One action taken: when, on which component of which container, and which event.
		/// </summary>
		public class Record
		{
			public DateTime Time;
			public string Component;
			public string Container;
			public int ItemNum;
			public string Event;
		}

		public string Context;
		public DateTime Started;
		/// <summary>
		/// True until the run ends normally.
		/// </summary>
		public bool Partial = true;
		public List<Record> Records = new List<Record>();

		/// <summary>
		/// An empty sequence of the running application, started now.
		/// </summary>
		public static ActionSequence MakeForActiveContext()
		{
			ActionSequence sequence = new ActionSequence();
			sequence.Context = Util.ActiveContext;
			sequence.Started = DateTime.Now;
			return sequence;
		}

		public void Save(string path)
		{
			Util.SerializeToXml(this, path);
		}

		/// <summary>
		/// Saves to the sequence's own file in the data folder, named by its start.
		/// </summary>
		public void Save()
		{
			Save(Util.DataFolder + "sequence-" + Started.ToString("yyyyMMdd-HHmmss-fff") + ".xml");
		}
	}
}
