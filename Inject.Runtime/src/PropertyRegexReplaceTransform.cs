/*
 * Rewrites a target property of each item by applying a regex replacement to a source property's
 * text; the source may be the same property. The pattern is compiled once, with the requested
 * options, and reused for every item.
 */
#region

using Framework.Application.Data;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Runtime.Properties;
using System.Text.RegularExpressions;

#endregion

namespace Inject.Runtime
{
  public class PropertyRegexReplaceTransform : PropertyTransform
  {
    private readonly Property _Source;
    private readonly Regex _Expression;
    private readonly string _Replacement;

    private Property Source
    {
      get
      {
        return _Source;
      }
    }

    private Regex Expression
    {
      get
      {
        return _Expression;
      }
    }

    private string Replacement
    {
      get
      {
        return _Replacement;
      }
    }

    public PropertyRegexReplaceTransform(string label, int priority, Property target, Property source, string pattern, string replacement, bool ignoreCase, bool multiline) : base(target, label, priority)
    {
      _Source = source;
      _Replacement = replacement;
      var options = RegexOptions.Compiled;
      if (ignoreCase)
      {
        options |= RegexOptions.IgnoreCase;
      }
      if (multiline)
      {
        options |= RegexOptions.Multiline;
      }
      // An invalid pattern throws ArgumentException here, when the transform is built, rather than
      // for each item.
      _Expression = new Regex(pattern, options);
    }

    protected override void Next(IItem item)
    {
      var value = item[Source.Uid] as string;
      // A null, empty or non-string source leaves the target untouched.
      if (!string.IsNullOrEmpty(value))
      {
        // Example: pattern (\d+)-(\d+) with replacement $2-$1 turns "12-34" into "34-12".
        item[Target.Uid] = Expression.Replace(value, Replacement);
      }
    }
  }
}
