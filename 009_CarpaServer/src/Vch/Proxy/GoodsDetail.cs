/*
 * Describes one goods line of a bill as a plain record derived from ObjectHashMapper, with each
 * property storing and returning its backing field unchanged. It carries its own billNumberId, a
 * field Balance also has; nothing here links the two or checks that they match.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaServer.Common.Proxy;
namespace CarpaServer.Vch.Proxy
    {
    public class GoodsDetail : ObjectHashMapper
    {


        private bool isSelect;//是否选择
	
        private int billNumberId1;//销售单主表Id
	
        private decimal completeGoodQty1;//完成量
	
        private decimal completeGoodTotal1;//结算数量税
	
        private decimal NcompleteGoodTotal1;//结算数量全单

        private string pTypeId1;//计量单位

        /// <summary>
        /// taxPrice and ntaxPrice are assigned separately; neither is computed from the other here,
        /// so each holds whatever was last set.
        /// </summary>
        private decimal taxPrice1;//含税单价

        private decimal ntaxPrice1;//无税单价

        private int id1;//id

        /// <summary>
        /// Has no access modifier, so it is private by default and is reached only through inOrOut.
        /// </summary>
        string inOrOut1;//出入状态

        public bool IsSelect
        {
            get { return isSelect; }
            set { isSelect = value; }
        }

        public int billNumberId
        {
            get { return billNumberId1; }
            set { billNumberId1 = value; }
        }

        public decimal completeGoodQty
        {
            get { return completeGoodQty1; }
            set { completeGoodQty1 = value; }
        }

        public decimal completeGoodTotal
        {
            get { return completeGoodTotal1; }
            set { completeGoodTotal1 = value; }
        }

        public decimal NcompleteGoodTotal
        {
            get { return NcompleteGoodTotal1; }
            set { NcompleteGoodTotal1 = value; }
        }

        public string pTypeId
        {
            get { return pTypeId1; }
            set { pTypeId1 = value; }
        }

        public decimal taxPrice
        {
            get { return taxPrice1; }
            set { taxPrice1 = value; }
        }

        public decimal ntaxPrice
        {
            get { return ntaxPrice1; }
            set { ntaxPrice1 = value; }
        }

        public int id
        {
            get { return id1; }
            set { id1 = value; }
        }

        /// <summary>
        /// Any string is accepted, null included; no set of allowed values is enforced here.
        /// </summary>
        public string inOrOut
        {
            get { return inOrOut1; }
            set { inOrOut1 = value; }
        }
    }
}
