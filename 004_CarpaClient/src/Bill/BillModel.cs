/*
 * Holds a bill's header fields as entries in one shared key/value object, FormData, plus a lazily
 * built list of detail-line wrappers. Each FormData-backed property reads or writes one lowercase
 * key. Call BindData before using those properties, because apart from BillDetials they use
 * FormData directly. Flags such as DiscountBill, MutilStock, TaxBill and LayeredAudits are not
 * stored; each is computed from VchType through VchTypeHelper on every read. BindData swaps the
 * data object and clears the detail cache, so the next BillDetials read rebuilds the wrappers from
 * the new data. SaleBillModel is the concrete type and adds no behaviour of its own.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CarpaClient;
using CarpaClient.Bill;
using CarpaServer.Common.Proxy;
using CarpaServer.Bill.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;

namespace CarpaClient.Bill
{
    public abstract class BillModel : IBillClientModel, IBillModel
    {
        #region IBillClientModel 成员

        /// <summary>
        /// 订单販売看板处理
        /// </summary>
        public bool JobNumberBill
        {
            get
            {
                // Recomputed from VchType on every read, so it changes as soon as VchType changes.
                return VchTypeHelper.SelectJobVchtypes(VchType);
            }
            set
            {
                // Derived from VchType; the assigned value is not stored.
            }

        }

        /// <summary>
        /// Null means the wrappers have not been built yet; a non-null list is returned as is until
        /// BindData, the setter, or a read with no bound data replaces it.
        /// </summary>
        private List<IBillClientDetailModel> billDetails;
        public IList BillDetials
        {
            get
            {
                // With no bound data the cache is dropped and a new empty list is returned on each
                // call, so items added to that list are lost.
                if (FormData == null)
                {
                    this.billDetails = null;
                    return new List<IBillClientDetailModel>();
                }

                // Wrappers are built only on the first read after BindData, so later changes to
                // the raw "details" entry are not seen until BindData runs again.
                if (this.billDetails == null)
                {
                    this.billDetails = new List<IBillClientDetailModel>();

                    // A missing "details" key falls back to an empty HashObjectList, so the cache
                    // becomes an empty but non-null list and is not rebuilt on later reads.
                    IList detiails = FormData.GetValue<IList>("details", new HashObjectList());

                    #region 单据明细性能原因，不再检查每一...

                    foreach (IHashObject tmp in detiails)
                    {
                        // Null entries are skipped, so the wrapper count can be lower than the raw
                        // count; for example, three raw entries with one null give two
                        // BillDetialModel items.
                        if (tmp != null)
                        {
                            this.billDetails.Add(new BillDetialModel(tmp));
                        }
                    }

                    #endregion
                }

                return this.billDetails;
            }
            set
            {
                // Only a concrete List<IBillClientDetailModel> passes; null also fails the type
                // test and throws. The setter replaces only the cached list and does not write
                // FormData's "details" entry.
                if (!(value is List<IBillClientDetailModel>))
                {
                    throw new Exception("单据明细对象必须是List<IBillClientDetailModel>类型");
                }

                this.billDetails = (List<IBillClientDetailModel>)value;
            }
        }

        /// <summary>
        /// Kept on the model itself, not in FormData, so BindData leaves it unchanged; every
        /// VchTypeHelper-derived flag reads it.
        /// </summary>
        public virtual VchType VchType
        {
            get;
            set;
        }

        public virtual bool DiscountBill
        {
            get { return VchTypeHelper.DisCountVchtypes(VchType); }
            set { /* Derived from VchType; the assigned value is not stored. */ }
        }

        public virtual string VipCardID
        {
            get
            {              
                    // A stored value is trimmed, for example " V01 " becomes "V01"; a missing key
                    // stays null.
                    var result = this.FormData.GetValue<string>("vipcardid", null);
                    if (result != null) return result.Trim();
                    return result;

            }
            set { this.FormData["vipcardid"] = value; }
        }

        /// <summary>
        /// 	分仓处理
        /// </summary>
        public virtual bool MutilStock
        {
            get { return VchTypeHelper.MutilStocksVchtypes(VchType); }
            set { /* Derived from VchType; the assigned value is not stored. */ }
        }

        /// <summary>
        /// 库存卡片主键
        /// </summary>
        public virtual string StorageCard
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }
        /// <summary>
        /// Free/Save/Export/SaleBill
        /// </summary>
        public virtual SystemVersion SystemVersion
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual BillType BillType
        {
            // The stored value is read as an int and cast to BillType, so a missing key gives
            // (BillType)0.
            get { return (BillType)FormData.GetValue<int>("billtype", 0); }
            set { FormData["billtype"] = value; }
        }

       
        public string KtypeID
        {
            get
            {
                // The identifier getters up to GatherBtypeID default to null when the key is
                // missing and trim the stored text otherwise; for example, " 001 " gives "001".
                var result = this.FormData.GetValue<string>("ktypeid", null);
                if (result != null) return result.Trim();
                else return null;
            }
            set { this.FormData["ktypeid"] = value; }
        }

        public string AtypeID
        {
            get
            {
                var result = this.FormData.GetValue<string>("atypeid", null);
                if (result != null) return result.Trim();
                else return null;
            }
            set { this.FormData["atypeid"] = value; }
        }

        public string KtypeID2
        {
            get
            {
                var result = this.FormData.GetValue<string>("ktypeid2", null);
                if (result != null) return result.Trim();
                else return null;
            }
            set { this.FormData["ktypeid2"] = value; }
        }

        public string BillNumber
        {
            get
            {
                var result = this.FormData.GetValue<string>("number", null);
                if (result != null) return result.Trim();
                else return null;
            }
            set { this.FormData["number"] = value; }
        }

        public string Summary
        {
            get
            {
                var result = this.FormData.GetValue<string>("summary", null);
                if (result != null) return result.Trim();
                else return null;
            }
            set { this.FormData["summary"] = value; }
        }

        public string InputNo
        {
            get
            {
                var result = this.FormData.GetValue<string>("inputno", null);
                if (result != null) return result.Trim();
                else return null;
            }
            set { this.FormData["inputno"] = value; }
        }
        /// <summary>
        /// 	分级审核？
        /// </summary>
        public bool LayeredAudits
        {
            get { return VchTypeHelper.AllAuditVchtypes(VchType); }
            set { /* Derived from VchType; the assigned value is not stored. */ }
        }

        public IHashObject FormData
        {
            get;
            private set;
        }

        /// <summary>
        /// Replaces the data object and clears the detail cache so both stay consistent; the
        /// setters below then write into the object passed here.
        /// </summary>
        public void BindData(IHashObject data)
        {
            this.FormData = data;
            this.billDetails = null;
        }

        public bool Admin
        {
            // Comes from the signed-in user's global super-admin flag, not from the bill data.
            get { return UserInfo.IsSuperAdmin; }
            set { throw new NotImplementedException(); }
        }

        public int VchCode
        {
            // Numeric header fields read 0 when the key is missing.
            get { return FormData.GetValue<int>("vchcode", 0); }
            set { this.FormData["vchcode"] = value; }
        }

        /// <summary>
        /// 	 单据日期
        /// </summary>
        public string BillDate
        {
            get
            {
                var result = this.FormData.GetValue<string>("date", null);
                if (result != null) return result.Trim();
                else return null;
            }
            set { this.FormData["date"] = value; }
        }

        /// <summary>
        /// 	销售单专属交货日期
        /// </summary>
        public string GatheringDate
        {
            get
            {
                var result = this.FormData.GetValue<string>("gatheringdate", null);
                if (result != null) return result.Trim();
                else return null;
            }
            set { this.FormData["gatheringdate"] = value; }
        }

        public decimal PreferenTotal
        {
            // Totals default to 0 when the key is missing.
            get { return FormData.GetValue<decimal>("preferentotal", 0.0m); }
            set { this.FormData["preferentotal"] = value; }
        }

        public decimal GatherTotal
        {
            get { return FormData.GetValue<decimal>("gathertotal", 0.0m); }
            set { this.FormData["gathertotal"] = value; }
        }

        public decimal DefDiscount
        {
            get
            {
                // The value is first read as a string; a missing key or an empty string gives 0
                // without the decimal read. Any other text, such as "0.9", falls through to the
                // decimal read of the same key.
                if (FormData.GetValue<string>("defdiscount", "") == "")
                {
                    return 0.0m;
                }
                else
                {
                    return FormData.GetValue<decimal>("defdiscount", 0.0m);
                }
            }
            set { this.FormData["defdiscount"] = value; }
        }

        public decimal VipDiscount
        {
            get
            {
                // Same guard as DefDiscount, but IsNullOrEmpty also maps a stored null to 0.
                if (!string.IsNullOrEmpty(FormData.GetValue<string>("vipdiscount", string.Empty)))
                {
                    return FormData.GetValue<decimal>("vipdiscount", 0.0m);
                }
                else
                {
                    return 0.0m;
                }
            }
            set { this.FormData["vipdiscount"] = value; }
        }

        public string BtypeID
        {
            get
            {
                var result = this.FormData.GetValue<string>("btypeid", null);
                if (result != null) return result.Trim();
                else return null;
            }
            set { this.FormData["btypeid"] = value; }
        }

        public string GatherBtypeID
        {
            get
            {
                var result = this.FormData.GetValue<string>("gatherbtypeid", null);
                if (result != null) return result.Trim();
                else return null;
            }
            set { this.FormData["gatherbtypeid"] = value; }
        }
        /// <summary>
        /// 	0 = 审核单据，1 = 未审核单据，2 = 不限制
        /// </summary>
        public int Draft
        {
            // A missing key reads as 0, which the summary above maps to audited bills.
            get { return FormData.GetValue<int>("draft", 0); }
            set { this.FormData["draft"] = value; }
        }

        public string RedWord
        {
            get
            {
                // This getter and the name and code getters below default to string.Empty rather
                // than null, so a missing key yields "" after trimming.
                var result = this.FormData.GetValue<string>("redword", string.Empty);
                if (result != null) return result.Trim();
                else return null;
            }
            set { this.FormData["redword"] = value; }
        }

        public string RedOld
        {
            get
            {
                var result = this.FormData.GetValue<string>("redold", string.Empty);
                if (result != null) return result.Trim();
                else return null;
            }
            set { this.FormData["redold"] = value; }
        }

        /// <summary>
        /// 	业务员代号
        /// </summary>
        public string EtypeID
        {
            get
            {
                // Missing key gives "", unlike BtypeID and KtypeID, which give null.
                var result = this.FormData.GetValue<string>("etypeid", string.Empty);
                if (result != null) return result.Trim();
                else return null;
            }
            set { this.FormData["etypeid"] = value; }
        }

        /// <summary>
        /// 	部门代号
        /// </summary>
        public string DtypeID
        {
            get
            {
                var result = this.FormData.GetValue<string>("dtypeid", string.Empty);
                if (result != null) return result.Trim();
                else return null;
            }
            set { this.FormData["dtypeid"] = value; }
        }

        /// <summary>
        /// 费用计算对应部门专用
        /// </summary>
        public string MtypeID
        {
            get
            {
                var result = this.FormData.GetValue<string>("mtypeid", string.Empty);
                if (result != null) return result.Trim();
                else return null;
            }
            set { this.FormData["mtypeid"] = value; }
        }

        public bool TaxBill
        {
            // Derived from VchType, like the other flags.
            get { return VchTypeHelper.TaxVchtypes(VchType); }
            set { throw new NotImplementedException(); }
        }

        public string EfullName
        {
            get
            {
                var result = this.FormData.GetValue<string>("efullname", string.Empty);
                if (result != null) return result.Trim();
                else return null;
            }
            set { this.FormData["efullname"] = value; }
        }

        public string EuserCode
        {
            get
            {
                var result = this.FormData.GetValue<string>("eusercode", string.Empty);
                if (result != null) return result.Trim();
                else return null;
            }
            set { this.FormData["eusercode"] = value; }
        }

        public string DfullName
        {
            get
            {
                var result = this.FormData.GetValue<string>("dfullname", string.Empty);
                if (result != null) return result.Trim();
                else return null;
            }
            set { this.FormData["dfullname"] = value; }
        }

        public string DuserCode
        {
            get
            {
                var result = this.FormData.GetValue<string>("dusercode", string.Empty);
                if (result != null) return result.Trim();
                else return null;
            }
            set { this.FormData["dusercode"] = value; }
        }

        public string MfullName
        {
            get
            {
                var result = this.FormData.GetValue<string>("mfullname", string.Empty);
                if (result != null) return result.Trim();
                else return null;
            }
            set { this.FormData["mfullname"] = value; }
        }

        public string MuserCode
        {
            get
            {
                var result = this.FormData.GetValue<string>("musercode", string.Empty);
                if (result != null) return result.Trim();
                else return null;
            }
            set { this.FormData["musercode"] = value; }
        }
        /// <summary>
        /// 	客户名称
        /// </summary>
        public string BfullName
        {
            get
            {
                var result = this.FormData.GetValue<string>("bfullname", string.Empty);
                if (result != null) return result.Trim();
                else return null;
            }
            set { this.FormData["bfullname"] = value; }
        }

        public string BuserCode
        {
            get
            {
                var result = this.FormData.GetValue<string>("busercode", string.Empty);
                if (result != null) return result.Trim();
                else return null;
            }
            set { this.FormData["busercode"] = value; }
        }

        public string KfullName
        {
            get
            {
                var result = this.FormData.GetValue<string>("kfullname", string.Empty);
                if (result != null) return result.Trim();
                else return null;
            }
            set { this.FormData["kfullname"] = value; }
        }

        public string KuserCode
        {
            get
            {
                var result = this.FormData.GetValue<string>("kusercode", string.Empty);
                if (result != null) return result.Trim();
                else return null;
            }
            set { this.FormData["kusercode"] = value; }
        }

        public int YearPeriod
        {
            get { return FormData.GetValue<int>("yearperiod", 0); }
            set { this.FormData["yearperiod"] = value; }
        }

        /// <summary>
        /// 零售单据，和现金结算不同
        /// </summary>
        public bool IsRetail
        {
            // True only when the "lsretail" entry reads as true and its integer reading is not 10;
            // a stored 10 therefore gives false.
            get { return FormData.GetValue<bool>("lsretail", false) && !(FormData.GetValue<int>("lsretail", 0) == 10); }
            set { this.FormData["isretail"] = value; }
        }

        /// <summary>
        /// 已审核直接打印出库单 1已审核，0未审核
        /// </summary>
        public int MenId
        {
            get { return FormData.GetValue<int>("menid", 0); }
            set { this.FormData["menid"] = value; }
        }

        /// <summary>
        /// 销售单状态 订单转销售0未转,1已转销售,2验货通过,3部分出库,4全部出库,5出库完成
        /// </summary>
        public int State
        {
            get { return FormData.GetValue<int>("state", 0); }
            set { this.FormData["state"] = value; }
        }

        /// <summary>
        /// 添加日期
        /// </summary>
        public string ArrivalDate
        {
            // Returned without trimming, and null when missing, unlike BillDate and GatheringDate.
            get { return FormData.GetValue<string>("arrivaldate", null); }
            set { this.FormData["arrivaldate"] = value; }
        }

        /// <summary>
        /// 开票方式
        /// </summary>
        public int InvoiceMode
        {
            get { return FormData.GetValue<int>("invoicemode", 0); }
            set { this.FormData["invoicemode"] = value; }
        }

        /// <summary>
        /// 开票类型
        /// </summary>
        public int InvoiceType
        {
            get { return FormData.GetValue<int>("invoicetype", 0); }
            set { this.FormData["invoicetype"] = value; }
        }

        /// <summary>
        /// 收发类别
        /// </summary>
        public string LXTypeID
        {
            // The property name differs from its key: it reads "inouttype". The value is returned
            // untrimmed, with "" when the key is missing.
            get { return FormData.GetValue<string>("inouttype", string.Empty); }
            set { this.FormData["inouttype"] = value; }
        }

        public int BillBalanceMode
        {
            // Defaults to -1 instead of 0, so a missing key can be told apart from a stored mode
            // of 0.
            get { return FormData.GetValue<int>("billbalancemode", -1); }
            set { this.FormData["billbalancemode"] = value; }
        }

        /// <summary>
        /// 接收部门
        /// </summary>
        public string MdTypeId
        {
            // These category getters return the stored text untrimmed, with "" when the key is
            // missing.
            get { return FormData.GetValue<string>("mdtypeid", string.Empty); }
            set { this.FormData["mdtypeid"] = value; }
        }

        /// <summary>
        /// 项目类别

        /// </summary>
        public string SlTypeId
        {
            get { return FormData.GetValue<string>("sltypeid", string.Empty); }
            set { this.FormData["sltypeid"] = value; }
        }

        /// <summary>
        /// 项目类别

        /// </summary>
        public string SlTypeId2
        {
            get { return FormData.GetValue<string>("sltypeid2", string.Empty); }
            set { this.FormData["sltypeid2"] = value; }
        }
        #endregion

        #region 构造方法

        /// <summary>
        /// FormData stays null until BindData is called on the instance.
        /// </summary>
        protected BillModel()
        {

        }

        #endregion
    }

    /// <summary>
    /// The caller sets VchType and calls BindData; all field logic comes from BillModel.
    /// </summary>
    public class SaleBillModel : BillModel
    {

        #region 构造方法
        public SaleBillModel()
        {
        }
        #endregion
    }
}
