/*
 * Holds the pack URIs of the compiler module's button images, grouped by action and by icon size
 * of 16, 24 or 48 pixels. Each value uses the WPF application pack form, which names an assembly
 * and a path inside its compiled resources, so the image loads from that assembly at run time.
 * Most entries point into this module's own assembly; the two view icons point into
 * Inject.Resources.
 */
using System.Windows;

namespace Inject.Modules.Compiler
{
    /// <summary>
    /// Every member is a const, so C# copies each string into any assembly that uses it when that
    /// assembly is compiled; after changing a path here, rebuild those assemblies too, or they keep
    /// the old value.
    /// </summary>
    public class CompilerModulePackUris
    {
        /// <summary>
        /// In this form the three commas stand for the escaped '///' of the application authority,
        /// the part before ';component' names the assembly, and the rest is the file's path inside
        /// that assembly, which must be built as a Resource for the URI to resolve.
        /// </summary>
        public const string Btn16x16AddConnectionUri = @"pack://application:,,,/Inject.Modules.Compiler;component/Assets/Images/add-connection_16x16.png";
        public const string Btn16x16AddDataSourceUri = @"pack://application:,,,/Inject.Modules.Compiler;component/Assets/Images/add-datasource_16x16.png";
        public const string Btn24x24AddMappingUri = @"pack://application:,,,/Inject.Modules.Compiler;component/Assets/Images/add-datamapping_16x16.png";
        /// <summary>
        /// Unlike its neighbours, this entry and the next load from the Inject.Resources assembly,
        /// so that assembly has to be referenced and present for either image to appear.
        /// </summary>
        public const string Btn16x16ViewMappingPackUri = @"pack://application:,,,/Inject.Resources;component/Assets/Images/datamapping_16x16.png";
        public const string Btn16x16ViewConnectionPackUri = @"pack://application:,,,/Inject.Resources;component/Assets/Images/connection_16x16.png";

        /// <summary>
        /// Each model and classifier action from here to the map-property entry has a 48x48
        /// counterpart below that differs only in its size suffix, so renaming one of these files
        /// touches both sets.
        /// </summary>
        public const string Btn24x24AddModelUri = @"pack://application:,,,/Inject.Modules.Compiler;component/Assets/Images/add-model_24x24.png";
        public const string Btn24x24AddAndMapModelUri = @"pack://application:,,,/Inject.Modules.Compiler;component/Assets/Images/add+map-model_24x24.png";
        public const string Btn24x24MapModelUri = @"pack://application:,,,/Inject.Modules.Compiler;component/Assets/Images/map-model_24x24.png";

        public const string Btn24x24AddClassifierUri = @"pack://application:,,,/Inject.Modules.Compiler;component/Assets/Images/add-classifier_24x24.png";
        public const string Btn24x24AddAndMapClassifierUri = @"pack://application:,,,/Inject.Modules.Compiler;component/Assets/Images/add+map-classifier_24x24.png";
        public const string Btn24x24MapClassifierUri = @"pack://application:,,,/Inject.Modules.Compiler;component/Assets/Images/map-classifier_24x24.png";

        public const string Btn24x24MapPropertyUri = @"pack://application:,,,/Inject.Modules.Compiler;component/Assets/Images/map-property_24x24.png";

        /// <summary>
        /// The remap, remove, refresh and repair entries exist only at 24x24; no 16 or 48 pixel
        /// variant is defined for them.
        /// </summary>
        public const string Btn24x24RemapModelUri = @"pack://application:,,,/Inject.Modules.Compiler;component/Assets/Images/remap-model_24x24.png";
        public const string Btn24x24RemapDataUri = @"pack://application:,,,/Inject.Modules.Compiler;component/Assets/Images/remap-data_24x24.png";
        public const string Btn24x24RemoveElementUri = @"pack://application:,,,/Inject.Modules.Compiler;component/Assets/Images/remove-element_24x24.png";
        public const string Btn24x24RemoveMappingUri = @"pack://application:,,,/Inject.Modules.Compiler;component/Assets/Images/remove-mapping_24x24.png";
        public const string Btn24x24RefreshMappingUri = @"pack://application:,,,/Inject.Modules.Compiler;component/Assets/Images/refresh-mapping_24x24.png";
        public const string Btn24x24RepairMappingUri = @"pack://application:,,,/Inject.Modules.Compiler;component/Assets/Images/repair-mapping_24x24.png";

        public const string Btn24x24ShowHelpUri = @"pack://application:,,,/Inject.Modules.Compiler;component/Assets/Images/show-help_24x24.png";

        public const string Btn48x48AddModelUri = @"pack://application:,,,/Inject.Modules.Compiler;component/Assets/Images/add-model_48x48.png";
        public const string Btn48x48AddAndMapModelUri = @"pack://application:,,,/Inject.Modules.Compiler;component/Assets/Images/add+map-model_48x48.png";
        public const string Btn48x48MapModelUri = @"pack://application:,,,/Inject.Modules.Compiler;component/Assets/Images/map-model_48x48.png";

        public const string Btn48x48AddClassifierUri = @"pack://application:,,,/Inject.Modules.Compiler;component/Assets/Images/add-classifier_48x48.png";
        public const string Btn48x48AddAndMapClassifierUri = @"pack://application:,,,/Inject.Modules.Compiler;component/Assets/Images/add+map-classifier_48x48.png";
        public const string Btn48x48MapClassifierUri = @"pack://application:,,,/Inject.Modules.Compiler;component/Assets/Images/map-classifier_48x48.png";

        public const string Btn48x48MapPropertyUri = @"pack://application:,,,/Inject.Modules.Compiler;component/Assets/Images/map-property_48x48.png";

        /* Triggers */
        public const string Btn16x16AddTriggerUri = @"pack://application:,,,/Inject.Modules.Compiler;component/Assets/Images/add-trigger_16x16.png";
        /// <summary>
        /// Trigger and transform entries come in 16x16 and 24x24 pairs, one pair for adding and one
        /// for removing.
        /// </summary>
        public const string Btn24x24AddTriggerUri = @"pack://application:,,,/Inject.Modules.Compiler;component/Assets/Images/add-trigger_24x24.png";
        public const string Btn16x16RemoveTriggerUri = @"pack://application:,,,/Inject.Modules.Compiler;component/Assets/Images/remove-trigger_16x16.png";
        public const string Btn24x24RemoveTriggerUri = @"pack://application:,,,/Inject.Modules.Compiler;component/Assets/Images/remove-trigger_24x24.png";

        /* Transforms */
        public const string Btn16x16AddTransformUri = @"pack://application:,,,/Inject.Modules.Compiler;component/Assets/Images/add-trigger_16x16.png";
        public const string Btn24x24AddTransformUri = @"pack://application:,,,/Inject.Modules.Compiler;component/Assets/Images/add-trigger_24x24.png";
        public const string Btn16x16RemoveTransformUri = @"pack://application:,,,/Inject.Modules.Compiler;component/Assets/Images/remove-trigger_16x16.png";
        public const string Btn24x24RemoveTransformUri = @"pack://application:,,,/Inject.Modules.Compiler;component/Assets/Images/remove-trigger_24x24.png";

        /// <summary>
        /// Value and expression entries exist only at 16x16, each as an add and remove pair.
        /// </summary>
        public const string Btn16x16AddValueUri = @"pack://application:,,,/Inject.Modules.Compiler;component/Assets/Images/add-value_16x16.png";
        public const string Btn16x16RemoveValueUri = @"pack://application:,,,/Inject.Modules.Compiler;component/Assets/Images/remove-value_16x16.png";

        public const string Btn16x16AddExpressionUri = @"pack://application:,,,/Inject.Modules.Compiler;component/Assets/Images/add-expression_16x16.png";
        public const string Btn16x16RemoveExpressionUri = @"pack://application:,,,/Inject.Modules.Compiler;component/Assets/Images/remove-expression_16x16.png";
    }
}
