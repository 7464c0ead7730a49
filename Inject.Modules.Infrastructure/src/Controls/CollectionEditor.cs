using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Inject.Modules.Infrastructure.Controls
{
    /// <summary>
    /// Edits a list: Items holds a working copy of ItemsSource where items are added (of a type of
    /// NewItemTypes, else of ItemsSourceType's element type), removed and moved; PersistChanges
    /// writes Items back to ItemsSource. The selected item is edited in a property grid beside the
    /// list.
    /// </summary>
    public class CollectionEditor : UserControl
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(IList), typeof(CollectionEditor),
            new UIPropertyMetadata(null, (d, e) => ((CollectionEditor)d).Load()));

        public static readonly DependencyProperty ItemsSourceTypeProperty = DependencyProperty.Register("ItemsSourceType", typeof(Type), typeof(CollectionEditor),
            new UIPropertyMetadata(null, (d, e) => ((CollectionEditor)d).LoadTypes()));

        public static readonly DependencyProperty NewItemTypesProperty = DependencyProperty.Register("NewItemTypes", typeof(IList), typeof(CollectionEditor),
            new UIPropertyMetadata(null, (d, e) => ((CollectionEditor)d).LoadTypes()));

        public IList ItemsSource { get { return (IList)GetValue(ItemsSourceProperty); } set { SetValue(ItemsSourceProperty, value); } }
        public Type ItemsSourceType { get { return (Type)GetValue(ItemsSourceTypeProperty); } set { SetValue(ItemsSourceTypeProperty, value); } }
        public IList<Type> NewItemTypes { get { return (IList<Type>)GetValue(NewItemTypesProperty); } set { SetValue(NewItemTypesProperty, value); } }

        private readonly ItemList _Items = new ItemList();
        private readonly ListBox _List = new ListBox();
        private readonly ComboBox _Types = new ComboBox { DisplayMemberPath = "Name", MinWidth = 120 };
        private readonly Xceed.Wpf.Toolkit.PropertyGrid.PropertyGrid _Item = new Xceed.Wpf.Toolkit.PropertyGrid.PropertyGrid { MinWidth = 240 };

        public ObservableCollection<object> Items { get { return _Items; } }

        public CollectionEditor()
        {
            var text = new FrameworkElementFactory(typeof(TextBlock));
            text.SetBinding(TextBlock.TextProperty, new Binding { Converter = new ObjectTypeToNameConverter() });
            _List.ItemTemplate = new DataTemplate { VisualTree = text };
            _List.ItemsSource = _Items;
            _Item.SetBinding(Xceed.Wpf.Toolkit.PropertyGrid.PropertyGrid.SelectedObjectProperty, new Binding("SelectedItem") { Source = _List });

            var buttons = new StackPanel { Orientation = Orientation.Horizontal };
            buttons.Children.Add(_Types);
            buttons.Children.Add(NewButton("Add", () => { if (_Types.SelectedItem != null) _Items.Add(Activator.CreateInstance((Type)_Types.SelectedItem)); }));
            buttons.Children.Add(NewButton("Remove", () => { if (_List.SelectedIndex >= 0) _Items.RemoveAt(_List.SelectedIndex); }));
            buttons.Children.Add(NewButton("Up", () => Move(-1)));
            buttons.Children.Add(NewButton("Down", () => Move(1)));

            var panel = new DockPanel();
            DockPanel.SetDock(buttons, Dock.Top);
            panel.Children.Add(buttons);
            DockPanel.SetDock(_Item, Dock.Right);
            panel.Children.Add(_Item);
            panel.Children.Add(_List);
            Content = panel;
        }

        public void PersistChanges()
        {
            var source = ItemsSource;
            if (source == null)
                return;

            source.Clear();
            foreach (var item in _Items)
                source.Add(item);
        }

        private static Button NewButton(string text, Action action)
        {
            var button = new Button { Content = text, Margin = new Thickness(2, 0, 0, 0) };
            button.Click += (s, e) => action();
            return button;
        }

        private void Move(int offset)
        {
            var index = _List.SelectedIndex;
            if (index >= 0 && index + offset >= 0 && index + offset < _Items.Count)
            {
                _Items.Move(index, index + offset);
                _List.SelectedIndex = index + offset;
            }
        }

        /// <summary>
        /// Loading raises a single Reset, so handlers of Add, Remove and Move see only the edits.
        /// </summary>
        private void Load()
        {
            _Items.Load(ItemsSource == null ? Enumerable.Empty<object>() : ItemsSource.Cast<object>());
        }

        private void LoadTypes()
        {
            IEnumerable<Type> types = NewItemTypes;
            if (types == null && ItemsSourceType != null)
            {
                var enumerable = new[] { ItemsSourceType }.Concat(ItemsSourceType.GetInterfaces())
                    .FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>));
                types = enumerable == null ? Type.EmptyTypes : enumerable.GetGenericArguments();
            }
            _Types.ItemsSource = types;
            _Types.SelectedIndex = 0;
        }

        private sealed class ItemList : ObservableCollection<object>
        {
            public void Load(IEnumerable<object> items)
            {
                Items.Clear();
                foreach (var item in items)
                    Items.Add(item);
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }
    }
}
