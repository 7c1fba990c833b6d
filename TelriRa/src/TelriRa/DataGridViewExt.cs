/*
 * Extends DataGridView so that only a set number of rows can be selected, with an optional
 * callback to warn when a user tries to go past the limit. SetMaxSelection stores the limit and
 * the callback. SetSelectedRowCore refuses further row selections once the limit is reached and
 * raises fLimitOver. SetCurrentCellAddressCore then holds the current cell on the last row whose
 * selection changed, and fires the callback once before clearing the flag. A limit of zero or
 * below turns these checks off.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TelriRa
{
    /// <summary>
    /// DataGridViewの拡張クラス
    /// </summary>
    public class DataGridViewExt : DataGridView
    {
        private System.ComponentModel.IContainer components;
        // 押下できる数値の上限に関するエラー表示
        // DataGridViewDisableButtonColumn行から呼び出す
        private Action MsgBox_MaxSelItem { get; set; }
        // 選択上限警告を出力すべき状況かどうかのフラグ情報
        private bool fLimitOver { get; set; }

        /// <summary>
        /// 選択できる項目数に上限をつける
        /// ・上限を超える場合メッセージを表示することも出来る
        /// </summary>
        /// <param name="maxSel">選択数の上限値</param>
        /// <param name="funcMB">上限を超えた時に表示するMessageBox</param>
        /// <returns>設定した上限値</returns>
        public int SetMaxSelection(int maxSel = -1, Action funcMB = null)
        {
            // Any value of zero or less, including the default -1, disables the limit, and passing
            // no callback makes the limit silent.
            numMaxSelection = maxSel;
            MsgBox_MaxSelItem = funcMB;
            return this.numMaxSelection;
        }

        // 選択状態にできる数
        private int numMaxSelection { get; set; } = -1;
        // 最後に選択状態にした項目の行番号
        private int lastRowIndex { get; set; } = -1;

        public DataGridViewExt()
        {
            InitializeComponent();
        }

        private void DataGridViewExt_SelectionChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Rowが選択された時に動作
        /// </summary>
        /// <param name="rowIndex">Row番号</param>
        /// <param name="selected">選択されたならtrue</param>
        protected override void SetSelectedRowCore(int rowIndex, bool selected)
        {
            // Only new selections are checked, and deselecting always reaches the base call, so
            // room can always be freed. Example: with a limit of 3 and three rows selected, a
            // fourth row is not selected and fLimitOver is set.
            if (this.numMaxSelection > 0)
            {
                if (selected)
                {
                    if (this.SelectedRows.Count >= this.numMaxSelection)
                    {
                        fLimitOver = true;// 上限を超えました

                        return;
                    }
                }
            }
            fLimitOver = false;

            // Recorded for both selects and deselects, because SetCurrentCellAddressCore moves the
            // current cell back here once the limit is reached.
            lastRowIndex = rowIndex;

            base.SetSelectedRowCore(rowIndex, selected);
        }
        /// <summary>
        /// 使用していない
        /// </summary>
        protected override void SetSelectedColumnCore(int columnIndex, bool selected)
        {
            base.SetSelectedColumnCore(columnIndex, selected);
        }
        protected override void SetSelectedCellCore(int columnIndex, int rowIndex, bool selected)
        {
            base.SetSelectedCellCore(columnIndex, rowIndex, selected);
        }
        /// <summary>
        /// カレントセルの設定 選択数が上限に達している場合は最後に選択した行に留める
        /// </summary>
        protected override bool SetCurrentCellAddressCore(int columnIndex, int rowIndex, bool setAnchorCellAddress, bool validateCurrentCell, bool throughMouseClick)
        {
            if (this.numMaxSelection > 0)
            {
                if (this.SelectedRows.Count >= this.numMaxSelection)
                {
                    // While the count is at the limit, every current cell move goes to
                    // lastRowIndex, whatever row was asked for.
                    bool ret = base.SetCurrentCellAddressCore(columnIndex, lastRowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
            
                    // 上限を超えているなら警告を表示
                    if (this.fLimitOver)
                    {
                        // Cleared before the callback runs, so one refused selection gives one
                        // warning.
                        this.fLimitOver = false;
                        this.MsgBox_MaxSelItem?.Invoke();
                    }
                    return ret;
                }
            }
            return base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {

            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // row model
            // 
            this.RowTemplate.Height = 21;
            // 
            // Event register
            // 
            this.SelectionChanged += new System.EventHandler(this.DataGridViewExt_SelectionChanged);
            // 
            // DataGridViewExt
            // 
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
