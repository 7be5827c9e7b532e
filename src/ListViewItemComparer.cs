using System;
using System.Collections;
using System.Windows.Forms;

namespace EzRememberings
{
    class ListViewItemComparer: IComparer
    {
        private int col;
        private bool sortby = true;
        public ListViewItemComparer(int column, bool sortby)
        {
            col = column;
            this.sortby = sortby;
        }
        /// <summary>
        /// Compares the column's text: A to Z when sortby is true, Z to A when it is false.
        /// </summary>
        public int Compare(object x, object y)
        {
            string xText = ((ListViewItem)x).SubItems[col].Text;
            string yText = ((ListViewItem)y).SubItems[col].Text;

            if (sortby)
            {
                return String.Compare(xText, yText);
            }
            else
            {
                return String.Compare(yText, xText);
            }
        }
    }
}
