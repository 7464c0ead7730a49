namespace Inject.Runtime.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Inject.Runtime.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AggregationTransformName { get { return ResourceManager.GetString("AggregationTransformName", resourceCulture); } }
        internal static string ConnectionTrigger { get { return ResourceManager.GetString("ConnectionTrigger", resourceCulture); } }
        internal static string ConverterTriggerName { get { return ResourceManager.GetString("ConverterTriggerName", resourceCulture); } }
        internal static string DateAddTransformName { get { return ResourceManager.GetString("DateAddTransformName", resourceCulture); } }
        internal static string DefaultValueTriggerName { get { return ResourceManager.GetString("DefaultValueTriggerName", resourceCulture); } }
        internal static string DeleteRecordTransform { get { return ResourceManager.GetString("DeleteRecordTransform", resourceCulture); } }
        internal static string DiscardRecordTransform { get { return ResourceManager.GetString("DiscardRecordTransform", resourceCulture); } }
        internal static string EntityAddRowsTrigger { get { return ResourceManager.GetString("EntityAddRowsTrigger", resourceCulture); } }
        internal static string EntityDefaultValuesTriggerName { get { return ResourceManager.GetString("EntityDefaultValuesTriggerName", resourceCulture); } }
        internal static string EntityDeleteRowsTrigger { get { return ResourceManager.GetString("EntityDeleteRowsTrigger", resourceCulture); } }
        internal static string FormulaTransformName { get { return ResourceManager.GetString("FormulaTransformName", resourceCulture); } }
        internal static string IdentityPropagationTrigger { get { return ResourceManager.GetString("IdentityPropagationTrigger", resourceCulture); } }
        internal static string IntegrityCheckMissingProperty { get { return ResourceManager.GetString("IntegrityCheckMissingProperty", resourceCulture); } }
        internal static string IntegrityCheckTrigger { get { return ResourceManager.GetString("IntegrityCheckTrigger", resourceCulture); } }
        internal static string LicenseFilePath { get { return ResourceManager.GetString("LicenseFilePath", resourceCulture); } }
        internal static string LookUpDuplicatedMessage { get { return ResourceManager.GetString("LookUpDuplicatedMessage", resourceCulture); } }
        internal static string LookUpNotFoundMessage { get { return ResourceManager.GetString("LookUpNotFoundMessage", resourceCulture); } }
        internal static string LookupTransformName { get { return ResourceManager.GetString("LookupTransformName", resourceCulture); } }
        internal static string NewApplication { get { return ResourceManager.GetString("NewApplication", resourceCulture); } }
        internal static string NewGuidTransformName { get { return ResourceManager.GetString("NewGuidTransformName", resourceCulture); } }
        internal static string NewModel { get { return ResourceManager.GetString("NewModel", resourceCulture); } }
        internal static string NewSolution { get { return ResourceManager.GetString("NewSolution", resourceCulture); } }
        internal static string NewTheme { get { return ResourceManager.GetString("NewTheme", resourceCulture); } }
        internal static string PhaseFaulted { get { return ResourceManager.GetString("PhaseFaulted", resourceCulture); } }
        internal static string PropertyBadDateTrigger { get { return ResourceManager.GetString("PropertyBadDateTrigger", resourceCulture); } }
        internal static string PropertyBadNumberFormat { get { return ResourceManager.GetString("PropertyBadNumberFormat", resourceCulture); } }
        internal static string PropertyOverflowException { get { return ResourceManager.GetString("PropertyOverflowException", resourceCulture); } }
        internal static string PropertyOverflowTrigger { get { return ResourceManager.GetString("PropertyOverflowTrigger", resourceCulture); } }
        internal static string PropertyTruncateNotice { get { return ResourceManager.GetString("PropertyTruncateNotice", resourceCulture); } }
        internal static string PropertyTruncateTrigger { get { return ResourceManager.GetString("PropertyTruncateTrigger", resourceCulture); } }
        internal static string PublicKeyFilePath { get { return ResourceManager.GetString("PublicKeyFilePath", resourceCulture); } }
        internal static string RandomValueTransformName { get { return ResourceManager.GetString("RandomValueTransformName", resourceCulture); } }
        internal static string RegexMatchName { get { return ResourceManager.GetString("RegexMatchName", resourceCulture); } }
        internal static string RegexReplaceName { get { return ResourceManager.GetString("RegexReplaceName", resourceCulture); } }
        internal static string RegexSplitName { get { return ResourceManager.GetString("RegexSplitName", resourceCulture); } }
        internal static string SourceCreateTrigger { get { return ResourceManager.GetString("SourceCreateTrigger", resourceCulture); } }
        internal static string SourceDropTrigger { get { return ResourceManager.GetString("SourceDropTrigger", resourceCulture); } }
        internal static string SourceTruncateTrigger { get { return ResourceManager.GetString("SourceTruncateTrigger", resourceCulture); } }
        internal static string StringExpressionTransformName { get { return ResourceManager.GetString("StringExpressionTransformName", resourceCulture); } }
        internal static string TaskStatusCanceled { get { return ResourceManager.GetString("TaskStatusCanceled", resourceCulture); } }
        internal static string TaskStatusCreated { get { return ResourceManager.GetString("TaskStatusCreated", resourceCulture); } }
        internal static string TaskStatusFaulted { get { return ResourceManager.GetString("TaskStatusFaulted", resourceCulture); } }
        internal static string TaskStatusRanToCompletion { get { return ResourceManager.GetString("TaskStatusRanToCompletion", resourceCulture); } }
        internal static string TaskStatusRunning { get { return ResourceManager.GetString("TaskStatusRunning", resourceCulture); } }
        internal static string TaskStatusWaiting { get { return ResourceManager.GetString("TaskStatusWaiting", resourceCulture); } }
        internal static string ToLocalTransformName { get { return ResourceManager.GetString("ToLocalTransformName", resourceCulture); } }
        internal static string ToUniversalTransformName { get { return ResourceManager.GetString("ToUniversalTransformName", resourceCulture); } }
        internal static string UnpivotTableTransform { get { return ResourceManager.GetString("UnpivotTableTransform", resourceCulture); } }
        internal static string ValueCheckFailed { get { return ResourceManager.GetString("ValueCheckFailed", resourceCulture); } }
        internal static string ValueCheckTrigger { get { return ResourceManager.GetString("ValueCheckTrigger", resourceCulture); } }
        internal static string ValueSwitchTransformName { get { return ResourceManager.GetString("ValueSwitchTransformName", resourceCulture); } }
    }
}
