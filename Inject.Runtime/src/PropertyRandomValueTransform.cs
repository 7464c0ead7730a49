/*
 * Fills the target property with random data. The constructor fixes a byte count from the
 * property's data type and a byte-to-value converter from BitConverterFactory. Each Next then
 * draws that many bytes from a cryptographic generator and stores the converted value. CanInvoke
 * lets the transform run only when the byte count is positive.
 */
using System;
using System.Text;
using Inject.Models.Modeler;
using Framework.Application.Data;
using Inject.Models.Runtime;
using System.Security.Cryptography;
using Inject.Models;

namespace Inject.Runtime
{
    public class PropertyRandomValueTransform : PropertyTransform
    {
        private readonly RNGCryptoServiceProvider _Randomizer;
        private readonly int _Size;
        private readonly Func<byte[], object> _Converter;

        private RNGCryptoServiceProvider Randomizer { get { return _Randomizer; } }

        private int Size { get { return _Size; } }

        private Func<byte[], object> Converter { get { return _Converter; } }

        public PropertyRandomValueTransform(string label, int priority, Property property, int size) : base(property, label, priority)
        {
            // The size argument matters only for strings; other types use their fixed width.
            _Size = GetSize(property, size);
            _Converter = BitConverterFactory.Create(property);
            _Randomizer = new RNGCryptoServiceProvider();
        }

        /// <summary>
        /// Strings use the caller's size. Double, DateTime, TimeSpan, Long and ULong use 8 bytes;
        /// Float, Integer and UInteger use 4; Byte and Boolean use 1.
        /// </summary>
        private int GetSize(Property property, int size)
        {
            switch (property.DataType)
            {
                case DataType.String:
                    {
                        return size;
                    }
                case DataType.Double:
                case DataType.DateTime:
                case DataType.TimeSpan:
                case DataType.Long:
                case DataType.ULong:
                    {
                        return 8;
                    }
                case DataType.Float:
                case DataType.Integer:
                case DataType.UInteger:
                    {
                        return 4;
                    }
                case DataType.Byte:
                case DataType.Boolean:
                    {
                        return 1;
                    }
            }

            // Any data type not listed above falls through to 2 bytes.
            return 2;
        }

        private object GetRandomValue()
        {
            // A new buffer is filled on each call, so no bytes are shared between items.
            byte[] bytes = new byte[Size];

            Randomizer.GetBytes(bytes);

            return Converter.Invoke(bytes);
        }

        protected override void Next(IItem item)
        {
            item[Target.Uid] = GetRandomValue();
        }

        /// <summary>
        /// Ignores its arguments. A string property configured with size 0 is therefore never
        /// transformed.
        /// </summary>
        protected override bool CanInvoke(Property property, object sender, object arg)
        {
            return Size > 0;
        }
    }
}
