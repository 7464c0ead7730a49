using System.Text;
using Framework.Application.Data;

namespace Framework.Application.MsAccess
{
    /// <summary>
    /// SQL for MS Access: bracketed names and @ parameters, which OLE DB binds by position.
    /// Access runs one statement a command, so the new key is read by the data adapter.
    /// </summary>
    public sealed class MsAccessQueryBuilder : DbQueryBuilder
    {
        #region Constructors

        public MsAccessQueryBuilder()
            : base(new MsAccessNameFormatter(), new DbDataParameterConverter(), "@")
        { }

        protected override void BuildIdentityColumn(StringBuilder builder, IDataProperty property)
        {
            builder.Append(property.AutoIncrement ? "COUNTER" : GetTypeString(property.GetTypeInfo()));
        }

        #endregion
    }
}
