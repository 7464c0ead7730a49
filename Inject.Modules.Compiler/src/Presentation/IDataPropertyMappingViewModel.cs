/*
 * Declares the view model for mapping one DataProperty through a DataPropertyMapping, which gets
 * the tree item's extract and load phases plus read-only facts about the property.
 */
using Inject.Models.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// Data property mapping viewmodel interface.
    /// </summary>
    public interface IDataPropertyMappingViewModel : IDataMappingTreeViewItemModel<DataProperty, DataPropertyMapping>, IDataMappingModel
    {
        /// <summary>
        /// Every property here has only a getter, so the interface gives callers no way to change
        /// these values.
        /// </summary>
        string PropertyEntityName { get; }

        string PropertyDataType { get; }

        bool IsKeyProperty { get; }

        bool IsReadOnlyProperty { get; }
        
        bool IsNullableProperty { get; }

        string PropertyType { get; }

        bool AutoIncrement { get; }

        bool IsPrimaryKey { get; }

        bool IsNullable { get; }

        bool IsReadOnly { get; }

        bool IsUnique { get; }

        bool IsIdentity { get; }
    }
}
