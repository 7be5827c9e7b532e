/*
 * Sorts ListView rows by the priority label in one column, turning each label into a rank from 1
 * to 5 so that rows order by rank instead of alphabetically.
 */
using System.Collections;
using System.Windows.Forms;

namespace EzRememberings
{
    class PriorityCompare: IComparer
    {
        /// <summary>
        /// Index of the sub-item holding the priority label; the parameterless constructor reads
        /// column 0 and sorts descending.
        /// </summary>
        private int col;
        private bool sortby = true;
        public PriorityCompare()
        {
            col = 0;
        }
        public PriorityCompare(int column, bool sortby)
        {
            col = column;
            this.sortby = sortby;
        }
        /// <summary>
        /// When sortby is true, higher priorities sort first.
        /// </summary>
        public int Compare(object x, object y)
        {
            // Both arguments are cast to ListViewItem, so any other object type throws
            // InvalidCastException.
            int xPri = priorityToInt(((ListViewItem)x).SubItems[col].Text);
            int yPri = priorityToInt(((ListViewItem)y).SubItems[col].Text);
            
            if (sortby)
            {
                // Operands are swapped for descending order: High (5) against Low (1) gives
                // 1.CompareTo(5) = -1, so High comes first.
                return yPri.CompareTo(xPri);
            }
            else
            {
                return xPri.CompareTo(yPri);
            }
        }
        private int priorityToInt(string priority)
        {
            switch (priority)
            {
                case "High":
                    return 5;
                case "MH":
                    return 4;
                case "Med":
                    return 3;
                case "ML":
                    return 2;
                case "Low":
                    return 1;
                // Any unrecognised label ranks 3, the same as "Med", so such rows sort among the
                // medium ones.
                default:
                    return 3;
            }
        }
    }
}
