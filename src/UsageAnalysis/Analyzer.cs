/*
 * Records how a Windows Forms application is used by attaching a recording Action to the Click
 * event of each leaf component on forms as they open. Start subscribes to Application.Idle and
 * ApplicationExit and then checks for a temp file left by an earlier run. The idle handler rescans
 * open forms when their count changes, walks child collections recursively, and rewrites the temp
 * file every two minutes. Save on exit stores the sequence and tallies and deletes the temp file,
 * so a temp file found at the next start is counted as an abend.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace Alvovio.UI.UsageAnalysis {
	public class Analyzer {
		/// <summary>
		/// Forms are rescanned only when the open form count changes, so closing one form and
		/// opening another between two idle calls is not noticed.
		/// </summary>
		private int mLastOpenFormsCount;
		/// <summary>
		/// Holds form type names, so later instances of a type already seen are skipped, whether or
		/// not the first one was hooked.
		/// </summary>
		private List<string> mHookedList;
		private List<Action> mActions;
		private Tallies mTallies;
		private ActionSequence mSequence;
		private static Analyzer theInstance;
		/// <summary>
		/// If SaveTemp fails, this keeps its old value and the next idle call tries again.
		/// </summary>
		private DateTime mLastTempSave = DateTime.MinValue;

		public Tallies Tallies { get { return mTallies; } }
		public ActionSequence Sequence { get { return mSequence; } }
		/// <summary>
		/// Lazy creation with no locking, so it is meant to be used from the UI thread.
		/// </summary>
		public static Analyzer Instance { get { if (theInstance == null) theInstance = new Analyzer(); return theInstance; } }
		public static string TempFileName { get { return "tmp.xml"; } }
		public static string TempFilePath { get { return Util.DataFolder + TempFileName; } }

		private Analyzer() {
			mHookedList = new List<string>();
			mActions = new List<Action>();
			mSequence = ActionSequence.MakeForActiveContext();
			mTallies = Tallies.MakeForActiveContext();
		}

		public void Start(string appInfo) {
			Application.Idle += new EventHandler(OnAppIdle);
			Application.ApplicationExit += new EventHandler(OnAppExit);
			CheckAbend();
		}

		public event HookingFormHandler HookingForm;
		public event HookingComponentHandler HookingComponent;
		public event AbendDetectedHandler AbendDetected;

		public delegate void HookingFormHandler(object sender, HookingFormEventArgs args);
		public class HookingFormEventArgs : EventArgs {
			public readonly Form Form;
			/// <summary>
			/// This defaults to false, so once any HookingForm handler is attached, a form is
			/// hooked only if a handler sets this to true.
			/// </summary>
			public bool DoHook;

			public HookingFormEventArgs(Form f) {
				Form = f;
			}
		}

		public delegate void HookingComponentHandler(object sender, HookingComponentEventArgs args);
		public class HookingComponentEventArgs : EventArgs {
			public readonly IComponent Component;
			public bool DoHook;

			public HookingComponentEventArgs(IComponent comp) {
				Component = comp;
			}
		}

		public delegate void AbendDetectedHandler(object sender, AbendDetectedArgs args);
		public class AbendDetectedArgs {
			public DateTime ApproximateTime;
			public ActionSequence LastActions;
		}

		private void OnAppIdle(object sender, EventArgs args) {
			if (Application.OpenForms.Count != mLastOpenFormsCount) {
				mLastOpenFormsCount = Application.OpenForms.Count;
				foreach (Form f in Application.OpenForms) {
					if (f.Created) {
						bool alreadyHooked = false;
						foreach (string typeName in mHookedList) {
							if (f.GetType().ToString() == typeName) {
								alreadyHooked = true;
							}
						}
						if (!alreadyHooked) {
							bool doHook = true;
							if (HookingForm != null) {
								HookingFormEventArgs hookArgs = new HookingFormEventArgs(f);
								HookingForm(this, hookArgs);
								doHook = hookArgs.DoHook;
							}
							if (doHook) {
								HookEvents(f);
							}
							// The type is recorded even when a handler declined it, so it is never
							// offered again.
							mHookedList.Add(f.GetType().ToString());
						}
					}
				}
			}
			TimeSpan sinceSave = DateTime.UtcNow - mLastTempSave;
			if (sinceSave.TotalSeconds > 120) {
				SaveTemp();
			}
		}

		private void OnAppExit(object sender, EventArgs args) {
			Save();
		}

		private void CheckAbend() {
			// The temp file only exists if the previous run wrote it and never reached the delete
			// in Save.
			if (File.Exists(TempFilePath)) {
				ActionSequence seq = Util.DeserializeFromXml<ActionSequence>(TempFilePath);
				mTallies.ActiveContextTallies.AbendCount++;
				if (AbendDetected != null) {
					AbendDetectedArgs args = new AbendDetectedArgs();
					// This is the local time of the last periodic save, so the real end could be
					// up to about two minutes later.
					args.ApproximateTime = File.GetLastWriteTime(TempFilePath);
					args.LastActions = seq;
					AbendDetected(this, args);
				}
			}
			// Replaces any old file with the current sequence right away.
			SaveTemp();
		}

		private void SaveTemp() {
			try { mSequence.Save(TempFilePath); mLastTempSave = DateTime.UtcNow; } catch (Exception) { }
		}

		//This method will find properties even if they are "new"
		private static PropertyInfo[] GetProperties(Type t, string propName) {
			try {
				// GetProperty throws AmbiguousMatchException when a derived class hides the
				// property with "new". If no property has the name, the result is an array holding
				// one null, which HookChildren skips.
				PropertyInfo pi = t.GetProperty(propName);
				return new PropertyInfo[] { pi };
			} catch (AmbiguousMatchException) {
				PropertyInfo[] all = t.GetProperties(BindingFlags.Public | BindingFlags.Instance);
				List<PropertyInfo> pis = new List<PropertyInfo>();
				foreach (PropertyInfo pi in all) {
					if (pi.Name == propName) {
						pis.Add(pi);
					}
				}
				all = new PropertyInfo[pis.Count];
				int i = 0;
				foreach (PropertyInfo pi in pis) {
					all[i++] = pi;
				}
				return all;
			}
		}

		/// <summary>
		/// Returns how many Actions were created below this component. Children are numbered only
		/// among those that are IComponent, and a child that is not a Control takes the nearest
		/// Control ancestor as its container.
		/// </summary>
		private int HookChildren(string propName, Type t, IComponent component, Control container) {
			int numProps = 0;
			PropertyInfo[] pis = GetProperties(t, propName);
			foreach (PropertyInfo pi in pis) {
				if (pi != null) {
					MethodInfo gm = pi.GetGetMethod();
					if (gm != null) {
						object children = gm.Invoke(component, null);
						if (children != null) {
							System.Collections.ICollection ic = children as System.Collections.ICollection;
							if (ic != null) {
								Control parentContainer = component as Control;
								if (parentContainer == null) {
									parentContainer = container;
								}
								int i = 0;
								foreach (object child in ic) {
									IComponent childComponent = child as IComponent;
									if (childComponent != null) {
										numProps += DoHookEvents(childComponent, parentContainer, i);
										i++;
									}
								}
							}
						}
					}
				}
			}
			return numProps;
		}

		private int DoHookEvents(IComponent component, Control container, int itemNum) {
			Type t = component.GetType();
			int numProps = 0;

			numProps += HookChildren("Controls", t, component, container);
			numProps += HookChildren("Items", t, component, container);
			numProps += HookChildren("Components", t, component, container);
			numProps += HookChildren("DropDownItems", t, component, container);

			// Only components with no hooked descendants get their own Click hooked. For example,
			// a panel whose two buttons were hooked gets a count of 2, so the panel itself is left
			// alone.
			if (numProps == 0) {
				EventInfo ei = t.GetEvent("Click");
				if (ei != null) {
					bool doHook = true;
					if (HookingComponent != null) {
						HookingComponentEventArgs args = new HookingComponentEventArgs(component);
						HookingComponent(this, args);
						doHook = args.DoHook;
					}
					if (doHook) {
						mActions.Add(new Action(component, container, itemNum, ei, mSequence, mTallies));
						numProps++;
					}
				}
			}
			return numProps;
		}

		private void HookEvents(Form f) {
			DoHookEvents(f, f.Parent, 0);
		}

		public void Save() {
			// Marks the sequence as complete, unlike the periodic saves.
			mSequence.Partial = false;
			mSequence.Save();
			mTallies.Save();
			bool notDeleted = true;
			int tries = 0;
			// Tries the delete up to 11 times with a 100 ms pause, about 1.1 seconds in all. If
			// every try fails, the file stays and the next start reports an abend.
			do {
				try {
					File.Delete(TempFilePath);
					notDeleted = false;
				} catch {
					tries++;
					System.Threading.Thread.Sleep(100);
					if (tries > 10) break;
				}
			} while (notDeleted);
		}
	}
}
