namespace LORNETIA
{
    /// <summary>
    /// Where the Enter key moves the current cell in a CustomDataGridView.
    /// </summary>
    public enum DataGridViewEnterKeyTo
    {
        Tab,
        NextColumn
    }
}
