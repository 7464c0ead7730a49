/*
 * Exported through MEF as an IDelegateTemplateFactory, with metadata tying it to
 * ClassifierAggregationTransform. Create wraps the given item in a
 * ClassifierAggregationTransformTemplate.
 */
using Framework.Application.Data;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Runtime;
using System.ComponentModel.Composition;

namespace Inject.Modules.Compiler.Presentation
{
    [Export(typeof(IDelegateTemplateFactory))]
    [ExportMetadata("Type", typeof(ClassifierAggregationTransform))]
    [ExportMetadata("Name", "Classifier Aggregation Transformation Template")]
    [ExportMetadata("Id", "08E99825-CE02-41AF-A357-3E026FAF3EE8")]
    public class ClassifierAggregationTransformTemplateFactory : IDelegateTemplateFactory
    {
        public IDelegateTemplate Create(object item)
        {
            // The as cast turns any other kind of item into null. The template's constructor then
            // reads its Target while collecting aggregations.
            return new ClassifierAggregationTransformTemplate(item as ModelElementOperation<Inject.Models.Modeler.Classifier>);
        }
    }
}
