/*
 * Splits a source string with a regular expression and writes the part at a zero-based index to
 * the target property. For example, the pattern "," on "a,b,c" with Part 1 writes "b"; Part 3
 * leaves the target unchanged. Capture groups in the pattern add their captures to the split array
 * and shift the indexes.
 */
using System;
using Inject.Models.Modeler;
using Framework.Application.Data;
using Inject.Models.Runtime;
using System.Text.RegularExpressions;

namespace Inject.Runtime
{
    public class PropertyRegexSplitTransform : PropertyTransform
    {
        private readonly Property _Source;

        private readonly UInt16 _Part;

        private readonly Regex _Expression;

        private Property Source { get { return _Source; } }

        private UInt16 Part { get { return _Part; } }

        private Regex Expression { get { return _Expression; } }

        public PropertyRegexSplitTransform(string label, int priority, Property target, Property source, string pattern, UInt16 part) : base(target, label, priority)
        {
            _Source = source;
            _Part = part;
            _Expression = new Regex(pattern, RegexOptions.Compiled);
        }

        protected override void Next(IItem item)
        {
            // A non-string or empty source value leaves the target untouched.
            string value = item[Source.Uid] as string;

            if (!string.IsNullOrEmpty(value))
            {
                string[] strings = Expression.Split(value);

                // An index at or past the part count writes nothing.
                if (strings.Length > Part)
                {
                    item[Target.Uid] = strings[Part];
                }
            }
        }
    }
}
