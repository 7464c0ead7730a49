namespace Framework.Application.Data
{
    /// <summary>
    /// Base of the providers' name formatters: every name is the element's Identifier, quoted by
    /// Format(string); an entity with a schema is written schema.table.
    /// </summary>
    public abstract class DbNameFormatter : INameFormatter
    {
        protected abstract string Format(string str);

        public string Format(IDataSource source)
        {
            return Format(source.Identifier);
        }

        public string Format(IDataEntity entity)
        {
            return string.IsNullOrEmpty(entity.Schema) ? Format(entity.Identifier) : Format(entity.Schema) + "." + Format(entity.Identifier);
        }

        public string Format(IDataProperty property)
        {
            return Format(property.Identifier);
        }

        public string Format(IDataEntity entity, IDataProperty property)
        {
            return Format(entity) + "." + Format(property);
        }
    }
}
