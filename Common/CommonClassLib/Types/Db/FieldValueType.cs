/*
 * Pairs a column with a value held as text, and converts it only when TypedValue is read.
 */
namespace CommonClassLib.Types.Db
{
    /// <summary>
    /// 列と、その列に書く値（文字列で持ち、列の型に直して渡す）
    /// </summary>
    public class FieldValueType
    {
        public FieldType Field { get; private set; }
        public string Value { get; private set; }

        public FieldValueType(FieldType field, string value)
        {
            Field = field;
            Value = value;
        }

        /// <summary>
        /// 列の型に直した値
        /// </summary>
        public object TypedValue
        {
            // INT uses int.Parse, so "42" becomes 42, while null or non-numeric text throws;
            // STRING returns the text unchanged.
            get { return Field.Type == FieldType.fieldTypes.INT ? (object)int.Parse(Value) : Value; }
        }
    }
}
