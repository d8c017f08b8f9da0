/*
 * Extension method that copies every element of a non-generic IList into a new List<IHashObject>;
 * the foreach cast throws InvalidCastException on any other element type.
 */
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using System.Collections;

namespace CarpaClient.Bill.ProfitBill
{
   public  static  class ProfitHelper
    {
       public static List<IHashObject> TransformList(this IList list)
       {
           List<IHashObject> ls = new List<IHashObject>();
           foreach (IHashObject io in list)
           {
               ls.Add(io);
           }
           return ls;
       }
    }
}
