using System.Windows.Forms;

namespace Sample
{
    /// <summary>
    /// A column of DataGridViewProgressCell: the cell draws its bar only in this column.
    /// </summary>
    internal class DataGridViewProgressColumn : DataGridViewImageColumn
    {
        public DataGridViewProgressColumn()
        {
            CellTemplate = new DataGridViewProgressCell();
        }
    }
}
