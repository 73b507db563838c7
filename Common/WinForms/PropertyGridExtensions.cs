/*
 * Expands entries of a PropertyGrid by climbing from the selected grid item through Parent to the
 * root item and then working down from there. One extension expands top-level category items whose
 * label matches a given name. The other walks the whole item tree recursively and expands each
 * expandable property whose value's type carries PropertyGridInitialExpandedAttribute set to true.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace BriraRa.Common.WinForms
{
    /// <summary>
    /// Library extensions to <see cref="PropertyGrid"/>
    /// </summary>
    public static class PropertyGridExtensions
    {
        #region Expand group name

        /// <summary>
        /// Expands the specified group (category)
        /// </summary>
        /// <param name="propertyGrid">The property grid</param>
        /// <param name="groupName">The group name</param>
        public static void ExpandGroupName(this PropertyGrid propertyGrid, string groupName)
        {
            GridItem rootItem = propertyGrid.SelectedGridItem;
            while (rootItem.Parent != null)
                rootItem = rootItem.Parent;

            // Only the root's direct children are checked, so a category nested deeper is not
            // reached; every child with an exactly equal label is expanded.
            foreach (GridItem gridItem in rootItem.GridItems)
            {
                if (gridItem != null && gridItem.GridItemType == GridItemType.Category && gridItem.Label == groupName)
                {
                    gridItem.Expanded = true;
                }
            }
        }

        #endregion

        #region Expand items depending on if they are marked with the PropertyGridInitialExpandedAttribute

        /// <summary>
        /// Expands all the expandable items which have the InitialExpanded attribute set to true
        /// </summary>
        /// <param name="propertyGrid">The property grid</param>
        public static void ExpandItemWithInitialExpandedAttribute(this PropertyGrid propertyGrid)
        {
            GridItem gridItem = propertyGrid.SelectedGridItem;
            // With nothing selected there is no root to start from, so nothing is expanded.
            if (gridItem != null)
            {
                while (gridItem.Parent != null)
                    gridItem = gridItem.Parent;

                ExpandItemWithInitialExpandedAttribute(propertyGrid, gridItem);
            }
        }
        private static void ExpandItemWithInitialExpandedAttribute(PropertyGrid propertyGrid, GridItem gridItem)
        {
            if (gridItem != null)
            {
                if (gridItem.GridItemType == GridItemType.Property && gridItem.Expandable && gridItem.Value != null)
                {
                    // The attribute is read from the value's runtime type, not the property;
                    // passing false ignores it on base classes.
                    var attributes = gridItem.Value.GetType().GetCustomAttributes(typeof(PropertyGridInitialExpandedAttribute), false);
                    // An attribute set to false leaves the item as it is; nothing is collapsed.
                    if (attributes.Length > 0 && ((PropertyGridInitialExpandedAttribute)attributes[0]).InitialExpanded)
                    {
                        gridItem.Expanded = true;
                    }
                }

                // Children are visited whether or not this item was expanded.
                foreach (GridItem childItem in gridItem.GridItems)
                {
                    ExpandItemWithInitialExpandedAttribute(propertyGrid, childItem);
                }
            }
        }

        #endregion
    }
}
