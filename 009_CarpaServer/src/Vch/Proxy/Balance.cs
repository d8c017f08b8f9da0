/*
 * Holds one bill's settlement state as a plain record derived from ObjectHashMapper: scalar fields
 * exposed through get/set properties, plus three GoodsDetail lists. The list references are set at
 * construction and exposed read-only, so callers fill them in place rather than replace them, and
 * a Balance never has a null list. Each property only stores and returns its backing field, with
 * no checks. Any value, including a null string or a negative amount, is kept as given.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaServer.Common.Proxy;

namespace CarpaServer.Vch.Proxy
{
    public class Balance : ObjectHashMapper
    {

        private bool isSelect;//是否选择
	
        /// <summary>
        /// Created with the object and never reassigned; an empty list, not null, means no details
        /// have been added.
        /// </summary>
        private IList<GoodsDetail> goodsDetails =new List<GoodsDetail>();
	
        private IList<GoodsDetail> goodsDetails_Out =new List<GoodsDetail>();
	
        private IList<GoodsDetail> goodsDetails_In =new List<GoodsDetail>();
	
        private int billNumberId1;//销售单主表Id
	
        private decimal nowCompleteTotal1;//之前结算数量
	
        private decimal nowNCompleteTotal1;//之前结算数量

        private int billtype1;//操作单类型

        private int id1;

        private string billCode1;//单据自编号

        private int goodstatus31;//出入库类型

        private string btypeid1;//往来单位

        private string cid1;//税额

        private bool isini1;//是否初始化

        /// <summary>
        /// Getter only: callers add or remove items on this same list, and every reader sees that
        /// one instance.
        /// </summary>
        public IList<GoodsDetail> GoodsDetails
        {
            get
            {
                return this.goodsDetails;
            }
            
        }
        /// <summary>
        /// Kept as a list separate from GoodsDetails and GoodsDetails_In; nothing here copies or
        /// moves items between the three.
        /// </summary>
        public IList<GoodsDetail> GoodsDetails_Out
        {
            get
            {
                return this.goodsDetails_Out;
            }

        }
        public IList<GoodsDetail> GoodsDetails_In
        {
            get
            {
                return this.goodsDetails_In;
            }
           
        }
       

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

        /// <summary>
        /// Decimal keeps exact base-10 digits, so 0.1 plus 0.2 stays 0.3 rather than drifting as a
        /// double would.
        /// </summary>
        public decimal nowCompleteTotal
        {
            get { return nowCompleteTotal1; }
            set { nowCompleteTotal1 = value; }
        }

        public decimal nowNCompleteTotal
        {
            get { return nowNCompleteTotal1; }
            set { nowNCompleteTotal1 = value; }
        }

        public int billtype
        {
            get { return billtype1; }
            set { billtype1 = value; }
        }

        public int id
        {
            get { return id1; }
            set { id1 = value; }
        }

        public string billCode
        {
            get { return billCode1; }
            set { billCode1 = value; }
        }

        public int goodstatus3
        {
            get { return goodstatus31; }
            set { goodstatus31 = value; }
        }

        public string btypeid
        {
            get { return btypeid1; }
            set { btypeid1 = value; }
        }

        public string cid
        {
            get { return cid1; }
            set { cid1 = value; }
        }

        /// <summary>
        /// Starts as false, like IsSelect, until a caller sets it; nothing in this class changes
        /// it.
        /// </summary>
        public bool isini
        {
            get { return isini1; }
            set { isini1 = value; }
        }
    }
}	
