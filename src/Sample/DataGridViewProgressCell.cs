/*
 * Draws an integer percentage in a DataGridView image cell as a colored bar with a text label, or
 * as plain text when no bar applies. The cell reports a blank shared image as its formatted value
 * so the image-cell base class works, then Paint draws the background through the base class and
 * adds the bar and text itself. Brushes are created per paint and disposed on both exit paths. The
 * bar color property is carried across clones.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Sample
{
    internal class DataGridViewProgressCell : DataGridViewImageCell
    {
        // Used to make custom cell consistent with a DataGridViewImageCell
        static Image emptyImage;
        /// <summary>
        /// Backing field for ProgressBarColor; Clone and SetProgressBarColor set it, and Paint does
        /// not read it.
        /// </summary>
        Color _ProgressBarColor;
        public Color ProgressBarColor
        {
            get { return _ProgressBarColor; }
            set
            { _ProgressBarColor = value; }
        }

        /// <summary>
        /// Runs once per type, so every cell shares one 1x1 transparent-capable bitmap.
        /// </summary>
        static DataGridViewProgressCell()
        {
            emptyImage = new Bitmap(1, 1, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
        }
        public DataGridViewProgressCell()
            : base()
        {
            // Declares the cell's value as an int even though the base image cell expects an
            // Image.
            this.ValueType = typeof(int);
        }

        // Method required to make the Progress Cell consistent with the default Image Cell. 
        // The default Image Cell assumes an Image as a value, although the value of the Progress Cell is an int.
       protected override object GetFormattedValue(object value,
            int rowIndex, ref DataGridViewCellStyle cellStyle,
            TypeConverter valueTypeConverter,
            TypeConverter formattedValueTypeConverter,
            DataGridViewDataErrorContexts context)
        {
            // Every cell returns the same shared instance whatever the value, so nothing is
            // allocated per format call.
            return emptyImage;
        }


        protected override void Paint(System.Drawing.Graphics g, System.Drawing.Rectangle clipBounds, System.Drawing.Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // First paint the borders and background of the cell.
           
            if (value == null || value == DBNull.Value || Convert.ToInt32(value) == 0) { value = 0; }
            // null, a database null and 0 all become 0. Any other value must convert to int. 45 gives 0.45.
            int percent = Convert.ToInt32(value);
            float percentage = ((float)percent / 100.0f);
      
            Brush backColorBrush = new SolidBrush(cellStyle.BackColor);
            Brush foreColorBrush = new SolidBrush(cellStyle.ForeColor);
            // ContentForeground is masked out so the base class paints only background and
            // borders, not the blank formatted image.
            base.Paint(g, clipBounds, cellBounds,
                 rowIndex, cellState, value, formattedValue, errorText,
                 cellStyle, advancedBorderStyle, paintParts & ~DataGridViewPaintParts.ContentForeground);


            // Starting position is the top-left corner; alignments not listed in the switch, such
            // as NotSet, keep it.
            float pozycjaX = cellBounds.X;
            float pozycjaY = cellBounds.Y;
            // Text size is measured so the label can be placed by alignment, e.g. MiddleCenter, X
            // 0, width 100, text width 30 gives X 35.
            float szerokość = TextRenderer.MeasureText(percent.ToString() + "%", cellStyle.Font).Width;
            float wysokość = TextRenderer.MeasureText(percent.ToString() + "%", cellStyle.Font).Height;
            switch (cellStyle.Alignment)
            {
                case DataGridViewContentAlignment.BottomCenter:
                    // Width / 2 is integer division, so an odd width of 101 gives 50 before the
                    // float text width is subtracted.
                    pozycjaX = cellBounds.X + cellBounds.Width / 2 - szerokość / 2;
                    pozycjaY = cellBounds.Y + cellBounds.Height - wysokość;
                    break;
                case DataGridViewContentAlignment.BottomLeft:
                    pozycjaX = cellBounds.X;
                    pozycjaY = cellBounds.Y + cellBounds.Height - wysokość;
                    break;
                case DataGridViewContentAlignment.BottomRight:
                    pozycjaX = cellBounds.X + cellBounds.Width - szerokość;
                    pozycjaY = cellBounds.Y + cellBounds.Height - wysokość;
                    break;
                case DataGridViewContentAlignment.MiddleCenter:
                    pozycjaX = cellBounds.X + cellBounds.Width / 2 - szerokość / 2;
                    pozycjaY = cellBounds.Y + cellBounds.Height / 2 - wysokość / 2;
                    break;
                case DataGridViewContentAlignment.MiddleLeft:
                    pozycjaX = cellBounds.X;
                    pozycjaY = cellBounds.Y + cellBounds.Height / 2 - wysokość / 2;
                    break;
                case DataGridViewContentAlignment.MiddleRight:
                    pozycjaX = cellBounds.X + cellBounds.Width - szerokość;
                    pozycjaY = cellBounds.Y + cellBounds.Height / 2 - wysokość / 2;
                    break;
                case DataGridViewContentAlignment.TopCenter:
                    pozycjaX = cellBounds.X + cellBounds.Width / 2 - szerokość / 2;
                    pozycjaY = cellBounds.Y;
                    break;
                case DataGridViewContentAlignment.TopLeft:
                    pozycjaX = cellBounds.X;
                    pozycjaY = cellBounds.Y;
                    break;
                case DataGridViewContentAlignment.TopRight:
                    pozycjaX = cellBounds.X + cellBounds.Width - szerokość;
                    pozycjaY = cellBounds.Y;
                    break;
                default:
                    break;
                        
                        }
          
            // A bar is drawn only for a positive percentage in a column of type
            // DataGridViewProgressColumn; zero, negative values and other columns fall through to
            // text only.
            if (percentage > 0.0 && DataGridView.Columns[ColumnIndex] is DataGridViewProgressColumn)
            {
                Brush BarColor;
                // Up to 20 percent is red, between 20 and 40 yellow, above 40 green-yellow.
                if (percentage <= 0.2)
                {
                    BarColor = new SolidBrush(Color.Red);
                }
                else if (percentage > 0.2 && percentage < 0.4)
                {
                    BarColor = new SolidBrush(Color.Yellow);
                }
                
                else if (percentage > 0.4)
                {
                    BarColor = new SolidBrush(Color.GreenYellow);
                }
                else
                {
                    BarColor = new SolidBrush(Color.Blue);
                }
                // Width is the fraction of the full cell width minus 4, e.g. 45 in a 100-pixel
                // cell gives 0.45 * 100 - 4 = 41 pixels, inset 2 pixels on each side.
                g.FillRectangle(BarColor, cellBounds.X + 2, cellBounds.Y + 2, Convert.ToInt32((percentage * cellBounds.Width - 4)), cellBounds.Height - 4);
                // With a bar the label is always drawn at a fixed offset from the left, ignoring
                // the alignment computed above.
                g.DrawString(percent.ToString() + "%", cellStyle.Font, foreColorBrush, cellBounds.X + 6, cellBounds.Y + 2);
                BarColor.Dispose(); backColorBrush.Dispose(); foreColorBrush.Dispose();
                return;
               
            }
            // In the grid's current row the label uses the selection fore color so it stays
            // readable on the selection background.
            if (this.DataGridView.CurrentRow != null && this.DataGridView.CurrentRow.Index == rowIndex)
            {
         
                using (Brush selectionForeColorBrush = new SolidBrush(cellStyle.SelectionForeColor))
                    g.DrawString(percent.ToString() + "%", cellStyle.Font, selectionForeColorBrush, pozycjaX, pozycjaY);
       
            }


          
            else
            {
                g.DrawString(percent.ToString() + "%", cellStyle.Font, foreColorBrush, pozycjaX, pozycjaY);
            }
            // Frees the brushes on the text-only path; the bar path disposes its own before
            // returning.
            backColorBrush.Dispose(); foreColorBrush.Dispose();
         }

        public override object Clone()
        {
            // The copy is cast back to this type; if the base returns another type the cast gives
            // null and null is returned.
            DataGridViewProgressCell c =
                    base.Clone() as DataGridViewProgressCell;
            if (c != null)
                c.ProgressBarColor = this.ProgressBarColor;
            return c;
        }
        /// <summary>
        /// rowIndex is not used; the color is set on this cell instance only.
        /// </summary>
        internal void SetProgressBarColor(int rowIndex, Color value)
        {
            this.ProgressBarColor = value;
        }
    }
}
