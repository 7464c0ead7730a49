namespace Framework.Properties
{


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", 
            "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Framework.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string BulkModeInvalidDelete
        {
            get
            {
                return ResourceManager.GetString("BulkModeInvalidDelete", resourceCulture);
            }
        }

        internal static string BulkModeInvalidInsert
        {
            get
            {
                return ResourceManager.GetString("BulkModeInvalidInsert", resourceCulture);
            }
        }

        internal static string BulkModeInvalidOperation
        {
            get
            {
                return ResourceManager.GetString("BulkModeInvalidOperation", resourceCulture);
            }
        }

        internal static string BulkModeInvalidSingle
        {
            get
            {
                return ResourceManager.GetString("BulkModeInvalidSingle", resourceCulture);
            }
        }

        internal static string BulkModeInvalidUpdate
        {
            get
            {
                return ResourceManager.GetString("BulkModeInvalidUpdate", resourceCulture);
            }
        }

        internal static string DataAdapterDeleteEnd
        {
            get
            {
                return ResourceManager.GetString("DataAdapterDeleteEnd", resourceCulture);
            }
        }

        internal static string DataAdapterDeleteError
        {
            get
            {
                return ResourceManager.GetString("DataAdapterDeleteError", resourceCulture);
            }
        }

        internal static string DataAdapterDeleteStart
        {
            get
            {
                return ResourceManager.GetString("DataAdapterDeleteStart", resourceCulture);
            }
        }

        internal static string DataAdapterInsertEnd
        {
            get
            {
                return ResourceManager.GetString("DataAdapterInsertEnd", resourceCulture);
            }
        }

        internal static string DataAdapterInsertError
        {
            get
            {
                return ResourceManager.GetString("DataAdapterInsertError", resourceCulture);
            }
        }

        internal static string DataAdapterInsertStart
        {
            get
            {
                return ResourceManager.GetString("DataAdapterInsertStart", resourceCulture);
            }
        }

        internal static string DataAdapterSelectEnd
        {
            get
            {
                return ResourceManager.GetString("DataAdapterSelectEnd", resourceCulture);
            }
        }

        internal static string DataAdapterSelectError
        {
            get
            {
                return ResourceManager.GetString("DataAdapterSelectError", resourceCulture);
            }
        }

        internal static string DataAdapterSelectStart
        {
            get
            {
                return ResourceManager.GetString("DataAdapterSelectStart", resourceCulture);
            }
        }

        internal static string DataAdapterUpdateEnd
        {
            get
            {
                return ResourceManager.GetString("DataAdapterUpdateEnd", resourceCulture);
            }
        }

        internal static string DataAdapterUpdateError
        {
            get
            {
                return ResourceManager.GetString("DataAdapterUpdateError", resourceCulture);
            }
        }

        internal static string DataAdapterUpdateStart
        {
            get
            {
                return ResourceManager.GetString("DataAdapterUpdateStart", resourceCulture);
            }
        }

        internal static string DataPropertyNotFound
        {
            get
            {
                return ResourceManager.GetString("DataPropertyNotFound", resourceCulture);
            }
        }

        internal static string ProviderNotInstalled
        {
            get
            {
                return ResourceManager.GetString("ProviderNotInstalled", resourceCulture);
            }
        }

        internal static string ItemKeyConflict
        {
            get
            {
                return ResourceManager.GetString("ItemKeyConflict", resourceCulture);
            }
        }

        internal static string TryRemoveFailed
        {
            get
            {
                return ResourceManager.GetString("TryRemoveFailed", resourceCulture);
            }
        }
    }

}
