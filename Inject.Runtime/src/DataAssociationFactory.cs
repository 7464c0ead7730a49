/*
 * Converts a data integrity constraint into a data association. The constraint's name becomes both
 * the name and the identifier, its source and target names are carried over, and each key mapping
 * becomes one data reference.
 */
using Inject.Models.Runtime;

namespace Inject.Runtime
{
    public sealed class DataAssociationFactory
    {

        public static DataAssociation Create(DataIntegrityConstraint constraint)
        {
            DataAssociation association =
                new DataAssociation
                {
                    Name = constraint.Name,
                    Identifier = constraint.Name,
                    SourceName = constraint.SourceName,
                    TargetName = constraint.TargetName
                };

            // References keep the order of constraint.Keys, and an empty key list yields an
            // association with no references.
            foreach (DataKeyMapping keyMapping in constraint.Keys)
            {
                association.References.Add(
                    new DataReference
                    {
                        SourceName = keyMapping.SourceName,
                        TargetName = keyMapping.TargetName
                    });
            }

            return association;
        }
    }

}
