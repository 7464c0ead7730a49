using System.Windows;

namespace Framework.Application.Infrastructure
{
    /// <summary>
    /// Base of list and menu entries: fixed display texts, observable selection and visibility.
    /// </summary>
    public abstract class ListItem : ObservableObject, IListItem
    {
        private readonly string _Text;
        private readonly string _Image;
        private readonly string _KeyTip;
        private readonly string _ToolTip;
        private bool _Selected;
        private Visibility _Visible;

        public string Text { get { return _Text; } }
        public string Image { get { return _Image; } }
        public string KeyTip { get { return _KeyTip; } }
        public string ToolTip { get { return _ToolTip; } }

        public bool Selected
        {
            get { return _Selected; }
            set
            {
                if (_Selected != value)
                {
                    _Selected = value;
                    RaisePropertyChanged(() => Selected);
                }
            }
        }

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

        protected ListItem(string text, string image, string keyTip, string toolTip)
        {
            _Text = text;
            _Image = image;
            _KeyTip = keyTip;
            _ToolTip = toolTip;
        }
    }
}
