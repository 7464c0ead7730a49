/*
 * Layout panel template whose PanelType decides which extra properties it carries. Setting the
 * type to Table adds int ColumnCount and RowCount properties, each seeded with 1. Setting any
 * other type removes those two properties. Both constructors assign PanelType through the same
 * setter, so these add and remove rules also run when a layout is created or copied.
 */
using System;
using System.Collections.Generic;
using Inject.Models.Designer.Controls;
using Framework;

namespace Inject.Models.Designer.Template
{
    public class LayoutTemplate : ControlTemplate, ITemplateComponent<LayoutTemplate>, Framework.ICloneable<LayoutTemplate>
    {
        /// <summary>
        /// Name of column count property
        /// </summary>
        public const string ColumnCountPropertyName = "ColumnCount";
        /// <summary>
        /// Name of row count property
        /// </summary>
        public const string RowCountPropertyName = "RowCount";



        [Property]
        public PanelType PanelType
        {
            get { return GetMember(() => PanelType); }
            set
            {
                // The new panel type is stored first; the branch below then adjusts the property
                // set by comparing against the incoming value.
                SetMember(() => PanelType, value);

                // Removes columns and rows if this is not a table panel
                if (value != PanelType.Table)
                {
                    // Both removals are guarded by ContainsKey, so switching between non-table
                    // kinds, for example Dock to Flow, leaves Properties unchanged.
                    if (this.Properties.ContainsKey(ColumnCountPropertyName)) this.Properties.Remove(ColumnCountPropertyName);
                    if (this.Properties.ContainsKey(RowCountPropertyName)) this.Properties.Remove(RowCountPropertyName);
                }
                // Adds column and rows if this is a table panel
                else
                {
                    // Only a missing property is created and seeded. Switching from Table to Table
                    // again keeps existing counts, so a ColumnCount of 3 stays 3.
                    if (!Properties.ContainsKey(ColumnCountPropertyName))
                    {
                        Properties.Add(ColumnCountPropertyName, new ComponentProperty<int>(LayoutTemplate.ColumnCountPropertyName));
                        // The entry is added on the line above before this call, so the name
                        // exists in Properties when the value 1 is set.
                        TrySetMember(ColumnCountPropertyName, 1);
                    }

                    if (!Properties.ContainsKey(RowCountPropertyName))
                    {
                        Properties.Add(RowCountPropertyName, new ComponentProperty<int>(LayoutTemplate.RowCountPropertyName));
                        TrySetMember(RowCountPropertyName, 1);
                    }
                }
            }
        }

        public LayoutTemplate() 
        {
            // Dock is not Table, so after this assignment a new layout has neither ColumnCount nor
            // RowCount.
            PanelType = PanelType.Dock;
        }

        public LayoutTemplate(LayoutTemplate original)
            : base(original) 
        {
            // Goes through the setter, so a Table copy ends up with both count properties and a
            // non-Table copy with neither.
            PanelType = original.PanelType;
        }

        #region ICloneable Members
        
        /// <summary>
        /// Both clone paths use the copy constructor, so the clone keeps the LayoutTemplate type
        /// and its PanelType.
        /// </summary>
        public new LayoutTemplate Clone()
        {
            return new LayoutTemplate(this);
        }

        protected override ControlTemplate DoClone()
        {
            return new LayoutTemplate(this);
        }

        #endregion
    }
}
