/*
 * Fills a WinForms combo box from arbitrary row objects, reading the two members named by IdField
 * and NameField through reflection, and finds or selects entries by their Id string. Create
 * rebuilds Items from scratch, so IdField and NameField must be set before it is called. ItemExist
 * and ItemSelect walk Items in order and cast each entry to CustomComboBoxItemType, so an item of
 * any other type added by other means makes them throw InvalidCastException.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace CommonControlsLib.Controls
{
    /// <summary>
    /// 行の一覧から IdField / NameField の値で項目を作るコンボボックス
    /// </summary>
    public class CustomComboBox : ComboBox
    {
        public bool CheckOfNotSelect { get; set; }
        public string IdField { get; set; }
        public string NameField { get; set; }
        public string Role { get; set; }

        /// <summary>
        /// Hides the base property to return the typed item; the as cast gives null when nothing is
        /// selected or the item is of another type.
        /// </summary>
        public new CustomComboBoxItemType SelectedItem
        {
            get { return base.SelectedItem as CustomComboBoxItemType; }
            set { base.SelectedItem = value; }
        }

        /// <summary>
        /// 行の一覧から項目を作る。addBlank なら先頭に空白の項目を置く
        /// </summary>
        public void Create(object[] rows, bool addBlank)
        {
            // Clearing first makes repeated calls replace the list rather than append to it; a
            // null rows array throws at the foreach after the list is already empty.
            Items.Clear();
            if (addBlank)
            {
                // The blank item has Id "", so ItemExist("") and ItemSelect("") find it.
                Items.Add(new CustomComboBoxItemType("", ""));
            }
            foreach (object row in rows)
            {
                // Rows become items in array order; with IdField "顧客ID" and NameField "会社名", a
                // 顧客マスターTableDataSetType row with 顧客ID 12 yields Id "12" and its 会社名 as Name.
                Items.Add(new CustomComboBoxItemType(ReadField(row, IdField), ReadField(row, NameField)));
            }
        }

        private static string ReadField(object row, string field)
        {
            // A null row or an unset member name yields "" instead of throwing.
            if (row == null || string.IsNullOrEmpty(field)) return "";
            Type type = row.GetType();
            object value = null;
            // Public instance properties are tried before public fields of the same name; the
            // lookup is case-sensitive, so "顧客id" does not match 顧客ID and gives "".
            PropertyInfo property = type.GetProperty(field);
            if (property != null)
            {
                value = property.GetValue(row, null);
            }
            else
            {
                FieldInfo info = type.GetField(field);
                if (info != null) value = info.GetValue(row);
            }
            // Values are turned into text with ToString, so a null member gives "" and a number
            // such as 12 gives "12".
            return value == null ? "" : value.ToString();
        }

        public bool ItemExist(string id)
        {
            foreach (CustomComboBoxItemType item in Items)
            {
                // Comparison is ordinal string equality; with duplicate Ids the first match wins,
                // here and in ItemSelect.
                if (item.Id == id) return true;
            }
            return false;
        }

        /// <summary>
        /// ID の項目を選ぶ（無ければ選択なし）
        /// </summary>
        public void ItemSelect(string id)
        {
            foreach (CustomComboBoxItemType item in Items)
            {
                if (item.Id == id)
                {
                    base.SelectedItem = item;
                    return;
                }
            }
            // An Id that matches no item clears the selection instead of keeping the previous one.
            SelectedIndex = -1;
        }

        /// <summary>
        /// 先頭の項目を選ぶ
        /// </summary>
        public void ItemSelect()
        {
            // After Create(rows, true) this selects the blank item; an empty list gives -1.
            SelectedIndex = Items.Count > 0 ? 0 : -1;
        }

        public void Clear()
        {
            // Setting Text after clearing also removes any text left in an editable box.
            Items.Clear();
            Text = "";
        }
    }
}
