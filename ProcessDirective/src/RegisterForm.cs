/*
 * Holds the state of a Windows Forms registration screen: constants that size its repeated inputs,
 * a reference to each control it shows, a few integer identifiers and cached strings, and the
 * disposal of its designer component container. Most controls come in numbered families that run
 * from 1 to 10, such as the picture boxes, their picture and delete buttons, the parts text boxes
 * and two sets of labels. Until other code assigns them, the integer identifiers read 0, strings
 * and object references read null and initFlag reads false. Dispose frees the component container
 * first and then runs the Form's own cleanup.
 */
using CommonClassLib;
using System.Windows.Forms;
using CommonControlsLib.Controls;
using ProcessDirective.SubWindow;

namespace ProcessDirective
{
    public partial class RegisterForm : Form
    {
        /// <summary>
        /// Equals the number of cmbGotData combo boxes declared below, cmbGotData1 through
        /// cmbGotData4.
        /// </summary>
        private const int DATA_NO = 4;
        /// <summary>
        /// Equals the number of process-info combo boxes: cmbPrcInfo plus cmbPrcInfo2 through
        /// cmbPrcInfo5, five in all. The first one carries no 1 suffix, so a name built from an
        /// index such as "cmbPrcInfo" + 1 matches no field.
        /// </summary>
        private const int PRC_INFO_NO = 5;
        /// <summary>
        /// Equals the number of parts text boxes, txtParts1 through txtParts10.
        /// </summary>
        private const int PARTS_NO = 10;
        /// <summary>
        /// ROW_NUM, PARTS_NO and PARTS_TOTAL are all 10 but are separate constants, so changing one
        /// leaves the other two at 10.
        /// </summary>
        private const int ROW_NUM = 10;
        /// <summary>
        /// Holds hours and minutes only. DEFAULT_Time_DB below adds a seconds field, so the two
        /// strings differ by a trailing ":00" and never compare equal as plain text.
        /// </summary>
        private const string DEFAULT_Time = "00:00";
        private const string DEFAULT_Time_DB = "00:00:00";
        private const string COLOR_CODE = "1";
        private const int PARTS_TOTAL = 10;

        /// <summary>
        /// Holds the non-control components that the form owns. It stays null when none are added,
        /// which is why Dispose checks it before use.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private CommonControlsLib.Controls.CustomDataGridView dgvPartsInfo;
        private System.Windows.Forms.Button btnRegist;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnOutputExcel;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Label lblNewDirectiveNO;
        private System.Windows.Forms.TextBox txtNewDirectiveNo;
        /// <summary>
        /// Despite the txt prefix this is a Label. The text box beside it is txtDrctvNo.
        /// </summary>
        private System.Windows.Forms.Label txtDirectiveNo;
        private System.Windows.Forms.TextBox txtDrctvNo;
        private System.Windows.Forms.Button btnDirectiveNoSrch;
        private System.Windows.Forms.Label lblestimation;
        private System.Windows.Forms.TextBox txtEstimation;
        private CommonControlsLib.Controls.CustomGroupBox customGroupBox1;
        private System.Windows.Forms.Label estimationPrize;
        private System.Windows.Forms.CheckBox chkBoxUnwanted;
        /// <summary>
        /// Both price inputs use the number-only text box type, while txtEstimation above is a
        /// plain TextBox.
        /// </summary>
        private CommonControlsLib.Controls.CustomTextBoxForNumberOnly txtEstimationPrize;
        private System.Windows.Forms.Label label1;
        private CommonControlsLib.Controls.CustomComboBox cmbOperate;
        private CommonControlsLib.Controls.CustomTextBoxForNumberOnly txtOutSourcePrize;
        private System.Windows.Forms.Label outSourcePrize;
        private CommonControlsLib.Controls.CustomGroupBox customGroupBox2;
        private System.Windows.Forms.Label label3;
        private CommonControlsLib.Controls.CustomComboBox cmbClient;
        private System.Windows.Forms.Label label2;
        private CommonControlsLib.Controls.CustomDateTimePicker dtpOrderDay;
        private CommonControlsLib.Controls.CustomGroupBox customGroupBox3;
        private CommonControlsLib.Controls.CustomGroupBox customGroupBox4;
        private System.Windows.Forms.PictureBox pictureBox1;
        /// <summary>
        /// Each family has ten members, pictureBox1 to pictureBox10, btnPicture1 to btnPicture10
        /// and btnPicDelete1 to btnPicDelete10, declared out of numeric order.
        /// </summary>
        private System.Windows.Forms.Button btnPicture1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.PictureBox pictureBox8;
        private System.Windows.Forms.PictureBox pictureBox9;
        private System.Windows.Forms.PictureBox pictureBox7;
        private System.Windows.Forms.Button btnPicture3;
        private System.Windows.Forms.Button btnPicture4;
        private System.Windows.Forms.Button btnPicture5;
        private System.Windows.Forms.Button btnPicDelete5;
        private System.Windows.Forms.Button btnPicture6;
        private System.Windows.Forms.Button btnPicDelete6;
        private System.Windows.Forms.Button btnPicture7;
        private System.Windows.Forms.Button btnPicDelete4;
        private System.Windows.Forms.Button btnPicDelete3;
        private System.Windows.Forms.Button btnPicDelete1;
        private System.Windows.Forms.Button btnPicture2;
        private System.Windows.Forms.Button btnPicDelete2;
        private System.Windows.Forms.Button btnPicture8;
        private System.Windows.Forms.Button btnPicDelete8;
        private System.Windows.Forms.Button btnPicture9;
        private System.Windows.Forms.Button btnPicDelete9;
        private System.Windows.Forms.PictureBox pictureBox10;
        private System.Windows.Forms.Button btnPicDelete7;
        /// <summary>
        /// The ten parts text boxes, txtParts1 to txtParts10, are declared in descending runs
        /// rather than from 1 to 10.
        /// </summary>
        private CommonControlsLib.Controls.CustomTextBox txtParts5;
        private CommonControlsLib.Controls.CustomTextBox txtParts4;
        private CommonControlsLib.Controls.CustomTextBox txtParts3;
        private CommonControlsLib.Controls.CustomTextBox txtParts2;
        private CommonControlsLib.Controls.CustomTextBox txtParts1;
        private CommonControlsLib.Controls.CustomTextBox txtParts10;
        private CommonControlsLib.Controls.CustomTextBox txtParts9;
        private CommonControlsLib.Controls.CustomTextBox txtParts8;
        private CommonControlsLib.Controls.CustomTextBox txtParts7;
        private CommonControlsLib.Controls.CustomTextBox txtParts6;
        private System.Windows.Forms.Button btnPicDelete10;
        private System.Windows.Forms.Button btnPicture10;
        private CommonControlsLib.Controls.CustomComboBox cmbMaker;
        private System.Windows.Forms.Label label5;
        private CommonControlsLib.Controls.CustomDateTimePicker dtpDeliveryDay;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtJobName;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private CommonControlsLib.Controls.CustomComboBox cmbctctPerson;
        private System.Windows.Forms.Label label7;
        private CommonControlsLib.Controls.CustomComboBox cmbMakerUnit;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.RichTextBox txtOtherInfo;
        private System.Windows.Forms.Label label11;
        /// <summary>
        /// Despite the cmb prefix this is a group box. The first process-info combo box is
        /// cmbPrcInfo, declared further down.
        /// </summary>
        private CommonControlsLib.Controls.CustomGroupBox cmbPrcInfo1;
        private System.Windows.Forms.Button btnGetDataName;
        private System.Windows.Forms.TextBox txtDataFolder;
        private System.Windows.Forms.Label label13;
        private CommonControlsLib.Controls.CustomGroupBox customGroupBox6;
        /// <summary>
        /// The four data combo boxes whose count DATA_NO holds.
        /// </summary>
        private CommonControlsLib.Controls.CustomComboBox cmbGotData4;
        private CommonControlsLib.Controls.CustomComboBox cmbGotData3;
        private CommonControlsLib.Controls.CustomComboBox cmbGotData2;
        private CommonControlsLib.Controls.CustomComboBox cmbGotData1;
        private System.Windows.Forms.Label label12;
        private CommonControlsLib.Controls.CustomComboBox cmbPrcInfo5;
        private CommonControlsLib.Controls.CustomComboBox cmbPrcInfo4;
        private CommonControlsLib.Controls.CustomComboBox cmbPrcInfo3;
        private CommonControlsLib.Controls.CustomComboBox cmbPrcInfo2;
        private CommonControlsLib.Controls.CustomComboBox cmbPrcInfo;
        /// <summary>
        /// A masked text box holds its literal characters, such as the colon, in its Text even when
        /// the user leaves positions empty, so its text is not an empty string before input.
        /// </summary>
        private CommonControlsLib.Controls.CustomMaskedTextBox mskTxtDelTime;
        /// <summary>
        /// Five generically named text columns, numbered 1 to 5.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private CommonControlsLib.Controls.CustomLabel customLabel2;
        private CommonControlsLib.Controls.CustomLabel customLabel1;
        private CommonControlsLib.Controls.CustomLabel customLabel10;
        private CommonControlsLib.Controls.CustomLabel customLabel9;
        private CommonControlsLib.Controls.CustomLabel customLabel8;
        private CommonControlsLib.Controls.CustomLabel customLabel7;
        private CommonControlsLib.Controls.CustomLabel customLabel6;
        private CommonControlsLib.Controls.CustomLabel customLabel5;
        private CommonControlsLib.Controls.CustomLabel customLabel4;
        private CommonControlsLib.Controls.CustomLabel customLabel3;
        /// <summary>
        /// One hidden-style label per index from 1 to 10, declared from 10 down to 1.
        /// </summary>
        private CommonControlsLib.Controls.CustomLabel lblinvisible10;
        private CommonControlsLib.Controls.CustomLabel lblinvisible9;
        private CommonControlsLib.Controls.CustomLabel lblinvisible8;
        private CommonControlsLib.Controls.CustomLabel lblinvisible7;
        private CommonControlsLib.Controls.CustomLabel lblinvisible6;
        private CommonControlsLib.Controls.CustomLabel lblinvisible5;
        private CommonControlsLib.Controls.CustomLabel lblinvisible4;
        private CommonControlsLib.Controls.CustomLabel lblinvisible3;
        private CommonControlsLib.Controls.CustomLabel lblinvisible2;
        private CommonControlsLib.Controls.CustomLabel lblinvisible1;
        private CommonControlsLib.Controls.CustomComboBox cmbHowToDelivery;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        /// <summary>
        /// A second set of ten labels, indexes 1 to 10, declared out of numeric order with 4 placed
        /// last.
        /// </summary>
        private CommonControlsLib.Controls.CustomLabel invisiblEntrylbl10;
        private CommonControlsLib.Controls.CustomLabel invisiblEntrylbl9;
        private CommonControlsLib.Controls.CustomLabel invisiblEntrylbl8;
        private CommonControlsLib.Controls.CustomLabel invisiblEntrylbl7;
        private CommonControlsLib.Controls.CustomLabel invisiblEntrylbl6;
        private CommonControlsLib.Controls.CustomLabel invisiblEntrylbl5;
        private CommonControlsLib.Controls.CustomLabel invisiblEntrylbl3;
        private CommonControlsLib.Controls.CustomLabel invisiblEntrylbl2;
        private CommonControlsLib.Controls.CustomLabel invisiblEntrylbl1;
        private CommonControlsLib.Controls.CustomLabel invisiblEntrylbl4;
        private CommonControlsLib.Controls.CustomTextBox txtTelNo;
        /// <summary>
        /// A TextBox that has no control-type prefix, unlike the other inputs.
        /// </summary>
        private System.Windows.Forms.TextBox BranchNo;
        /// <summary>
        /// Ten grid columns, four text and six combo box. A combo box cell whose value is not among
        /// its column's items raises the grid's DataError event, so values loaded into these
        /// columns must match the item lists.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn prcDetailId;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridPartsName;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridDataName;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridSum;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridMaterial;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridColor;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridFinishing;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridPrint;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridLogistics;
        private System.Windows.Forms.Label LblTitle;
        private System.Windows.Forms.Button btn_QuoteListScreen;
        private ProcessDirectiveDataGridViewControl dgvControl;
        /// <summary>
        /// Reads false until assigned.
        /// </summary>
        private bool initFlag;
        /// <summary>
        /// All three identifiers read 0 until assigned, so a read of 0 cannot by itself show
        /// whether a value has been set.
        /// </summary>
        private int WRK_ID;
        private int CUST_ID;
        private int CIP_ID;
        /// <summary>
        /// Both cached texts read null until assigned, so string calls on them throw
        /// NullReferenceException before that.
        /// </summary>
        private string cmbClientText;
        private string cmbMakerText;
        /// <summary>
        /// Reads null until assigned.
        /// </summary>
        private ProcessDirective.SubWindow.ManagementEstimatesTableData _managementEstimatesTableData;

        /// <summary>
        /// Standard Windows Forms disposal. Dispose() calls it with true, and a finalizer path
        /// passes false.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed objects are released only when disposing is true, because on the finalizer
            // path they may already have been finalized. The null check covers a form that never
            // created a component container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs on both paths, so the Form base class always releases its window handle and
            // child controls after the container.
            base.Dispose(disposing);
        }
    }
}
