/*
 * Handles a goods bill with two goods grids and a set of payment rows. Grid rows in
 * Bill["details"] are stored with usedtype 1 and warehouse ktypeid, and rows in Bill["details2"]
 * with usedtype 2 and ktypeid2. The Initialize overrides put field descriptors and option lists
 * into _Service.Context. LoadBillDetail_Atype later reads InfoMenuField back, so menu
 * initialization must have run for payment fields to be filled. Loading reads goods lines, groups
 * adjacent lines into grid rows with color and size children, and applies a calc sign. Saving
 * checks store-value cards and exchange rules, rewrites BakDly/BakDlyDetail for the voucher, and
 * inserts one account row per non-zero payment.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Web.Script;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using System.Data;

namespace CarpaServer.vch
{
    /// <summary>
    /// 单据业务_纯换货
    /// </summary>
    public class GoodsBillService_24 : GoodsBillServiceBase
    {
        public GoodsBillService_24(PageService pgService, string strVchType)
            : base(pgService, strVchType)
        { }
        /// <summary>
        /// 单据初始化
        /// </summary>
        public override void InitializeBill()
        {
            //调用父类方法【基础初始化】
            base.InitializeBill();

            //设置1
            _Service.Context["BillDefaultRow"] = 5;
            // Operation-type options. A franchise operator (IsJmOperator) gets options for their
            // own BranchID; everyone else passes an empty branch. LoadBill and LoadBillFromBtn
            // recompute this entry from the loaded bill's bctypeid. int.Parse throws if _VchType
            // is not an integer string.
            _Service.Context["OpTypeItems2"] = VchServiceUtils_Config.GetOperationInfos(int.Parse(_VchType), AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchID : "");
        }
        /// <summary>
        /// 单据初始化_表头字段
        /// </summary>
        protected override void InitializeHead()
        {
            // Each head field is a HashObject descriptor. The order of Add calls is the order
            // stored in InfoHeadField.
            IHashObjectList lscolumns = new HashObjectList();
            IHashObject column;

            // Institution field. Its SELECTTYPE depends on whether the user is a franchise
            // operator. CLEARCONTROL lists the seven controls whose own tags name BCtype as
            // PARENTCONTROL (warehouses, unit, handler, department, cash and bank).
            column = new HashObject();
            column["name"] = "BCtype";
            column["datafield"] = "bctypeid";
            column["displayfield"] = "bcfullname";
            column["label"] = "机\u3000\u3000构：";
            column["tag"] = "SELECTTYPE=" + (AppUtils.UserInfo.IsJmOperator ? "16" : "19") + "|CLEARCONTROL=Ktype,Ktype2,Btype,Etype,Dtype,Cash,Bank";
            // Only non-franchise users get the extra condition limiting choices to selfhelp=0
            // records; franchise users get no SQL filter.
            if (!AppUtils.UserInfo.IsJmOperator)
                column["sqlforwhere"] = " And selfhelp=0 ";
            column["mustinput"] = "1";
            // True only for a franchise operator whose configured branch data field for this
            // voucher type equals this field's datafield, "bctypeid". The comparison is ordinal
            // string equality.
            column["isreadonly"] = AppUtils.UserInfo.IsJmOperator && VchServiceUtils_VchSet.GetJmBill_BranchDataFeild(Convert.ToInt32(_VchType)) == column["datafield"].ToString();
            lscolumns.Add(column);

            // Handler field. It declares BCtype as parent with ISMUSTPARENT=1; Dtype, Btype, both
            // warehouses, Cash and Bank use the same parent tag.
            column = new HashObject();
            column["name"] = "Etype";
            column["datafield"] = "etypeid";
            column["displayfield"] = "efullname";
            column["label"] = "经手\u3000人：";
            column["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            column["mustinput"] = "1";
            lscolumns.Add(column);

            // Department is the only head field with mustinput "0"; every other head field here is
            // mandatory.
            column = new HashObject();
            column["name"] = "Dtype";
            column["datafield"] = "dtypeid";
            column["displayfield"] = "dfullname";
            column["label"] = "部\u3000\u3000门：";
            column["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            column["mustinput"] = "0";
            lscolumns.Add(column);

            #region Btype
            column = new HashObject();
            column["name"] = "Btype";
            column["datafield"] = "btypeid";
            column["displayfield"] = "bfullname";
            column["label"] = "换货单位：";
            column["tag"] = "SELECTTYPE=34|PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            // Two overrides of the selection type, each keyed by a parentcontrolid: one for a
            // specific id and one under "default". How the pair is applied is up to the consumer
            // of changesetbyparentcontrolid.
            IList lscsbyparentcontrolid = new List<IHashObject>();
            //加盟商同品牌换货，供应商带入2种情况
            lscsbyparentcontrolid.Add(new HashObject(new string[] { "parentcontrolid", "selecttype" }, new object[] { "00004", "32" }));       //没有设置同品牌换货时
            lscsbyparentcontrolid.Add(new HashObject(new string[] { "parentcontrolid", "selecttype" }, new object[] { "default", "2" }));//设置同品牌换货时
            column["changesetbyparentcontrolid"] = lscsbyparentcontrolid;
            column["mustinput"] = "1";
            lscolumns.Add(column);
            #endregion

            // Incoming warehouse. SaveBillDetail passes ktypeid as the warehouse for the usedtype
            // 1 rows in Bill["details"].
            column = new HashObject();
            column["name"] = "Ktype";
            column["datafield"] = "ktypeid";
            column["displayfield"] = "kfullname";
            column["label"] = "换入仓库：";
            column["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            column["mustinput"] = "1";
            lscolumns.Add(column);

            // Outgoing warehouse. SaveBillDetail passes ktypeid2 as the warehouse for the usedtype
            // 2 rows in Bill["details2"].
            column = new HashObject();
            column["name"] = "Ktype2";
            column["datafield"] = "ktypeid2";
            column["displayfield"] = "kfullname2";
            column["label"] = "换出仓库：";
            column["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            column["mustinput"] = "1";
            lscolumns.Add(column);
            // Unlike the fields above, this descriptor has no displayfield and an empty tag, so it
            // names no parent control.
            column = new HashObject();
            column["name"] = "BarterType";
            column["datafield"] = "bartertype";
            column["label"] = "退货类型：";
            column["tag"] = "";
            column["mustinput"] = "1";
            lscolumns.Add(column);

            // Replaces whatever InfoHeadField held. This override does not call
            // base.InitializeHead, so this list is the full head layout.
            _Service.Context["InfoHeadField"] = lscolumns;
        }
        /// <summary>
        /// 单据初始化_表体字段
        /// </summary>
        protected override void InitializeGrid()
        {
            // base.InitializeGrid fills _GridFields. The second grid gets the same list object,
            // not a copy, so both grids share one column set and LoadBillDetail_Ex_New builds rows
            // from it.
            base.InitializeGrid();
            _Service.Context["InfoGridField2"] = _GridFields;
        }
        /// <summary>
        /// 单据初始化_菜单
        /// </summary>
        protected override void InitializeMenu()
        {
            // Payment descriptors. LoadBillDetail_Atype looks up entries in this list by name
            // (Cash, Bank, BankTotal, Ticket, YUTotal) to decide which bill fields to fill. No
            // Ticket entry is added here, so that branch there finds nothing in this list.
            IHashObjectList lscolumns = new HashObjectList();
            IHashObject column;
            column = new HashObject();
            column["name"] = "Preferential";
            lscolumns.Add(column);

            // The datafield and displayfield of Cash, and of Bank below, match the Bill keys that
            // LoadBillDetail_Atype writes and SaveBillDetail_Atype reads.
            column = new HashObject();
            column["name"] = "Cash";
            column["datafield"] = "cashatypeid";
            column["displayfield"] = "cashafullname";
            column["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            lscolumns.Add(column);

            column = new HashObject();
            column["name"] = "CashTotal";
            lscolumns.Add(column);

            column = new HashObject();
            column["name"] = "Bank";
            column["datafield"] = "bankatypeid";
            column["displayfield"] = "bankafullname";
            column["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            lscolumns.Add(column);

            column = new HashObject();
            column["name"] = "BankTotal";
            lscolumns.Add(column);


            column = new HashObject();
            column["name"] = "StoreMoneyCard";
            lscolumns.Add(column);

            column = new HashObject();
            column["name"] = "YUTotal";
            column["label"] = "预收账款：";
            lscolumns.Add(column);

            // LoadBillDetail_Atype reads this list back as its name lookup. If it is missing or
            // empty, no payment field is filled on load.
            _Service.Context["InfoMenuField"] = lscolumns;
        }
        /// <summary>
        /// 单据初始化_新单据
        /// </summary>
        public override IHashObject NewBill()
        {
            // Every new bill starts with an empty card payment list, so SaveCheckBillIndex and
            // SaveBillDetail_Atype find a list rather than a missing key.
            IHashObject poResult = base.NewBill();
            poResult["storemoneycardpaylist"] = new HashObjectList();
            return poResult;
        }

        /// <summary>
        /// 加载单据【近日单据回显时】
        /// </summary>
        public override IHashObject LoadBillFromBtn(IHashObject Params)
        {
            IHashObject billResult = base.LoadBillFromBtn(Params);
            // Operation types are refreshed only when the load reports returndata 0. On any other
            // result, or a null result, OpTypeItems2 keeps its previous value.
            if (billResult != null && billResult.GetValue<int>("returndata") == 0)
            {
                // Here bctypeid is read from the nested "bill" object, unlike LoadBill, which
                // reads it from the top level of its result.
                var bctypeid = billResult.GetValue<IHashObject>("bill").GetValue<string>("bctypeid");
                _Service.Context["OpTypeItems2"] = VchServiceUtils_Config.GetOperationInfos(int.Parse(_VchType), bctypeid);//业务类型
            }

            return billResult;
        }
        /// <summary>
        /// 加载单据【查看历史单据等】
        /// </summary>
        public override IHashObject LoadBill(int VchCode, int LoadTag)
        {
            IHashObject pResult = base.LoadBill(VchCode, LoadTag);
            //根据往来单位信息重新设置 业务类型 信息
            if (pResult != null)
            {
                // The institution id is taken straight from the loaded bill object to rebuild
                // OpTypeItems2 for that institution.
                string loBTypeId = pResult.GetValue<string>("bctypeid");
                _Service.Context["OpTypeItems2"] = VchServiceUtils_Config.GetOperationInfos(int.Parse(_VchType), loBTypeId);//业务类型
            }
            return pResult;
        }


        /// <summary>
        /// 加载单据【加载单据明细信息--添加UsedType条件】
        /// </summary>
        public override int LoadBillDetail(int VchCode, IHashObject Bill)
        {
            // The usedtype 1 rows go into Bill["details"] through the base loader, then the
            // usedtype 2 rows into Bill["details2"] through LoadBillDetail_Ex_New. A negative
            // result from the first stops before the second; the second's 0 or -1 is returned as
            // is.
            int nResult = LoadBillDetail_Ex(VchCode, Bill, new HashObject(new string[] { "griddatafield", "usedtype" }, new object[] { "details", 1 }));
            if (nResult < 0)
                return nResult;
            nResult=LoadBillDetail_Ex_New(VchCode, Bill, new HashObject(new string[] { "griddatafield", "usedtype" }, new object[] { "details2", 2 }));
            return nResult;

        }
        /// <summary>
        /// 加载单据【加载单据明细信息--添加UsedType条件--非重写的方法】
        /// </summary>
        public int LoadBillDetail_Ex_New(int VchCode, IHashObject Bill, IHashObject objSetValue)
        {
            // True when the context's goods input style is the double-unit column mode. It
            // decides, together with both single-unit flags, whether unitrate is applied. A null
            // context value makes the enum cast throw.
            bool isSingleDBUnit = (VchServiceUtils_OperateBill.VchUseColumn)_Service.Context["goodsInputStyle"] == VchServiceUtils_OperateBill.VchUseColumn.DBUnitColumn;

            // 取明细表名
            string mstrTableName = SaveBillDetail_GetValue<string>("table", objSetValue, null, "");
            // objSetValue["table"] wins when given. Otherwise draft "2" reads dlydata and any
            // other draft value reads bakdly; the size table below is this name plus "detail".
            if (string.IsNullOrEmpty(mstrTableName))
                mstrTableName = (Bill["draft"].ToString() == "2") ? "dlydata" : "bakdly";

            #region "获取明细数据集"

            string miSQL = "";
            miSQL += "select b.BillType,b.DlyOrder,b.Vchcode,b.VchType,b.BranchID,b.AtypeId,b.BtypeId,b.EtypeId,b.KtypeId,b.Dtypeid,b.PtypeId,b.CostMode";
            miSQL += ",b.Qty,b.ColorId,b.Discount,b.VipCardID,b.VipDiscount,b.DiscountPrice,b.CostPrice,b.RetailPrice,b.TaxPrice,b.Price,b.CostTotal";
            miSQL += ",b.Total,b.TaxTotal,b.Tax_Total,b.BargainTotal,b.DiscountTotal,b.Tax,b.[Date],b.UsedType,b.Period,b.Unit,b.JoinCostPrice";
            // Convert is negated when read from dlydata and read as stored from bakdly. The size
            // query below follows the same rule.
            miSQL += (mstrTableName == "dlydata" ? ",-b.[Convert] as [Convert]" : ",b.[Convert]");
            miSQL += ",b.JoinCostTotal,b.MarketDiscount,b.MarketDiscount1,b.SaleMoney,b.PackCode,b.PackRate,b.PackQty,b.IfSupply,b.Comment,b.RowOrder";
            miSQL += ",b.SaleMode,b.CustValue1,b.CustValue2,b.CustValue3,b.CustValue4,b.CustValue5,b.CustValue6,b.OpID,b.PHRows,p.singleunit as ptypesingleunit,b.singleunit";
            miSQL += ",b.packcode as packid,d.usercode as packusercode,d.pmname as packname";
            // retailtotal is computed rather than stored: retailprice*qty rounded to Pub_Total
            // decimals.
            miSQL += ",round(b.retailprice*b.qty," + AppUtils.ConfigNum.Pub_Total.ToString() + ") as retailtotal ";
            miSQL += ",p.typeid,p.usercode,p.fullname,p.standard,p.type,p.area,p.unit1,p.unit2,p.unitrate1 as unitrate,p.coloridlist,p.sizeidlist,p.sizegroupid";
            miSQL += ",c.name as colorname ";
            miSQL += "from " + mstrTableName + " b ";
            miSQL += "left join ptype p on b.ptypeid=p.typeid ";
            miSQL += "left join color c on b.colorid = c.colorid ";
            miSQL += "left join pmmain d on b.packcode=d.pmid ";
            // Rows with an empty ptypeid are excluded. SaveBillDetail_Atype writes account rows
            // with ptypeid "", so those never appear as goods.
            miSQL += "where b.vchcode=" + VchCode.ToString() + " and len(b.ptypeid)>0 ";
            if (_VchType == "9" || _VchType == "14")
                miSQL += "and p.deleted=0";

            //添加条件
            miSQL += "and usedtype='" + SaveBillDetail_GetValue<string>("usedtype", objSetValue, Bill, "1") + "' ";
            // Ordering matters because grouping compares each line only with the previous one.
            // Lines belonging to one grid row must be adjacent in dlyorder.
            miSQL += "Order by dlyorder";

            IHashObjectList lsSizes;
            try
            {
                lsSizes = _dbHelper.Select(miSQL);
            }
            catch
            {
                // A failed main query returns -1 and leaves Bill untouched. Exceptions from the
                // per-line size query further down are not caught in this method.
                return -1;
            }

            #endregion


            #region"数据处理"

            // Unique codes recorded for this voucher, matched to size rows below. The matching is
            // skipped when this is null.
            IList lsPtypes = VchServiceUtils_BaseInfo.GetPtypeUnique(_dbHelper, VchCode);

            // Records every unique code already attached anywhere in the bill, so each code is
            // given to at most one size row.
            IHashObject miUnique = new HashObject();
            IHashObject miLastColorInfo = new HashObject();
            IHashObjectList mdtGridInfo = new HashObjectList();

            // The current grid row and its color list. They are replaced when a new group starts;
            // otherwise later lines keep adding to them.
            IHashObject miRow = new HashObject();
            IHashObjectList miColorQty = new HashObjectList();
            IHashObject miSize = new HashObject();
            foreach (IHashObject row in lsSizes)
            {
                // A line counts as single-unit only if both the line flag and the product flag are
                // true.
                bool singleUnit = row.GetValue<bool>("singleunit") && row.GetValue<bool>("ptypesingleunit");//20141013增加：新增单计量属性，由原来的单位计量属性更换而来
                // Example: unitrate 12, both flags true and double-unit input mode give 12. Any
                // false condition gives 1, and a missing unitrate also gives 1.
                decimal unitRate = (singleUnit && isSingleDBUnit) ? row.GetValue<decimal>("unitrate", 1) : 1;

                // Sign per line, from voucher type, draft state, red-word flag and the line's
                // usedtype. A positive sign keeps stored values; zero or negative sends values
                // through GetFieldCalcSignValue.
                int callsign = VchServiceUtils_Data.GetCalcSign(Bill["vchtype"].ToString(), Convert.ToInt32(Bill["draft"]), Bill["redword"].ToString(), row["usedtype"].ToString());


                // A new grid row starts when either the generic or the voucher-type-specific
                // comparison with the previous line fails. The first line is compared against an
                // empty object.
                if (VchServiceUtils_Data.CheckIsSameRow(miLastColorInfo, row) == false
                    || VchServiceUtils_Data.CheckIsSameRow_ByVchType(_VchType, miLastColorInfo, row) == false)
                {
                    // For voucher types 251 and 252, the bill takes its opid from the first
                    // group-starting line while Bill's opid is 0 or missing.
                    if ((_VchType == "251" || _VchType == "252") && Bill.GetValue<int>("opid", 0) == 0)
                    {
                        Bill["opid"] = row.GetValue<string>("opid");
                    }


                    miRow = new HashObject();
                    mdtGridInfo.Add(miRow);
                    miColorQty = new HashObjectList();
                    miRow[VchServiceUtils_CSDataField.DF_ColorQty] = miColorQty;

                    string moCol = "";
                    // Copies every grid column that the query returned. Columns the query lacks
                    // become null.
                    foreach (IHashObject dr in _GridFields)
                    {
                        moCol = dr.GetValue<string>("datafield");
                        if (callsign > 0)
                            miRow[moCol] = row.ContainsKey(moCol) ? row[moCol] : null;
                        else
                            //加载数据时默认是正数，遇到红冲单据需要全部取负值
                            miRow[moCol] = row.ContainsKey(moCol) ? VchServiceUtils_Data.GetFieldCalcSignValue(moCol, row[moCol], callsign) : null;
                    }
                    // Color and size lists are fetched per product id through
                    // VchServiceUtils_BaseInfo.
                    miRow[VchServiceUtils_CSDataField.DF_ColorList] = VchServiceUtils_BaseInfo.GetColor(_dbHelper, row["typeid"].ToString());//取商品的颜色串--从缓存或者数据库中
                    miRow[VchServiceUtils_CSDataField.DF_SizeList] =  VchServiceUtils_BaseInfo.GetSize(_dbHelper, row["typeid"].ToString());    //取商品的尺码串--从缓存或者数据库中
                    // The copied totals are overwritten with 0 here and then rebuilt as the sum of
                    // the color entries below.
                    miRow["qty"] = 0;
                    miRow["total"] = 0;
                    miRow["discounttotal"] = 0;
                    miRow["taxtotal"] = 0;
                    miRow["bargaintotal"] = 0;
                    miRow["convert"] = 0;
                    miRow["tax_total"] = 0;
                    miRow["retailtotal"] = 0;
                    miRow["costtotal"] = 0;
                    miRow["joincosttotal"] = 0;
                    miRow["salemoney"] = 0;
                    miRow["singleunit"] = 0;
                }

                // Each database line becomes one color entry of the current grid row, with its
                // amounts sign-adjusted by the same callsign.
                miSize = new HashObject();
                miColorQty.Add(miSize);
                miSize["colorid"] = row["colorid"];
                miSize["qty"] = VchServiceUtils_Data.GetFieldCalcSignValue("qty", row["qty"], callsign);
                miSize["total"] = VchServiceUtils_Data.GetFieldCalcSignValue("total", row["total"], callsign);
                miSize["discounttotal"] = VchServiceUtils_Data.GetFieldCalcSignValue("discounttotal", row["discounttotal"], callsign);
                miSize["taxtotal"] = VchServiceUtils_Data.GetFieldCalcSignValue("taxtotal", row["taxtotal"], callsign);
                miSize["bargaintotal"] = VchServiceUtils_Data.GetFieldCalcSignValue("bargaintotal", row["bargaintotal"], callsign);
                miSize["convert"] = VchServiceUtils_Data.GetFieldCalcSignValue("convert", row["convert"], callsign);
                miSize["tax_total"] = VchServiceUtils_Data.GetFieldCalcSignValue("tax_total", row["tax_total"], callsign);
                miSize["retailtotal"] = VchServiceUtils_Data.GetFieldCalcSignValue("retailtotal", row["retailtotal"], callsign);
                miSize["costtotal"] = VchServiceUtils_Data.GetFieldCalcSignValue("costtotal", row["costtotal"], callsign);
                miSize["joincosttotal"] = VchServiceUtils_Data.GetFieldCalcSignValue("joincosttotal", row["joincosttotal"], callsign);
                miSize["salemoney"] = VchServiceUtils_Data.GetFieldCalcSignValue("salemoney", row["salemoney"], callsign);

                // Pack details are kept only when a packid exists and the line is not single-unit.
                // A packqty of "0" is stored as null.
                if (string.IsNullOrEmpty(row.GetValue<string>("packid")) == false && !singleUnit)
                {
                    //记录【箱号】+【箱名称】信息
                    miSize.Add("packid", row.GetValue<string>("packid"));
                    miSize.Add("packusercode", row.GetValue<string>("packusercode"));
                    miSize.Add("packname", row.GetValue<string>("packname"));
                    miSize.Add("packqty", row.GetValue<string>("packqty") == "0" ? null : row.GetValue<string>("packqty"));        //添加每箱数量
                }

                // The color entry is unit-converted before its amounts are added to the grid row
                // totals.
                LoadBillDetail_Ex_UnitSingleToDouble(miSize, unitRate, true, isSingleDBUnit, row.GetValue<bool>("ptypesingleunit"));

                miRow["sizegroupid"] = row["sizegroupid"].ToString();
                // Grid row totals are running sums of their color entries. For example, colors
                // with qty 3 and 2 give qty 5. singleunit below takes the last line's value.
                miRow["qty"] = miRow.GetValue<decimal>("qty") + miSize.GetValue<decimal>("qty", 0);
                miRow["total"] = miRow.GetValue<decimal>("total") + miSize.GetValue<decimal>("total", 0);
                miRow["discounttotal"] = miRow.GetValue<decimal>("discounttotal") + miSize.GetValue<decimal>("discounttotal", 0);
                miRow["taxtotal"] = miRow.GetValue<decimal>("taxtotal") + miSize.GetValue<decimal>("taxtotal", 0);
                miRow["bargaintotal"] = miRow.GetValue<decimal>("bargaintotal") + miSize.GetValue<decimal>("bargaintotal", 0);
                miRow["convert"] = miRow.GetValue<decimal>("convert") + miSize.GetValue<decimal>("convert", 0);
                miRow["tax_total"] = miRow.GetValue<decimal>("tax_total") + miSize.GetValue<decimal>("tax_total", 0);
                miRow["retailtotal"] = miRow.GetValue<decimal>("retailtotal") + miSize.GetValue<decimal>("retailtotal", 0);
                miRow["costtotal"] = miRow.GetValue<decimal>("costtotal") + miSize.GetValue<decimal>("costtotal", 0);
                miRow["joincosttotal"] = miRow.GetValue<decimal>("joincosttotal") + miSize.GetValue<decimal>("joincosttotal", 0);
                miRow["salemoney"] = miRow.GetValue<decimal>("salemoney") + miSize.GetValue<decimal>("salemoney", 0);
                miRow["singleunit"] = row["singleunit"];

                // The grid row is converted once, right after its first color entry is added. The
                // ConvertToDBU key added next blocks any further conversion of the same row.
                if (miRow.ContainsKey("ConvertToDBU") == false)
                {//添加个"是否转换【小计信息】转换为【大单位数量金额信息】"的标志
                    LoadBillDetail_Ex_UnitSingleToDouble(miRow, unitRate, false, isSingleDBUnit, row.GetValue<bool>("ptypesingleunit"));
                    miRow.Add("ConvertToDBU", true);
                }

                #region "查询商品明细（各尺码）信息"
                miSQL = "select ColorID,SizeID,Qty,CostTotal,Total,TaxTotal,Tax_Total,BargainTotal,DiscountTotal,JoinCostTotal ";
                miSQL += (mstrTableName == "dlydata" ? ",-[Convert] as [Convert]" : ",[Convert]");
                // The line's retailprice is embedded as text. Each size retail total is Qty*price
                // rounded to Pub_Total decimals, like the line total.
                miSQL += ",round(Qty*" + row.GetValue<decimal>("retailprice").ToString() + "," + AppUtils.ConfigNum.Pub_Total + ") as retailtotal,salemoney ";
                // The size table is the line table plus "detail" (dlydatadetail or bakdlydetail),
                // joined on the line's dlyorder.
                miSQL += "from " + mstrTableName + "detail where dlyorder={0} order by colorid,sizeid";
                miSQL = string.Format(miSQL, row["dlyorder"].ToString());

                IHashObjectList dtSizeQty = _dbHelper.Select(miSQL);
                #endregion

                #region "计算尺码最后一位的零售额金额"
                // Rounding correction. Start from the color entry's retailtotal, negated back when
                // callsign is negative, because size values are still unsigned at this point.
                // Subtract each rounded size total and add what is left to the last size. Example:
                // 10.00 with three sizes of 3.33 leaves 0.01, so the last size becomes 3.34.
                decimal totalretailtotal = callsign < 0 ? -miSize.GetValue<decimal>("retailtotal", 0) : miSize.GetValue<decimal>("retailtotal", 0);
                foreach (IHashObject sizerow in dtSizeQty)
                {
                    totalretailtotal = totalretailtotal - sizerow.GetValue<decimal>("retailtotal", 0);
                    // IndexOf finds the row by reference, so only the final size row receives the
                    // leftover.
                    if (dtSizeQty.IndexOf(sizerow) == dtSizeQty.Count - 1)
                        sizerow["retailtotal"] = sizerow.GetValue<decimal>("retailtotal", 0) + totalretailtotal;

                    #region"如果是红冲单据 加载数据全部取负值 因为后面按正常操作了"
                    // Keys are copied to an array first because the loop assigns into the same
                    // object it would otherwise be enumerating.
                    if (callsign < 0)
                    {
                        string[] fieldnames = new string[sizerow.Count];
                        sizerow.Keys.CopyTo(fieldnames, 0);
                        foreach (string fieldname in fieldnames)
                        {
                            sizerow[fieldname] = VchServiceUtils_Data.GetFieldCalcSignValue(fieldname, sizerow[fieldname], callsign);
                        }
                    }
                    #endregion

                    #region"如果该商品为关联型商品则加上关联商品的唯一码集合"
                    // A code matches only on the same product id, the same color as the line and
                    // the same size id. Matches are attached to the size row as a string array
                    // under DF_UniqueCode.
                    if (lsPtypes != null)
                    {
                        IHashObject TypeIdSizeId = new HashObject();
                        foreach (IHashObject dr in lsPtypes)
                        {
                            if (miUnique.ContainsKey(dr.GetValue<string>("uniquecode")) == false    //唯一码未被加载过
                                && ((IHashObject)row)["typeid"].ToString() == dr.GetValue<string>("ptypeid")        //货号相同
                                && row.GetValue<int>("colorid") == dr.GetValue<int>("colorid")      //颜色相同
                                && sizerow.GetValue<int>("sizeid") == dr.GetValue<int>("sizeid"))                 //尺码相同
                            {
                                TypeIdSizeId.Add(dr.GetValue<string>("uniquecode"), dr.GetValue<string>("uniquecode"));
                                miUnique.Add(dr.GetValue<string>("uniquecode"), dr.GetValue<string>("uniquecode"));
                            }
                        }

                        if (TypeIdSizeId.Count > 0)
                        {
                            string[] fieldnames = new string[TypeIdSizeId.Count];
                            TypeIdSizeId.Keys.CopyTo(fieldnames, 0);
                            ((IHashObject)sizerow)[VchServiceUtils_CSDataField.DF_UniqueCode] = fieldnames;
                        }
                        LoadBillDetail_Ex_UnitSingleToDouble(sizerow, unitRate, true, isSingleDBUnit, row.GetValue<bool>("ptypesingleunit"));
                    }
                    #endregion
                }
                #endregion

                // Size rows hang under their color entry. The current line becomes the reference
                // for the next grouping comparison.
                miSize[VchServiceUtils_CSDataField.DF_SizeQty] = dtSizeQty;
                miLastColorInfo = row;
            }

            // The key comes from objSetValue["griddatafield"], or "details" when it is absent;
            // LoadBillDetail passes "details2".
            Bill[SaveBillDetail_GetValue<string>("griddatafield", objSetValue, null, "details")] = mdtGridInfo;
            #endregion

            return 0;
        }

        /// <summary>
        /// 加载单据【加载账户明细信息】
        /// </summary>
        public override int LoadBillDetail_Atype(int VchCode, IHashObject Bill, IHashObject objSetValue)
        {
            string SQL;

            // 取明细表名
            string mstrTableName = SaveBillDetail_GetValue<string>("table", objSetValue, null, "");
            // Unless objSetValue names a table, drafts 2 and 4 read dlya and every other draft
            // reads bakdly.
            if (string.IsNullOrEmpty(mstrTableName))
                mstrTableName = ((Bill["draft"].ToString() == "2" || Bill["draft"].ToString() == "4") ? "dlya" : "bakdly");

            // 账户金额处理为负数
            int tmpConvert = 1;
            // tmpConvert stays 1 for other drafts. For 2 and 4 it is the negated calc sign: sign 1
            // gives -1, so a stored cash 80 loads as cashtotal -80.
            if (Bill["draft"].ToString() == "2" || Bill["draft"].ToString() == "4")
                tmpConvert = VchServiceUtils_Data.GetCalcSign(Bill["vchtype"].ToString(), Convert.ToInt32(Bill["draft"]), Bill["redword"].ToString(), "") * -1;


            SQL = "";
            SQL += "select b.branchid,b.total, a.typeid, a.fullname, b.usedtype, ";
            // The card number is looked up per row from vipcards through a subquery on vipcardid.
            SQL += "vipcardid,(select cardno from vipcards where cardid=b.vipcardid) as vipcardno ";
            SQL += "from " + mstrTableName + " b left join atype a on a.typeid=b.atypeid and a.branchid=b.branchid ";
            SQL += "where vchcode= " + VchCode.ToString() + " ";
            // When CheckIsDraft holds, only rows without a product are kept, since the same table
            // also holds goods lines.
            if (VchServiceUtils_Data.CheckIsDraft(Convert.ToInt32(Bill["draft"])))
                SQL += "And len(ptypeid)=0 ";
            SQL += "Order by dlyorder";

            IHashObjectList mobjData;
            try
            {
                mobjData = _dbHelper.Select(SQL);
            }
            catch
            {
                // A failed query returns -1 with no bill fields written.
                return -1;
            }

            bool isDiffBranch = false;
            string BranchId = "";

            IHashObjectList mlsStoreMoneyCard = new HashObjectList();
            decimal mnStoreMoneyCardTotal = 0;

            string mstrTypeId = "";
            string accountsubject = "";
            // The menu descriptors from InitializeMenu. Null or empty skips all field mapping, but
            // the account text is still built.
            IList stmbills = (IList)_Service.Context["InfoMenuField"];

            decimal tmpTotal;
            foreach (IHashObject objData in mobjData)
            {
                // A change of branchid between consecutive rows marks a multi-branch bill and
                // inserts a receiving-institution heading before that row.
                if (string.IsNullOrEmpty(BranchId) == false && BranchId != objData.GetValue<string>("branchid", ""))
                {
                    isDiffBranch = true;
                    accountsubject += "\r\n收货机构：\r\n";
                }

                BranchId = objData.GetValue<string>("branchid", "");
                mstrTypeId = ((IHashObject)objData)["typeid"].ToString();
                // Each row adds an indented "fullname：total" line, rounded to Pub_Total decimals.
                // It uses the stored sign, not tmpConvert, and does not depend on usedtype.
                accountsubject += "    " + ((IHashObject)objData)["fullname"].ToString() + "：" + Math.Round(Convert.ToDecimal(((IHashObject)objData)["total"]), AppUtils.ConfigNum.Pub_Total).ToString() + "\r\n";

                // Only usedtype 2 rows fill payment fields. Other rows appear only in
                // accountsubject.
                if (stmbills == null || stmbills.Count == 0 || objData.GetValue<string>("usedtype") != "2")
                    continue;
                // Cash takes ids starting with DF_Cash, and only if the menu has a Cash entry.
                // When several rows match, the last one wins.
                if (VchServiceUtils_Data.GetListIndex(stmbills, "name", "Cash") >= 0 && (mstrTypeId.Length >= VchServiceUtils_BillAtypeId.DF_Cash.Length && mstrTypeId.Substring(0, VchServiceUtils_BillAtypeId.DF_Cash.Length) == VchServiceUtils_BillAtypeId.DF_Cash))
                {
                    ((IHashObject)Bill)["cashatypeid"] = mstrTypeId;
                    ((IHashObject)Bill)["cashafullname"] = ((IHashObject)objData)["fullname"];
                    ((IHashObject)Bill)["cashtotal"] = Convert.ToDecimal(((IHashObject)objData)["total"]) * tmpConvert;
                }
                // Bank takes ids starting with DF_Bank. It also takes ids starting with DF_Cash
                // when the menu has no Cash entry. Because && binds tighter than ||, that second
                // case needs both the missing entry and the prefix.
                if ((VchServiceUtils_Data.GetListIndex(stmbills, "name", "Bank") >= 0 || (VchServiceUtils_Data.GetListIndex(stmbills, "name", "BankTotal") >= 0))
                    && (mstrTypeId.Length >= VchServiceUtils_BillAtypeId.DF_Bank.Length && mstrTypeId.Substring(0, VchServiceUtils_BillAtypeId.DF_Bank.Length) == VchServiceUtils_BillAtypeId.DF_Bank
                    || VchServiceUtils_Data.GetListIndex(stmbills, "name", "Cash") < 0
                    && mstrTypeId.Length >= VchServiceUtils_BillAtypeId.DF_Cash.Length && mstrTypeId.Substring(0, VchServiceUtils_BillAtypeId.DF_Cash.Length) == VchServiceUtils_BillAtypeId.DF_Cash))
                {
                    ((IHashObject)Bill)["bankatypeid"] = mstrTypeId;
                    ((IHashObject)Bill)["bankafullname"] = ((IHashObject)objData)["fullname"];
                    ((IHashObject)Bill)["banktotal"] = Convert.ToDecimal(((IHashObject)objData)["total"]) * tmpConvert;
                }
                // Ticket needs an exact id match, not a prefix.
                if (VchServiceUtils_Data.GetListIndex(stmbills, "name", "Ticket") >= 0 && mstrTypeId == VchServiceUtils_BillAtypeId.DF_Ticket)
                    ((IHashObject)Bill)["ticket"] = Convert.ToDecimal(((IHashObject)objData)["total"]) * tmpConvert;
                if (VchServiceUtils_Data.GetListIndex(stmbills, "name", "YUTotal") >= 0
                    && (mstrTypeId == VchServiceUtils_BillAtypeId.DF_YUFU || mstrTypeId == VchServiceUtils_BillAtypeId.DF_YUSHOU))
                {
                    tmpTotal = Convert.ToDecimal(((IHashObject)objData)["total"]) * tmpConvert;
                    // For saved bills the advance amount is multiplied by tmpConvert and then by
                    // -tmpConvert; tmpConvert squared is 1, so the stored amount comes back negated
                    // (for example stored 50 gives -50).
                    if (Bill.GetValue<int>("draft") == 2 || Bill.GetValue<int>("draft") == 4)
                        tmpTotal = tmpTotal * (tmpConvert * -1);
                    ((IHashObject)Bill)["yutotal"] = tmpTotal;
                }

                // Card rows are collected only when the bill has a vipcardid. For drafts 2 and 4
                // the total is multiplied by -tmpConvert: with tmpConvert -1, stored 30 stays 30;
                // with 1 it becomes -30.
                if (mstrTypeId == VchServiceUtils_BillAtypeId.DF_VIPSAVING && string.IsNullOrEmpty(Bill.GetValue<string>("vipcardid")) == false)
                {
                    tmpTotal = objData.GetValue<decimal>("total");
                    if (Bill.GetValue<int>("draft") == 2 || Bill.GetValue<int>("draft") == 4)
                        tmpTotal = tmpTotal * (tmpConvert * -1);
                    mlsStoreMoneyCard.Add(new HashObject(new string[] { "cardid", "cardno", "total" }, new object[] { objData.GetValue<int>("vipcardid"), objData.GetValue<string>("vipcardno"), tmpTotal }));
                    mnStoreMoneyCardTotal = mnStoreMoneyCardTotal + tmpTotal;
                }
            }

            // The sending-institution heading is added only when a second branch was seen, so
            // single-branch text has no headings.
            if (isDiffBranch)
                accountsubject = "发货机构：\r\n" + accountsubject;

            ((IHashObject)Bill)["accountsubject"] = accountsubject;
            ((IHashObject)Bill)["storemoneycardpaylist"] = mlsStoreMoneyCard;
            ((IHashObject)Bill)["storemoneycardpaytotal"] = mnStoreMoneyCardTotal;
            // accountsubject, the card list and the card total are always written when the query
            // succeeds, even when no row was mapped.
            return 0;
        }

        /// <summary>
        /// 单据过账_检查_单据索引
        /// </summary>
        public override void SaveCheckBillIndex(IHashObject Bill)
        {
            // A missing or null card list means no card payments, so only the base checks apply.
            base.SaveCheckBillIndex(Bill);

            //结算或支付 储值卡 时
            if (Bill.ContainsKey("storemoneycardpaylist") == false || Bill["storemoneycardpaylist"] == null)
                return;
            IList lsSaveMoneyPayCard = Bill.GetValue<IList>("storemoneycardpaylist");
            foreach (IHashObject itmSVCInfo in lsSaveMoneyPayCard)
            {
                // Each card is checked against the bill's institution. A negative total sends
                // isBack "1", otherwise "0", and isCheckFillLimit is "1". A negative returndata
                // goes to CheckError with the returned message.
                var dtcard = CarpaServer.vch.Retail.StoreMoneyCard_InputMoneyService.CheckVipCardInfo(new HashObject(new string[] { "cardno", "bctypeid", "isBack", "isCheckFillLimit" }, new object[] { itmSVCInfo.GetValue<string>("cardno"), Bill.GetValue<string>("bctypeid"), itmSVCInfo.GetValue<decimal>("total") >= 0 ? "0" : "1", "1" }));
                VchServiceUtils.CheckError(dtcard.GetValue<int>("returndata") < 0, dtcard.GetValue<string>("returnmessage"));
            }
        }
        /// <summary>
        ///  单据过账_检查_单据明细
        /// </summary>
        public override void SaveCheckBillDetail(IHashObject Bill)
        {
            base.SaveCheckBillDetail(Bill);
            int j = 0;
            // Exchange restrictions are checked only when AppUtils.CheckSysCon(110, 0) returns 1,
            // and only for rows in Bill["details"].
            if (AppUtils.CheckSysCon(110, 0) == 1)
            {
                foreach (HashObject currentRow in (IList)Bill["details"])
                {
                    // Rows without a product id are skipped. The cast requires typeid to be a
                    // string or null.
                    if (string.IsNullOrEmpty((string)currentRow["typeid"])) continue;
                    IList ColorQty = (IList)currentRow[VchServiceUtils_CSDataField.DF_ColorQty];
                    int k = 0;
                    for (k = 0; k < ColorQty.Count; k++)
                    {
                        // FZCheckBillExchange runs per color with the row's btypeid, product id
                        // and color id. Results 1 and 2 raise an error quoting j+1 and the product
                        // name; any other value passes.
                        int val =_dbHelper.ExecuteReturnValueProcedure("FZCheckBillExchange", new object[] { currentRow.GetValue<string>("btypeid"), currentRow.GetValue<string>("typeid"), ((IHashObject)ColorQty[k]).GetValue<int>("colorid") });
                        if (val == 1)
                            VchServiceUtils.CheckError(true, "第" + (j + 1) + "行商品：" + currentRow.GetValue<string>("fullname", "") + "已设置为不允许换货，不能过帐");
                        else if (val == 2)
                            VchServiceUtils.CheckError(true, "第" + (j + 1) + "行商品：" + currentRow.GetValue<string>("fullname", "") + "已经补过货，当前往来单位设置补货不允许换货，不能过帐");
                        j++;
                    }
                    // After the for loop k always equals ColorQty.Count, so this decrement and the
                    // increment below cancel. j grows by exactly the number of color entries: rows
                    // with 2 and 3 colors leave j at 5.
                    if (k == ColorQty.Count)
                    {
                        j--;
                    }
                    j++;
                }
            }
        }
        /// <summary>
        /// 单据过账_索引
        /// </summary>
        public override void SaveBillIndex(IHashObject Bill)
        {
            // The index stores the absolute quantity difference but the signed amount difference.
            // For example, DiffQty -3 and DiffTotal -120 give qty 3 and total -120. Both are set
            // before base.SaveBillIndex writes them.
            Bill["qty"] = Math.Abs(Bill.GetValue<decimal>("DiffQty"));
            Bill["total"] = Bill.GetValue<decimal>("DiffTotal");
            base.SaveBillIndex(Bill);
        }
        /// <summary>
        /// 单据过账_过账_单据明细
        /// </summary>
        public override void SaveBillDetail(IHashObject Bill)
        {
            string miSQL = "";
            string vchcode = Bill.GetValue<int>("vchcode").ToString();
            try
            {
                // Size details are deleted first, found through this voucher's BakDly lines.
                // Deleting BakDly first would leave this exists clause with nothing to match.
                miSQL = "Delete BakDlyDetail "
                + " Where exists (Select top 1 1 From BakDly(nolock) Where Vchcode=" + vchcode.ToString() + " and dlyorder =BakDlyDetail.dlyorder) ";
                _dbHelper.ExecuteNonQuerySQL(miSQL);

                // Removes every BakDly row of the voucher, goods and account rows alike. Any
                // failure in either delete is reported through CheckSystemExceptionError.
                miSQL = "Delete BakDly Where Vchcode=" + vchcode.ToString();
                _dbHelper.ExecuteNonQuerySQL(miSQL);
            }
            catch (Exception ex)
            {
                VchServiceUtils.CheckSystemExceptionError(true, ex, "清除原单据明细信息错误！");
            }
            //使用重载方法插入明细【支持设置表名】
            SaveBillDetail_Ex(Bill, new HashObject(new string[] { "griddatafield", "ktypeid", "usedtype" }, new object[] { "details", Bill["ktypeid"].ToString(), 1 }));
            // Both grids go through SaveBillDetail_Ex. The second grid uses usedtype 2 and passes
            // the outgoing warehouse ktypeid2 as its ktypeid. Bill must hold ktypeid and ktypeid2,
            // or ToString throws.
            SaveBillDetail_Ex(Bill, new HashObject(new string[] { "griddatafield", "ktypeid", "usedtype" }, new object[] { "details2", Bill["ktypeid2"].ToString(), 2 }));
        }

        /// <summary>
        /// 单据过账_过账_账户明细
        /// </summary>
        public override void SaveBillDetail_Atype(IHashObject Bill, IHashObject objSetValue)
        {
            string miSQL = "";
            int miBakId = 0;
            IHashObjectList lsinfo = new HashObjectList();
            IHashObject objatype;
            // Cash needs only a non-zero cashtotal, while bank also needs a non-empty bankatypeid.
            // Entries are collected first and inserted in the loop further down.
            if (Bill.GetValue<decimal>("cashtotal", 0) != 0)
            {
                objatype = new HashObject();
                objatype.Add("typeid", Bill.GetValue<string>("cashatypeid"));
                objatype.Add("total", Bill.GetValue<decimal>("cashtotal"));
                objatype.Add("msg", "现金");
                lsinfo.Add(objatype);
            }

            if (Bill.GetValue<string>("bankatypeid", "") != "" && Bill.GetValue<decimal>("banktotal", 0) != 0)
            {
                objatype = new HashObject();
                objatype.Add("typeid", Bill.GetValue<string>("bankatypeid"));
                objatype.Add("total", Bill.GetValue<decimal>("banktotal"));
                objatype.Add("msg", "账户");
                lsinfo.Add(objatype);
            }

            //预收预付款项
            string yufuatypeid = VchServiceUtils_VchSet.GetVch_YSYFAtype(_VchType);
            // The advance account comes from the voucher-type setting. No configured account or a
            // zero yutotal adds nothing. The label is chosen by comparing the id with a fixed
            // code.
            if (string.IsNullOrEmpty(yufuatypeid) == false && Bill.GetValue<decimal>("yutotal") != 0)
            {
                objatype = new HashObject();
                objatype.Add("typeid", yufuatypeid);
                objatype.Add("total", Bill.GetValue<decimal>("yutotal"));
                objatype.Add("msg", (yufuatypeid == "0000200888") ? "预收账款" : "预付账款");
                lsinfo.Add(objatype);
            }

            //储值卡支付 金额
            IList lscardinfo = Bill.GetValue<IList>("storemoneycardpaylist");
            // All cards are validated while the list is built, so a card that fails CheckError
            // stops the method before any account row of this call is inserted.
            if (lscardinfo != null && lscardinfo.Count > 0)
            {
                foreach (IHashObject objvipcardpayinfo in lscardinfo)
                {
                    string[] vschEvaFeeEx = new string[]{"cardno","bctypeid","isBack","isCheckFillLimit"};
                    object[] vschEvaFeeEx2 = new object[]
                    {
                        objvipcardpayinfo.GetValue<string>("cardno"),
                        Bill.GetValue<string>("bctypeid"),
                        objvipcardpayinfo.GetValue<decimal>("total")>=0?"0":"1",
                        "1"
                    };
                    IHashObject retV = CarpaServer.vch.Retail.StoreMoneyCard_InputMoneyService.CheckVipCardInfo(new HashObject(
                        vschEvaFeeEx, vschEvaFeeEx2
                        ));
                    VchServiceUtils.CheckError(retV.GetValue<int>("returndata") < 0, retV.GetValue<string>("returnmessage"));

                    objatype = new HashObject();
                    objatype.Add("typeid", VchServiceUtils_BillAtypeId.DF_VIPSAVING);
                    objatype.Add("total", objvipcardpayinfo.GetValue<decimal>("total"));
                    //存储储值卡型ID
                    objatype.Add("cardid", objvipcardpayinfo.GetValue<decimal>("cardid"));
                    objatype.Add("msg", string.Format("储值卡卡号“{0}”支付信息，", objvipcardpayinfo.GetValue<string>("cardno")));
                    lsinfo.Add(objatype);
                }
            }

            //遍历查询单的账户
            foreach (HashObject extRow in lsinfo)
            {
                try
                {
                    // Every account row goes through FZInsertBakDly with goods parameters zero or
                    // empty. Its empty ptypeid keeps it out of the goods loaders.
                    _dbHelper.AddParameter("vchcode", Bill.GetValue<int>("vchcode"));
                    // branchid, btypeid, etypeid and ktypeid are resolved through
                    // SaveBillDetail_GetValue from objSetValue and Bill, with an empty default.
                    _dbHelper.AddParameter("branchid", SaveBillDetail_GetValue<string>("bctypeid", objSetValue, Bill, ""));
                    _dbHelper.AddParameter("atypeid", extRow.GetValue<string>("typeid"));
                    _dbHelper.AddParameter("btypeid", SaveBillDetail_GetValue<string>("btypeid", objSetValue, Bill, ""));
                    _dbHelper.AddParameter("etypeid", SaveBillDetail_GetValue<string>("etypeid", objSetValue, Bill, ""));
                    _dbHelper.AddParameter("ktypeid", SaveBillDetail_GetValue<string>("ktypeid", objSetValue, Bill, ""));
                    _dbHelper.AddParameter("ktypeid2", "");
                    _dbHelper.AddParameter("ptypeid", "");
                    _dbHelper.AddParameter("qty", 0);
                    _dbHelper.AddParameter("discount", 0);
                    _dbHelper.AddParameter("discountprice", 0);
                    _dbHelper.AddParameter("costtotal", 0);
                    _dbHelper.AddParameter("costprice", 0);
                    _dbHelper.AddParameter("blockno", "");
                    _dbHelper.AddParameter("goodsno", "");
                    _dbHelper.AddParameter("price", 0);
                    _dbHelper.AddParameter("total", extRow.GetValue<decimal>("total"));
                    _dbHelper.AddParameter("prodate", "");
                    _dbHelper.AddParameter("taxprice", 0);
                    _dbHelper.AddParameter("taxtotal", 0);
                    _dbHelper.AddParameter("comment", "");
                    // Uses the bill date when present and valid, otherwise today's date.
                    _dbHelper.AddParameter("date", (Bill.ContainsKey("date") && VchServiceUtils_BillCheck.CheckIsDate(Bill["date"])) ? AppUtils.DateToStr(Bill.GetValue<DateTime>("date")) : AppUtils.DateToStr(DateTime.Today));
                    // usedtype defaults to 2, the value LoadBillDetail_Atype requires before it
                    // maps a row back to payment fields.
                    _dbHelper.AddParameter("usedtype", SaveBillDetail_GetValue<int>("usedtype", objSetValue, Bill, 2));
                    _dbHelper.AddParameter("period", 1);
                    _dbHelper.AddParameter("tax_total", 0);
                    _dbHelper.AddParameter("tax", 0);
                    _dbHelper.AddParameter("discounttotal", 0);
                    _dbHelper.AddParameter("ncostmode", 0);
                    _dbHelper.AddParameter("vchtype", Bill.GetValue<string>("vchtype"));
                    _dbHelper.AddParameter("unit", 0);
                    _dbHelper.AddParameter("nordercode", 0);
                    _dbHelper.AddParameter("norderdlycode", 0);
                    _dbHelper.AddParameter("deptid", Bill.GetValue<string>("dtypeid"));
                    _dbHelper.AddParameter("colorid", 0);
                    _dbHelper.AddParameter("vipdiscount", 0);
                    _dbHelper.AddParameter("convert", 0);
                    _dbHelper.AddParameter("roworder", 0);
                    _dbHelper.AddParameter("bargaintotal", 0);
                    _dbHelper.AddParameter("ifsupply", 0);
                    _dbHelper.AddParameter("marketdiscount", 0);
                    _dbHelper.AddParameter("marketdiscount1", 0);
                    _dbHelper.AddParameter("salemoney", 0);
                    _dbHelper.AddParameter("opid", 0);
                    // The procedure's return value is used as the new row's dlyorder in the update
                    // below.
                    miBakId = _dbHelper.ExecuteReturnValueProcedure("FZInsertBakDly");

                    // Only card entries carry a cardid, so only their inserted rows get vipcardid
                    // set.
                    if (extRow.GetValue<int>("cardid") > 0)
                    {
                        miSQL = string.Format("Update bakdly set vipcardid={0} Where dlyorder={1} ",
                            extRow.GetValue<int>("cardid"), miBakId);
                        _dbHelper.ExecuteScalerSQL(miSQL);
                    }
                }
                catch (Exception ex)
                {
                    // The error message includes the entry's msg (cash, account, advance or card
                    // number) to show which payment failed.
                    VchServiceUtils.CheckSystemExceptionError(true, ex, "单据{0}保存错误！", Convert.ToString(extRow["msg"]));
                }
            }
        }
    }
}
