using System;

namespace FleetManagerApp.Attributes
{
    /// <summary>
    /// Attaches a member state's national alpha code to an enum member, kept separate from its
    /// display text.
    /// </summary>
    public class EnumMemberStateNationalAlphaAttribute : System.Attribute
    {
        /// <summary>
        /// Gets or sets the national alpha code of the member state.
        /// </summary>
        /// <value>
        /// The national alpha code.
        /// </value>
        public string NationalAlpha { get; set; }
    }
}
