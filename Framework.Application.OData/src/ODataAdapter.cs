using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Threading;
using Framework.Application.Data;
using Microsoft.Data.OData;

namespace Framework.Application.OData
{
    /// <summary>
    /// Reads entities from an OData feed into the data context; inserts, updates and deletes are
    /// no-ops.
    /// </summary>
    public class ODataAdapter : DataAdapter
    {
        public ODataAdapter(IDataContext<Guid> context, IDataEntity entity)
            : base(context, entity)
        {
        }

        /// <summary>
        /// Builds host + "/" + entity identifier, adding a slash only when the host lacks one, then
        /// appends the translated filter when given.
        /// </summary>
        private Uri GetUri(IDataEntity entity, Expression<Func<IItem, bool>> where)
        {
            var uri = new StringBuilder();
            var host = entity.GetDataSource().GetConnection().HostName;
            uri.Append(host); 
            if (host.EndsWith("/") == false)
            {
                uri.Append("/");
            }
            uri.Append(entity.Identifier);
            if (where != null)
            {
                // The translator's output is appended directly after the entity segment, so it
                // must carry its own query prefix.
                uri.Append(new IItemExpressionToFiltersTranslator().Translate(where));
            }
            return new System.Uri(uri.ToString());
        }

        /// <summary>
        /// Returns how many entries were read; each new item goes through the same
        /// Instance/Instanced triggers as a newly created item.
        /// </summary>
        protected override int DoSelect(Expression<Func<IItem, bool>> where)
        {
            var count = 0;

            // Items are created in the context's collection for this entity, so they join the
            // layer rather than a detached list.
            var items = Context[Entity.EntityUid];
            //se crea el objeto que nos leera los registros
            using (var reader = new OData.ODataReader(this.GetUri(this.Entity, where), new CancellationTokenSource()))
            {
                //se crea un objeto que nos permite manipular los datos que traiga el odata service
                var properties = Entity.GetProperties();
                // Enumerating the reader performs the request; every element is treated as an
                // ODataEntry.
                foreach (Microsoft.Data.OData.ODataEntry odataEntry in reader)
                {
                    //se crea el nuevo registro
                    var item = items.Create();

                    //se lanza los eventos en el registro como si se estuviese instanciando este
                    Entity.RaiseTriggers(TriggerTask.Before, TriggerEvent.Instance, this, item);

                    //se convierte la cole
                    var dictionary = odataEntry.Properties.ToDictionary(e => e.Name, e => e.Value);

                    //se toman cada uno de los cambios y se cargan en el item
                    foreach (var property in properties)
                    {
                        //este evento lanza la instancia de la propiedad
                        property.RaiseTriggers(TriggerTask.Before
                                            , TriggerEvent.Instance
                                            , this, item);

                        // Properties missing from the entry keep whatever value the item got on
                        // creation or from the Instance trigger.
                        object value;
                        //este if es para confirmar que en definitiva el objeto si tenga ese nombre
                        if (dictionary.TryGetValue(property.Identifier, out value))
                        {
                            item[property.PropertyUid] = dictionary[property.Identifier];
                        }

                        //este evento lanza la instancia de la propiedad
                        property.RaiseTriggers(TriggerTask.Before
                                            , TriggerEvent.Instanced
                                            , this, item);

                    }
                    //se lanza los eventos en el registro como si se estuviese instanciando este
                    Entity.RaiseTriggers(TriggerTask.Before, TriggerEvent.Instanced, this, item);

                    // Raised only after the Instanced triggers, so listeners see the fully loaded
                    // item.
                    this.OnDataReceived(item);

                    count++;
                }
            }
            return count;
        }

        protected override void DoInsert(ICollection<IItem> items)
        {
        }

        protected override void DoUpdate(ICollection<IItem> items)
        {
        }

        protected override void DoDelete(ICollection<IItem> items)
        {
        }

        /// <summary>
        /// Nothing is sent to the service, so the reported count of deleted records is always zero.
        /// </summary>
        protected override int DoDelete(Expression<Func<IItem, bool>> where)
        {
            return 0;
        }
    }
}
