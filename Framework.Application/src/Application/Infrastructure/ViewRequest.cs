/*
 * Holds a key, a view model and a request kind (Show unless another is passed) as one fixed value.
 * The constructor sets all three, and read-only properties expose them.
 */
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using Framework.Presentation;

namespace Framework.Application.Infrastructure
{
	public class ViewRequest<TKey> : IViewRequest<TKey>
	{
		#region Fields

		private readonly TKey _Key;
		private readonly IViewModel _ViewModel;
		private readonly ViewRequestType _Request;

		#endregion

		#region Properties

		public TKey Key
		{
			get { return _Key; }
		}

		public IViewModel ViewModel
		{
			get { return _ViewModel; }
		}

		public ViewRequestType Request
		{
			get { return _Request; }
		}

		#endregion

		#region Constructors & Destructors

		/// <summary>
		/// Leaving out the request argument gives ViewRequestType.Show.
		/// </summary>
		public ViewRequest(TKey key, IViewModel viewModel, ViewRequestType request = ViewRequestType.Show)
		{
			_Key = key;
			_ViewModel = viewModel;
			_Request = request;
		}

		#endregion
	}
}
