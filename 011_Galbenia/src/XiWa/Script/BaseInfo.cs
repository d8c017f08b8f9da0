/*
 * Sorts tree rows. MySortType holds one node's value, its row data and its child nodes, and
 * Reverser compares two nodes by that value after converting it to a given type. ChildSort
 * reorders a node's direct children in place. It uses either a supplied comparer or a Reverser
 * built from the node's own Ascending and dataType, so those two fields must be set before the
 * parameterless call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace Galbenia.XiWa.Script
{
    /// <summary>
    /// Both arguments must be MySortType instances; any other object makes the cast in Compare
    /// throw an InvalidCastException.
    /// </summary>
    internal class Reverser : IComparer
    {
        //升降序  
        private Type dataType;
        private bool ascending = true;

        public Reverser(bool ascending,Type dataType)
        {
            this.ascending = ascending;
            this.dataType = dataType;
        }

        int IComparer.Compare(object x, object y)
        {
            MySortType t1 = (MySortType)x;
            MySortType t2 = (MySortType)y;
            
            // Empty or null values sort before non-empty ones in ascending order and after them
            // in descending order; two empty values count as equal.
            bool empty1 = String.IsNullOrEmpty(Convert.ToString(t1.DataField));
            bool empty2 = String.IsNullOrEmpty(Convert.ToString(t2.DataField));
            if (empty1 || empty2)
            {
                if (empty1 == empty2)
                {
                    return 0;
                }
                return (empty1 == ascending) ? -1 : 1;
            }

            // Non-empty values are converted to dataType first, so texts "10" and "9" with
            // dataType Int32 compare as numbers (9 before 10) rather than as strings. Descending
            // order swaps the arguments instead of negating the result: 3 and 5 give a negative
            // result ascending and a positive one descending.
            if (ascending)
            {
                return new CaseInsensitiveComparer().Compare(Convert.ChangeType(t1.DataField, dataType), Convert.ChangeType(t2.DataField, dataType));
            }

            return new CaseInsensitiveComparer().Compare(Convert.ChangeType(t2.DataField, dataType), Convert.ChangeType(t1.DataField, dataType));

        }
    }

    /// <summary>
    /// 主外键字段属性
    /// </summary>
    internal class MySortType
    {
        public MySortType()
        {
        }

        public Int32 SortNo;
        public object DataField;
        public IHashObject Row = new HashObject();
        public IList<MySortType> ChildRow = new List<MySortType>();
        public IList<object[]> TreeRows = new List<object[]>();

        public Boolean Ascending; //父节点排序 
        public Type dataType;

        public void ChildSort(IComparer myComparer)
        {
            // IList<T> has no Sort, so the children are copied into an ArrayList, sorted there and
            // written back into the same ChildRow list, which keeps other references to that list
            // valid; items that compare equal may change their relative order.
            ArrayList list = new ArrayList();
            foreach (MySortType val in ChildRow)
            {
                list.Add(val);
 
            }
            list.Sort(myComparer);
            ChildRow.Clear();
            foreach (MySortType val in list)
            {
                  ChildRow.Add(val);
            } 

        }
        /// <summary>
        /// 子节点排序
        /// </summary>
        public void ChildSort()
        {  
            ArrayList list = new ArrayList();
            foreach (MySortType val in ChildRow)
            {
                list.Add(val);
 
            }
            // A new comparer is built on each call from this node's Ascending and dataType.
            IComparer myComparer = new Reverser(Ascending, dataType);
            list.Sort(myComparer);
            ChildRow.Clear();
            foreach (MySortType val in list)
            {
                  ChildRow.Add(val);
            } 

        }
    }
}
