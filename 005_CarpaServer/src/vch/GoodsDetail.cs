/*
 * GoodsDetail is one serializable goods line inside a Balance: bill number, completed quantity and
 * totals, product code, tax prices, id, and inOrOut starting empty.
 */
using System;

namespace CarpaServer.Vch
{
    [Serializable]
    public class GoodsDetail : CarpaServer.Common.ObjectHashMapper
    {
        public int billNumberId;
        public decimal completeGoodQty;
        public decimal completeGoodTotal;
        public decimal NcompleteGoodTotal;
        public string pTypeId;
        public decimal taxPrice;
        public decimal ntaxPrice;
        public int id;
        public string inOrOut = string.Empty;
    }
}
