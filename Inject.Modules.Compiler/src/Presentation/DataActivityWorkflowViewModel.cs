/*
 * Presents a data activity as an expanded tree node with one child node per source of each of its
 * mappings; it passes every filter.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Inject.Models;

using Framework.Presentation;

namespace Inject.Modules.Compiler.Presentation
{
    public class DataActivityWorkflowViewModel : TreeViewItemModel<Models.Runtime.Phase>, IWorkflowPlanViewItemModel
    {
        #region Constructors

        public DataActivityWorkflowViewModel(Models.Runtime.DataActivity item, ITreeViewItemModel parent)
            : base(item, parent)
        {
            Build(item);
        }

        #endregion

        #region Properties

        public string IconPackUri
        {
            get
            {
                // Uses the item's runtime type name, so a DataActivity item gives
                // Assets/Images/DataActivity_16x16.png.
                return String.Format(@"/Inject.Resources;component/Assets/Images/{0}_16x16.png", Item.GetType().Name);
            }
        }

        #endregion

        #region Methods

        private void Build(Models.Runtime.DataActivity item)
        {
            // Mappings whose Mapping is null are skipped.
            foreach (Models.Runtime.PhaseMapping mapping in item.Mappings.Where(m => (m.Mapping != null)))
                foreach (var source in mapping.Mapping.Sources)
                    Children.Add(new DataSourceWorkflowViewModel(item, source, this));

            Expanded = true;
        }

        public bool Satisfy(IModelElementModel filter)
        {
            // Accepts any filter, so this node is never filtered out.
            return true;
        }

        #endregion
    }
}
