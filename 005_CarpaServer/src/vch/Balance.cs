/*
 * Balance carries one bill's completion figures: a bill number, the completed total in local and
 * original currency, bill type and code, a line id, and the btypeid and cid values, plus three
 * GoodsDetail lists (GoodsDetails, GoodsDetails_Out, GoodsDetails_In). Each list is a plain
 * get/set wrapper with no initializer, so it stays null until assigned and readers must allow for
 * that.
 */
using System;
using System.Collections.Generic;

namespace CarpaServer.Vch
{
    [Serializable]
    public class Balance : CarpaServer.Common.ObjectHashMapper
    {
        public int billNumberId;
        public decimal nowCompleteTotal;       //已完工总额
        public decimal nowNCompleteTotal;      //已完工原币总额
        public int billtype;
        public int id;                        //detail单据id
        public string billCode;
        public int goodstatus3;
        public string btypeid;              //结算单 往来单位赋值
        public string cid;                  //结算单 change类型赋值
        private IList<GoodsDetail> goodsdetails;
        public IList<GoodsDetail> GoodsDetails
        {
            get { return this.goodsdetails; }
            set { this.goodsdetails = value; }
        }
        private IList<GoodsDetail> goodsdetails_out;
        public IList<GoodsDetail> GoodsDetails_Out
        {
            get { return this.goodsdetails_out; }
            set { this.goodsdetails_out = value; }
        }
        private IList<GoodsDetail> goodsdetails_in;
        public IList<GoodsDetail> GoodsDetails_In
        {
            get { return this.goodsdetails_in; }
            set { this.goodsdetails_in = value; }
        }
    }
}
