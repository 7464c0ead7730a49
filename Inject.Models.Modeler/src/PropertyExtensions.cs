/*
 * Finds the references that start at a property. It scans the property's model for associations
 * whose FromUid is the property's classifier, flattens their References, and keeps those whose
 * FromUid is the property itself. IsForeignKey runs the same query and is true when at least one
 * reference matches.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace Inject.Models.Modeler
{
    public static class PropertyExtensions
    {
        public static List<Reference> GetReferences(this Property property)
        {
            Classifier classifier = property.Classifier;
            return classifier.Model.Associations
                .Where(a => a.FromUid == classifier.Uid)
                .SelectMany(a => a.References, (a, r) => new { a, r })
                .Where(a => a.r.FromUid == property.Uid).Select(a => a.r)
                .ToList();
        }

        public static Boolean IsForeignKey(this Property property)
        {
            Classifier classifier = property.Classifier;
            return classifier.Model.Associations
                .Where(a => a.FromUid == classifier.Uid)
                .SelectMany(a => a.References, (a, r) => new { a, r })
                .Where(a => a.r.FromUid == property.Uid).Select(a => a.r)
                .Any();
        }
    }
}
