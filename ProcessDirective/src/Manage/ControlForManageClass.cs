/*
 * Holds one part's set of on-screen controls together, so that code handling a part can reach its
 * name box, its two hidden path labels and its picture box through a single object.
 */
using System.Windows.Forms;
using CommonControlsLib.Controls;

namespace ProcessDirective.Manage
{
    /// <summary>
    /// 部品1つ分の画面部品（部品名、登録する図面のパス、表示中の画像のパス、図面の表示）
    /// </summary>
    public class ControlForManageClass
    {
        public CustomTextBox parts;
        public CustomLabel invisiblEntry;
        public CustomLabel invisible;
        public PictureBox pictureBox;

        /// <summary>
        /// Stores the four given controls as they are; none of them is checked for null here.
        /// </summary>
        public ControlForManageClass(CustomTextBox parts, CustomLabel invisiblEntry, CustomLabel invisible, PictureBox pictureBox)
        {
            this.parts = parts;
            this.invisiblEntry = invisiblEntry;
            this.invisible = invisible;
            this.pictureBox = pictureBox;
        }
    }
}
