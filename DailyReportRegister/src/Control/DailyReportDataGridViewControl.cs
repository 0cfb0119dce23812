/*
 * Extends a shared grid controller for a daily work report grid. Each row holds process, work,
 * work detail, work order number, visit rank, start and end times, an ID, a status flag and a
 * next-day flag. Grid events drive cascading drop-downs: choosing a process narrows the work list,
 * and choosing a work narrows the details and uses a judgment code to decide whether the work
 * order number or the visit rank may be entered. Deleting never removes a row. It toggles the
 * status flag and keeps the row's ID in the base class's delete buffer, which GetDatas uses to
 * leave such rows out. A row-header menu offers copy, paste, delete and a split that replaces one
 * row with the pieces entered in SpritForm.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CommonClassLib.Types.Db.Tables.PostgreSQL;
using Check = WrkPln.Check;
using DailyReportRegister.SubForm;
using DailyReportRegister.Objects;
using DailyReportRegister.Static;
using CommonControlsLib.Controls;
using CommonProcessLib.Control.Data;
using DailyReportRegister.Types;
using CommonProcessLib.Control.ControlData;
using System.Data;
using CommonProcessLib.CustomControl.DataGridViewMaskedTextBox;

namespace DailyReportRegister.Control
{
	public class DailyReportDataGridViewControl : CommonProcessLib.Control.DataGridViewControl.DataGridViewControl
	{
		#region - 定数 -

		/// <summary>
		/// 表示数 (新規作成)
		/// </summary>
		private const int ROW_MAX = 8;

		/// <summary>
		/// 集計数
		/// </summary>
		private const int AggregateNumber_MAX = 7;

		/// <summary>
		/// Positions of the copy, paste, delete and split items in the row-header menu. The
		/// constructor and dgvRowsHeaderMenu_Opened index Items with these values, so the menu must
		/// list at least four items in this order.
		/// </summary>
		private const int IDX_CONTEXT_MENU_STRIP_COPY	= 0;
		private const int IDX_CONTEXT_MENU_STRIP_PASTE	= 1;
		private const int IDX_CONTEXT_MENU_STRIP_DELET	= 2;
		private const int IDX_CONTEXT_MENU_STRIP_SPRIT	= 3;

		/// <summary>
		/// 選択肢を持つ列
		/// </summary>
		public enum GridColumnIndexEnum
		{
			/// <summary>
			/// Each member equals the IDs column index of the same column, so a member cast to int
			/// addresses that cell directly.
			/// </summary>
			Production = IDs.COLUMN_INDEX_PROCESS,
			Work = IDs.COLUMN_INDEX_WORK,
			WorkDetail = IDs.COLUMN_INDEX_DETAIL,
			WorkIndicationNo = IDs.COLUMN_INDEX_WORK_INDICATION_NO,
			VisitRank = IDs.COLUMN_INDEX_VISIT_RANK,
		}

		#endregion

		#region - メンバー -

		/// <summary>
		/// 
		/// </summary>
		private DataGridView target;

		/// <summary>
		/// ?
		/// </summary>
		protected object CellValidatingObject;

		/// <summary>
		/// 作業指示書Noの値をCommitEditで確定している間true
		/// </summary>
		private bool IsCommittingWorkIndicationNo;

		/// <summary>
		/// 
		/// </summary>
		private DataGridViewComboBoxEditingControl dataGridViewComboBox;

		/// <summary>
		/// 
		/// </summary>
		private ContextMenuStrip dgvRowsHeaderMenu;

		/// <summary>
		/// 
		/// </summary>
		private bool IsKeyDown;

		#endregion

		#region - コンストラクタ -

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="target"></param>
		/// <param name="IsKeyDown">KeyDownイベント発生するかしないか</param>
		/// <param name="controlDataList"></param>
		/// <param name="dgvRowsHeaderMenu"></param>
		public DailyReportDataGridViewControl(DataGridView target, bool IsKeyDown, List<DataGridViewControlData> controlDataList, ContextMenuStrip dgvRowsHeaderMenu)
			: base(target, IsKeyDown, controlDataList)
		{
			#region 初期化

			// The grid is kept for every handler. CellValueChanged drives the drop-down cascade,
			// and CellValidating checks the work order number and both time cells.
			this.target = target;
			this.target.CellValueChanged += new DataGridViewCellEventHandler(target_CellValueChanged);
			this.target.CellValidating += new DataGridViewCellValidatingEventHandler(target_CellValidating);
			this.IsKeyDown = IsKeyDown;

			// KeyDown is hooked only on request. The copy menu item calls target_KeyDown itself,
			// so copied rows lose their ID either way.
			if (IsKeyDown)
			{
				this.target.KeyDown += new KeyEventHandler(target_KeyDown);
			}

			// UserDeletingRow turns the Delete key into a soft-delete toggle. The delete menu item
			// and the split both reuse this same handler.
			this.target.UserDeletingRow += new DataGridViewRowCancelEventHandler(target_UserDeletingRow);

			// EditingControlShowing attaches SelectedIndexChanged to each drop-down editor, and
			// CellEndEdit detaches it. The two subscriptions work as a pair.
			this.target.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(target_EditingControlShowing);

			this.target.CellEndEdit += new DataGridViewCellEventHandler(target_CellEndEdit);

			this.target.CellLeave += new DataGridViewCellEventHandler(target_CellLeave);
			
			// Each menu item is found by position, so the IDX constants must match the menu built
			// by the caller.
			this.dgvRowsHeaderMenu = dgvRowsHeaderMenu;
			this.dgvRowsHeaderMenu.Opened += new EventHandler(dgvRowsHeaderMenu_Opened);
			this.dgvRowsHeaderMenu.Items[IDX_CONTEXT_MENU_STRIP_COPY].Click	+= new EventHandler(DailyReportDataGridViewControl_CopyClick);
			this.dgvRowsHeaderMenu.Items[IDX_CONTEXT_MENU_STRIP_PASTE].Click+= new EventHandler(DailyReportDataGridViewControl_PasteClick);
			this.dgvRowsHeaderMenu.Items[IDX_CONTEXT_MENU_STRIP_DELET].Click+= new EventHandler(DailyReportDataGridViewControl_DeleteClick);
			this.dgvRowsHeaderMenu.Items[IDX_CONTEXT_MENU_STRIP_SPRIT].Click+= new EventHandler(DailyReportDataGridViewControl_SpritClick);

			#endregion
		}

		#endregion

		#region - イベントハンドラー -

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dgvRowsHeaderMenu_Opened(object sender, EventArgs e)
		{
			try
			{
				// With no row selected, every menu item is disabled.
				if(target.SelectedRows.Count == 0)
				{
					foreach(ToolStripItem item in dgvRowsHeaderMenu.Items)
					{
						item.Enabled = false;
					}
				}
				else if(target.SelectedRows.Count == 1)
				{
					foreach(ToolStripItem item in dgvRowsHeaderMenu.Items)
					{
						item.Enabled = true;
					}

					// With exactly one row selected, split is allowed only for a live row that
					// already has both a work order number and an end time.
					DataGridViewRow dataRow = target.SelectedRows[0];
					// Convert.ToString turns a null cell into an empty string, and Convert.ToInt32
					// turns null into 0. So an empty row fails the text checks, and a row with no
					// status counts as not deleted.
					string workIndicationNo =Convert.ToString(dataRow.Cells[IDs.COLUMN_INDEX_WORK_INDICATION_NO].Value);	// 作業指示書No.
					string endTime		  =Convert.ToString(dataRow.Cells[IDs.COLUMN_INDEX_ENDING].Value);	// 終了時刻
					int status		  =Convert.ToInt32(dataRow.Cells[IDs.COLUMN_INDEX_STATUS].Value);		// 論理削除

					if( workIndicationNo != ""
						&& endTime != ""
						&& status == 0)
					{
						dgvRowsHeaderMenu.Items[IDX_CONTEXT_MENU_STRIP_SPRIT].Enabled = true;
					}
					else
					{
						dgvRowsHeaderMenu.Items[IDX_CONTEXT_MENU_STRIP_SPRIT].Enabled = false;
					}

				}
				else
				{
					// With several rows selected, copy, paste and delete stay available, but split
					// needs a single parent row.
					foreach(ToolStripItem item in dgvRowsHeaderMenu.Items)
					{
						item.Enabled = true;
					}

					dgvRowsHeaderMenu.Items[IDX_CONTEXT_MENU_STRIP_SPRIT].Enabled = false;
				}
			}
			catch (Exception ex)
			{
				// On an error every item is re-enabled so the menu stays usable, and the message
				// is shown.
				foreach(ToolStripItem item in dgvRowsHeaderMenu.Items)
				{
					item.Enabled = true;
				}

				MessageBox.Show(ex.Message, Application.ProductName,
							MessageBoxButtons.OK,
							MessageBoxIcon.Error,
							MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// 生産指示書さばきクリックイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DailyReportDataGridViewControl_SpritClick(object sender, EventArgs e)
		{
			try
			{
                // insertCount is the offset below the parent row. It starts at 1 and grows by one
                // per piece, so the pieces land directly under the parent in the order SpritData
                // yields them.
                const int INSERT_DIFF = 1;
                int insertCount = INSERT_DIFF;

				// The dialog gets the current row's cell data. The opened handler enabled split
				// only when exactly one row was selected.
				DataGridViewData[] dataGridViewData = getDataGridViewData(target.CurrentCell.RowIndex);

				SpritForm spritForm = new SpritForm(dataGridViewData);
				DialogResult result = spritForm.ShowDialog();
				// On OK, the parent row is soft-deleted through the delete handler. It stays
				// visible, marked deleted, with its ID in the delete buffer, and one new row is
				// inserted per piece.
				if (result == DialogResult.OK)
				{
                    //親行の削除
                    DailyReportDataGridViewControl_DeleteClick(null, null);

                    //更新データを作成
                    foreach (SelectSpritBuffer selectSpritBuffer in spritForm.SpritData.Values)
                    {
                        // One slot per grid column, in IDs order. Slots left null become empty
                        // cells, and the ID slot stays null so every piece counts as a new row.
                        object[] dataGridViewDatas = new object[] { 
                            null,                           //工程
                            null,                           //作業
                            null,                           //作業詳細
                            null,                           //作業指示書
                            null,                            //訪問ランク
                            null,                           //開始
                            null,                           //終了
                            null                            //ID
                        };

                        //生産
                        if (selectSpritBuffer.Production.HasValue)
                        {
                            dataGridViewDatas[IDs.COLUMN_INDEX_PROCESS]	= selectSpritBuffer.Production.Value;
                        }

                        //作業
                        if (selectSpritBuffer.Work.HasValue)
                        {
                            dataGridViewDatas[IDs.COLUMN_INDEX_WORK]		= selectSpritBuffer.Work.Value;
                        }

                        //作業詳細
                        if (selectSpritBuffer.WorkDetail.HasValue)
                        {
                            dataGridViewDatas[IDs.COLUMN_INDEX_DETAIL]	= selectSpritBuffer.WorkDetail.Value;
                        }

                        //作業指示書
                        DataGridViewComboBoxCell comboBoxCell = (DataGridViewComboBoxCell)target.Rows[target.CurrentCell.RowIndex].Cells[IDs.COLUMN_INDEX_WORK_INDICATION_NO];
                        // The piece's work order number is used only if the parent row's drop-down
                        // list holds it, so the new cell gets a value the list can show. An exact
                        // text match is tried first.
                        object workIndicationNoBuffer = null;
                        string workIndicationNoOriginal = selectSpritBuffer.WorkIndicationNo.ToString();
                        foreach (var item in comboBoxCell.Items)
                        {
                            string comborDatas = item.ToString();
                            if (comborDatas.Equals(workIndicationNoOriginal))
                            {
                                workIndicationNoBuffer = selectSpritBuffer.WorkIndicationNo;
                                break;
                            }
                        }
                        if (workIndicationNoBuffer == null && workIndicationNoOriginal.Length >= 7)
                        {
                            // Falls back to matching the first seven characters when the exact
                            // text is not in the drop-down, then takes the list entry that
                            // contains them. A shorter text has no such match and leaves the
                            // piece's work order empty.
                            string trimWorkIndicationNo = workIndicationNoOriginal.Remove(7);

                            foreach (var item in comboBoxCell.Items)
                            {
                                string comborDatas = item.ToString();
                                if (comborDatas.Contains(trimWorkIndicationNo))
                                {
                                    // In this fallback, the list entry's own text is stored rather
                                    // than the piece's value.
                                    workIndicationNoBuffer = comborDatas;
                                    break;
                                }
                            }
                        }
                        // The slot stays null when neither match succeeds, which leaves the cell
                        // empty.
                        dataGridViewDatas[IDs.COLUMN_INDEX_WORK_INDICATION_NO]	= workIndicationNoBuffer;

                        //訪問ランク
                        if (selectSpritBuffer.Rank.HasValue)
                        {
                            dataGridViewDatas[IDs.COLUMN_INDEX_VISIT_RANK]	= selectSpritBuffer.Rank.Value;
                        }

                        //開始日、終了日
                        dataGridViewDatas[IDs.COLUMN_INDEX_BEGINING]= selectSpritBuffer.StartDate;
                        dataGridViewDatas[IDs.COLUMN_INDEX_ENDING]	= selectSpritBuffer.EndDate;
                        // base.Insert places the row at the parent index plus the offset. With the
                        // parent at index 4 and three pieces, the rows go to 5, 6 and 7.
                        base.Insert(target.CurrentCell.RowIndex + insertCount, dataGridViewDatas);

                        //右クリックメニューの設定
                        target.Rows[target.CurrentCell.RowIndex + insertCount].HeaderCell.ContextMenuStrip = this.dgvRowsHeaderMenu;

                        //色の設定
                        string workIndicationNo = selectSpritBuffer.WorkIndicationNo;

                        // A work order number written as a prefix followed by "(" turns the row
                        // blue and bold when the prefix is share or miss. Any other value keeps
                        // the default style here.
                        if (workIndicationNo != string.Empty && workIndicationNo != null)
                        {
                            // For "share(12)", IndexOf gives 5 and Substring(0, 5) yields "share".
                            int i = workIndicationNo.IndexOf("(");
                            if (i > -1)
                            {
                                string sub = workIndicationNo.Substring(0, i);
                                if (sub == "share")
                                {
                                    target.Rows[target.CurrentCell.RowIndex + insertCount].DefaultCellStyle.ForeColor = Color.Blue;
                                    target.Rows[target.CurrentCell.RowIndex + insertCount].DefaultCellStyle.Font = new Font("MS UI Gothic", 9, FontStyle.Bold);
                                }
                                else if(sub == "miss")
                                {
                                    target.Rows[target.CurrentCell.RowIndex + insertCount].DefaultCellStyle.ForeColor = Color.Blue;
                                    target.Rows[target.CurrentCell.RowIndex + insertCount].DefaultCellStyle.Font = new Font("MS UI Gothic", 9, FontStyle.Bold);
                                }
                            }
                        }
						// Advancing only after the insert keeps each piece one row below the
						// previous one.
						insertCount++;
                    }
                }
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName,
							MessageBoxButtons.OK,
							MessageBoxIcon.Error,
							MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// 貼り付けクリック
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DailyReportDataGridViewControl_PasteClick(object sender, EventArgs e)
		{
			try
			{
				// KeyEventArgsの書式が正しくありません。のアラート消し
				KeyEventArgs _e = new KeyEventArgs(Keys.V | Keys.Control);

				// Rows at or beyond the old count are taken as the pasted ones. With 6 rows before
				// and 8 after, rows 6 and 7 get the menu and lose their ID, so they save as new
				// entries.
				int currentRowCunt = target.RowCount;
				// The base key handler does the paste. A synthetic Ctrl+V is passed because a menu
				// click carries no key data.
				base.target_KeyDown(target, _e);

				for(int i = currentRowCunt; i < target.RowCount; i++)
				{
					target.Rows[i].HeaderCell.ContextMenuStrip = this.dgvRowsHeaderMenu;
					target.Rows[i].Cells[IDs.COLUMN_INDEX_MAN_DAY_ID].Value = null;
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName,
							MessageBoxButtons.OK,
							MessageBoxIcon.Error,
							MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DailyReportDataGridViewControl_CopyClick(object sender, EventArgs e)
		{
			try 
			{
				// KeyEventArgsの書式が正しくありません。のアラート消し
				KeyEventArgs _e = new KeyEventArgs(Keys.C | Keys.Control);

				// The base handler runs first and this class's target_KeyDown second. The second
				// call clears ID and status in the copy buffer, so pasted copies become new, live
				// rows.
				base.target_KeyDown(target, _e);
				target_KeyDown(target, _e);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName,
							MessageBoxButtons.OK,
							MessageBoxIcon.Error,
							MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DailyReportDataGridViewControl_DeleteClick(object sender, EventArgs e)
		{
			try
			{
				// Each selected row is toggled on its own, so a mix of live and deleted rows swaps
				// both ways in one click.
				foreach (DataGridViewRow row in target.SelectedRows)
				{
					DataGridViewRowCancelEventArgs _e = new DataGridViewRowCancelEventArgs(row);
					// The handler always sets Cancel, so no row ever leaves the grid.
					target_UserDeletingRow(target, _e);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName,
							MessageBoxButtons.OK,
							MessageBoxIcon.Error,
							MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// 画面のDataGridView Error
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void target_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			try
			{
				if (e.Exception != null)
				{
					StringBuilder errorMsg = new StringBuilder();
					errorMsg.AppendFormat("(COL:{0}, ROW:{1}) のセルでエラーが発生しました。" + "\n\n説明: {2}",
						e.ColumnIndex,
						e.RowIndex,
						e.Exception.Message);

					MessageBox.Show(errorMsg.ToString(), "エラーが発生しました",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName,
							MessageBoxButtons.OK,
							MessageBoxIcon.Error,
							MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// 画面のDataGridView CellLeave
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void target_CellLeave(object sender, DataGridViewCellEventArgs e)
		{
		}

		/// <summary>
		/// 画面のDataGridView CellEndEdit
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void target_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			// Removes the SelectedIndexChanged handler attached in EditingControlShowing. The grid
			// reuses its editing controls, so without this each new edit would add another handler
			// and ChangedData would run repeatedly per selection.
			if (this.dataGridViewComboBox != null)
			{
				this.dataGridViewComboBox.SelectedIndexChanged -= new EventHandler(dataGridViewComboBox_SelectedIndexChanged);
				dataGridViewComboBox = null;
			}
		}

		/// <summary>
		/// 画面のDataGridView UserDeletedRow
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void target_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
		{
			try
			{
				// ローカル変数宣言の書式が正しくありません。のアラート消し
				DataGridView dgv = (DataGridView)sender;

				if (e.Row.Cells[IDs.COLUMN_INDEX_MAN_DAY_ID].Value != null)
				{
					deleteBuffer.Add(Convert.ToInt32(e.Row.Cells[IDs.COLUMN_INDEX_MAN_DAY_ID].Value));
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// 画面のDataGridView UserDeletingRow
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void target_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
		{
			try
			{
				// ローカル変数宣言の書式が正しくありません。のアラート消し
				DataGridView dgv = (DataGridView)sender;
				// Status 1 means soft-deleted. Convert.ToInt32 reads a null status as 0, so such a
				// row is deleted on its first toggle.
				int cellValue = Convert.ToInt32(e.Row.Cells[IDs.COLUMN_INDEX_STATUS].Value);
				// 取消行有無による処理
				if (cellValue == 1)
				{
					// 取消行の場合
					// 削除バッファのチェックから取消行を削除
					if (deleteBuffer.Contains(Convert.ToInt32(e.Row.Cells[IDs.COLUMN_INDEX_MAN_DAY_ID].Value)))
					{
						// The ID is removed from the buffer so that GetDatas returns the restored
						// row again.
						int removeCount = Convert.ToInt32(e.Row.Cells[IDs.COLUMN_INDEX_MAN_DAY_ID].Value);
						deleteBuffer.Remove(removeCount);
					}

					// 論理削除に0(未削除)を格納
					e.Row.Cells[IDs.COLUMN_INDEX_STATUS].Value = 0;
					// Color.Empty drops the row colour, so the grid's default background shows
					// again.
					e.Row.DefaultCellStyle.BackColor = System.Drawing.Color.Empty;
				}
				else
				{
					// 非取消行の場合
					if (e.Row.Cells[IDs.COLUMN_INDEX_MAN_DAY_ID].Value != null
						&& deleteBuffer.Contains(Convert.ToInt32(e.Row.Cells[IDs.COLUMN_INDEX_MAN_DAY_ID].Value)) == false)
					{
						// Only rows that have an ID are buffered, and each ID only once. A new row
						// without an ID is just flagged, and GetDatas drops it by that flag.
						deleteBuffer.Add(Convert.ToInt32(e.Row.Cells[IDs.COLUMN_INDEX_MAN_DAY_ID].Value));
					}

					// 取消行の色付けを行う
					e.Row.DefaultCellStyle.BackColor = StaticClass.DELETE_COLOR;

					// 論理削除に1(削除)を格納
					e.Row.Cells[IDs.COLUMN_INDEX_STATUS].Value = 1;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			finally
			{
				// 画面上から行削除を抑止する
				e.Cancel = true;
			}
		}

		/// <summary>
		/// 画面のDataGridView EditingControlShowing
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void target_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			Cursor saveCursor = Cursor.Current;

			try
			{
				// 編集コントロールが表示されたときイベント発生
				// イベント発生元のクラスをチェック
				Cursor.Current = Cursors.WaitCursor;

				// Every combo editor is hooked, not only the work order one, so ChangedData sees
				// process changes as soon as they are picked.
				if (e.Control is DataGridViewComboBoxEditingControl)
				{
					DataGridView dgv = (DataGridView)sender;
					if (dgv.CurrentCell.OwningColumn.Name.Equals(dgv.Columns[IDs.COLUMN_INDEX_WORK_INDICATION_NO].Name))
					{
						DataGridViewComboBoxEditingControl dataGridViewComboBoxEditingControl = (DataGridViewComboBoxEditingControl)e.Control;
						// For the work order column, the editor accepts typed text of up to 21
						// characters. DropDown style allows free text, which CellValidating then
						// checks against the list.
						dataGridViewComboBoxEditingControl.MaxLength = 21;
						dataGridViewComboBoxEditingControl.DropDownStyle = ComboBoxStyle.DropDown;
					}

					this.dataGridViewComboBox = (DataGridViewComboBoxEditingControl)e.Control;
					this.dataGridViewComboBox.SelectedIndexChanged += new EventHandler(dataGridViewComboBox_SelectedIndexChanged);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			finally
			{
				// The saved cursor is restored even when the handler fails.
				Cursor.Current = saveCursor;
			}
		}

		/// <summary>
		/// DataGridViewComboBox control SelectedIndexChanged
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dataGridViewComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			DataGridViewComboBoxEditingControl comboBox = (DataGridViewComboBoxEditingControl)sender;
			// The current cell supplies the column and row, since the editor itself carries no
			// grid position.
			int col = target.CurrentCell.ColumnIndex;
			int row = target.CurrentCell.RowIndex;

			try
			{
				ChangedData(sender, row, col);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName,
							MessageBoxButtons.OK,
							MessageBoxIcon.Error,
							MessageBoxDefaultButton.Button1);
			}
		}

		#endregion

		#region - メソッド -

		#region publlicメソッド

		/// <summary>
		/// 削除バッファ
		/// </summary>
		public List<int> DeleteBuffer
		{
			// Exposes the base class's list of IDs of rows marked deleted, which the delete toggle
			// fills and empties. Callers receive the live list itself.
			get { return this.deleteBuffer; }
		}

		/// <summary>
		/// 画面のDataGridViewにデータを追加します
		/// </summary>
		/// <param name="addData"></param>
		/// <param name="IsNextDay"></param>
		public int Add(object[] addData, bool IsNextDay)
		{
			try
			{
				// base.Add supplies the index returned to the caller. The lines below then set
				// their values on the last grid row.
				int lastIndex = base.Add(addData);
				// 空の一覧への追加で、選択肢の無いうちに始まった編集は捨てる
				target.CancelEdit();
				// 作業指示No.(投入)退避用に現在値を保持
				CellValidatingObject = addData[IDs.COLUMN_INDEX_WORK_INDICATION_NO];
				// The work order number is written again after CancelEdit and also kept in
				// CellValidatingObject. Status 0 marks the row live, and the next-day flag is
				// stored with it.
				target.Rows[target.Rows.Count - 1].Cells[IDs.COLUMN_INDEX_WORK_INDICATION_NO].Value = CellValidatingObject;
				target.Rows[target.Rows.Count - 1].Cells[IDs.COLUMN_INDEX_STATUS].Value = 0;
				target.Rows[target.Rows.Count - 1].Cells[IDs.COLUMN_INDEX_NEXT_DAY].Value = IsNextDay;

				target.Rows[target.Rows.Count - 1].HeaderCell.ContextMenuStrip = this.dgvRowsHeaderMenu;

				return lastIndex;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// 翌日登録か取得
		/// </summary>
		public List<bool> GetIsNextDates()
		{
			try
			{
				List<bool> isNextDates = new List<bool>();
				// Returns one flag per live row, in grid order. Rows with status 1 are skipped, so
				// rows that are live, deleted and live give two entries. Convert.ToBoolean reads a
				// null cell as false.
				foreach (DataGridViewRow row in this.target.Rows)
				{
					int status = Convert.ToInt32(row.Cells[IDs.COLUMN_INDEX_STATUS].Value);
					if (status == 0)
					{
						bool isNextDate = Convert.ToBoolean(row.Cells[IDs.COLUMN_INDEX_NEXT_DAY].Value);
						isNextDates.Add(isNextDate);
					}
				}

				return isNextDates;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		#endregion

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="RowIndex"></param>
		/// <param name="ColIndex"></param>
		private void ChangedData(object sender, int RowIndex, int ColIndex)
		{
			try
			{
				// Only the process and work columns cascade. Any other column passes through with
				// no effect.
				if (ColIndex == IDs.COLUMN_INDEX_PROCESS)
				{
					DataGridViewComboBoxCell processCell = (DataGridViewComboBoxCell)target.Rows[RowIndex].Cells[IDs.COLUMN_INDEX_PROCESS];

					DataGridViewComboBoxCell workCell = (DataGridViewComboBoxCell)target.Rows[RowIndex].Cells[IDs.COLUMN_INDEX_WORK];
					// A process change clears work and reloads its list, then filters that list by
					// the new process. It also clears detail, work order number and visit rank,
					// since all of them depend on the process.
					base.DeleteComboBoxCell(RowIndex, IDs.COLUMN_INDEX_WORK);
					workCell.Value = null;
					base.SetComboBoxCellAuto(RowIndex, IDs.COLUMN_INDEX_WORK);

					string selectValue = string.Empty;

					// The type tests compare exact types. The grid supplies the committed cell
					// value, and the drop-down editor supplies its SelectedValue.
					if (sender.GetType().Equals(typeof(CustomDataGridView)))
					{
						CustomDataGridView CgrdValue = (CustomDataGridView)sender;
						selectValue = CgrdValue.Rows[RowIndex].Cells[ColIndex].Value.ToString();
					}
					else if (sender.GetType().Equals(typeof(DataGridViewComboBoxEditingControl)))
					{
						DataGridViewComboBoxEditingControl CmbValue = (DataGridViewComboBoxEditingControl)sender;
						selectValue = CmbValue.SelectedValue.ToString();
					}

					DataTable workTable = (DataTable)workCell.DataSource;

					// With process ID 3, the filter reads the field name followed by " = 3", so
					// only works of that process show. The value is inserted as it is, without
					// quotes.
					workTable.DefaultView.RowFilter = string.Format("{0} = {1}",
						工程マスターTableFieldsType.工程ID.Name,
						selectValue);

					base.DeleteComboBoxCell(RowIndex, IDs.COLUMN_INDEX_DETAIL);
					target.Rows[RowIndex].Cells[IDs.COLUMN_INDEX_DETAIL].Value = null;

					this.CellValidatingObject = null;
					base.DeleteComboBoxCell(RowIndex, IDs.COLUMN_INDEX_WORK_INDICATION_NO);
					target.Rows[RowIndex].Cells[IDs.COLUMN_INDEX_WORK_INDICATION_NO].Value = null;

					base.DeleteComboBoxCell(RowIndex, IDs.COLUMN_INDEX_VISIT_RANK);
					target.Rows[RowIndex].Cells[IDs.COLUMN_INDEX_VISIT_RANK].Value = null;
				}
				else if (ColIndex == IDs.COLUMN_INDEX_WORK)
				{
					// The exact type checks mean a drop-down editor, being a ComboBox subclass,
					// does not match here. selectValue then stays empty and the method returns, so
					// the work cascade runs from the grid path when CellValueChanged fires.
					string selectValue = string.Empty;

					if (sender.GetType().Equals(typeof(CustomDataGridView)))
					{
						CustomDataGridView CgrdValue = (CustomDataGridView)sender;
						if(CgrdValue.Rows[RowIndex].Cells[ColIndex].Value != null)
						{
							selectValue = CgrdValue.Rows[RowIndex].Cells[ColIndex].Value.ToString();
						}
					}
					else if (sender.GetType().Equals(typeof(ComboBox)))
					{
						ComboBox CmbValue = (ComboBox)sender;
						selectValue = CmbValue.SelectedValue.ToString();
					}
					DataGridViewComboBoxCell processCell = (DataGridViewComboBoxCell)target.Rows[RowIndex].Cells[IDs.COLUMN_INDEX_PROCESS];

					// IDs.COLUMN_INDEX_VISIT_RANKを選択判定処理に追加のため、selectValueのnullチェック追加
					if (string.IsNullOrEmpty(selectValue))
					{
						// An empty work value stops here, such as the cell cleared by a process
						// change, so the judgment lookup never sees it.
						return;
					}

					//作業詳細
					DataGridViewComboBoxCell workDetailCell = (DataGridViewComboBoxCell)target.Rows[RowIndex].Cells[IDs.COLUMN_INDEX_DETAIL];
					// Details are reset and reloaded, then filtered by both process and work. For
					// example, process 3 and work 12 keep only rows whose process ID is 3 and work
					// ID is 12.
					workDetailCell.Value = null;
					base.SetComboBoxCellAuto(RowIndex, IDs.COLUMN_INDEX_DETAIL);

					DataTable workDetailTable = (DataTable)workDetailCell.DataSource;
					DataView workDetailView = workDetailTable.DefaultView;
					workDetailView.RowFilter = string.Format("{0} = {1} And {2} = {3}",
						作業詳細マスターTableFieldsType.工程ID.Name,
						processCell.Value.ToString(),
						作業詳細マスターTableFieldsType.作業ID.Name,
						selectValue);

					// The judgment code for the process and work pair decides which of the two
					// fields may be entered. int.Parse throws if either cell holds non-numeric
					// text.
					string Judgment = Check.Check.GetJudgmentDivision(int.Parse(processCell.Value.ToString()), int.Parse(selectValue));

					// 区分「0：作業指示書No」「訪問ランク」を入力不可
					if ("0".Equals(Judgment))
					{
						// 作業指示書Noの利用中の値を破棄する
						this.CellValidatingObject = null;
						// Code 0: both the work order number and the visit rank are cleared and
						// their lists removed.
						base.DeleteComboBoxCell(RowIndex, IDs.COLUMN_INDEX_WORK_INDICATION_NO);
						target.Rows[RowIndex].Cells[IDs.COLUMN_INDEX_WORK_INDICATION_NO].Value = null;

						// 訪問ランクの利用中の値を破棄する
						base.DeleteComboBoxCell(RowIndex, IDs.COLUMN_INDEX_VISIT_RANK);
						target.Rows[RowIndex].Cells[IDs.COLUMN_INDEX_VISIT_RANK].Value = null;
					}
						// 区分「1：作業指示書No」のみ入力可、「訪問ランク」は入力不可
					else if ("1".Equals(Judgment))
					{
						// Code 1: the work order list is rebuilt with no value and
						// CellValidatingObject becomes an empty string, while the visit rank is
						// cleared.
						DataGridView dgv = target;

						// 作業指示書Noと訪問ランクの利用中の値を破棄する
						base.DeleteComboBoxCell(RowIndex, IDs.COLUMN_INDEX_WORK_INDICATION_NO);
						this.CellValidatingObject = null;
						this.CellValidatingObject = String.Empty;
						dgv.Rows[RowIndex].Cells[IDs.COLUMN_INDEX_WORK_INDICATION_NO].Value = null;
						
						base.SetComboBoxCellAuto(RowIndex, IDs.COLUMN_INDEX_WORK_INDICATION_NO);
						// 作業指示書Noと訪問ランクの利用中の値を破棄する

						base.DeleteComboBoxCell(RowIndex, IDs.COLUMN_INDEX_VISIT_RANK);
						dgv.Rows[RowIndex].Cells[IDs.COLUMN_INDEX_VISIT_RANK].Value = null;
					}
					// 区分「2：訪問ランク」のみ入力可、「作業指示書No」は入力不可
					else if ("2".Equals(Judgment))
					{
						DataGridView dgv = target;

						// 作業指示書Noと訪問ランクの利用中の値を破棄する
						this.CellValidatingObject = null;
						// Code 2: the work order number is cleared and the visit rank list is
						// loaded with no value.
						base.DeleteComboBoxCell(RowIndex, IDs.COLUMN_INDEX_WORK_INDICATION_NO);
						this.CellValidatingObject = String.Empty;
						dgv.Rows[RowIndex].Cells[IDs.COLUMN_INDEX_WORK_INDICATION_NO].Value = null;

						base.SetComboBoxCellAuto(RowIndex, IDs.COLUMN_INDEX_VISIT_RANK);
						dgv.Rows[RowIndex].Cells[IDs.COLUMN_INDEX_VISIT_RANK].Value = null;
					}
						// 処理不正用
					else
					{
						// Any other code raises an error, which reaches the calling handler's
						// message box.
						throw new Exception(String.Format("不正な判定区分:{0}を取得しました", Judgment));
					}

				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void target_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				// On Ctrl+C, each copied row array loses its ID and gets status 0. This step
				// depends on the base handler having run first, which CopyClick arranges.
				if (e.KeyCode == Keys.C && (e.Modifiers & Keys.Control) == Keys.Control)
				{
					foreach (object[] objs in (List<object[]>)copyBuffer)
					{
						objs[IDs.COLUMN_INDEX_MAN_DAY_ID] = null;
						objs[IDs.COLUMN_INDEX_STATUS] = 0;
					}
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// DataGridView CellValidating
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        private void target_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                switch (e.ColumnIndex)
                {
                    case IDs.COLUMN_INDEX_WORK_INDICATION_NO:
                        {
                            // Under Mono, the CommitEdit below validates the cell again; that
                            // validation is let through.
                            if (IsCommittingWorkIndicationNo)
                            {
                                break;
                            }
                            DataGridView dgv = (DataGridView)sender;

                            //ドロップダウンセルを取得する
                            DataGridViewCell cellComp = dgv.Rows[e.RowIndex].Cells[e.ColumnIndex];
                            DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)cellComp;
                            string formattedValueD = Convert.ToString(e.FormattedValue);

                            //作業指示書Noがドロップダウンに存在するかチェックを行う
                            if (!cell.Items.Contains(e.FormattedValue))
                            {
                                //文字が空の場合
                                if (!String.IsNullOrEmpty(formattedValueD))
                                {
                                    // Text not in the list is refused, and focus stays in the
                                    // cell. Empty text is allowed so the field can be cleared.
                                    e.Cancel = true;
                                }
                            }
                            else
                            {
                                if (formattedValueD != string.Empty && formattedValueD != null)
                                {
                                    // Colouring by prefix: "share(1)" or "miss(1)" make the row
                                    // blue and bold. Any other prefix before "(" restores black
                                    // regular text, and text without "(" leaves the style as it
                                    // is.
                                    int i = formattedValueD.IndexOf("(");
                                    if (i > -1)
                                    {
                                        string sub = formattedValueD.Substring(0, i);
                                        if (sub == "share")
                                        {
                                            target.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Blue;
                                            target.Rows[e.RowIndex].DefaultCellStyle.Font = new Font("MS UI Gothic", 9, FontStyle.Bold);
                                        }
                                        else if (sub == "miss")
                                        {
                                            target.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Blue;
                                            target.Rows[e.RowIndex].DefaultCellStyle.Font = new Font("MS UI Gothic", 9, FontStyle.Bold);
                                        }
                                        else
                                        {
                                            target.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Black;
                                            target.Rows[e.RowIndex].DefaultCellStyle.Font = new Font("MS UI Gothic", 9);
                                        }
                                    }
                                }

                                // The accepted text is stored in CellValidatingObject and in the
                                // cell, then committed before the edit ends. The finally block
                                // clears the flag even if the commit throws.
                                CellValidatingObject = e.FormattedValue;

                                dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = this.CellValidatingObject;
                                IsCommittingWorkIndicationNo = true;
                                try
                                {
                                    target.CommitEdit(DataGridViewDataErrorContexts.Commit);
                                }
                                finally
                                {
                                    IsCommittingWorkIndicationNo = false;
                                }
                            }
                        }
                        break;

                    case IDs.COLUMN_INDEX_BEGINING:
                        {
                            // Each time cell is checked against the other one. CheckDateTime takes
                            // the other column's index, which here is the end time.
                            bool cellDBegining = CheckDateTime(e.FormattedValue.ToString(), e.RowIndex, IDs.COLUMN_INDEX_ENDING);
                            if (!cellDBegining)
                            {
                                e.Cancel = true;
                            }
                        }
                        break;

                    case IDs.COLUMN_INDEX_ENDING:
                        {
                            bool cellDEnding = CheckDateTime(e.FormattedValue.ToString(), e.RowIndex, IDs.COLUMN_INDEX_BEGINING);
                            if (!cellDEnding)
                            {
                                e.Cancel = true;
                            }
                        }
                        break;

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error,
                            MessageBoxDefaultButton.Button1);
            }
        }
		/// <summary>
		/// 日付チェック
		/// </summary>
		/// <param name="FormattedValue"></param>
		/// <param name="RowIndex"></param>
		/// <param name="ColIndex"></param>
		/// <returns></returns>
		private bool CheckDateTime(string FormattedValue, int RowIndex, int ColIndex)
		{
			try
			{
				// ColIndex names the other time cell, not the one being validated. The cast
				// expects both time columns to hold masked text box cells.
				DataGridViewMaskedTextBoxCell cell = (DataGridViewMaskedTextBoxCell)target.Rows[RowIndex].Cells[ColIndex];
				// When the other time cell is empty there is nothing to compare against, so only
				// the format is checked.
				if (cell.Value == null)
					return CheckDateTime(FormattedValue);

				bool retFlg = false;

				// 入力エラー
				retFlg = CheckDateTime(FormattedValue);
				if (!retFlg)
					return false;

				string cellDate = cell.Value.ToString();

				if (String.IsNullOrEmpty(cellDate))
					return true;

				DateTime startDate;
				DateTime endDate;

				// When the start time is validated, the typed value is the start and the other
				// cell is the end. For example, a typed 09:00 is compared with an end of 17:00.
				if (ColIndex == IDs.COLUMN_INDEX_ENDING)
				{
					startDate = DateTime.Parse(FormattedValue);
					endDate = DateTime.Parse(cellDate);
				}
				else if (ColIndex == IDs.COLUMN_INDEX_BEGINING)
				{
					startDate = DateTime.Parse(cellDate);
					endDate = DateTime.Parse(FormattedValue);
				}
				else
				{
					startDate = DateTime.Now;
					endDate = DateTime.Now;
				}
				// 開始終了判定
				retFlg = Check.Check.CheckStartDateANDEndDate(startDate, endDate);
				if (!retFlg)
					return false;

				//　２４時判定
				retFlg = Check.Check.CheckTwentyFourDate(startDate, endDate);
				if (!retFlg)
					return false;

				return true;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void target_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				// The cascade runs for the changed cell, and then the row is restyled from its
				// work order number. Styling therefore follows every value change, including
				// changes made from code.
				ChangedData(sender, e.RowIndex, e.ColumnIndex);
				target.Rows[e.RowIndex].HeaderCell.ContextMenuStrip = dgvRowsHeaderMenu;

				// The cast needs a string or null in the cell. Any other type throws, and the
				// catch below reports it.
				string workIndicationNo = (string)target.Rows[e.RowIndex].Cells[IDs.COLUMN_INDEX_WORK_INDICATION_NO].Value;
				if (workIndicationNo != string.Empty && workIndicationNo != null)
				{
					int i = workIndicationNo.IndexOf("(");
					if (i > -1)
					{
						string sub = workIndicationNo.Substring(0, i);
						if (sub == "share")
						{
							target.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Blue;
							target.Rows[e.RowIndex].DefaultCellStyle.Font = new Font("MS UI Gothic", 9, FontStyle.Bold);
						}
						else if (sub == "miss")
						{
							target.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Blue;
							target.Rows[e.RowIndex].DefaultCellStyle.Font = new Font("MS UI Gothic", 9, FontStyle.Bold);
						}
						else
						{
							target.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Black;
							target.Rows[e.RowIndex].DefaultCellStyle.Font = new Font("MS UI Gothic", 9);
						}
					}
				}
				else
				{
					// An empty or missing work order number resets the row to black regular text.
					target.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Black;
					target.Rows[e.RowIndex].DefaultCellStyle.Font = new Font("MS UI Gothic", 9);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName,
							MessageBoxButtons.OK,
							MessageBoxIcon.Error,
							MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// 日付フォーマットチェック
		/// </summary>
		/// <param name="ValidatingDate"></param>
		/// <returns></returns>
		private bool CheckDateTime(string ValidatingDate)
		{
			try
			{
				DateTime myDateTime;
				// TryParse uses the current culture. An empty string fails, so a cleared time cell
				// is refused with the message below.
				bool retVal = DateTime.TryParse(ValidatingDate, out myDateTime);

				// 正常な日付でない場合
				if (!retVal)
				{
					string msg = string.Format("正常な日時ではありません。\n\r" + "正しい日時を入れてください");
					MessageBox.Show(msg, Application.ProductName,
									MessageBoxButtons.OK,
									MessageBoxIcon.Error,
									MessageBoxDefaultButton.Button1);
					return false;
				}

				return true;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// チェック (確認メッセージ表示用)
		/// </summary>
		public void CheckDatas()
		{
			try
			{
				// Rows come from base.GetDatas, and a failing row is coloured through
				// target.Rows[count]. The list index is therefore treated as the grid row index.
				List<object[]> datas = base.GetDatas();

				bool isAlert = false;
				string msg = string.Empty;

				for (int count = 0; count < datas.Count; count++)
				{
					object[] data = datas[count];

					// 論理削除なし
					if(Convert.ToInt32(data[IDs.COLUMN_INDEX_STATUS]) != 1)
					{
						// 工程が[ブランク]チェック
						if (data[IDs.COLUMN_INDEX_PROCESS] == null)
						{
							// Process is checked before work, so a row missing both reports the
							// process message.
							isAlert = true;
							msg = "工程が未入力です";
						}
							// 作業が[ブランク]チェック
						else if (data[IDs.COLUMN_INDEX_WORK] == null)
						{
							isAlert = true;
							msg = "作業が未入力です";
						}

						// 工程・作業が未入力なら判定区分は見ない
						string Judgment = isAlert ? null : Check.Check.GetJudgmentDivision(Convert.ToInt32(data[IDs.COLUMN_INDEX_PROCESS]), Convert.ToInt32(data[IDs.COLUMN_INDEX_WORK]));
						// 工程・作業が[その他]の場合
						if ("1".Equals(Judgment))
						{
							// 作業指示書Noが[ブランク）チェック
							if (data[IDs.COLUMN_INDEX_WORK_INDICATION_NO] == null)
							{
								// Code 1 requires a work order number and code 2 requires a visit
								// rank. Code 0 requires neither.
								isAlert = true;
								msg = "作業指示 No が未入力です";
							}
						}
							// 工程・作業が[訪問・アフターサービス]の場合
						else if ("2".Equals(Judgment))
						{
							// 訪問ランクが[ブランク]チェック
							if (data[IDs.COLUMN_INDEX_VISIT_RANK] == null)
							{
								isAlert = true;
								msg = "訪問ランクが未入力です";
							}
						}

						// チェックNGの場合
						if (isAlert)
						{
							// The first failing row is highlighted, and the exception stops the
							// scan, so later rows are not checked. The message reaches the caller
							// through the rethrow.
							target.Rows[count].DefaultCellStyle.BackColor = StaticClass.ALERT_COLOR;
							throw new Exception(msg);
						}
					}
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="oriData"></param>
		/// <returns></returns>
		private 日報データテーブルTableDataSetType ConvertToObjectData(object[] oriData)
		{
			try
			{
				日報データテーブルTableDataSetType objectDate = new 日報データテーブルTableDataSetType();

				//工程
				if (oriData[IDs.COLUMN_INDEX_PROCESS] != null)
				{
					// Values arrive as objects and are parsed from their text, so a non-numeric
					// value makes int.Parse throw.
					objectDate.工程ID = int.Parse(oriData[IDs.COLUMN_INDEX_PROCESS].ToString());
				}

				//作業
				if (oriData[IDs.COLUMN_INDEX_WORK] != null
					&& !string.IsNullOrEmpty(oriData[IDs.COLUMN_INDEX_WORK].ToString()))
				{
					objectDate.作業ID = int.Parse(oriData[IDs.COLUMN_INDEX_WORK].ToString());
				}

				//作業詳細
				if (oriData[IDs.COLUMN_INDEX_DETAIL] != null
					&& !string.IsNullOrEmpty(oriData[IDs.COLUMN_INDEX_DETAIL].ToString()))
				{
					// A detail value of int.MaxValue is read as no detail and stored as null, as
					// is an empty value.
					if (Convert.ToInt32(oriData[IDs.COLUMN_INDEX_DETAIL]) != int.MaxValue)
					{
						if (oriData[IDs.COLUMN_INDEX_DETAIL] != null)
						{
							objectDate.作業詳細ID = int.Parse(oriData[IDs.COLUMN_INDEX_DETAIL].ToString());
						}
						else
						{
							objectDate.作業詳細ID = null;
						}
					}
					else
					{
						objectDate.作業詳細ID = null;
					}
				}
				else
				{
					objectDate.作業詳細ID = null;
				}

				//作業指示書No
				if (oriData[IDs.COLUMN_INDEX_WORK_INDICATION_NO] != null
					&& !string.IsNullOrWhiteSpace(oriData[IDs.COLUMN_INDEX_WORK_INDICATION_NO].ToString()))
				{
					string workIndicationNo = oriData[IDs.COLUMN_INDEX_WORK_INDICATION_NO].ToString();

					int i = workIndicationNo.IndexOf("(");
					// Keeps only the text before the first "(", e.g. "A123456(x)" stores
					// "A123456". A value without "(" is stored as it is.
					if (i > -1)
					{
						workIndicationNo = workIndicationNo.Remove(i);
					}

					objectDate.作業指示書No = workIndicationNo;
				}
				else
				{
					objectDate.作業指示書No = null;
				}

				//訪問ランク
				if (oriData[IDs.COLUMN_INDEX_VISIT_RANK] != null)
				{
					// The visit rank is kept as text, not parsed.
					objectDate.訪問ランクID =oriData[IDs.COLUMN_INDEX_VISIT_RANK].ToString();
				}
				else
				{
					objectDate.訪問ランクID = null;
				}

				//開始時刻
				if (oriData[IDs.COLUMN_INDEX_BEGINING] != null)
				{
					// DateTime.Parse throws on text that is not a date. Null cells give null
					// times.
					objectDate.開始時刻 = DateTime.Parse(oriData[IDs.COLUMN_INDEX_BEGINING].ToString());
				}
				else
				{
					objectDate.開始時刻 = null;
				}

				//終了時刻
				if (oriData[IDs.COLUMN_INDEX_ENDING] != null)
				{
					objectDate.終了時刻 = DateTime.Parse(oriData[IDs.COLUMN_INDEX_ENDING].ToString());
				}
				else
				{
					objectDate.終了時刻 = null;
				}

				//NO
				if (oriData[IDs.COLUMN_INDEX_MAN_DAY_ID] != null
					&& !string.IsNullOrEmpty(oriData[IDs.COLUMN_INDEX_MAN_DAY_ID].ToString()))
				{
					// A row without an ID leaves the ID field unset.
					objectDate.工数ID = int.Parse(oriData[IDs.COLUMN_INDEX_MAN_DAY_ID].ToString());
				}

				return objectDate;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="Datas"></param>
		public void GetAllDatas(ref List<日報データテーブルTableDataSetType> Datas)
		{
			try
			{
				// The ref list is replaced rather than appended to, so anything the caller passed
				// in is dropped.
				Datas = new System.Collections.Generic.List<日報データテーブルTableDataSetType>();
				List<DataGridViewData[]> resultData = base.getDataGridViewDatas();

				foreach (DataGridViewData[] datas in resultData)
				{
					object[] data = new object[datas.Length];
					// Code columns and times take the cell value; the work order and ID take the
					// shown value. Deleted rows and the delete buffer are not filtered here,
					// unlike GetDatas.
					if (datas[IDs.COLUMN_INDEX_PROCESS] != null) data[IDs.COLUMN_INDEX_PROCESS] = datas[IDs.COLUMN_INDEX_PROCESS].code;
					if (datas[IDs.COLUMN_INDEX_WORK] != null) data[IDs.COLUMN_INDEX_WORK] = datas[IDs.COLUMN_INDEX_WORK].code;
					if (datas[IDs.COLUMN_INDEX_DETAIL] != null) data[IDs.COLUMN_INDEX_DETAIL] = datas[IDs.COLUMN_INDEX_DETAIL].code;
					if (datas[IDs.COLUMN_INDEX_WORK_INDICATION_NO] != null) data[IDs.COLUMN_INDEX_WORK_INDICATION_NO] = datas[IDs.COLUMN_INDEX_WORK_INDICATION_NO].value;
					if (datas[IDs.COLUMN_INDEX_VISIT_RANK] != null) data[IDs.COLUMN_INDEX_VISIT_RANK] = datas[IDs.COLUMN_INDEX_VISIT_RANK].code;
					if (datas[IDs.COLUMN_INDEX_BEGINING] != null) data[IDs.COLUMN_INDEX_BEGINING] = datas[IDs.COLUMN_INDEX_BEGINING].code;
					if (datas[IDs.COLUMN_INDEX_ENDING] != null) data[IDs.COLUMN_INDEX_ENDING] = datas[IDs.COLUMN_INDEX_ENDING].code;
					if (datas[IDs.COLUMN_INDEX_MAN_DAY_ID] != null) data[IDs.COLUMN_INDEX_MAN_DAY_ID] = datas[IDs.COLUMN_INDEX_MAN_DAY_ID].value;

					Datas.Add(ConvertToObjectData(data));
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="Datas"></param>
		public void GetDatas(ref List<日報データテーブルTableDataSetType> Datas)
		{
			try
			{
				// The ref list is replaced with a new one.
				Datas = new List<日報データテーブルTableDataSetType>();
				List<object[]> results = base.GetDatas();
				foreach (object[] datas in results)
				{
					bool dtFlag = false;

					// 削除バッファ対象か判定
					foreach (int deleteNum in deleteBuffer)
					{
						// A row whose ID is in the delete buffer is skipped. The null check keeps
						// rows without an ID from matching.
						if (datas[IDs.COLUMN_INDEX_MAN_DAY_ID] != null && deleteNum == Convert.ToInt32(datas[IDs.COLUMN_INDEX_MAN_DAY_ID]))
						{
							dtFlag = true;
							break;
						}
					}

					// 削除対象でない場合にデータセットリストに追加する
					if (!dtFlag)
					{
						int logicallyDelete = Convert.ToInt32(datas[IDs.COLUMN_INDEX_STATUS]);
						// Of the remaining rows, a row is kept if it has an ID or is not
						// soft-deleted. So a new row without an ID that was marked deleted is
						// dropped, while a restored row with an ID is kept.
						if (datas[IDs.COLUMN_INDEX_MAN_DAY_ID] != null || logicallyDelete != 1)
						{
							Datas.Add(ConvertToObjectData(datas));
						}
					}
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}


		#endregion
	}
}
