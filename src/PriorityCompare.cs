using System;
using System.Collections;
using System.Windows.Forms;

namespace EzRememberings
{
    class PriorityCompare: IComparer
    {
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
        /// Arguments are read swapped, so when sortby is true higher priorities sort first. Scores
        /// are single digits, so comparing them as strings matches numeric order.
        /// </summary>
        public int Compare(object x, object y)
        {
            int xPri = priorityToInt(((ListViewItem)y).SubItems[col].Text);
            int yPri = priorityToInt(((ListViewItem)x).SubItems[col].Text);
            
            if (sortby)
            {
                return String.Compare(xPri.ToString(), yPri.ToString());
            }
            else
            {
                return String.Compare(yPri.ToString(), xPri.ToString());
            }
        }
        /// <summary>
        /// Unknown labels, including "Medium", score 3 like Med.
        /// </summary>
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
                default:
                    return 3;
            }
        }
    }
}
