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
        /// Walks compositions in order. The first writes "source INNER JOIN target"; each later one
        /// joins only its side not yet named, so compositions that share a target, or that chain
        /// on from a table already joined, stay one join.
        /// </summary>
        private void Format(StringBuilder builder, IList<IDataComposition> compositions, int start, int count)
        {
            var joined = new HashSet<string>();
            for (int i = start; i < count; ++i)
            {
                IDataComposition composition = compositions[i];
                string source = NameFormatter.Format(composition.GetSource());
                string target = NameFormatter.Format(composition.GetTarget());
                Format(builder, composition, (joined.Count == 0) ? null : (joined.Contains(target) ? source : target));
                joined.Add(source);
                joined.Add(target);
            }
        }
        /// <summary>
        /// With no table to join, writes "source INNER JOIN target"; else joins that table alone.
        /// </summary>
        private void Format(StringBuilder builder, IDataComposition composition, string joining)
        {
            IList<IDataReference> references = composition.GetReferences();
            IDataEntity source = composition.GetSource();
            IDataEntity target = composition.GetTarget();
            if (joining == null)
                builder.AppendFormat("{0} INNER JOIN {1} ON ", NameFormatter.Format(source), NameFormatter.Format(target));
            else
                builder.AppendFormat(" INNER JOIN {0} ON ", joining);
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
