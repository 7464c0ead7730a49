/*
 * Declares that an XML source can be neither created nor dropped. Both operations throw
 * NotSupportedException, matching CanCreate and CanDrop being false.
 */
#region using


using Framework.Application.Data;
using Framework.Application.Infrastructure;

#endregion

namespace Framework.Application.Xml
{
    public class XmlSourceDefinition : IDataDefinition
    {
        #region Creation

        public XmlSourceDefinition(IDataSource source)
        {
            Source = source;
        }

        #endregion

        private IDataSource Source { get; set; }

        #region IDataDefinition Members

        public bool CanCreate
        {
            get { return false; }
        }

        public bool CanDrop
        {
            get { return false; }
        }

        public void Create()
        {
            throw new System.NotSupportedException();
        }

        public void Drop()
        {
            throw new System.NotSupportedException();
        }

        #endregion
    }
}
