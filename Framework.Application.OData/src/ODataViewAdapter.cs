using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using Framework.Application.Data;
using Microsoft.Data.OData;

namespace Framework.Application.OData
{
    public class ODataViewAdapter : DataViewAdapter
    {
        public ODataViewAdapter(IDataEntity entity)
            : base(entity)
        {
        }

        /// <summary>
        /// The start argument is sent as $skip when positive; $top bounds the request.
        /// </summary>
        private Uri GetUri(IDataEntity entity, int start,int limit)
        {
            var uri = new StringBuilder();
            var host = entity.GetDataSource().GetConnection().HostName;
            uri.Append(host);
            if (host.EndsWith("/") == false)
            {
                uri.Append("/");
            }
            uri.Append(entity.Identifier);
            uri.AppendFormat("?$top={0}", limit);
            if (start > 0)
            {
                uri.AppendFormat("&$skip={0}", start);
            }
            return new System.Uri(uri.ToString());
        }

        /// <summary>
        /// Every call returns a new table holding at most limit rows, each read straight from the
        /// feed, with no triggers.
        /// </summary>
        public override DataView Select(int start, int limit)
        {
            var table = Create(this.Entity);

            //se crea el objeto que nos leera los registros
            var cancellationTokenSource = new CancellationTokenSource();
            using (var reader = new ODataReader(this.GetUri(Entity, start - 1, limit), cancellationTokenSource))
            {
                //se crea un objeto que nos permite manipular los datos que traiga el odata service
                Entity.GetProperties();
                foreach (Microsoft.Data.OData.ODataEntry odataEntry in reader)
                {
                    //se convierte la cole
                    var dictionary = odataEntry.Properties.ToDictionary(e => e.Name, e => e.Value);
                    var dr = table.NewRow();
                    // The row is added before it is filled, so columns absent from the entry stay
                    // at their defaults.
                    table.Rows.Add(dr);
                    //se toman cada uno de los cambios y se cargan en el item
                    foreach (var property in this.Entity.GetProperties())
                    {
                        object value;
                        //este if es para confirmar que en definitiva el objeto si tenga ese nombre
                        if (dictionary.TryGetValue(property.Identifier, out value))
                        {
                            // DataRow needs DBNull rather than null for empty values; columns are
                            // matched by property name, while entry keys match the identifier.
                            dr[property.Name] = value == null ? DBNull.Value : value;
                        }
                    }
                }
            }
            return table.AsDataView();
        }
    }
}
