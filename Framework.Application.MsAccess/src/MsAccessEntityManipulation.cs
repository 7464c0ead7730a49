/*
 * Entity manipulation for MS Access: both constructors give the base new MS Access connection
 * string and query builders.
 */
using Framework.Application.Data;

namespace Framework.Application.MsAccess
{
    public class MsAccessEntityManipulation : DbEntityManipulation
    {
        #region Constructors

        /// <summary>
        /// keepConnectionAlive is passed through unchanged; this class adds no behaviour of its
        /// own.
        /// </summary>
        public MsAccessEntityManipulation(IDataEntity element, bool keepConnectionAlive)
            : base(element, new MsAccessConnectionStringBuilder(), new MsAccessQueryBuilder(), keepConnectionAlive)
        { }

        public MsAccessEntityManipulation(IDataEntity element)
            : base(element, new MsAccessConnectionStringBuilder(), new MsAccessQueryBuilder())
        { }

        #endregion
    }
}
