/*
 * Holds a bill header and its detail rows on the client, filled from a server hash object.
 * FromHash first lets the ObjectHashMapper base fill the public fields. It then turns each of
 * seven optional list keys into a typed list of BillDetail, and each detail fills itself through
 * the same mapper. A key missing from the hash leaves its list as it was, which on a new instance
 * is null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CarpaServer.Common;
using CarpaServer.Vch;
using Carpa.Collections;

namespace CarpaClient.Vch
{
    public class Bill : ObjectHashMapper,IBill
    {
        #region IBill成员
        public int promoruleid  = 0;
        /// <summary>
        /// 促销金额 (the promotion roll-back resets it with promoruleid)
        /// </summary>
        public decimal totalpromomoney = 0;
        public int nid = 0;
        public int flag ;
        public string dtypeid;
        public string billcode;
        public DateTime billdate;
        public string etypeid;
        public int checkindex ;
        public string efullname;
        public string dfullname;
        public string ktypeid;
        public string ktypeid3;
        public string kfullname3;
        public string ktypeidout ;
        public string ktypeidin ;
        public string kfullname ;
        public string kfullnamein ;
        public string kfullnameout;
        public string outktypeid;
        public string inktypeid;
        public string outkfullname;
        public string inkfullname;
        public string btypeid;
        public string bfullname;
        public string dealbtypeid;
        public string dealbname;
        public string stypeid;
        public string sfullname;
        public string vipcardno;
        /// <summary>
        /// The amounts and quantities declared as decimal? can hold null separately from zero. The
        /// non-nullable fields read as 0 or default until something sets them.
        /// </summary>
        public decimal? total;
        public decimal? totalcent;
        public decimal? begincent;
        public string atypeid;
        public string afullname;
        public decimal totalinmoney;
        public decimal ntotalinmoney;
        public decimal totalmoney;
        public decimal ntotalmoney;
        public decimal nsaletotal;
        public decimal retail;
        public decimal preference;
        public int alertday ;
        public DateTime reachdate ;
        public bool changeallstock;
        public int billtype = 0;
        public string producemodelname;
        public string ptypeid;
        public string pfullname;
        public string btrantypeid;
        public DateTime startdate;
        public DateTime enddate;
        public string paytag;
        public int IfBargainOn;
        public decimal customertotal;
        public bool ifbalance;
        public string nunit;
        public decimal? unitrate;
        public int warehouseoutday ;
        public int stockindeadline ;
        public decimal? nqty;
        public decimal? ncompletetotal;
        public decimal? nchargeofftotal;
        public int inouttype;
        public string linkaddr;
        public string linkman;
        public string linktel;
        public bool isneedtransport = false;
        public bool isbylanvatotype = false;
        public decimal totalfreight = 0.0M;
        public int fromtype=0;
        public int iscombinationstyle;
        public bool bVirtualStockCheck = true;
        /// <summary>
        /// These backing fields sit behind plain get/set properties with no extra logic. When
        /// FromHash finds a key, it replaces the whole list rather than merging into the existing
        /// one.
        /// </summary>
        private IList<BillDetail> _details;

        public IList<BillDetail> details
        {
            get { return _details; }
            set { _details = value; }
        }

        /// <summary>
        /// FromHash writes this field directly instead of going through DetailsCombination. Because
        /// the property adds nothing, both paths give the same result.
        /// </summary>
        private IList<BillDetail> detailscombination;

        public IList<BillDetail> DetailsCombination
        {
            get { return detailscombination; }
            set { detailscombination = value; }
        }

        private IList<BillDetail> _detailsin;
        public IList<BillDetail> detailsin
        {
            get { return _detailsin; }
            set { _detailsin = value; }
        }
        private IList<BillDetail> _detailsSale;

        public IList<BillDetail> DetailsSale
        {
            get => _detailsSale;
            set => _detailsSale = value;
        }
        private IList<BillDetail> _detailsPick;

        public IList<BillDetail> DetailsPick
        {
            get => _detailsPick;
            set => _detailsPick = value;
        }
        private IList<BillDetail> _detailsout;
        public IList<BillDetail> detailsout
        {
            get { return _detailsout; }
            set { _detailsout = value; }
        }
        private IList<BillDetail> _details_PType;
        public IList<BillDetail> details_PType
        {
            get { return _details_PType; }
            set { _details_PType = value; }
        }

        #endregion

        #region Ctor
        public Bill() { }
        #endregion

        #region 加载数据
        /// <summary>
        /// The base mapping runs first. The list keys are then converted explicitly, so the detail
        /// properties end up holding BillDetail objects and not raw hash lists.
        /// </summary>
        public override void FromHash(IHashObject data_)
        {
            base.FromHash(data_);

            var act = this;
            // Every key is checked before it is read. For example, a hash that carries only
            // "details" and "detailsin" sets those two lists and leaves the other five unchanged.
            if (data_.ContainsKey("details"))
                act.details = GetBillDetail((IList)data_["details"]);
            if (data_.ContainsKey("detailsin"))
                act.detailsin = GetBillDetail((IList)data_["detailsin"]);
            if (data_.ContainsKey("detailsout"))
                act.detailsout = GetBillDetail((IList)data_["detailsout"]);
            if (data_.ContainsKey("details_PType"))
                act.details_PType = GetBillDetail((IList)data_["details_PType"]);
            if (data_.ContainsKey("detailscombination"))
                act.detailscombination = GetBillDetail((IList)data_["detailscombination"]);
            // The hash keys are all lower case ("detailssale", "detailspick") even where the
            // property names are not, so the key spelling must match what the server sends.
            if (data_.ContainsKey("detailssale"))
                act.DetailsSale = GetBillDetail((IList)data_["detailssale"]);
            if (data_.ContainsKey("detailspick"))
                act.DetailsPick = GetBillDetail((IList)data_["detailspick"]);
        }

        /// <summary>
        /// 明细表
        /// </summary>
        /// <param name="datalist_"></param>
        /// <returns></returns>
        protected List<BillDetail> GetBillDetail(IList datalist_)
        {
            // Each call returns a new list. An empty input list gives back an empty list.
            List<BillDetail> data = new List<BillDetail>();
            if (datalist_.Count < 0) return data;
            // The foreach casts every element to IHashObject, so an element of any other type
            // throws InvalidCastException. A null datalist_ throws as soon as Count is read.
            foreach (IHashObject iHash in datalist_)
            {
                BillDetail bd = new BillDetail();
                // Each row is mapped by BillDetail's own FromHash, the same mapper Bill uses for
                // its header fields.
                bd.FromHash(iHash);
                data.Add(bd);
            }


            return data;
        }
        #endregion
    }

}
