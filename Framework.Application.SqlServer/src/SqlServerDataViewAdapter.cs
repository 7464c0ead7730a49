/*
 * Pages through entity rows on SQL Server. The first page uses the base query, and later pages use
 * a ROW_NUMBER window over the entity.
 */
using System.Data.Common;
using Framework.Application.Data;

namespace Framework.Application.SqlServer
{   
    public sealed class SqlServerDataViewAdapter : DbDataViewAdapter
    {
        public SqlServerDataViewAdapter(IDataEntity entity)
            : base(entity, new SqlServerConnectionStringBuilder(), new SqlServerNameFormatter()) 
        {          
        }

        protected override string GetSelectQuery(IDataEntity entity, int start, int limit) 
        {
            // http://stackoverflow.com/questions/973718/what-is-the-most-efficient-next-or-prev-pagination-sql-query

             if (start  == 1) 
             {
                 return base.GetSelectQuery(entity, start, limit);                 
             }
             else 
             {
                 // Example: start 11, limit 10 numbers the TOP 21 rows and keeps rnum > 11, which
                 // is rows 12 to 21. ORDER BY (SELECT 1) meets ROW_NUMBER's required ORDER BY
                 // without sorting on a column, and the result carries an extra rnum column.
                 return string.Format(
                     "SELECT * FROM (SELECT TOP {1} *, ROW_NUMBER() OVER (ORDER BY (SELECT 1)) AS rnum FROM {0}) a WHERE rnum > {2}",
                     Formatter.Format(entity), limit + start, start);                 
             }           
         }
    }
}
