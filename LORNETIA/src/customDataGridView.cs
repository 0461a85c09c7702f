/*
 * Extends DataGridView so that every command key raises CellKeyDown1 before the grid handles it
 * and CellKeyUp after. It also makes Enter move the current cell as chosen by EnterKeyTo instead
 * of the grid's default. ProcessCmdKey carries both the events and the Enter handling, and
 * FirstVisibleColumn finds where the cell lands when hidden columns have to be skipped.
 */
using System.Windows.Forms;

namespace LORNETIA
{
    public  class CustomDataGridView : DataGridView
    {
        DataGridViewEnterKeyTo m_EnterKeyTo = DataGridViewEnterKeyTo.NextColumn;

        public DataGridViewEnterKeyTo EnterKeyTo
        {
            get
            {
                return m_EnterKeyTo;
            }
            set
            {
                m_EnterKeyTo = value;
            }
        }

        public event KeyEventHandler CellKeyDown1;

        public event KeyEventHandler CellKeyUp;


        /// <summary>
        /// Both events receive the full keyData, modifiers included, and fire whether or not the
        /// key is Enter.
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            if (CellKeyDown1 != null)
            {
                this.CellKeyDown1(this, new KeyEventArgs(keyData));
            }
            bool resvalue;
            DataGridViewCell cursor1 = this.CurrentCell;

            // WParam 13 is the Enter key code, so Shift+Enter and other modified Enters land here
            // as well. With no current cell, the key goes to normal processing.
            if (msg.WParam.ToInt32() == 13 && cursor1 != null)
            {
                int rowIndex = cursor1.RowIndex;
                int columIndex = cursor1.ColumnIndex;
                //回车：Tab/箭头
                if (this.EnterKeyTo == DataGridViewEnterKeyTo.Tab)
                {
                    // Tab mode moves down to the same column of the next row, and on the last row
                    // the cell stays put.
                    if (rowIndex < (this.RowCount - 1))
                        this.CurrentCell = this[columIndex, rowIndex + 1];
                }
                else if (this.EnterKeyTo == DataGridViewEnterKeyTo.NextColumn)
                {
                    if (columIndex < this.ColumnCount - 1) //还没到最后1个
                    {
                        // Hidden columns are skipped. If no visible column follows, the cell
                        // wraps to the next row.
                        int nextIndex = FirstVisibleColumn(columIndex + 1);
                        if (nextIndex >= 0) //如果是可见的
                            this.CurrentCell = this[nextIndex, rowIndex];
                        else if (rowIndex < (this.RowCount - 1))
                            this.CurrentCell = this[FirstVisibleColumn(0), rowIndex + 1];
                    }
                    else
                    {
                        // At the last column, the cell wraps to the first visible column of the
                        // next row.
                        if (rowIndex < (this.RowCount - 1))
                            this.CurrentCell = this[FirstVisibleColumn(0), rowIndex + 1];
                    }
                }
                // Enter counts as handled even when the cell did not move, so the grid's own Enter
                // behaviour never runs.
                resvalue = true;
            }
            else
                resvalue = base.ProcessCmdKey(ref msg, keyData);

            if (this.CellKeyUp != null)
            {
                this.CellKeyUp(this, new KeyEventArgs(keyData));
            }
            return resvalue;
        }

        /// <summary>
        /// Returns the index of the first visible column at or after from, or -1 when none is
        /// visible; a from at or past ColumnCount also gives -1.
        /// </summary>
        private int FirstVisibleColumn(int from)
        {
            for (int i = from; i < this.ColumnCount; i++)
            {
                if (this.Columns[i].Visible)
                    return i;
            }
            return -1;
        }
    }
}
