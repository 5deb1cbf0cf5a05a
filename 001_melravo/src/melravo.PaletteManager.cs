using System;

namespace melravo
{
    /// <summary>
    /// Defines a properties and methods for accessing the application's color palette - makes it a whole lot easier to 
    /// theme your application.
    /// </summary>
    public class PaletteManager
    {
        /// <summary>Current palette for this applciation</summary>
        private static Palette pDefault;

        /// <summary>
        /// Raised only by the Current setter, and only when a different palette is assigned. The
        /// new palette is passed as the sender.
        /// </summary>
        internal static EventHandler pNotify;

        /// <summary>Static constructor to create the default color palette upon initialisation.</summary>
        static PaletteManager() { pDefault = new Palette(); }

        /// <summary>Get or set the current color palette.</summary>
        public static Palette Current
        {
            get { return pDefault; }
            set
            {
                // Assigning the palette already in use does nothing and notifies no one.
                if (value != pDefault)
                {
                    if (value == null) throw new NullReferenceException("Default");
                    pDefault = value;
                    if (pNotify != null) pNotify(pDefault, EventArgs.Empty);
                }
            }
        }

        /// <summary>Resets the palette to it's defaults.</summary>
        public static void ResetPaletteToDefault()
        {
            // Replaces the palette without raising pNotify, so listeners are not told of the
            // reset.
            pDefault = new Palette();
        }
    }
}
