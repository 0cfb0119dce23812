/*
 * Builds an INSERT from an object's public properties, using each property name verbatim as a
 * column name, and runs it through PostgreSQLAccessor.Execute on the caller's connection and
 * transaction. Null properties are left out of the statement, so those columns take their database
 * defaults.
 */
using System.Collections.Generic;

namespace CommonClassLib.Accessor.Db
{
    /// <summary>
    /// 行の型を、値のあるプロパティ（列と同じ名前）だけ INSERT する
    /// </summary>
    internal static class TableRow
    {
        public static int Insert(PostgreSQLAccessor db, string table, object row)
        {
            var columns = new List<string>();
            var values = new List<object>();
            foreach (var property in row.GetType().GetProperties())
            {
                object value = property.GetValue(row, null);
                // Value-type properties are never null, so an int left at 0 is still inserted.
                if (value == null) continue;
                columns.Add(property.Name);
                values.Add(value);
            }
            var names = new List<string>();
            // Placeholders follow the kept columns in order, e.g. three non-null properties give
            // @p0, @p1, @p2.
            for (int i = 0; i < values.Count; i++) names.Add("@p" + i);
            return db.Execute(string.Format("INSERT INTO {0} ({1}) VALUES ({2})", table,
                string.Join(", ", columns), string.Join(", ", names)), values.ToArray());
        }
    }
}
