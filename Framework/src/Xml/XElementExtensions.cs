/*
 * Reads from an XElement that may be null. A missing element or attribute makes
 * AttributeValueOrDefault return null. ElementValueNull returns an empty string for a null element
 * and otherwise the element's concatenated text.
 */
using System.Xml.Linq;

namespace Framework.Xml
{
    public static class XElementExtensions
    {
        public static string AttributeValueOrDefault(this XElement element, string attributeName)
        {
            XAttribute a = null;
            if (element != null)
                a = element.Attribute(attributeName);

            if (a != null)
                return a.Value;

            return null;
        }

        public static string ElementValueNull(this XElement element)
        {
            if ( element != null )
                return element.Value;

            return string.Empty;
        }
        
    }
}
