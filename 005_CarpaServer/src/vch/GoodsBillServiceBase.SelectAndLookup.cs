/*
 * LoadSelectBill builds a bill from detail lines picked on earlier orders or delivery vouchers. It
 * loads the header for the first picked line, then queries the detail lines and their per-size
 * rows. It merges these into grid rows according to the grid mode and attaches pack, color and
 * size data. QueryGridBaseInfo builds product, product-color or product-color-size SQL per grid
 * mode and runs it for each requested product-id prefix. The Query*Info methods wrap stored
 * procedures and return the first row or null. All methods share _dbHelper, _VchType and _Service
 * from the rest of the class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Collections;

namespace CarpaServer.vch
{
    public partial class GoodsBillServiceBase : IGoodsBillService, IDisposable
    {
        /// <summary>
        /// Params must hold selecttype, selectdata, gridmode, useDBUnit and griddatafield, and may
        /// hold operatetype; the merged grid rows are returned inside the header object under the
        /// key named by griddatafield.
        /// </summary>
        public virtual IHashObject LoadSelectBill(IHashObject Params)
        {
            //加载单据
            //参数：selecttype 2-订单选货  3-送货 4-退货(暂时不考虑返修)
            InitializeGrid();
            IHashObject Bill = new HashObject();
            // Only the value 2 changes behaviour in this method (order tables, order-only SQL and
            // custom-field mapping); every other value reads the dlydata tables.
            int selectType = ((int)Params.GetValue<int>("selecttype"));
            // An operatetype of "-1" zeroes quantities and amounts and blanks pack columns
            // throughout the method.
            string operateType = Params.ContainsKey("operatetype") ? Params.GetValue<string>("operatetype", "") : "";

            bool useDBUnit = Params.GetValue<bool>("useDBUnit");

            // selectdata maps each picked line's dlyorder id (key) to its voucher code (value);
            // both key and value arrays below are filled in the same enumeration order.
            IHashObject firstData = Params.GetValue<IHashObject>("selectdata");

            string[] dlyStr = new string[firstData.Count];
            firstData.Keys.CopyTo(dlyStr, 0);
            // The header is loaded from the first picked line only; an empty selectdata throws at
            // dlyStr[0].
            int dly = Convert.ToInt32(firstData[dlyStr[0]].ToString());
            //判断所选数据vchcode是否相同
            string[] vchCodes = new string[firstData.Count];
            firstData.Values.CopyTo(vchCodes, 0);
            bool vchcodeIsSame = true;
            // Adjacent codes are compared, so e.g. {"101","101","102"} stops at i=1 with false;
            // the result only picks the ORDER BY for order picking.
            for (int i = 0; i < vchCodes.Length - 1; i++)
            {
                if (vchCodes[i] != vchCodes[i + 1])
                {
                    vchcodeIsSame = false;
                    break;
                }
            }
            //转配的数量
            int transferNumber = 0;
            // With several lines picked, transfer numbers are summed across their voucher codes;
            // with a single line, only order picking fills it from the header below, so other
            // types keep 0.
            if (dlyStr.Length > 1)
            {
                string dlyTemp = "";
                foreach (string x in vchCodes)
                {
                    // Each voucher code goes through Convert.ToInt64 before entering the IN list, so a
                    // non-numeric code throws instead of reaching the SQL text.
                    dlyTemp += Convert.ToInt64(x) + ",";
                }
                using (DbHelper helper = AppUtils.CreateDbHelper())
                {
                    // isnull yields 0 when no voucher matches, so the read below still gets a
                    // number.
                    string sqlTemp = string.Format("select isnull(sum(transfernumber),0) transfernumber from dlyndxorder where  vchcode in ({0})", dlyTemp.TrimEnd(','));
                    IHashObject obj = helper.SelectFirstRow(sqlTemp);
                    transferNumber = obj.GetValue<int>("transfernumber", 0);
                }
            }

            //加载订单数据
            if (Params.GetValue<int>("selecttype") == 2)
            {
                // Order headers are read through a separate OrderBillServiceBase built on the same
                // _Service.
                OrderBillServiceBase orderbase = new OrderBillServiceBase(_Service, "0");

                orderbase.LoadBillIndex(dly, Bill);

                if (dlyStr.Length == 1)
                {
                    transferNumber = Bill.GetValue<int>("transfernumber");
                }
            }
            else
            {
                // Non-order selections load the header with this class's own LoadBillIndex.
                LoadBillIndex(dly, Bill);
            }

            // The prefix also names the size table, because sizeSql appends "detail" to it (e.g.
            // dlydatadetail).
            string qutoTableName = selectType == 2 ? @"bakdlyorder" : @"dlydata";

            //选择明细
            string detailSql = "";
            detailSql += "select a.BillType, a.DlyOrder, a.Vchcode, a.Vchtype, a.BranchId, a.AtypeId, a.BtypeId, a.EtypeId, a.KtypeId, a.Dtypeid, a.PtypeId, a.Qty, a.Discount, a.DiscountPrice";
            detailSql += ",a.VipCardId, a.VipDiscount, a.CostPrice, a.CostTotal, a.RetailPrice, a.Price, a.Total, a.[Date], a.Period, a.Tax, a.TaxPrice, a.TaxTotal, a.Tax_Total, a.DiscountTotal, a.CostMode, a.Unit";
            detailSql += ",a.ToQty, a.IsOver, a.ColorId, a.IfSupply, a.[Convert], a.BargainTotal, a.SaleTrait, a.PackRate, a.PackQty, a.Comment, a.RowOrderNew, a.RowOrder, a.CustValue1";
            detailSql += ",a.CustValue2, a.CustValue3, a.CustValue4, a.CustValue5, a.CustValue6,a.OpID, a.SingleUnit";
            // Pack code, user code and name come from the pmmain join unless operatetype is "-1",
            // in which case empty strings keep the column set the same.
            if (operateType != "-1")
            {
                detailSql += ",a.packcode as packid,d.usercode as packusercode,d.pmname as packname,";
            }
            else
            {
                detailSql += ",'' as packid,'' as packusercode,'' as packname,";
            }
            detailSql += "p.typeid,p.usercode,p.fullname,p.barcode,p.costMode,p.sizegroupid,p.unitrate1 as unitrate,p.unit1,p.unit2,p.singleunit as ptypesingleunit";
            detailSql += ",c.[name] as colorname ";
            detailSql += "From {0} a ";
            detailSql += "left join pmmain d on a.packcode=d.pmid ";
            // Joining the user's permitted product list and then requiring p.typeid not null drops
            // lines for products the user may not see.
            detailSql += "left join FN_GetPowerRangePList('" + AppUtils.UserInfo.UserID + "','') p on a.ptypeid=p.typeid ";
            detailSql += "left join color c on c.colorid=a.colorid ";
            detailSql += "Where a.dlyorder in ({1}) and p.typeid is not null ";
            // For one source voucher the original line order is kept; for mixed vouchers sorting
            // by product, unit flag, color and pack puts identical items next to each other so the
            // row-break test below merges them.
            if (selectType == 2)
            {
                if (vchcodeIsSame)
                    detailSql += "order by a.dlyorder";
                else
                    detailSql += "order by ptypeid,a.singleunit,colorname,packid";
            }

            string sizeSql = "select ColorID,b.SizeID,s.[name] as sizename,";
            if (selectType == 2)
            {
                if (operateType != "-1")
                {
                    // The remaining quantity is Qty-ToQty floored at 0, and each amount is scaled
                    // to it per unit, e.g. Qty 10, ToQty 4, Total 200 gives Qty 6 and Total
                    // 20*6=120.
                    sizeSql += "(case when Qty-ToQty<0 then 0 else Qty-ToQty end) as Qty";
                    sizeSql += ",cast(cast(CostTotal/Qty as numeric(20,10))*(case when Qty-ToQty<0 then 0 else Qty-ToQty end) as numeric(24,10)) as CostTotal";
                    sizeSql += ",cast(cast(Total/Qty as numeric(20,10))*(case when Qty-ToQty<0 then 0 else Qty-ToQty end) as numeric(24,10)) as Total";
                    sizeSql += ",cast(cast(TaxTotal/Qty as numeric(20,10))*(case when Qty-ToQty<0 then 0 else Qty-ToQty end) as numeric(24,10)) as TaxTotal";
                    sizeSql += ",cast(cast(Tax_Total/Qty as numeric(20,10))*(case when Qty-ToQty<0 then 0 else Qty-ToQty end) as numeric(24,10)) as Tax_Total";
                    sizeSql += ",cast(cast(BargainTotal/Qty as numeric(20,10))*(case when Qty-ToQty<0 then 0 else Qty-ToQty end) as numeric(24,10)) as BargainTotal";
                    sizeSql += ",cast(cast([Convert]/Qty as numeric(20,10))*(case when Qty-ToQty<0 then 0 else Qty-ToQty end) as numeric(24,10)) as [Convert]";
                    sizeSql += ",cast(cast(DiscountTotal/Qty as numeric(20,10))*(case when Qty-ToQty<0 then 0 else Qty-ToQty end) as numeric(24,10)) as DiscountTotal ";
                }
                else
                {
                    // With operatetype "-1" every size row comes back with zero quantity and
                    // amounts.
                    sizeSql += "0 as Qty";
                    sizeSql += ",0 as CostTotal";
                    sizeSql += ",0 as Total";
                    sizeSql += ",0 as TaxTotal";
                    sizeSql += ",0 as Tax_Total";
                    sizeSql += ",0 as BargainTotal";
                    sizeSql += ",0 as [Convert]";
                    sizeSql += ",0 as DiscountTotal ";
                }
            }
            else
                sizeSql += "Qty,CostTotal,Total,TaxTotal,Tax_Total,BargainTotal,[Convert],DiscountTotal ";
            // {0} is the table prefix and {1} a single dlyorder id, filled once per detail line
            // inside the loop.
            sizeSql += "from {0}detail b,Size s where b.dlyorder={1} And s.sizeid=b.sizeid";

            // bak is the grid row being built, dt its size list, arr the result, and lastDetail,
            // typeId and colorid remember the previous line for the row-break test.
            IHashObject bak = new HashObject();
            IHashObjectList arr = new HashObjectList();
            IHashObjectList dt = new HashObjectList();
            IHashObject detail;
            IHashObject lastDetail = new HashObject();

            string typeId = "";

            int colorid = 0;
            string dlyQs = "";

            // Builds ",5,9" from keys "5" and "9"; Substring(1) below drops the leading comma, and
            // Convert.ToInt64 keeps only numeric ids in the IN list.
            dlyQs = dlyStr.Select(dlyQ => "," + Convert.ToInt64(dlyQ)).Aggregate(dlyQs, (current, b) => current + b);

            IHashObjectList table = _dbHelper.Select(string.Format(detailSql, qutoTableName, dlyQs.Substring(1)));

            string vchType2 = "";
            IHashObjectList custFieldDefine_VchCon_VchType = null;
            IHashObjectList custFieldDefine_VchCon_VchType2 = null;
            // For order picking, the custom-field definitions of this voucher type and of its
            // order voucher type are loaded once and reused for every line.
            if (selectType == 2)
            {
                vchType2 = VchServiceUtils_BaseInfo.GetVch_OrderVchtype(int.Parse(_VchType)).ToString();
                custFieldDefine_VchCon_VchType = _dbHelper.Select(string.Format("select * from vchcon where vchtype={0} and CustFieldId>0 order by orderid", _VchType));
                custFieldDefine_VchCon_VchType2 = _dbHelper.Select(string.Format("select * from vchcon where vchtype={0} and CustFieldId>0 order by orderid", vchType2));
            }

            IHashObject colorDict = new HashObject();
            IHashObject sizeDict = new HashObject();

            // Same barcode-check condition as in QueryGridBaseInfo: Detail grid mode and syscon
            // setting 250 equal to "1".
            bool barcodeQueryEx = (Params.GetValue<int>("gridmode") == VchServiceUtils_GridMode.GridMode_Detail && AppUtils.CheckUserConfig("syscon", "250", "0") == "1");

            foreach (IHashObject dbRow in table)
            {
                // Single-unit mode needs both the line flag and the product flag; the stored unit
                // rate is used only then and with useDBUnit, otherwise 1.
                bool ptypeSingleMode = dbRow.GetValue<bool>("singleunit") && dbRow.GetValue<bool>("ptypesingleunit");
                decimal unitrate = (ptypeSingleMode && useDBUnit) ? dbRow.GetValue<decimal>("unitrate", 1) : 1;

                // The detail line is converted with false here, and each of its size rows with
                // true below, using the same unitrate so both stay consistent.
                LoadBillDetail_Ex_UnitSingleToDouble(dbRow, unitrate, false, useDBUnit, dbRow.GetValue<bool>("ptypesingleunit"));
                detail = dbRow;

                // For order picking, the line's custom values are passed through
                // GetCustValueLinkOrder with both definition lists loaded above.
                if (selectType == 2)
                    detail = VchServiceUtils_BaseInfo.GetCustValueLinkOrder(_dbHelper, _VchType, detail, custFieldDefine_VchCon_VchType, custFieldDefine_VchCon_VchType2);

                // One size query runs per detail line.
                IHashObjectList qs = _dbHelper.Select(string.Format(sizeSql, qutoTableName, detail.GetValue<int>("dlyorder")));

                if ((detail == null) || (detail.Count == 0))
                {
                }
                else
                {
                    // A line without size rows produces no grid row at all.
                    if (qs.Count == 0)
                        continue;
                    // key1 holds the size-row column names; when a duplicate color and size is
                    // merged, every column except colorid, sizeid and sizename is summed.
                    string[] key1 = new string[qs[0].Count];
                    qs[0].Keys.CopyTo(key1, 0);
                    foreach (IHashObject it in qs)
                    {
                        LoadBillDetail_Ex_UnitSingleToDouble(it, unitrate, true, useDBUnit, dbRow.GetValue<bool>("ptypesingleunit"));

                        // A new grid row starts for a new product in Master mode, a new product or
                        // color in Standard mode, every size row in Detail mode, or whenever
                        // CheckIsSameRowEx reports the line differs from the last one; e.g. in
                        // Standard mode lines (P1,red),(P1,red),(P1,blue) give two rows.
                        if ((Params.GetValue<int>("gridmode") == VchServiceUtils_GridMode.GridMode_Master && typeId != detail["typeid"].ToString())
                            || (Params.GetValue<int>("gridmode") == VchServiceUtils_GridMode.GridMode_Standard && (typeId != detail["typeid"].ToString() || colorid != detail.GetValue<int>("colorid")))
                            || Params.GetValue<int>("gridmode") == VchServiceUtils_GridMode.GridMode_Detail
                            || VchServiceUtils_Data.CheckIsSameRowEx(lastDetail, detail, (useDBUnit ? new string[] { "singleunit" } : null)) == false)
                        {
                            //增加行
                            bak = new HashObject();

                            //初始化行
                            QueryGridBaseInfo_InitRow(bak);

                            //填充数据
                            QueryGridBaseInfo_FillRow(detail, bak);

                            // Lookup parameters for supplier price and quantity use this voucher
                            // type, the header's btypeid and the line's product and color.
                            IHashObject ps = new HashObject(new string[] { "vchtype", "btypeid", "ptypeid", "colorid" }, new object[] { _VchType, Bill.GetValue<string>("btypeid"), detail["typeid"].ToString(), detail.GetValue<int>("colorid") });

                            // Only header voucher types 211, 212 and 218 also pass the header
                            // ktypeid as btypeid_issupply.
                            if (",211,212,218,".IndexOf("," + Bill.GetValue<string>("vchtype") + ",") >= 0) ps.Add("btypeid_issupply", Bill.GetValue<string>("ktypeid", ""));
                            ps.Add("phid", Bill.GetValue<int>("phid", 0));

                            //供应商价和供应商数量
                            QueryGridBaseInfo_SetSupply(ps, bak);

                            // In Detail mode the single size row's fields are copied onto the grid
                            // row, since each size row is its own grid row there.
                            if (Params.GetValue<int>("gridmode") == VchServiceUtils_GridMode.GridMode_Detail)
                            {
                                VchServiceUtils_Data.CopyHashObject(bak, it, true);
                            }

                            // A fresh size list is attached to every new row; later size rows of
                            // the same row are merged into or appended to this list.
                            dt = new HashObjectList();
                            bak[VchServiceUtils_CSDataField.DF_CS] = dt;

                            // packqty is cleared when not using stored units, when operatetype is
                            // "-1", or when it holds zero.
                            if (!useDBUnit || operateType == "-1" || (!string.IsNullOrEmpty(bak.GetValue<string>("packqty")) && bak.GetValue<decimal>("packqty") == 0))
                            {
                                bak["packqty"] = null;
                            }

                            QueryGridBaseInfo_FillBarCode(bak, barcodeQueryEx);

                            // The row is added before its totals are filled; later accumulation
                            // changes the same object, so arr sees the final sums.
                            arr.Add(bak);

                            // Totals restart at zero so the row's values come only from the summed
                            // size rows below, not from the line's own totals.
                            bak["qty"] = 0;

                            //明细金额由行处理后相加得出，以免误差
                            bak["total"] = 0;
                            bak["discounttotal"] = 0;
                            bak["taxtotal"] = 0;
                            bak["bargaintotal"] = 0;
                            bak["convert"] = 0;
                            bak["tax_total"] = 0;
                            bak["retailtotal"] = 0;
                            bak["costtotal"] = 0;
                            bak["joincosttotal"] = 0;
                            bak["salemoney"] = 0;
                            bak["singleunit"] = 0;

                            // Color and size lists are attached only when the product differs from
                            // the previous line, and cached per typeid so each product's lists are
                            // queried once.
                            if (typeId != detail["typeid"].ToString())
                            {
                                if ((colorDict != null))
                                {
                                    if ((colorDict.ContainsKey(detail["typeid"].ToString())))
                                    {
                                        bak[VchServiceUtils_CSDataField.DF_ColorList] = colorDict.GetValue<IHashObjectList>(detail["typeid"].ToString());
                                    }
                                    else
                                    {
                                        bak[VchServiceUtils_CSDataField.DF_ColorList] = VchServiceUtils_BaseInfo.GetColor(_dbHelper, detail["typeid"].ToString());
                                        colorDict[detail["typeid"].ToString()] = bak[VchServiceUtils_CSDataField.DF_ColorList];
                                    }
                                }
                                if ((sizeDict != null))
                                {
                                    if ((sizeDict.ContainsKey(detail["typeid"].ToString())))
                                    {
                                        bak[VchServiceUtils_CSDataField.DF_SizeList] = sizeDict.GetValue<IHashObjectList>(detail["typeid"].ToString());
                                    }
                                    else
                                    {
                                        bak[VchServiceUtils_CSDataField.DF_SizeList] = VchServiceUtils_BaseInfo.GetSize(_dbHelper, detail["typeid"].ToString());
                                        sizeDict[detail["typeid"].ToString()] = bak[VchServiceUtils_CSDataField.DF_SizeList];
                                    }
                                }
                            }
                        }

                        //缺省填充中性包
                        if (transferNumber == 0 && !string.IsNullOrEmpty(detail.GetValue<string>("packid")) && operateType != "-1" && !useDBUnit)
                        {

                            // Pack rows are added only when nothing is transferred, a pack is
                            // present, operatetype is not "-1" and stored units are off; Master
                            // mode appends to the row's existing list, other modes start a new
                            // list for each size row.
                            IList packList;
                            if (Params.GetValue<int>("gridmode") == VchServiceUtils_GridMode.GridMode_Master)
                            {
                                packList = bak.GetValue<IList>("packList") ?? new HashObjectList();
                            }
                            else
                            {
                                packList = new HashObjectList();
                            }

                            IHashObject packRow = new HashObject();
                            packRow.Add("colorid", detail.GetValue<int>("colorid"));
                            packRow.Add("packid", detail.GetValue<string>("packid"));
                            packRow.Add("packusercode", detail.GetValue<string>("packusercode"));
                            packRow.Add("packname", detail.GetValue<string>("packname"));
                            // A pack quantity of "0" is stored as null.
                            packRow.Add("packqty", detail.GetValue<string>("packqty") == "0" ? null : detail.GetValue<string>("packqty"));
                            packList.Add(packRow);

                            bak["packList"] = packList;
                        }


                        //汇总两条相同记录
                        bool cunzai = false;

                        // Each size row is added into the row totals, e.g. size rows with total 60
                        // and 40 give a row total of 100; qty stays 0 under operatetype "-1".
                        bak["sizegroupid"] = detail["sizegroupid"].ToString();
                        bak["qty"] = (operateType == "-1" ? 0 : bak.GetValue<decimal>("qty") + it.GetValue<decimal>("qty"));
                        bak["total"] = bak.GetValue<decimal>("total") + it.GetValue<decimal>("total");
                        bak["discounttotal"] = bak.GetValue<decimal>("discounttotal") + it.GetValue<decimal>("discounttotal");
                        bak["taxtotal"] = bak.GetValue<decimal>("taxtotal") + it.GetValue<decimal>("taxtotal");
                        bak["bargaintotal"] = bak.GetValue<decimal>("bargaintotal") + it.GetValue<decimal>("bargaintotal");
                        bak["convert"] = bak.GetValue<decimal>("convert") + it.GetValue<decimal>("convert");
                        bak["tax_total"] = bak.GetValue<decimal>("tax_total") + it.GetValue<decimal>("tax_total");
                        bak["retailtotal"] = bak.GetValue<decimal>("retailtotal") + it.GetValue<decimal>("retailtotal");
                        bak["costtotal"] = bak.GetValue<decimal>("costtotal") + it.GetValue<decimal>("costtotal");
                        bak["joincosttotal"] = bak.GetValue<decimal>("joincosttotal") + it.GetValue<decimal>("joincosttotal");
                        bak["salemoney"] = bak.GetValue<decimal>("salemoney") + it.GetValue<decimal>("salemoney");
                        // singleunit keeps the line's flag only with stored units, otherwise 0.
                        bak["singleunit"] = useDBUnit ? detail["singleunit"] : 0;

                        //中性包
                        if (transferNumber > 0 && operateType != "-1" && !useDBUnit)
                        {
                            // When a transfer number exists, pack fields are blanked on the row
                            // rather than listed.
                            bak["packid"] = 0;
                            bak["packqty"] = null;
                            bak["packusercode"] = "";
                            bak["packname"] = "";
                        }

                        // A size row whose color (taken from the line) and size already appear in
                        // the row's list is summed into that entry; otherwise the size row itself
                        // is appended.
                        foreach (IHashObject b in dt)
                        {
                            if (b.GetValue<int>("colorid") == detail.GetValue<int>("colorid") && b.GetValue<int>("sizeid") == it.GetValue<int>("sizeid"))
                            {
                                cunzai = true;
                                foreach (string b2 in key1)
                                    if (b2 != "colorid" && b2 != "sizeid" && b2 != "sizename")
                                        b[b2] = b.GetValue<decimal>(b2) + it.GetValue<decimal>(b2);
                            }
                        }
                        if (cunzai == false)
                        {
                            dt.Add(it);
                        }
                        // These values feed the row-break test for the next size row or line.
                        lastDetail = detail;

                        typeId = detail["typeid"].ToString();
                        colorid = detail.GetValue<int>("colorid");

                    }
                }
            }
            // The grid rows are stored on the header object under the caller-chosen key.
            Bill[Params.GetValue<string>("griddatafield")] = arr;

            return Bill;
        }

        public virtual string GetVchNumber(IHashObject Bill)
        {
            // Numbering is delegated with this service's _Service.
            return VchServiceUtils_BaseInfo.GetVchNumber(Bill, _Service);
        }

        public virtual IHashObject QueryBtypeInfo(string typeid)
        {
            IHashObject obj = new HashObject();
            obj["cmode"] = ("B");
            obj["sztypeid"] = (typeid);
            // FZGetBaseInfo is called with mode "B"; only the first row is returned, or null when
            // none comes back.
            IHashObjectList table = _dbHelper.ProcedureSelect("FZGetBaseInfo", obj);
            if (table.Count > 0)
            {
                return table[0];
            }
            return null;
        }

        public virtual IHashObject QueryBCtypeInfo(string branchid)
        {
            IHashObject obj = new HashObject();
            obj["cmode"] = ("BC");
            obj["sztypeid"] = (branchid);
            // Same procedure with mode "BC" and a branch id instead of a type id.
            IHashObjectList table = _dbHelper.ProcedureSelect("FZGetBaseInfo", obj);
            if (table.Count > 0)
            {
                return table[0];
            }
            return null;
        }

        public virtual IHashObject QueryVipInfo(string vipcardid, string vchcode)
        {
            IHashObject obj = new HashObject();
            obj["vipcardid"] = (vipcardid);
            obj["vchcode"] = (vchcode);
            // GetVchVipInfo is keyed by card id and voucher code; the first row or null is
            // returned.
            IHashObjectList table = _dbHelper.ProcedureSelect("GetVchVipInfo", obj);
            if (table.Count > 0)
            {
                return table[0];
            }
            return null;
        }

        /// <summary>
        /// Params holds gridmode (default 1), useDBUnit and a types list of rows with ptypeid and
        /// optional selectcolors; the result is one flat list of shaped grid rows for all requested
        /// types.
        /// </summary>
        public virtual IList QueryGridBaseInfo(IHashObject Params)
        {
            //是否进行条码重复检测 - 如果启用了颜色尺码，则一个条码对应一个商品的颜色和尺码，不会出现重复条码。如果是启用了颜色，则使用【使用颜色尺码】语句
            bool barcodeQueryEx = (Params.GetValue<int>("gridmode", 1) == VchServiceUtils_GridMode.GridMode_Detail && AppUtils.CheckUserConfig("syscon", "250", "0") == "1");

            bool useDBUnit = Params.GetValue<bool>("useDBUnit", false);

            string sql = "";
            //单据Grid,先查出商品
            if (Params.GetValue<int>("gridmode", 1) == VchServiceUtils_GridMode.GridMode_Master)
            {
                // Master mode returns one row per product; {0} and {1} form a prefix match, e.g.
                // ptypeid "00012" gives substring(p.TypeId,1,5)='00012', and {2} takes an optional
                // color filter.
                sql = "SELECT " + VchServiceUtils_BaseInfo.GetPtypeFields(_VchType, useDBUnit) + ",0 as qty ";
                sql += "FROM FN_GetPowerRangePList('" + AppUtils.UserInfo.UserID + "','') p ";
                sql += "WHERE [stop]=0 and substring(p.TypeId,1, {0}) = '{1}' {2} ";
                sql += "ORDER BY p.typeId";
            }

            //根据商品，查询其所有颜色，0数量
            if (Params.GetValue<int>("gridmode", 1) == VchServiceUtils_GridMode.GridMode_Standard)
            {
                // Standard mode returns one row per product and color, ordered by the color order.
                sql = "SELECT " + VchServiceUtils_BaseInfo.GetPtypeFields(_VchType, useDBUnit) + ",pc.ColorId,c.[Name] as ColorName,0 as qty ";
                sql += "FROM FN_GetPowerRangePList('" + AppUtils.UserInfo.UserID + "','') p ";
                sql += "INNER JOIN   PtypeColor pc ON p.TypeId = pc.PtypeId ";
                sql += "INNER JOIN   Color c ON pc.ColorId = c.ColorId ";
                sql += "WHERE [stop]=0 and substring(p.TypeId,1, {0}) = '{1}' {2} ";
                sql += "ORDER BY p.typeId,c.[Order] ";
            }

            //根据传入商品，查询其所有颜色和尺寸，0数量
            if (Params.GetValue<int>("gridmode", 1) == VchServiceUtils_GridMode.GridMode_Detail)
            {
                // Detail mode returns one row per product, color and size, ordered by color and
                // then size order.
                sql = "SELECT " + VchServiceUtils_BaseInfo.GetPtypeFields(_VchType, useDBUnit) + ", pc.ColorId, c.[Name] as ColorName, ps.SizeId, s.[Name] as SizeName, 0 as qty ";
                sql += "FROM FN_GetPowerRangePList('" + AppUtils.UserInfo.UserID + "','') p ";
                sql += "INNER JOIN   PtypeColor pc ON p.TypeId = pc.PtypeId ";
                sql += "INNER JOIN   Color c ON pc.ColorId = c.ColorId ";
                sql += "INNER JOIN   PtypeSize ps ON p.TypeId = ps.PtypeId ";
                sql += "INNER JOIN   Size s ON ps.SizeId = s.SizeId ";
                sql += "WHERE [stop]=0 and substring(p.TypeId,1, {0}) = '{1}' {2} ";
                sql += "ORDER BY p.typeId,c.[Order],s.[Order] ";
            }

            IList types = Params.GetValue<IList>("types");

            IHashObjectList allTypes = new HashObjectList();

            foreach (IHashObject row in types)
            {
                string ptypeid = row.GetValue<string>("ptypeid");
                string execSql = "";
                // Master mode ignores selectcolors, as its query has no color table to filter on.
                if (Params.GetValue<int>("gridmode", 1) == VchServiceUtils_GridMode.GridMode_Master || string.IsNullOrEmpty(row.GetValue<string>("selectcolors")))
                {
                    // Single quotes in the prefix are doubled before it is placed inside the SQL
                    // string literal.
                    execSql = String.Format(sql, ptypeid.Length, ptypeid.Replace("'", "''"), "");
                }
                else
                {
                    List<string> colorIds = new List<string>();
                    // Only entries that parse as integers enter the IN list, e.g. "3, x,7" becomes
                    // "3,7".
                    foreach (string colorId in row.GetValue<string>("selectcolors").Split(','))
                    {
                        int value;
                        if (int.TryParse(colorId.Trim(), out value)) colorIds.Add(value.ToString());
                    }
                    execSql = String.Format(sql, ptypeid.Length, ptypeid.Replace("'", "''"), " And c.ColorId in (" + string.Join(",", colorIds) + ") ");
                }
                // Each type uses its own DbHelper, disposed when its rows are read.
                using (DbHelper helper = AppUtils.CreateDbHelper())
                {
                    IHashObjectList rs1 = helper.Select(execSql);

                    string lastTypeid = "";

                    foreach (IHashObject rs in rs1)
                    {
                        IHashObject current = new HashObject();

                        // lastTypeid is passed so the helper knows the previous row's product; it
                        // starts empty for each requested type.
                        QueryGridBaseInfo_SetRowData(current, rs, Params, lastTypeid, true);

                        lastTypeid = rs["typeid"].ToString();

                        QueryGridBaseInfo_FillBarCode(current, barcodeQueryEx);

                        allTypes.Add(current);
                    }
                }
            }

            return (IList)allTypes;
        }
    }
}
