/*
 * Names one table column and carries its value type; Type starts as STRING and only the
 * five-argument constructor changes it. ToString returns the name, so a column formats as its name
 * wherever it is put into a string.
 */
namespace CommonClassLib.Types.Db
{
    /// <summary>
    /// テーブルの列（XTableFieldsType の各フィールド）
    /// </summary>
    public class FieldType
    {
        public string Name { get; private set; }

        public FieldType(string name)
        {
            Name = name;
        }

        /// <summary>
        /// 列の型
        /// </summary>
        public enum fieldTypes { INT, STRING }

        public fieldTypes Type { get; private set; } = fieldTypes.STRING;

        public FieldType(string name, fieldTypes type, bool isKey, bool isNullable, string format) : this(name)
        {
            Type = type;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
