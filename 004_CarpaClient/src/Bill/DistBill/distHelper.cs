/*
 * Copies a non-generic list into a typed List<IHashObject> through an extension method, and
 * declares a type holding two integer codes with a list of such objects.
 */
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa;
using System.Windows;


namespace CarpaClient.Bill.DistBill
{
    public static class DistHelper
    {


        public static List<IHashObject> TransformList(this IList list)
        {
            List<IHashObject> tb = new List<IHashObject>();

            // The foreach casts each element, so a non-IHashObject element throws
            // InvalidCastException, null elements are kept, and a null list throws
            // NullReferenceException.
            foreach(IHashObject i in list)
            {
                tb.Add(i);
            }
            return tb;

        }
    }

    public class distEntity
    {
        public int ordercode { get; set; }
        public int ordervchtype { get; set; }

        public List<IHashObject> details { get; set; }
    }
}
