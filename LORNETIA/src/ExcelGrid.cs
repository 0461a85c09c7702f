namespace LORNETIA
{
    /// <summary>
    /// Pairs a grid position with the field and value tied to it.
    /// </summary>
    public class ExcelGrid
    {
        public int row;//定位
        public int col;//定位
        public string field;//提取
        public string sourcevalue;//来源值

    }
}
