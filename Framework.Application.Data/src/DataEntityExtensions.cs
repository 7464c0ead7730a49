namespace Framework.Application.Data
{
    using System.Linq;

    public static class DataEntityExtensions
    {
        /// <summary>
        /// The entity's identity property, or null when it has none.
        /// </summary>
        public static IDataProperty GetIdentityProperty(this IDataEntity entity)
        {
            return entity.GetProperties().FirstOrDefault(p => p.IsIdentity);
        }
    }
}
