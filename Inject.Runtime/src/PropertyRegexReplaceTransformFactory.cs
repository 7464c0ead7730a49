/*
 * Registers the regex-replace transform for properties and builds it from a stored operation's
 * Source, Pattern, Replacement, IgnoreCase and Multiline arguments. It is offered only to writable
 * string properties. The source property is looked up by Uid among the target's sibling
 * properties.
 */
#region

using System;
using System.ComponentModel.Composition;
using Framework.Collections;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Runtime.Properties;
using System.Linq;

#endregion

namespace Inject.Runtime
{
  [Export(typeof(ITransformFactory))]
  [ExportMetadata("Name", "Property Regex Replace Transformation")]
  [ExportMetadata("Id", "E30FC183-956B-4A97-A508-4E6A403CECA1")]
  [ExportMetadata("Target", typeof(PropertyRegexReplaceTransform))]
  [ExportMetadata("Type", TransformType.Property)]
  public class PropertyRegexReplaceTransformFactory : TransformFactory<PropertyRegexReplaceTransform, Property>
  {
    public const string Source = "Source";
    public const string Pattern = "Pattern";
    public const string Replacement = "Replacement";
    public const string IgnoreCase = "IgnoreCase";
    public const string Multiline = "MultiLine";

    public PropertyRegexReplaceTransformFactory() : base(Resources.RegexReplaceName, "/Inject.Runtime;component/Assets/Images/transform-regex_replace.png", 1, new[] { Source, Pattern, Replacement, IgnoreCase, Multiline }, null)
    {
    }

    private Property GetSource(ModelElementOperation<Property> transform, Property property)
    {
      // Falls back to the target itself when no Source argument is stored or no sibling carries
      // that Uid, so the replacement then reads and writes the same property.
      Property source = null;
      var value = transform.Arguments[Source];
      if (value != null)
      {
        // The argument must unbox to a Guid, and SingleOrDefault throws if two properties share
        // the Uid.
        source = property.Classifier.Properties.SingleOrDefault(p => p.Uid == (Guid)value);
      }
      if (source == null)
      {
        source = property;
      }
      return source;
    }

    public override bool Accept(Property property)
    {
      return !property.IsReadOnly && property.IsString();
    }

    public override Transform<Property> Create(ModelElementOperation<Property> transform, Property property)
    {
      return new PropertyRegexReplaceTransform(Name, Priority, property, GetSource(transform, property), transform.GetArgument<string>(Pattern), transform.GetArgument<string>(Replacement), transform.GetArgument<bool>(IgnoreCase), transform.GetArgument<bool>(Multiline));
    }
  }
}
