namespace Alvovio.UI.Themes
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// A class providing general UI property values for UI layout.
    /// </summary>
    public class GeneralLayout
    {
        #region Public members

        #region Public fields
        /// <summary>
        /// A point of zero, zero. For convenience, of course.
        /// </summary>
        public static readonly Point PointOfOrigin = new Point(0, 0);
        #endregion Public fields

        #region Public static properties
        /// <summary>
        /// DPI scaling.  This will typically be 1.0 for standard displays
        /// and larger for higher DPI displays.
        /// </summary>
        public static float DpiScaleX
        {
            get
            {
                // Zero means not yet measured, so the DPI is read on first access and cached for
                // later calls.
                if (gDpiScaleX == 0)
                    GetDpiScaling();

                return gDpiScaleX;
            }
        }
        public static float DpiScaleY
        {
            get
            {
                if (gDpiScaleY == 0)
                    GetDpiScaling();

                return gDpiScaleY;
            }
        }
        #endregion Public static properties
        #endregion Public members

        #region Private members

        #region Private constants
        private const int STANDARD_DPI = 96;
        #endregion Private constants

        #region Private static fields
        private static float gDpiScaleX = 0;
        private static float gDpiScaleY = 0;
        #endregion Private static fields

        #region Private static methods
        private static void GetDpiScaling()
        {
            Graphics graphics = null;
            Button button = null;
            try
            {
                // The button is only a source of a graphics context for reading the screen DPI.
                button = new Button();
                graphics = button.CreateGraphics();
            }
            catch (Exception)
            {
                // Both factors become 1.0 so later reads stop retrying and layouts use unscaled
                // sizes.
                gDpiScaleX = 1.0f;   // If system state doesn't allow us to get graphics,
                gDpiScaleY = 1.0f;   // assume things are "standard."
                if (graphics != null)
                    graphics.Dispose();
                if (button != null)
                    button.Dispose();
                return;
            }

            // Only writes when X is still unset, so a value already stored is not overwritten; X
            // and Y are always set together.
            if (gDpiScaleX == 0)
            {
                // DpiX and DpiY are floats, so this division keeps fractions; 120 DPI gives 1.25,
                // 144 gives 1.5.
                gDpiScaleX = graphics.DpiX / STANDARD_DPI;
                gDpiScaleY = graphics.DpiY / STANDARD_DPI;
            }
            graphics.Dispose();
            button.Dispose();
        }
        #endregion Private static methods
        #endregion Private members
    }
}
