/*
 * Pairs a stored value with the text to show for it; both are fixed at construction and exposed
 * read-only.
 */
#region Using Directives

using System;

#endregion

namespace SyriLio.Core
{
    /// <summary>
    /// Summary description for ValueDisplayItem.
    /// </summary>
    public class ValueDisplayItem
    {
        private string myValue;
        private string myDisplay;
        public ValueDisplayItem(String Value, String Display)
        {
            myValue = Value;
            myDisplay = Display;
        }

        public string Value
        {
            get
            {
                return myValue;
            }
        }

        public string Display
        {
            get
            {
                return myDisplay;
            }
        }

        /// <summary>
        /// Returns Value, not Display, so any list that shows items by their ToString text shows
        /// the value string.
        /// </summary>
        public override string ToString()
        {
            // Generates the text shown in the combo box
            return Value;
        }

    }
}
