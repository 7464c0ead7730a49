/*
 * Extracts text from a source string property with a regular expression and writes it to the
 * target property. The transform takes the Nth match, counting from 1, and writes one group's
 * value. The exported factory accepts writable string properties and builds the transform from
 * stored arguments. It resolves the source property from a Guid argument and falls back to the
 * target itself.
 */
using System;
using System.Linq;
using Inject.Models.Modeler;
using Framework.Application.Data;
using Inject.Models.Runtime;
using System.Text.RegularExpressions;
using System.ComponentModel.Composition;

namespace Inject.Runtime
{
    public class PropertyRegexMatchTransform : PropertyTransform
    {
        private readonly Property _Source;

        private readonly UInt16 _Match;

        private readonly UInt16 _Group;

        private readonly Regex _Expression;

        private Property Source { get { return _Source; } }

        private UInt16 Match { get { return _Match; } }

        private UInt16 Group { get { return _Group; } }

        private Regex Expression { get { return _Expression; } }

        public PropertyRegexMatchTransform(string label, int priority, Property target, Property source, string pattern, UInt16 match, UInt16 group, bool ignoreCase) : base(target, label, priority)
        {
            _Source = source;
            // Match counts from 1; 0 is treated as 1, meaning the first match.
            _Match = match == 0 ? (UInt16)1 : match;
            // Group 0 is the whole match text.
            _Group = group;

            RegexOptions options = RegexOptions.Compiled;

            if (ignoreCase)
            {
                options |= RegexOptions.IgnoreCase;
            }

            _Expression = new Regex(pattern, options);
        }

        protected override void Next(IItem item)
        {
            // A non-string or empty source value leaves the target untouched.
            string value = item[Source.Uid] as string;

            if (!string.IsNullOrEmpty(value))
            {
                Match match = Expression.Match(value);

                // If the first match fails, nothing is written.
                if (match.Success)
                {
                    // Advances Match minus 1 times; for example, Match 3 calls NextMatch twice. If
                    // fewer matches exist, the unsuccessful match's group value is an empty
                    // string, and that empty string is written. An out-of-range group number also
                    // yields an empty string.
                    for (UInt16 i = Match; i > 1; i--)
                    {
                        match = match.NextMatch();
                    }

                    item[Target.Uid] = match.Groups[Group].Value;
                }
            }
        }
    }

    [Export(typeof(ITransformFactory))]
    [ExportMetadata("Target", typeof(PropertyRegexMatchTransform))]
    [ExportMetadata("Type", TransformType.Valued)]
    [ExportMetadata("Name", "Property Regex Match Transformation")]
    [ExportMetadata("Id", "30AC7C90-2CC8-4E2F-B1CB-37607CB3CABD")]
    public class PropertyRegexMatchTransformFactory : TransformFactory<PropertyRegexMatchTransform, Property>
    {
        /// <summary>
        /// Argument keys, also passed to the base constructor as argument names.
        /// </summary>
        public const string Source = "Source";
        public const string Pattern = "Pattern";
        public const string Match = "Match";
        public const string Group = "Group";
        public const string IgnoreCase = "IgnoreCase";

        public PropertyRegexMatchTransformFactory() : base(Properties.Resources.RegexMatchName, @"/Inject.Runtime;component/Assets/Images/transform-regex_match.png", 1, new string[] { Source, Pattern, Match, Group, IgnoreCase }, null)
        {
        }

        /// <summary>
        /// The Source argument must hold a Guid. SingleOrDefault throws if two properties of the
        /// classifier share that Uid. A missing argument or an unmatched Uid falls back to the
        /// target property.
        /// </summary>
        private Property GetSource(ModelElementOperation<Property> transform, Property property)
        {
            Property source = null;
            object value = transform.Arguments[Source];

            if (value != null)
            {
                source = property.Classifier.Properties.SingleOrDefault(p => p.Uid == (Guid)value);
            }

            if (source == null)
            {
                source = property;
            }

            return source;
        }

        /// <summary>
        /// Only writable string properties qualify.
        /// </summary>
        public override bool Accept(Property property)
        {
            return !property.IsReadOnly && property.IsString();
        }

        public override Transform<Property> Create(ModelElementOperation<Property> transform, Property property)
        {
            // The priority comes from the factory, not from the stored transform.
            return new PropertyRegexMatchTransform(Name, Priority, property, GetSource(transform, property), transform.GetArgument<string>(Pattern), transform.GetArgument<UInt16>(Match), transform.GetArgument<UInt16>(Group), transform.GetArgument<bool>(IgnoreCase));
        }
    }
}
