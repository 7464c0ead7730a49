/*
 * Edits one column of a delimited file for the columns list. It writes straight into the wrapped
 * DataProperty and its TypeInfo. Changing Type replaces TypeInfo, clears Format and rebuilds the
 * format choices. It also raises change notices for every property that depends on the type. Text
 * pairs a format key with its display text and lets the user type a custom format.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Xml.Schema;
using Framework;
using Framework.Reflection;
using Framework.Presentation;
using Framework.Converters;
using Inject.Models;
using Inject.Models.Modeler;
using Inject.Models.Runtime;

namespace Inject.Providers.Dsv
{
	public class DsvColumnViewModel : ListViewItemModel<DataProperty>
	{
		/// <summary>
		/// Filled once by the static constructor with the type for every DataType value, and shared
		/// by all columns.
		/// </summary>
		private static readonly List<Type> _Types;

		private readonly Connection _Connection;
		private List<Tuple<string,string>> _Formats;
		private string _Text;

		private Connection Connection { get { return _Connection; } }

		public string Name
		{
			get { return Item.Name; }
			set
			{
				if (Item.Name != value)
				{
					Item.Name = value;
					// Identifier is kept equal to Name, so a renamed column is also matched under
					// the new name.
					Item.Identifier = value;
					RaisePropertyChanged(() => Name);
				}
			}
		}

		public IEnumerable<Type> Types { get { return _Types.OrderBy(t => t.Name); } }

		public Type Type
		{
			get { return Item.TypeInfo.Type; }
			set 
			{
				if (Item.TypeInfo.Type != value)
				{
					// A new TypeInfo drops the old size, precision and scale, so they are re-read
					// through the notices below.
					Item.TypeInfo = TypeInfo.Create(value);
					Format = null;
					Formats = GetFormats();

					RaisePropertyChanged(() => IsString);
					RaisePropertyChanged(() => IsDecimal);

					RaisePropertyChanged(() => Size);
					RaisePropertyChanged(() => Precision);
					RaisePropertyChanged(() => Scale);

					RaisePropertyChanged(() => MaximumPrecision);
					RaisePropertyChanged(() => MaximumScale);
				}
			}
		}

		public int Size
		{
			get { return Item.TypeInfo == null ? 0 : Item.TypeInfo.Size; }
			set 
			{
				if (Item.TypeInfo.Size != value)
				{
					Item.TypeInfo.Size = value;
					RaisePropertyChanged(() => Size);
				}
			}
		}

		public int Precision
		{
			get
			{
				var info = Item.TypeInfo as NumericTypeInfo;
				return info == null ? 0 : info.Precision;
			}
			set
			{
				var info = Item.TypeInfo as NumericTypeInfo;
				if (info != null && info.Precision != value)
				{
					// Precision must stay above Scale, e.g. with Scale 2, setting 2 stores 3; a
					// value of 0 or less is stored unchanged.
					if (value <= Scale && value > 0)
						value = Scale + 1;

					info.Precision = value;
				}
			}
		}

		public int Scale
		{
			get
			{
				var info = Item.TypeInfo as NumericTypeInfo;
				return info == null ? 0 : info.Scale;
			}
			set
			{
				var info = Item.TypeInfo as NumericTypeInfo;
				if (info != null && info.Scale != value)
				{
					// Scale must stay below Precision, e.g. with Precision 5, setting 5 stores 4.
					if (value >= Precision && value > 0)
						value = Precision - 1;
					
					info.Scale = value;
				}
			}
		}

		public bool IsString { get { return Type == typeof(string); } }
		
		public bool IsDecimal { get { return Type.IsFloating();  } }

		public int MaximumPrecision 
		{
			get
			{
				var info = Item.TypeInfo as NumericTypeInfo;
				return info == null ? 0 : info.MaximumPrecision;
			}
		}

		public int MaximumScale
		{
			get
			{
				var info = Item.TypeInfo as NumericTypeInfo;
				return info == null ? 0 : info.MaximumScale;
			}
		}

		public List<Tuple<string,string>> Formats
		{
			get { return _Formats; }
			set
			{
				_Formats = value;
				RaisePropertyChanged(() => Formats);
			}
		}

		public string Format
		{
			get { return Item.Format; }
			set
			{
				if (Item.Format != value)
				{
					Item.Format = value;
					RaisePropertyChanged(() => Format);
				}
			}
		}

		public string Text
		{
			get
			{
				// The display text is looked up from the current Format key only while _Text is
				// empty, then cached.
				if (string.IsNullOrEmpty(_Text))
				{
					var item = Formats.SingleOrDefault(t => t.Item1 == Format);
					if (item != null)
						_Text = item.Item2;
				}
				return _Text;
			}
			set
			{
				// Typed text that matches no display text is added at the top as both key and
				// text, and becomes the format.
				if (!string.IsNullOrEmpty(value) && Formats.Count(t => t.Item2 == value) == 0)
				{
					Formats.Insert(0, new Tuple<string, string>(value, value));
					Format = value;
				}
				_Text = value;
			}
		}

		public DsvColumnViewModel(Connection connection, DataProperty item) : base(item)
		{
			_Connection = connection;
			Formats = GetFormats();
		}
	
		static DsvColumnViewModel()
		{
			_Types = new List<Type>();
			foreach (DataType item in Enum.GetValues(typeof(DataType)))
				_Types.Add(Inject.Models.Modeler.DataTypeConverter.Convert(item));
		}

		private List<Tuple<string,string>> GetFormats()
		{
			List<Tuple<string,string>> formats;
			var type = Type;
			// Floating and integer types get numeric formats, DateTime and TimeSpan get date
			// formats for the connection's language, and every other type gets none.
			if (type.IsFloating())
				formats = TypeFormatCollection.DecimalFormats;
			else if (type.IsInteger())
				formats = TypeFormatCollection.IntegerFormats;
			else if (type == typeof(DateTime) || type == typeof(TimeSpan))
				formats = TypeFormatCollection.GetDateFormats(Connection.Language);
			else
				formats = new List<Tuple<string,string>>();

			var format = Item.Format;
			// A stored format that is not in the list is inserted first, so the saved value stays
			// selectable.
			if (!string.IsNullOrEmpty(format) && !formats.Any(t => t.Item1 == format))
				formats.Insert(0, new Tuple<string,string>(format, format));

			return formats;
		}
	}
}
