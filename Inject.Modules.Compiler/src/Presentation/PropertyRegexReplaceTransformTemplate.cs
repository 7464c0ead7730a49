/*
 * Edits a regex-replace transform and previews its effect. Source, Pattern, Replacement,
 * IgnoreCase and Multiline are kept as transform arguments, while Test is a sample held only in
 * this template. Every setter raises a change for Result, which reruns the replacement on the
 * sample each time it is read. Properties lists the properties of the target property's
 * classifier.
 */
using System.Collections.Generic;
using Inject.Models;
using Inject.Models.Runtime;
using System.Text.RegularExpressions;
using System.ComponentModel.Composition;
using Framework.Application.Data;
using Inject.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
    public class PropertyRegexReplaceTransformTemplate : ModelElementTransformTemplate<Inject.Models.Modeler.Property>
    {
        /// <summary>
        /// Sample text for the preview; it is never written to the transform's arguments.
        /// </summary>
        private string _Test;

        public System.Guid Source
        {
            get { return Item.GetArgument<System.Guid>("Source"); }
            set
            {
                Item.SetArgument("Source", value);
                base.RaisePropertyChanged(() => Result);
            }
        }

        public string Pattern
        {
            get { return Item.GetArgument<string>("Pattern"); }
            set
            {
                Item.SetArgument("Pattern", value);
                base.RaisePropertyChanged(() => Result);
            }
        }

        public string Replacement
        {
            get { return Item.GetArgument<string>("Replacement"); }
            set
            {
                Item.SetArgument("Replacement", value);
                base.RaisePropertyChanged(() => Result);
            }
        }

        public bool IgnoreCase
        {
            get { return Item.GetArgument<bool>("IgnoreCase"); }
            set
            {
                Item.SetArgument("IgnoreCase", value);
                base.RaisePropertyChanged(() => Result);
            }
        }

        public bool Multiline
        {
            // The argument key is "MultiLine" with a capital L, unlike the property name; both
            // accessors use that same key.
            get { return Item.GetArgument<bool>("MultiLine"); }
            set
            {
                Item.SetArgument("MultiLine", value);
                base.RaisePropertyChanged(() => Result);
            }
        }

        public string Test
        {
            get { return _Test; }
            set
            {
                _Test = value;
                base.RaisePropertyChanged(() => Result);
            }
        }

        public string Result
        {
            get
            {
                // The preview stays empty until the pattern, replacement and sample are all
                // non-empty. For example, pattern "a" with an empty replacement on "abc" shows "",
                // not "bc". An invalid pattern also leaves the preview empty.
                if (!string.IsNullOrEmpty(Pattern) && !string.IsNullOrEmpty(Replacement) && !string.IsNullOrEmpty(Test))
                {
                    // Compiled is always set, and IgnoreCase and Multiline are or-ed in. With both
                    // checked, for example, the options are Compiled | IgnoreCase | Multiline. A
                    // new Regex is built on every read.
                    RegexOptions flags = RegexOptions.Compiled;

                    if (IgnoreCase)
                    {
                        flags |= RegexOptions.IgnoreCase;
                    }

                    if (Multiline)
                    {
                        flags |= RegexOptions.Multiline;
                    }

                    try
                    {
                        Regex regex = new Regex(Pattern, flags);

                        // Replacement may use substitutions. For example, pattern "(\d+)" with
                        // replacement "<$1>" turns the sample "a12" into "a<12>".
                        return regex.Replace(Test, Replacement);
                    }
                    catch (System.ArgumentException)
                    {
                        return string.Empty;
                    }
                }

                return string.Empty;
            }
        }

        public IEnumerable<Inject.Models.Modeler.Property> Properties
        {
            // Lists every property of the target's classifier, the target itself included.
            get { return Item.Target.Classifier.Properties; }
        }

        public PropertyRegexReplaceTransformTemplate(ModelElementOperation<Inject.Models.Modeler.Property> item) 
            : base(item)
        {
        }
    }
}
