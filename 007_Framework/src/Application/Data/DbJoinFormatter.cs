using System.Collections.Generic;
using System.Text;

namespace Framework.Application.Data
{
    public class DbJoinFormatter : IJoinFormatter
    {
        private readonly INameFormatter _NameFormatter;

        protected INameFormatter NameFormatter
        {
            get { return _NameFormatter;  }
        }

        public DbJoinFormatter(INameFormatter nameFormatter)
        {
            _NameFormatter = nameFormatter;
        }

        /// <summary>
        /// Walks compositions in order and chains consecutive ones that share a TargetName onto one
        /// join. A change of target starts a new chain by recursion. Because the inner loop also
        /// advances i, the outer loop moves past compositions already consumed.
        /// </summary>
        private void Format(StringBuilder builder, IList<IDataComposition> compositions, int start, int count)
        {            
            for (int i = start; i < count; ++i)
            {
                IDataComposition composition = compositions[i];
                Format(builder, composition, true);
                for (int j = i + 1; j < count; ++j, ++i)
                {
                    IDataComposition next = compositions[j];
                    if (composition.TargetName != next.TargetName)
                    {
                        // Output for the new group is appended directly after the previous join
                        // text, with no separator added here.
                        Format(builder, compositions, j, count);
                        return;
                    }
                    Format(builder, next, false);
                }
            }
        }
        /// <summary>
        /// The first composition of a group writes "source INNER JOIN target". Later ones add only
        /// their source, joined on the same target.
        /// </summary>
        private void Format(StringBuilder builder, IDataComposition composition, bool leftSide)
        {
            IList<IDataReference> references = composition.GetReferences();
            IDataEntity source = composition.GetSource();
            IDataEntity target = composition.GetTarget();
            if (leftSide)
                builder.AppendFormat("{0} INNER JOIN {1} ON ", NameFormatter.Format(source), NameFormatter.Format(target));
            else
                builder.AppendFormat(" INNER JOIN {0} ON ", NameFormatter.Format(source));
            for (int i = 0; i < references.Count; ++i)
            {
                IDataReference reference = references[i];
                // Multi-column references are combined with AND, for example "a.x = b.x AND a.y =
                // b.y".
                if (i > 0) builder.Append(" AND ");
                builder.AppendFormat("{0} = {1}",
                    NameFormatter.Format(source, reference.GetSource()),
                    NameFormatter.Format(target, reference.GetTarget()));
            }
        }

        #region IJoinFormatter Members
        public string Format(IDataCompositeEntity entity)
        {
            StringBuilder builder = new StringBuilder();
            IList<IDataComposition> compositions = entity.GetCompositions();
            Format(builder, compositions, 0, compositions.Count);
            return builder.ToString();
        }
        #endregion
    }
}
