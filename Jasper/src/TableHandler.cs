/*
 * Gives the table handlers a way to mark every row of a DataTable deleted and a walk over the rows
 * of a table.
 */
using System.Data;

namespace Jasper
{
    public class TableHandler
    {
        public TableHandler()
        {

        }
        protected void emptyDataTable(DataTable dataTable)
        {
            
            // Backwards, because Delete removes an added row at once and the rows after it move up.
            for (int j = dataTable.Rows.Count - 1; j >= 0; j--)
            {
                // Rows that came from the database are only marked Deleted and stay in place until
                // an adapter's Update removes them.
                dataTable.Rows[j].Delete();
            }
        }
        protected void printRows(DataTable dataTable)
        {
            using (DataTableReader reader = dataTable.CreateDataReader())
            {
                
                // Steps through every result set, reading each row and looping over its fields
                // without printing or changing anything.
                do
                { if (reader.HasRows) { PrintColumns(reader); }
                } while (reader.NextResult());
            }
        }

        private static void PrintColumns(DataTableReader dataTableReader)
        {
            while (dataTableReader.Read())
                for (int i = 0; i < dataTableReader.FieldCount; i++)
                {
                }
        }
        
    }
}
