using System;
using Crownwood.DotNetMagic.Controls;
using System.Drawing;
using System.Windows.Forms;
using static Alvovio.UI.Themes.Enterprise;

namespace Alvovio.UI.Controls 
{
	/// <summary>
	/// A SideBar Item that can raise a click event
	/// </summary>
	public class SymSidebarItem : Crownwood.DotNetMagic.Controls.Node
	{
        #region Class Variables

        private EventHandler eventClick = null;
        private bool enabled = true;

        #endregion
		// Constructors

		/// <summary>
		/// Initialize a new instance of the SymSidebarItem class with specified text
		/// </summary>
		public SymSidebarItem(string text) : base(text)
		{
		}

		/// <summary>
		/// Initialize a new instance of the SymSidebarItem class with specified text and image.
		/// </summary>
		public SymSidebarItem(string text, Image image) : base(text)
		{
            this.Image = image;
		}

		/// <summary>
		/// Initialize a new instance of the SymSidebarItem class with specified text, image and handler.
		/// </summary>
		public SymSidebarItem(string text, Image image,
			EventHandler clickEvent) : base(text)
		{
            this.Image = image;
            this.Click += clickEvent;
		}

        /// <summary>
        /// Initialize a new instance of the SymSidebarItem class with specified text, image, handler and tag.
        /// </summary>
        public SymSidebarItem(string text, Image image,
            EventHandler clickEvent, object tag)
            : base(text)
        {
            this.Image = image;
            this.Click += clickEvent;
            this.Tag = tag;
        }

        /// <summary>
        /// Initialize a new instance of the SymSidebarItem class with specified text and handler.
        /// </summary>
        public SymSidebarItem(string text, EventHandler clickEvent)
            : base(text)
        {
            this.Click += clickEvent;
        }


        /// <summary>
        /// Does nothing while the item is disabled.
        /// </summary>
        public void FireClickEvent()
        {
            if (enabled)
                FireEvent(eventClick, new object[] { this, EventArgs.Empty });
        }

        protected void FireEvent(Delegate del, params object[] args)
        {
            if (del == null || args == null) return;

            // Each handler is invoked on its own, so an exception in one of them does not stop the
            // others. All exceptions are discarded.
            Delegate[] listeners = del.GetInvocationList();
            foreach (Delegate dele in listeners)
            {
                try
                {
                    dele.DynamicInvoke(args);
                }
                catch
                {
                    // Nothing we can do about exceptions raised from
                    // other parties.
                }
            }
        }

        /// <summary>
        /// Click is a property, not an event. In the constructors, += reads the delegate, combines
        /// it and stores it back, whereas assigning a value replaces every handler.
        /// </summary>
        public EventHandler Click
        {
            get { return eventClick; }
            set { eventClick = value; }
        }

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                // Selectable is kept in step with enabled. The view draws non-selectable items in
                // gray, without hot colors or a focus rectangle.
                this.Selectable = value;
                enabled = value;
            }
        }
	}
}
