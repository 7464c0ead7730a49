/*
 * Maps Oracle column type names to a .NET type and an ODP.NET OracleDbType through one static
 * table, filled once in the static constructor. The single-argument lookups upper-case the name
 * and fall back to object or OracleDbType.Object for unknown names. The overloads taking precision
 * and scale first pick integer types for whole-number NUMBER columns and otherwise defer to those
 * lookups.
 */
using System;
using Framework.Application.Data;
using Oracle.DataAccess.Client;

namespace Framework.Application.Oracle
{
	/// <summary>
	/// Implements a converter from Oracle database type names to OracleDbType enumerations.
	/// </summary>
	public sealed class OracleDataTypeConverter
	{
		/// <summary>
		/// The key is the Oracle type name in upper case; the value pairs the CLR type with the
		/// provider type.
		/// </summary>
		private static readonly System.Collections.Generic.Dictionary<string, Tuple<Type, OracleDbType>> _TypeMap;

		private static System.Collections.Generic.Dictionary<string, Tuple<Type, OracleDbType>> TypeMap
		{
			get{ return _TypeMap; }
		}

		/// <summary>
		/// Initializes the instance of OracleDataTypeConverter.
		/// </summary>
		static OracleDataTypeConverter()
		{
			_TypeMap = new System.Collections.Generic.Dictionary<string, Tuple<Type, OracleDbType>>();
			// BFILE, BLOB, RAW and LONG RAW all surface as byte arrays.
			_TypeMap["BFILE"]                      = new Tuple<Type, OracleDbType>(typeof(byte[]),         OracleDbType.BFile);
			_TypeMap["BINARY_FLOAT"]               = new Tuple<Type, OracleDbType>(typeof(float),          OracleDbType.BinaryFloat);
			_TypeMap["BINARY_DOUBLE"]              = new Tuple<Type, OracleDbType>(typeof(double),         OracleDbType.BinaryDouble);
			_TypeMap["BLOB"]                       = new Tuple<Type, OracleDbType>(typeof(byte[]),         OracleDbType.Blob);
			_TypeMap["CHAR"]                       = new Tuple<Type, OracleDbType>(typeof(string),         OracleDbType.Char);
			_TypeMap["CLOB"]                       = new Tuple<Type, OracleDbType>(typeof(string),         OracleDbType.Clob);
			_TypeMap["DATE"]                       = new Tuple<Type, OracleDbType>(typeof(DateTime),       OracleDbType.Date);
			// Year-to-month intervals map to int, and day-to-second intervals map to TimeSpan.
			_TypeMap["INTERVAL YEAR TO MONTH"]     = new Tuple<Type, OracleDbType>(typeof(int),            OracleDbType.IntervalYM);
			_TypeMap["INTERVAL DAY TO SECOND"]     = new Tuple<Type, OracleDbType>(typeof(TimeSpan),       OracleDbType.IntervalDS);
			_TypeMap["LONG"]                       = new Tuple<Type, OracleDbType>(typeof(string),         OracleDbType.Long);
			_TypeMap["LONG RAW"]                   = new Tuple<Type, OracleDbType>(typeof(byte[]),         OracleDbType.LongRaw);
			_TypeMap["NCHAR"]                      = new Tuple<Type, OracleDbType>(typeof(string),         OracleDbType.NChar);
			_TypeMap["NCLOB"]                      = new Tuple<Type, OracleDbType>(typeof(string),         OracleDbType.NClob);
			// Unqualified NUMBER maps to decimal; the precision-aware overloads narrow it.
			_TypeMap["NUMBER"]                     = new Tuple<Type, OracleDbType>(typeof(decimal),        OracleDbType.Decimal);
			_TypeMap["NVARCHAR2"]                  = new Tuple<Type, OracleDbType>(typeof(string),         OracleDbType.NVarchar2);
			_TypeMap["RAW"]                        = new Tuple<Type, OracleDbType>(typeof(byte[]),         OracleDbType.Raw);
			_TypeMap["REF"]                        = new Tuple<Type, OracleDbType>(typeof(string),         OracleDbType.Ref);
			// ROWID and UROWID are read as strings and bound as NChar.
			_TypeMap["ROWID"]                      = new Tuple<Type, OracleDbType>(typeof(string),         OracleDbType.NChar);
			_TypeMap["TIMESTAMP"]                  = new Tuple<Type, OracleDbType>(typeof(DateTime),       OracleDbType.TimeStamp);
			_TypeMap["TIMESTAMP WITH TIME ZONE"]   = new Tuple<Type, OracleDbType>(typeof(DateTime),       OracleDbType.TimeStampTZ);
			_TypeMap["TIMESTAMP WITH LOCAL TIME ZONE"]
			                                       = new Tuple<Type, OracleDbType>(typeof(DateTime),       OracleDbType.TimeStampLTZ);
			_TypeMap["UROWID"]                     = new Tuple<Type, OracleDbType>(typeof(string),         OracleDbType.NChar);
			_TypeMap["VARCHAR2"]                   = new Tuple<Type, OracleDbType>(typeof(string),         OracleDbType.Varchar2);
			_TypeMap["XMLTYPE"]                    = new Tuple<Type, OracleDbType>(typeof(string),         OracleDbType.XmlType);
		}

		public static Type GetType(string dataType)
		{
			Tuple<Type, OracleDbType> type;
			// Upper-casing makes the lookup case-insensitive, so "varchar2" finds VARCHAR2. A null
			// name throws NullReferenceException from ToUpper.
			if(TypeMap.TryGetValue(dataType.ToUpper(), out type))
			{
				return type.Item1;
			}
			return typeof(object);
		}

		public static Type GetType(string dataType, int precision, int scale)
		{
			// Only the exact upper-case NUMBER with a positive precision and zero scale is
			// narrowed. Examples: NUMBER(1,0) gives bool, NUMBER(4,0) gives short and NUMBER(10,0)
			// gives Int64. NUMBER(20,0), NUMBER(8,2) and a precision of 0 fall through to decimal.
			if(dataType == "NUMBER" && precision > 0 && scale == 0)
			{
				if(precision == 1)
					return typeof(bool);
				else if(precision <= 4)
					return typeof(short);
				else if(precision <= 9)
					return typeof(int);
				else if(precision <= 19)
					return typeof(System.Int64);
			}
			return GetType(dataType);
		}

		public static OracleDbType GetProviderType(string dataType)
		{
			Tuple<Type, OracleDbType> type;
			// Unmatched names return OracleDbType.Object, mirroring typeof(object) in GetType.
			if(TypeMap.TryGetValue(dataType.ToUpper(), out type))
			{
				return type.Item2;
			}
			return OracleDbType.Object;
		}

		public static OracleDbType GetProviderType(string dataType, int precision, int scale)
		{
			// Uses the same precision bands as GetType, except that precision 1 yields
			// OracleDbType.Byte where GetType yields bool. Changing one overload's bands without
			// the other makes the CLR and provider types disagree.
			if(dataType == "NUMBER" && precision > 0 && scale == 0)
			{
				if(precision == 1)
					return OracleDbType.Byte;
				else if(precision <= 4)
					return OracleDbType.Int16;
				else if(precision <= 9)
					return OracleDbType.Int32;
				else if(precision <= 19)
					return OracleDbType.Int64;
			}
			return GetProviderType(dataType);
		}
	}
}
