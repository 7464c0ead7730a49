/*
 * Describes a numeric type by size, precision and scale. When built from a Type, it takes the size
 * from Marshal.SizeOf and starts precision and scale at the type's maxima below. Those maxima are
 * nonzero only for decimal, double and float. ToString prints the name followed by whichever of
 * these values are set.
 */
using System;

using Framework.Application.Data;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace Inject.Models.Runtime
{
    public class NumericTypeInfo : TypeInfo, INumericTypeInfo
    {
        public int Precision { get; set; }

        public int Scale { get; set; }

        public int MaximumPrecision
        {
            get
            {
                switch(Type.GetTypeCode(Type))
                {
                    case TypeCode.Decimal:
                        return 29;
                    case TypeCode.Double:
                        return 16;
                    case TypeCode.Single:
                        return 7;
                    default:
                        return 0;
                }
            }
        }

        public int MaximumScale
        {
            get
            {
                switch (Type.GetTypeCode(Type))
                {
                    case TypeCode.Decimal:
                        return 28;
                    case TypeCode.Double:
                        return 15;
                    case TypeCode.Single:
                        return 6;
                    default:
                        return 0;
                }
            }
        }

        public NumericTypeInfo()
        {
        }

        public NumericTypeInfo(Type type) : base(type)
        {
            // Example: for typeof(double), Size is 8, Precision is 16 and Scale is 15.
            Size = Marshal.SizeOf(type);
            Precision = MaximumPrecision;
            Scale = MaximumScale;
        }

        protected NumericTypeInfo(NumericTypeInfo original) : base(original)
        {
            Precision = original.Precision;
            Scale = original.Scale;
        }

        protected override TypeInfo DoClone()
        {
            return new NumericTypeInfo(this);
        }

        public override string ToString()
        {
            if (string.IsNullOrEmpty(Name))
            {
                return string.Empty;
            }

            // Example: an integral type gives Precision and Scale of 0 and prints as Name[Size],
            // such as Int32[4] when Name is Int32. A double prints as Name[8,16,15].
            if (Scale == 0 && Precision == 0)
            {
                return string.Format("{0}[{1}]", Name, Size);
            }

            // A nonzero Scale with zero Precision still takes the last, three-value form.
            if (Scale == 0)
            {
                return string.Format("{0}[{1},{2}]", Name, Size, Precision);
            }

            return string.Format("{0}[{1},{2},{3}]", Name, Size, Precision, Scale);
        }
    }
}
