/*
 * Records where one control sits in a stored layout: its grid row, column and row span, along with
 * its width and left x offset.
 */
namespace Welbetor.IA.iPCS.Platform.View.CWF.Ribbon
{
    internal class ControlPosition
    {
        private int rowIndex;
        private int columnIndex;
        /// <summary>
        /// Starts at 1, so a span the constructor rejects still leaves a valid single-row span.
        /// </summary>
        private int rowSpan = 1;

        private double controlWidth;
        private double xPos;

        public ControlPosition(int row, int column, int rowspan, double width, double xposition)
        {
            RowIndex = row;
            ColumnIndex = column;
            RowSpan = rowspan;
            ControlWidth = width;
            XPos = xposition;
        }

        /// <summary>
        /// Each setter ignores an out-of-range value and keeps the previous one: negative indices,
        /// widths and offsets, and spans below 1.
        /// </summary>
        public int RowIndex
        {
            get { return rowIndex; }
            set
            {
                if (value >= 0)
                {
                    rowIndex = value;
                }
            }
        }

        public int ColumnIndex
        {
            get { return columnIndex; }
            set
            {
                if (value >= 0)
                {
                    columnIndex = value;
                }
            }
        }

        public int RowSpan
        {
            get { return rowSpan; }
            set
            {
                if (value >= 1)
                {
                    rowSpan = value;
                }
            }
        }

        public double ControlWidth
        {
            get { return controlWidth; }
            set
            {
                if (value >= 0.0)
                {
                    controlWidth = value;
                }
            }
        }

        public double XPos
        {
            get { return xPos; }
            set
            {
                if (value >= 0.0)
                {
                    xPos = value;
                }
            }
        }

    }
}
