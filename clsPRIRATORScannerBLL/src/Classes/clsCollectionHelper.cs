using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace clsPRIRATORScannerBLL.Classes
{
    public class clsCollectionHelper
    {
        /// <summary>
        /// Copies a list into a DataTable with one column per public property of T, named as the
        /// property, so grids can bind the columns by DataPropertyName. Nulls become DBNull.
        /// </summary>
        public DataTable ConvertTo<T>(IList<T> list)
        {
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(typeof(T));
            DataTable table = new DataTable(typeof(T).Name);

            foreach (PropertyDescriptor prop in properties)
                table.Columns.Add(prop.Name, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType);

            foreach (T item in list)
            {
                DataRow row = table.NewRow();
                foreach (PropertyDescriptor prop in properties)
                    row[prop.Name] = prop.GetValue(item) ?? DBNull.Value;
                table.Rows.Add(row);
            }
            return table;
        }
    }
}
