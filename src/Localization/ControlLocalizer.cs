using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

using Alvovio.Resources;

namespace Alvovio.UI.Localization
{
	/// <summary>
	/// Replaces the texts of controls that are StringTable keys with the table's texts.
	/// </summary>
	public static class ControlLocalizer
	{
		private static readonly Dictionary<Type, List<string>> propertyNames = new Dictionary<Type, List<string>>();

		/// <summary>
		/// Registers a string property of the control type, and of the types that derive from it,
		/// to be localized besides Text.
		/// </summary>
		public static void AddLocalizablePropertyName(Type controlType, string propertyName)
		{
			if (!propertyNames.ContainsKey(controlType))
				propertyNames[controlType] = new List<string>();
			propertyNames[controlType].Add(propertyName);
		}

		/// <summary>
		/// Localizes the control and its child controls, leaving out the excluded controls and
		/// their children. A value that is no key stays as it is.
		/// </summary>
		public static void Localize(Control control, ICollection<Control> excluded)
		{
			if (excluded.Contains(control))
				return;

			control.Text = Translate(control.Text);
			for (Type type = control.GetType(); type != null; type = type.BaseType)
			{
				List<string> names;
				if (!propertyNames.TryGetValue(type, out names))
					continue;
				foreach (string name in names)
				{
					PropertyInfo property = control.GetType().GetProperty(name, typeof(string));
					property.SetValue(control, Translate((string)property.GetValue(control, null)), null);
				}
			}

			foreach (Control child in control.Controls)
				Localize(child, excluded);
		}

		private static string Translate(string value)
		{
			if (String.IsNullOrEmpty(value))
				return value;
			return StringTable.GetString(value) ?? value;
		}
	}
}
