namespace Inject.Modules.Infrastructure.Properties {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Inject.Modules.Infrastructure.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static string ApplicationTitle {
            get {
                return ResourceManager.GetString("ApplicationTitle", resourceCulture);
            }
        }
        
        internal static string CopyCommand {
            get {
                return ResourceManager.GetString("CopyCommand", resourceCulture);
            }
        }
        
        internal static string CutCommand {
            get {
                return ResourceManager.GetString("CutCommand", resourceCulture);
            }
        }
        
        internal static string MoveDownCommand {
            get {
                return ResourceManager.GetString("MoveDownCommand", resourceCulture);
            }
        }
        
        internal static string MoveUpCommand {
            get {
                return ResourceManager.GetString("MoveUpCommand", resourceCulture);
            }
        }
        
        internal static string PasteCommand {
            get {
                return ResourceManager.GetString("PasteCommand", resourceCulture);
            }
        }
        
        internal static string PropertiesCommand {
            get {
                return ResourceManager.GetString("PropertiesCommand", resourceCulture);
            }
        }
        
        internal static string PropertiesKeyTip {
            get {
                return ResourceManager.GetString("PropertiesKeyTip", resourceCulture);
            }
        }
        
        internal static string RemoveCommand {
            get {
                return ResourceManager.GetString("RemoveCommand", resourceCulture);
            }
        }
        
        internal static string RenameCommand {
            get {
                return ResourceManager.GetString("RenameCommand", resourceCulture);
            }
        }
        
        internal static string ReplaceExistingFileQuestion {
            get {
                return ResourceManager.GetString("ReplaceExistingFileQuestion", resourceCulture);
            }
        }
        
        internal static string SaveCurrentFileQuestion {
            get {
                return ResourceManager.GetString("SaveCurrentFileQuestion", resourceCulture);
            }
        }
    }
}
