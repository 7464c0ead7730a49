/*
 * Exports a factory for a regex split transform on writable string properties. Create gathers
 * three arguments: a Source property resolved within the same classifier, a Pattern string and a
 * Part index read as ushort.
 */
using Framework.Collections;
using Inject.Models;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Runtime.Properties;
using System;
using System.ComponentModel.Composition;
using System.Linq;

namespace Inject.Runtime
{
    [Export(typeof(ITransformFactory))]
	[ExportMetadata("Id", "64152447-040C-45DE-A380-DF48287A4B6A")]
	[ExportMetadata("Name", "Property Regex Split Transformation")]
	[ExportMetadata("Type", TransformType.Property)]
	[ExportMetadata("Target", typeof(PropertyRegexSplitTransform))]
	public class PropertyRegexSplitTransformFactory : TransformFactory<PropertyRegexSplitTransform, Property>
    {
		public const string Source = "Source";
        public const string Pattern = "Pattern";
        public const string Part = "Part";

        public PropertyRegexSplitTransformFactory()
			: base(Resources.RegexSplitName, "/Inject.Runtime;component/Assets/Images/transform-regex_split.png", 1, new
				[] {Source, Pattern, Part})
        {
        }

		private Property GetSource(ModelElementOperation<Property> transform, Property property)
		{
			Property result = null;
			// Reads the raw argument so that a missing Source can be detected as null. When a
			// value is present it must be a boxed Guid, or the cast below throws.
			var uid = transform.Arguments[Source];

			if (uid != null)
			{
				result = property.Classifier.Properties.SingleOrDefault(p => p.Uid == (Guid)uid);
			}

			if (result == null)
			{
				// Falls back to the target property itself when no Source is set or its Guid
				// matches no property, so the split then reads from the same field it writes.
				result = property;
			}
			
			return result;
		}

        public override bool Accept(Property property)
        {
            return property.IsReadOnly == false && property.IsString();
        }

        public override Transform<Property> Create(ModelElementOperation<Property> transform, Property property)
        {
			return new PropertyRegexSplitTransform(base.Name, base.Priority, property, GetSource(transform, property),
                                                    transform.GetArgument<string>(Pattern), transform.GetArgument<ushort>(Part));
        }
    }
}
