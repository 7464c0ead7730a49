/*
 * Tree node model that extends a list row with children, a settable parent, expanded state and
 * root and leaf queries; it can add, insert, remove and move children or place one before or after
 * a sibling, and ApplyFilter takes a predicate over nodes and returns a node.
 */
using System;
using System.Collections.Generic;

namespace Framework.Presentation
{
    public interface ITreeViewItemModel : IListViewItemModel
    {
        IList<ITreeViewItemModel> Children { get; }
        ITreeViewItemModel Parent { get; set; }

        bool Expanded { get; set; }
        bool IsRoot { get; }
        bool IsLeaf { get; }
        bool IsLeafOnly { get; }

        void AddNewChild();
        void InsertChild(ITreeViewItemModel child);
        void RemoveChild(ITreeViewItemModel child);
        void MoveChild(ITreeViewItemModel child, int move);
        void InsertBefore(ITreeViewItemModel child, ITreeViewItemModel sibling);
        void InsertAfter(ITreeViewItemModel child, ITreeViewItemModel sibling);

        ITreeViewItemModel ApplyFilter(Func<ITreeViewItemModel, bool> filter);
    }
}
