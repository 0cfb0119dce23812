/*
 * Carries an Id and a display Name for CustomComboBox; ToString returns Name, which the combo box
 * shows as the item text.
 */
namespace CommonControlsLib.Controls
{
    /// <summary>
    /// CustomComboBox の項目（ID と表示名）
    /// </summary>
    public class CustomComboBoxItemType
    {
        public string Id { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// ID とは別に持つコード（顧客の項目では顧客id）
        /// </summary>
        public string _Code { get; set; }

        /// <summary>
        /// The constructor leaves _Code null; it holds a value only when assigned afterwards.
        /// </summary>
        public CustomComboBoxItemType(string id, string name)
        {
            Id = id;
            Name = name;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
