/*
 * Builds command items for a ribbon. Each item carries a large image and a ribbon tooltip whose
 * Title is the plain tooltip text. The split variant groups child items under an entry with no
 * command of its own. The public constructors all funnel into one protected constructor and pass
 * null for whichever of the parameter or parameter delegate they leave unset.
 */
using Framework.Application.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Framework.Interactivity
{
	public class RibbonCommandItem : CommandItem<object>, IRibbonCommandItem
	{
		private readonly string _LargeImage;
		public string LargeImage
		{
			get { return this._LargeImage; }
		}

		private readonly IRibbonToolTip _RibbonToolTip;
		public IRibbonToolTip RibbonToolTip
		{
			get { return this._RibbonToolTip; }
		}

		protected RibbonCommandItem(string text, string image, string largeImage, string keyTip, string toolTip, ICommand command, object parameter, Func<object> parameterDelegate)
			: base(text, image, keyTip, toolTip, command, parameter, parameterDelegate)
		{
			// Every ribbon item starts enabled and visible. The tooltip's Description and footer
			// fields stay null.
			this.Enabled = true;
			this.Visible = Visibility.Visible;
			this._LargeImage = largeImage;
			this._RibbonToolTip = new RibbonToolTip { Title = toolTip };
		}

		public RibbonCommandItem(string text, string image, string largeImage, string keyTip, string toolTip, ICommand command, Func<object> parameterDelegate)
			: this(text, image, largeImage, keyTip, toolTip, command, null, parameterDelegate)
		{ }

		public RibbonCommandItem(string text, string image, string largeImage, string keyTip, string toolTip, ICommand command, object parameter)
			: this(text, image, largeImage, keyTip, toolTip, command, parameter, null)
		{ }

		public RibbonCommandItem(string text, string image, string largeImage, string keyTip, string toolTip, ICommand command)
			: this(text, image, largeImage, keyTip, toolTip, command, null, null) { }
	}

	public class RibbonSplitCommandItem : RibbonCommandItem, ISplitCommandItem<object>
	{
		/// <summary>
		/// The split item itself has no command or parameter; its children supply the actions.
		/// </summary>
		public RibbonSplitCommandItem(string text, string image, string largeImage, string keyTip, string toolTip, IEnumerable<IRibbonCommandItem> children)
			: base(text, image, largeImage, keyTip, toolTip, null, null, null)
		{
			// Cast throws InvalidCastException for any child that is not an ICommandItem<object>.
			// Children keep their given order.
			foreach (var command in children.Cast<ICommandItem<object>>())
				this.Children.Add(command);
		}

		public RibbonSplitCommandItem(string text, IEnumerable<IRibbonCommandItem> children)
			: this(text, null, null, null, null, children)
		{ }
	}

}
