using System;

namespace BriraRa.Common.WinForms
{
    /// <summary>
    /// Attribute to specify if the item has to be expanded initially in a property grid
    /// </summary>
    public class PropertyGridInitialExpandedAttribute : Attribute
    {
        /// <summary>
        /// Initial expanded
        /// </summary>
        public bool InitialExpanded { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyGridInitialExpandedAttribute"/> class.
        /// </summary>
        /// <param name="initialExpanded">The initial expanded</param>
        public PropertyGridInitialExpandedAttribute(bool initialExpanded)
        {
            this.InitialExpanded = initialExpanded;
        }
    }
}
