namespace Inject.Modules.Compiler.Properties {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Inject.Modules.Compiler.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static string CreateModelCommand {
            get {
                return ResourceManager.GetString("CreateModelCommand", resourceCulture);
            }
        }
        
        internal static string ModifyConnectionCommand {
            get {
                return ResourceManager.GetString("ModifyConnectionCommand", resourceCulture);
            }
        }
        
        internal static string CreateDataSourceCommand {
            get {
                return ResourceManager.GetString("CreateDataSourceCommand", resourceCulture);
            }
        }
        
        internal static string RemoveDataSourceCommand {
            get {
                return ResourceManager.GetString("RemoveDataSourceCommand", resourceCulture);
            }
        }
        
        internal static string PropertiesCommand {
            get {
                return ResourceManager.GetString("PropertiesCommand", resourceCulture);
            }
        }
        
        internal static string SolutionTreeTitle {
            get {
                return ResourceManager.GetString("SolutionTreeTitle", resourceCulture);
            }
        }
        
        internal static string AddDefaultValueCommand {
            get {
                return ResourceManager.GetString("AddDefaultValueCommand", resourceCulture);
            }
        }
        
        internal static string AddDualMappingCommand {
            get {
                return ResourceManager.GetString("AddDualMappingCommand", resourceCulture);
            }
        }
        
        internal static string AddExtractMappingCommand {
            get {
                return ResourceManager.GetString("AddExtractMappingCommand", resourceCulture);
            }
        }
        
        internal static string AddLoadMappingCommand {
            get {
                return ResourceManager.GetString("AddLoadMappingCommand", resourceCulture);
            }
        }
        
        internal static string AddMappingCommand {
            get {
                return ResourceManager.GetString("AddMappingCommand", resourceCulture);
            }
        }
        
        internal static string AddValueSwitchCommand {
            get {
                return ResourceManager.GetString("AddValueSwitchCommand", resourceCulture);
            }
        }
        
        internal static string ConnectionGroupName {
            get {
                return ResourceManager.GetString("ConnectionGroupName", resourceCulture);
            }
        }
        
        internal static string CurrentCulture {
            get {
                return ResourceManager.GetString("CurrentCulture", resourceCulture);
            }
        }
        
        internal static string DataMappingFactoryDefaultName {
            get {
                return ResourceManager.GetString("DataMappingFactoryDefaultName", resourceCulture);
            }
        }
        
        internal static string DataMappingGroupName {
            get {
                return ResourceManager.GetString("DataMappingGroupName", resourceCulture);
            }
        }
        
        internal static string ElementLocaleFactoryDefaultName {
            get {
                return ResourceManager.GetString("ElementLocaleFactoryDefaultName", resourceCulture);
            }
        }
        
        internal static string ExtractActivityFactoryDefaultName {
            get {
                return ResourceManager.GetString("ExtractActivityFactoryDefaultName", resourceCulture);
            }
        }
        
        internal static string FormatException {
            get {
                return ResourceManager.GetString("FormatException", resourceCulture);
            }
        }
        
        internal static string ImportMappingCommand {
            get {
                return ResourceManager.GetString("ImportMappingCommand", resourceCulture);
            }
        }
        
        internal static string LoadActivityFactoryDefaultName {
            get {
                return ResourceManager.GetString("LoadActivityFactoryDefaultName", resourceCulture);
            }
        }
        
        internal static string LocalizationFactoryDefaultName {
            get {
                return ResourceManager.GetString("LocalizationFactoryDefaultName", resourceCulture);
            }
        }
        
        internal static string NewCommand {
            get {
                return ResourceManager.GetString("NewCommand", resourceCulture);
            }
        }
        
        internal static string OpenCommand {
            get {
                return ResourceManager.GetString("OpenCommand", resourceCulture);
            }
        }
        
        internal static string PasteCommand {
            get {
                return ResourceManager.GetString("PasteCommand", resourceCulture);
            }
        }
        
        internal static string RemoveDefaultValueCommand {
            get {
                return ResourceManager.GetString("RemoveDefaultValueCommand", resourceCulture);
            }
        }
        
        internal static string RemoveValueSwitchCommand {
            get {
                return ResourceManager.GetString("RemoveValueSwitchCommand", resourceCulture);
            }
        }
        
        internal static string RenameCommand {
            get {
                return ResourceManager.GetString("RenameCommand", resourceCulture);
            }
        }
        
        internal static string SaveCommand {
            get {
                return ResourceManager.GetString("SaveCommand", resourceCulture);
            }
        }
        
        internal static string TransformActivityFactoryDefaultName {
            get {
                return ResourceManager.GetString("TransformActivityFactoryDefaultName", resourceCulture);
            }
        }
        
        internal static string WorkflowFactoryDefaultName {
            get {
                return ResourceManager.GetString("WorkflowFactoryDefaultName", resourceCulture);
            }
        }
        
        internal static string WorkflowGroupName {
            get {
                return ResourceManager.GetString("WorkflowGroupName", resourceCulture);
            }
        }
    }
}
