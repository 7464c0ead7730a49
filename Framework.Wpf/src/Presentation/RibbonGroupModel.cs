using System.Linq;
using Framework.Interactivity;
using Microsoft.Practices.Prism.Regions;
using System.Windows;

namespace Framework.Presentation
{
	/// <summary>
	/// Represents a group of objects in ribbon.
	/// </summary>
	public class RibbonGroupModel : RibbonApplicationMenuModel, IRibbonGroupModel
	{
		readonly string _Name;
		Visibility _Visible;
		bool _Enabled;
		readonly bool _KeepEnabled;

		/// <summary>
		/// Gets a contextual group name.
		/// </summary>
		public string Name
		{
			get { return _Name; }
		}

		/// <summary>
		/// Gets a value indicating whether the group is visible or not.
		/// </summary>
		public Visibility Visible
		{
			get { return _Visible; }
			set
			{
				if (_Visible != value)
				{
					_Visible = value;
					RaisePropertyChanged(() => Visible);
				}
			}
		}

		/// <summary>
		/// Gets a value indicating whether the objects are enabled or not.
		/// </summary>
		public bool Enabled
		{
			get { return _Enabled; }
			set
			{
				if (_Enabled != value)
				{
					_Enabled = value;
					RaisePropertyChanged(() => Enabled);
				}
			}
		}

		/// <summary>
		/// Gets a value indicating whether the objects to keep enabled always or not.
		/// </summary>
		bool KeepEnabled
		{
			get { return _KeepEnabled; }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="RibbonGroupModel"/> class.
		/// </summary>
		/// <param name="name">A contextual group name.</param>
		public RibbonGroupModel(string name) : this(name, false) {}

		/// <summary>
		/// Initializes a new instance of the <see cref="RibbonGroupModel"/> class.
		/// </summary>
		/// <param name="name">A contextual group name.</param>
		/// <param name="keepEnabled">A value indicating whether the objects to keep enabled always or not.</param>
		public RibbonGroupModel(string name, bool keepEnabled)
		{
			_Name = name;
			// A kept-enabled group starts enabled, since navigation will never change its state.
			_Enabled = keepEnabled;
			_KeepEnabled = keepEnabled;
		}

		/// <summary>
		/// Sets a value indicating whether the objects are enabled or not.
		/// </summary>
		/// <param name="enabled">A value indicating whether the objects are enabled or not.</param>
		protected virtual void Enable(bool enabled)
		{
			// The group flag raises a change only when it differs, but every item is still set
			// each time.
			Enabled = enabled;
			// Every entry in Commands must be a RibbonCommandItem, otherwise Cast throws while
			// enumerating.
			foreach (var item in Commands.Cast<RibbonCommandItem>())
				item.Enabled = enabled;
		}

		/// <summary>
		/// Determines whether this instance accepts being navigated to the supplied navigation context.
		/// </summary>
		/// <returns>
		/// <see langword="true"/> if this instance accepts the navigation request; otherwise, <see langword="false"/>.
		/// </returns>
		/// <param name="navigationContext">The navigation context.</param>
		public virtual bool IsNavigationTarget(NavigationContext navigationContext)
		{
			// Always accepting lets region navigation reuse this one instance instead of creating
			// a new one.
			return true;
		}

		/// <summary>
		/// Notifies this instance that it will no longer be displayed in the supplied navigation context.
		/// </summary>
		/// <param name="navigationContext">The navigation context.</param>
		public virtual void OnNavigatedFrom(NavigationContext navigationContext)
		{
			// Groups built with keepEnabled ignore navigation and keep their current state.
			if (!KeepEnabled)
				Enable(false);
		}

		/// <summary>
		/// Notifies this instance that it has been navigated to
		/// </summary>
		/// <param name="navigationContext">The navigation context.</param>
		public virtual void OnNavigatedTo(NavigationContext navigationContext)
		{
			// Mirrors OnNavigatedFrom, so items are enabled only while this group is the active
			// navigation target.
			if (!KeepEnabled)
				Enable(true);
		}
	}
}
