// Written after its caller ImportGridData (GoodsPage.LineMerging.cs) and the bill pages' service (BillWebServiceProxy).
using System;
using System.Collections;
using System.Collections.Generic;
using CarpaServer.Bill.Proxy;
using Galbenia.Windows.Controls;

namespace CarpaClient.Bill
{
    public abstract partial class GoodsPage<S>
    {
        /// <summary>
        /// The base info rows of the products (ids) that are imported into grid, from the bill
        /// pages' service.
        /// </summary>
        protected Func<XWGrid, List<string>, IList> getPtypeList
        {
            get { return (grid, ids) => BillService.GetPtypeList(ids); }
        }
    }
}
