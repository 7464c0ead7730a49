/*
 * Holds the definitions owned by one connection. Each inserted definition gets its Connection set
 * to that owner, which restores a back reference that is not serialized.
 */
using Framework.Collections;

namespace Inject.Models.Runtime
{
    public class UserDefinitionCollection : ElementCollection<Connection, UserDefinition>
    {
        public UserDefinitionCollection(Connection parent) 
            : base(parent)
        {
        }

        public UserDefinitionCollection(Connection parent, UserDefinitionCollection original)
            : base(parent, original)
        {
        }

        protected override void InsertItem(Connection parent, UserDefinition item)
        {
            item.Connection = parent;
        }
    }
}
