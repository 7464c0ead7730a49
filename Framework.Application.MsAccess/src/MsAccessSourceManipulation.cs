/*
 * Source-level manipulation for MS Access. The constructors supply the MS Access builders. Delete
 * builds one DELETE statement per non-view entity of the source and runs them together through the
 * base Execute.
 */
using System.Collections.Generic;
using System.Linq;
using Framework.Application.Data;

namespace Framework.Application.MsAccess
{
    public class MsAccessSourceManipulation : DbSourceManipulation
    {
        #region Constructors

        public MsAccessSourceManipulation(IDataSource element, bool keepConnectionAlive)
            : base(element, new MsAccessConnectionStringBuilder(), new MsAccessQueryBuilder(), keepConnectionAlive)
        { }

        public MsAccessSourceManipulation(IDataSource element)
            : base(element, new MsAccessConnectionStringBuilder(), new MsAccessQueryBuilder())
        { }

        #endregion

        /// <summary>
        /// Returns one statement per entity, in input order; an empty sequence yields an empty
        /// list.
        /// </summary>
        private IEnumerable<string> GetDeleteCommandList(IEnumerable<IDataEntity> entities)
        {
            List<string> commands = new List<string>();

            foreach (IDataEntity entity in entities)
            {
                commands.Add(string.Format("DELETE FROM {0};", Formatter.Names.Format(entity)));
            }

            return commands;
        }

        /// <summary>
        /// Only tables get a DELETE; the resource string is handed to Execute along with the
        /// command list.
        /// </summary>
        public override void Delete()
        {
            // Ignore views.
            Execute(GetDeleteCommandList(Element.GetEntities().Where(e => !e.IsView)), Properties.Resources.DbDataManipulationDelete);
        }
    }
}
