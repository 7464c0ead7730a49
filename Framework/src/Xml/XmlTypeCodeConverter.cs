/*
 * Maps an XmlTypeCode to the CLR value type of its built-in XML Schema simple type, using a table
 * built on the first Convert call from every enum value that has such a type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Schema;

namespace Framework.Xml
{
    public sealed class XmlTypeCodeConverter
    {
        private readonly Lazy<Dictionary<XmlTypeCode, Type>> _Mapping;
        private Lazy<Dictionary<XmlTypeCode, Type>> Mapping { get { return _Mapping; } }

        public XmlTypeCodeConverter()
        {
            // Lazy defers Build until first use and, in its default mode, runs it only once even
            // across threads.
            _Mapping = new Lazy<Dictionary<XmlTypeCode, Type>>(() => Build());
        }

        private Dictionary<XmlTypeCode, Type> Build()
        {
            var dic = Enum.GetValues(typeof(XmlTypeCode)).Cast<XmlTypeCode>()
                .Select((cc) => new { cc, xt = XmlSchemaType.GetBuiltInSimpleType(cc) })
                .Where((a) => a.xt != null)
                .Select((a) => new { a.cc, t = a.xt.Datatype.ValueType })
                .ToDictionary((m) => m.cc, (m) => m.t);

            return dic;
        }

        public Type Convert(XmlTypeCode code)
        {
            Type type;
            // Codes dropped in Build because they have no built-in simple type map to object
            // instead of throwing.
            if (!Mapping.Value.TryGetValue(code, out type))
                type = typeof(object);

            return type;
        }
    }
}
