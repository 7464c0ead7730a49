using System.Collections.Generic;
using System.Linq;
using Inject.Models.Modeler;

namespace Inject.Models.Modeler
{
    /// <summary>
    /// Link queries that need the classifier to be in a model.
    /// </summary>
    public static class ClassifierExtensions
    {
        public static List<Association> GetAssociations(this Classifier classifier)
        {
            return classifier.Model.Associations.Where(a => a.FromUid == classifier.Uid).ToList();
        }
        
        /// <summary>
        /// Pairs every classifier with every association ending at this one, so each classifier
        /// appears once per such association.
        /// </summary>
        public static List<Classifier> GetChildren(this Classifier classifier)
        {
            return classifier.Model.Classifiers.SelectMany(t => classifier.Model.Associations, (t, a) => new { t, a })
                                               .Where(a => a.a.ToUid == classifier.Uid)
                                               .Select(a => a.t).ToList();
        }
    }
}
