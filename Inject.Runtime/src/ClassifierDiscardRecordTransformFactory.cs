/*
 * Registers the discard-records transform as a composable ITransformFactory for classifiers and
 * builds instances from a stored operation. The factory declares one argument, Filter, reads it
 * back by that key when creating a transform, and offers the transform for every classifier.
 */
#region

using System.ComponentModel.Composition;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Runtime.Properties;

#endregion

namespace Inject.Runtime
{
  [Export(typeof(ITransformFactory))]
  [ExportMetadata("Name", "Discard Records Transformation")]
  [ExportMetadata("Id", "ADE07F6A-DD97-4D6C-87DD-BB1FA3A0CDEC")]
  [ExportMetadata("Target", typeof(ClassifierDiscardRecordTransform))]
  [ExportMetadata("Type", TransformType.Classifier)]
  public class ClassifierDiscardRecordTransformFactory : TransformFactory<ClassifierDiscardRecordTransform, Classifier>
  {
    public const string Filter = "Filter";

    public ClassifierDiscardRecordTransformFactory() : base(Resources.DiscardRecordTransform, "/Inject.Runtime;component/Assets/Images/transform-discardrecord.png", 1, new[] { Filter }, null)
    {
    }

    private Filter GetFilter(ModelElementOperation<Classifier> transform)
    {
      // Reads the argument under the same key the constructor declares, so the two must stay in
      // step.
      return transform.GetArgument<Filter>(Filter);
    }

    public override bool Accept(Classifier classifier)
    {
      return true;
    }

    public override Transform<Classifier> Create(ModelElementOperation<Classifier> transform, Classifier classifier)
    {
      return new ClassifierDiscardRecordTransform(Name, Priority, classifier, GetFilter(transform));
    }
  }
}
