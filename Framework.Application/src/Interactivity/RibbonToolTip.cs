/*
 * Plain settable fields of a ribbon tooltip. RibbonCommandItem fills only Title, so the rest stay
 * null until set.
 */
namespace Framework.Interactivity
{
	public class RibbonToolTip : IRibbonToolTip
	{
		public string Title
		{
			get;
			set;
		}

		public string Description
		{
			get;
			set;
		}

		public string ImageSource
		{
			get;
			set;
		}

		public string FooterTitle
		{
			get;
			set;
		}

		public string FooterDescription
		{
			get;
			set;
		}

		public string FooterImageSource
		{
			get;
			set;
		}
	}
}
