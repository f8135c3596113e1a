using System;

namespace FleetManagerApp.Attributes
{
    /// <summary>
    /// Attaches display text to an enum member. Text is a literal label; ResourceKey names a
    /// localised entry to look up instead.
    /// </summary>
    public class EnumDescriptionAttribute : System.Attribute
    {
        /// <summary>
        /// Gets or sets the text in local language for the binded value.
        /// </summary>
        /// <value>
        /// The text.
        /// </value>
        public string Text { get; set; }


        /// <summary>
        /// The key of the text in local language for the binded value.
        /// Here the key of the text is store in dictionnary
        /// that is return as string when call by Enum.
        /// </summary>
        public string ResourceKey { get; set; }
    }
}
