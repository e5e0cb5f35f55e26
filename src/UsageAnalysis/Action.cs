/*
 * Hooks one event of a component through reflection. Each time the event fires, it adds a timed
 * record to an ActionSequence and a key to the tallies' active context. The names are taken once
 * in the constructor, so renaming the component later changes neither the records nor the keys.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace Alvovio.UI.UsageAnalysis
{
	/// <summary>
	/// An event of a component that is recorded each time it is raised: into the sequence, and
	/// counted in the running application's tallies.
	/// </summary>
	public class Action
	{
		private readonly string componentName;
		private readonly string containerName;
		private readonly int itemNum;
		private readonly string eventName;
		private readonly ActionSequence sequence;
		private readonly Tallies tallies;

		public Action(IComponent component, Control container, int itemNum, EventInfo eventInfo, ActionSequence sequence, Tallies tallies)
		{
			Control control = component as Control;
			ToolStripItem item = component as ToolStripItem;
			string name = control != null ? control.Name : (item != null ? item.Name : null);
			// Falls back to the type name when the component has no name or is neither a Control
			// nor a ToolStripItem.
			componentName = String.IsNullOrEmpty(name) ? component.GetType().ToString() : name;
			containerName = container != null ? container.Name : "";
			this.itemNum = itemNum;
			eventName = eventInfo.Name;
			this.sequence = sequence;
			this.tallies = tallies;

			MethodInfo handler = typeof(Action).GetMethod("OnEvent", BindingFlags.NonPublic | BindingFlags.Instance);
			// Binds OnEvent to this instance as a delegate of the event's own handler type, then
			// adds it to the component's event.
			eventInfo.AddEventHandler(component, Delegate.CreateDelegate(eventInfo.EventHandlerType, this, handler));
		}

		private void OnEvent(object sender, EventArgs e)
		{
			ActionSequence.Record record = new ActionSequence.Record();
			record.Time = DateTime.Now;
			record.Component = componentName;
			record.Container = containerName;
			record.ItemNum = itemNum;
			record.Event = eventName;
			sequence.Records.Add(record);
			// The key joins container, component, item number and event name. For example,
			// container "main", component "buttonOK", item 0 and Click give
			// "main/buttonOK[0].Click".
			tallies.ActiveContextTallies.Add(containerName + "/" + componentName + "[" + itemNum + "]." + eventName);
		}
	}
}
