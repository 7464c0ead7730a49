namespace Inject.Modules.Modeler.Properties {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Inject.Modules.Modeler.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static string AddConditionToolTip {
            get {
                return ResourceManager.GetString("AddConditionToolTip", resourceCulture);
            }
        }

        internal static string AddReferenceToolTip {
            get {
                return ResourceManager.GetString("AddReferenceToolTip", resourceCulture);
            }
        }

        internal static string ReferenceFactoryDefaultName {
            get {
                return ResourceManager.GetString("ReferenceFactoryDefaultName", resourceCulture);
            }
        }

        internal static string RemoveConditionToolTip {
            get {
                return ResourceManager.GetString("RemoveConditionToolTip", resourceCulture);
            }
        }

        internal static string RemoveReferenceToolTip {
            get {
                return ResourceManager.GetString("RemoveReferenceToolTip", resourceCulture);
            }
        }
    }
}
