/*
 * Loads a stored goods bill for the client: it finds the neighbouring bill code in the chosen
 * direction, reads the bill header from DlyNdx, and turns the detail table into nested grid data.
 * LoadBillFromBtn calls LoadBillFromBtn_GetVchCode and then LoadBill. LoadBill runs LoadBillIndex,
 * LoadBillDetail and LoadBillDetail_Atype in that order and stops at the first negative result.
 * The detail loader merges adjacent rows that count as the same line into one grid row. Each grid
 * row holds a colour list, and each colour entry holds a size list, with amounts summed upward and
 * sign-flipped when the calc sign requires it. All SQL is built as text, and quoted values pass
 * through SqlText.
 */
using System;
using System.Data;
using CarpaServer;

namespace CarpaServer.vch
{
    public partial class GoodsBillServiceBase : IGoodsBillService, System.IDisposable
    {
		#region VchService

        #region LoadBill

        /// <summary>
        /// Steps to the previous or next bill. On success it returns returndata 0 with the bill.
        /// When no bill is found, or any exception is thrown, it returns returndata -1 with a
        /// message. The catch swallows the exception, so the caller always receives a result
        /// object.
        /// </summary>
        public virtual Galbenia.Web.Script.IHashObject LoadBillFromBtn(Galbenia.Web.Script.IHashObject Params)
        {
            InitializeBill();

            Galbenia.Web.Script.IHashObject obj = new Galbenia.Web.Script.HashObject();
            int VchCode = 0;
            try
            {
                VchCode = LoadBillFromBtn_GetVchCode(Params);

                // A loadtag of -1 means the previous bill, and any other value means the next one.
                // This matches the branch in LoadBillFromBtn_GetVchCode, which reads the same key.
                int LoadTag = Params.GetValue<int>("loadtag");
                // The lookup returns 0 when its max/min finds nothing, so 0 here is the not-found
                // case rather than a real bill code.
                if (VchCode == 0)
                {
                    obj["returndata"] = -1;
                    // The message is chosen by the same loadtag test: -1 gives the previous-bill
                    // text, and anything else gives the next-bill text.
                    obj["returnmessage"] = LoadTag == -1 ? "未找到上一张单据！" : "未找到下一张单据！";
                    return obj;
                }

                // LoadBill does not throw when its loaders fail. Instead it returns a hash holding
                // only vchcode, so returndata 0 can arrive with that stub bill.
                obj["bill"] = LoadBill(VchCode, LoadTag);
                obj["returndata"] = 0;
                obj["returnmessage"] = "";
            }
            catch
            {
                obj["returndata"] = -1;
                obj["returnmessage"] = "加载单据错误！";
            }

            return obj;
        }

        /// <summary>
        /// Builds one SQL batch. The batch first fills the session temp tables #branch, #btype and
        /// #employee from the permission functions. It then selects the max code below, or the min
        /// code above, the given one for this _VchType, limited by those tables. It returns 0 when
        /// nothing matches.
        /// </summary>
        public virtual int LoadBillFromBtn_GetVchCode(Galbenia.Web.Script.IHashObject Params)
        {
            string strSql = "";
            int VchCode = Params.GetValue<int>("vchcode");
            int Draft = Params.GetValue<int>("draft");
            // Each temp table is created only when it does not exist yet in the connection
            // session. A later call on the same session reuses the earlier contents instead of
            // refilling them.
            strSql += "IF OBJECT_ID('tempdb..#branch') IS NULL ";
            // An IsJmOperator user's branch list is limited to their own BranchID, while other
            // users pass "%" as the branch argument.
            strSql += string.Format(" select * into #branch from  FN_GetPowerRangeBCList('{0}','{1}'); "
                                    , SqlText(AppUtils.UserInfo.UserID)
                                    , AppUtils.UserInfo.IsJmOperator ? SqlText(AppUtils.UserInfo.BranchID) : "%");
            strSql += " IF OBJECT_ID('tempdb..#btype') IS NULL  ";
            strSql += string.Format(" select * into #btype from FN_GetPowerRangeBList('{0}','%','1,2,3,4,6,7'); ", SqlText(AppUtils.UserInfo.UserID));
            strSql += " IF OBJECT_ID('tempdb..#employee') IS NULL  ";
            strSql += string.Format(" select * into #employee from FN_GetPowerRangeEList('{0}','%');", SqlText(AppUtils.UserInfo.UserID));

            if (Params.GetValue<int>("loadtag") == -1)
            {
                // With no current code, the previous search uses 9999999 as its upper bound. For
                // example, vchcode 0 with loadtag -1 runs max(vchcode) where vchcode<9999999. In
                // the next direction, 0 stays as is, so min(vchcode) where vchcode>0 yields the
                // lowest matching code.
                if (VchCode == 0)
                    VchCode = 9999999;

                // A draft parameter of 1 searches rows with draft 1 or 10, and any other value
                // searches draft 2 or 4. The filters appended below start with "and", so they
                // extend this where clause.
                if (Draft == 1)
                    strSql += String.Format("select max(n.Vchcode) VchCode from Dlyndx n where n.draft in (1,10) and n.vchcode<{0} and n.vchtype={1} ", VchCode, _VchType);
                else
                    strSql += String.Format("select max(n.vchcode) vchcode from dlyndx n where n.draft in (2, 4) and n.vchcode<{0} and n.vchtype={1} ", VchCode, _VchType);
            }
            else
            {
                // Mirror of the previous branch: min over codes greater than the current one,
                // using the same draft sets.
                if (Draft == 1)
                    strSql += String.Format("select Min(n.Vchcode) VchCode from Dlyndx n where n.draft in (1,10) and n.vchcode>{0} and n.vchtype={1} ", VchCode, _VchType);
                else
                    strSql += String.Format("Select Min(n.Vchcode) VchCode from Dlyndx n where n.draft in (2, 4) and n.vchcode>{0} and n.Vchtype={1} ", VchCode, _VchType);
            }

            // An IsJmOperator user must match their branch in either branchid or branchid2. Other
            // users may match any branch listed in #branch.
            if (AppUtils.UserInfo.IsJmOperator)
                strSql += String.Format(" and (n.branchid='{0}' or n.branchid2='{0}') ", SqlText(AppUtils.UserInfo.BranchID));
            else
                strSql += " and exists(Select 1 from #branch bc Where bc.branchid=n.branchid or bc.branchid=n.branchid2) ";
            // A bill with a null or empty btypeid passes. A set btypeid must appear in #btype, and
            // the next line applies the same rule to etypeid against #employee.
            strSql += " and (n.btypeid is null or len(n.btypeid)=0 or exists(Select 1 from #btype b Where b.typeid=n.btypeid)) ";
            strSql += " and (n.etypeid is null or len(n.etypeid)=0 or exists(Select 1 from #employee e Where e.typeid=n.etypeid)) ";
            // For draft 1/10 searches without the YWCG_XGTRCG right, only bills whose InputNo
            // equals the current user are found.
            if (Draft == 1 && !UserLimit.YWCG_XGTRCG)
                strSql += "and (n.InputNo='" + SqlText(AppUtils.UserInfo.UserID) + "' ) ";

            // The batch runs as one command, so the temp tables exist when the final select reads
            // them.
            DataTable dt = _dbHelper.ExecuteSQL(strSql);
            // A max or min over zero rows still returns one row holding NULL. NULL turns into an
            // empty string, so it is caught here and mapped to 0.
            if (dt.Rows.Count == 0 || string.IsNullOrEmpty(dt.Rows[0][0].ToString()))
                return 0;

            return Convert.ToInt32(dt.Rows[0][0]);
        }

        /// <summary>
        /// The three loaders are joined with short-circuit ||. A negative result from any of them
        /// skips the rest and replaces the partly filled hash with one holding only vchcode. After
        /// a full load, the bill gets edit state, permission flags, user ID and check defaults, and
        /// the operation types are placed into _Service.Context.
        /// </summary>
        public virtual Galbenia.Web.Script.IHashObject LoadBill(int VchCode, int LoadTag)
        {
            Galbenia.Web.Script.IHashObject BillData = new Galbenia.Web.Script.HashObject();
            if (LoadBillIndex(VchCode, BillData) < 0 || LoadBillDetail(VchCode, BillData) < 0 || LoadBillDetail_Atype(VchCode, BillData) < 0)
            {
                BillData = new Galbenia.Web.Script.HashObject();
                BillData["vchcode"] = VchCode;
                return BillData;
            }
            // EditState "M" is set only when all three loaders succeed.
            BillData["EditState"] = "M";

            BillData["delDraftTip"] = AppUtils.CheckSysCon(85, 0) == 1;
            BillData["draftDel"] = UserLimit.YWCG_SCCG;
            BillData["draftOtherDel"] = UserLimit.YWCG_XGTRCG;
            BillData["UserID"] = AppUtils.UserInfo.UserID;

            BillData["checkindex"] = -1;
            BillData["checknumber"] = 0;

            // The checkArap value is taken straight from ExecuteIntSQL on the syscon row with
            // [order]=89 and stats=1.
            BillData["checkArap"] = _dbHelper.ExecuteIntSQL("select 1 from syscon  where [order]=89 and  stats=1");

            // Picks the branch for the operation lookup: bctypeid2 when it is non-empty, otherwise
            // bctypeid. Both keys are aliases created by LoadBillIndex and lower-cased during its
            // copy step.
            string bctypeid = string.IsNullOrEmpty(BillData.GetValue<string>("bctypeid2")) ? (string)BillData["bctypeid"] : (string)BillData["bctypeid2"];
            // phid is read as a string and compared to "2"; a bill without a phid key counts as
            // false.
            bool isNbth = BillData.ContainsKey("phid") && BillData.GetValue<string>("phid") == "2";
            // When isNbth is true or _VchType is "24", -1 is passed. Otherwise _VchType must parse
            // as an int, or int.Parse throws here.
            _Service.Context["OpTypeItems"] = VchServiceUtils_Config.GetOperationInfos((isNbth || _VchType == "24") ? -1 : int.Parse(_VchType), bctypeid);
            _Service.Context["isNBTH"] = isNbth;
            return BillData;
        }

        /// <summary>
        /// Reads the header row for VchCode from DlyNdx, using name subqueries and a left join to
        /// VipCards, and copies every column into Bill. It returns -1 when the query throws, -2
        /// when no row exists, and 0 otherwise.
        /// </summary>
        public virtual int LoadBillIndex(int VchCode, Galbenia.Web.Script.IHashObject Bill)
        {
            /////////////////////////////////////
            ///SQL
            /////////////////////////////////////
            string strSql = "";
            strSql += "Select ";
            strSql += "(Select fullname From Employee Where typeid = n.EtypeId) as efullname,";
            strSql += "(Select fullname From Department Where typeid = n.DtypeId) as dfullname,";
            strSql += "(Select fullname From Btype Where typeid = n.BtypeId) as bfullname,";
            strSql += "(Select fullname From Stock Where typeid = n.KtypeId) as kfullname,";
            strSql += "(Select fullname From Stock Where typeid = n.KtypeId2) as kfullname2,";

            strSql += "branchid as bctypeid,branchid2 as bctypeid2,branchid3 as bctypeid3,";
            strSql += "(Select fullname From branch Where branchid = n.branchid) as bcfullname,";
            strSql += "(Select fullname From branch Where branchid = n.branchid2) as bcfullname2,";
            strSql += "(Select fullname From branch Where branchid = n.branchid3) as bcfullname3,";

            strSql += "(Select fullname From Employee Where typeid = n.inputno) as inputnoname,";
            strSql += "(Select fullname From Employee Where typeid = n.inputno1) as inputno1name,";
            strSql += "(Select fullname From Employee Where typeid = n.inputno2) as inputno2name,";
            strSql += "(Select fullname From Employee Where typeid = n.inputno3) as inputno3name,";
            strSql += "(Select fullname From Employee Where typeid = n.inputno4) as inputno4name,";

            strSql += "v.cardno as vipcardno,v.holdername as vipholdername,";
            // For draft 2 or 4, the VIP points and balance come from the values stored on the
            // bill. Other drafts show the card's current undointegral and SaveMoney.
            strSql += "vipintegral = case when (n.[draft]=2 or n.[draft]=4) then n.[LastUnDoIntegral] else v.undointegral end, ";
            strSql += "vipbalance = case when (n.[draft]=2 or n.[draft]=4) then n.[ForeVIPBalance] else v.SaveMoney end, ";
            strSql += "n.[BillType],n.[VchType],n.[Vchcode],n.[Draft],n.[Redold],n.[Date],n.[Number],n.[BtypeId],n.[EtypeId],";
            strSql += "n.[KtypeId],n.[KtypeId2],n.[IfCheck],n.[Checke],n.[Period],n.[RedWord],n.[Account],n.[InputNo],";
            strSql += "n.[Qty],n.[Total],n.[InvoiceTag],n.[InvoiceTotal],n.[Dtypeid],n.[VipCardID],n.[VipDiscount],";
            strSql += "n.[BarterType],n.[InputNO1],n.[InputNO2],n.[InputNO3],n.[InputNO4],n.[InputNO5],n.[CheckAndAccept],";
            strSql += "n.[IfOut],n.[LimitTime],n.[DlyVchcode],n.[ZdDiscount],n.[ZdDiscountprice],n.[Preferential],n.[AcceptState],";
            strSql += "n.[AtypeId],n.[AtypeTotal],n.[ExpandId],n.[BackMoney],n.[IsExported],n.[Flag],n.[YSYFTotal],";
            strSql += "n.[ForeignVchcode],n.[AccountTime],n.[SiteId],n.[RetailBackFlag],n.[CurrUnDoIntegral],n.[LastUnDoIntegral],";
            strSql += "n.[VerifyFlow],n.[LJYSYFTotal],n.[ForeVIPBalance],n.[OrderList],n.[Summary],n.[SkipFlag],n.[Comment],n.ems,n.emsaddtel,n.[phid],n.printnum,n.checkdate,";
            // The {0} placeholder is filled by the string.Format call below with the user's
            // BranchID, giving a prefix LIKE match. Because that Format runs over the whole
            // statement, any literal brace added to this SQL must be doubled.
            strSql += "(SELECT Control FROM BillPrintControl WHERE Vchtype =n.Vchtype AND Branchid LIKE '{0}%') AS printControl ";

            strSql += "From DlyNdx n ";
            strSql += "Left Join VipCards v On v.cardid=n.vipcardid ";
            // VchCode is an int, so it is appended without quoting.
            strSql += "Where VchCode=" + VchCode.ToString();
            strSql = string.Format(strSql, SqlText(AppUtils.UserInfo.BranchID));

            DataTable dtbill;
            try
            {
                dtbill = _dbHelper.ExecuteSQL(strSql);
            }
            catch
            {
                return -1;
            }

            // -2 separates a missing bill from a failed query (-1). LoadBill treats both as
            // failure.
            if (dtbill.Rows.Count == 0)
                return -2;


            /////////////////////////////////////
            ///Copy
            /////////////////////////////////////
            foreach (System.Data.DataColumn clm in dtbill.Columns)
            {
                // Only the first row is copied, and keys are lower-cased. Later code relies on
                // those keys, for example "draft", "number", "vchtype", "redword" and "phid".
                Bill[clm.ColumnName.ToLower()] = dtbill.Rows[0][clm];
            }

            // A number is generated only when draft is 1, the number is empty, and system setting
            // 13 is 1.
            if (Bill.GetValue<int>("draft") == 1
                && string.IsNullOrEmpty(Bill.GetValue<string>("number"))      //没有单号
                && AppUtils.CheckSysCon(13, 0) == 1)
            {
                //新的单据必须都赋值单据号
                Bill["number"] = VchServiceUtils_BaseInfo.GetVchNumber(Bill, _Service);

                //如果取不到单号,在文本框里显示
                Bill["isnewnumber"] = string.IsNullOrEmpty(Bill["number"].ToString()) ? "0" : "1";
            }

            //审核状态=========
            Bill["auditstate"] = AppUtils.GetAuditState(VchCode, false);

            return 0;
        }

        /// <summary>
        /// Uses no override settings, so the table, usedtype and result key fall back to what
        /// SaveBillDetail_GetValue gives for a null objSetValue.
        /// </summary>
        public virtual int LoadBillDetail(int VchCode, Galbenia.Web.Script.IHashObject Bill)
        {
            return LoadBillDetail_Ex(VchCode, Bill, null);
        }

        /// <summary>
        /// Builds grid data in three levels: grid row, then a DF_ColorQty list of colour rows, then
        /// a DF_SizeQty list of size rows. objSetValue can supply the table name, usedtype and the
        /// Bill key that receives the grid. It returns -1 only when the main detail query throws.
        /// </summary>
        public virtual int LoadBillDetail_Ex(int VchCode, Galbenia.Web.Script.IHashObject Bill, Galbenia.Web.Script.IHashObject objSetValue)
        {
            // The context must already hold goodsInputStyle. Unboxing a missing (null) value into
            // the enum throws before any query runs.
            bool enableSingleUnit = (VchServiceUtils_OperateBill.VchUseColumn)_Service.Context["goodsInputStyle"] == VchServiceUtils_OperateBill.VchUseColumn.DBUnitColumn;
            string detailTable = SaveBillDetail_GetValue<string>("table", objSetValue, null, string.Empty);
            if (string.IsNullOrEmpty(detailTable))
            {
                // Without an override, draft "2" reads dlydata and any other draft reads bakdly.
                // The size query below appends "detail" to this name, so a matching detail table
                // must exist.
                detailTable = Bill["draft"].ToString() == "2" ? "dlydata" : "bakdly";
            }
            /////////////////////////////////////
            ///SQL
            /////////////////////////////////////
            string strSql = "";
            strSql += "select b.BillType,b.DlyOrder,b.Vchcode,b.VchType,b.BranchID,b.AtypeId,b.BtypeId,b.EtypeId,b.KtypeId,b.Dtypeid,b.PtypeId,b.CostMode";
            strSql += ",b.Qty,b.ColorId,b.Discount,b.VipCardID,b.VipDiscount,b.DiscountPrice,b.CostPrice,b.RetailPrice,b.TaxPrice,b.Price,b.CostTotal";
            strSql += ",b.Total,b.TaxTotal,b.Tax_Total,b.BargainTotal,b.DiscountTotal,b.Tax,b.[Date],b.UsedType,b.Period,b.Unit,b.[Convert],b.JoinCostPrice";
            strSql += ",b.JoinCostTotal,b.MarketDiscount,b.MarketDiscount1,b.SaleMoney,b.PackCode,b.PackRate,b.PackQty,b.IfSupply,b.Comment,b.RowOrder";
            strSql += ",b.SaleMode,b.CustValue1,b.CustValue2,b.CustValue3,b.CustValue4,b.CustValue5,b.CustValue6,b.OpID,b.PHRows,p.singleunit as ptypesingleunit,b.singleunit";
            strSql += ",b.packcode as packid,d.usercode as packusercode,d.pmname as packname";
            // Line retail total is retailprice*qty, rounded to Pub_Total decimals in SQL.
            strSql += ",round(b.retailprice*b.qty," + AppUtils.ConfigNum.Pub_Total.ToString() + ") as retailtotal ";
            //ptype
            strSql += ",p.typeid,p.usercode,p.fullname,p.standard,p.type,p.area,p.unit1,p.unit2,p.unitrate1 as unitrate,p.coloridlist,p.sizeidlist,p.sizegroupid";
            strSql += ",c.name as colorname ";

            strSql += "from " + detailTable + " b ";

            strSql += "left join ptype p on b.ptypeid=p.typeid ";
            strSql += "left join color c on b.colorid = c.colorid ";
            strSql += "left join pmmain d on b.packcode=d.pmid ";

            // Rows with an empty ptypeid are skipped.
            strSql += "where b.vchcode=" + VchCode.ToString() + " and len(b.ptypeid)>0 ";
            if (_VchType == "9" || _VchType == "14")
            {
                strSql += "and p.deleted=0";
            }
            strSql += "and usedtype='" + SqlText(SaveBillDetail_GetValue<string>("usedtype", objSetValue, Bill, "1")) + "' ";

            // Ordering by dlyorder matters because each row is compared only with the one before
            // it. Rows of the same line that are not adjacent become separate grid rows.
            strSql += "Order by dlyorder";

            Galbenia.Web.Script.IHashObjectList dtDetail;
            try
            {
                dtDetail = _dbHelper.Select(strSql);
            }
            catch
            {
                return -1;
            }

            /////////////////////////////////////
            ///生成GridData
            /////////////////////////////////////            
            System.Collections.IList ptypeExists = VchServiceUtils_BaseInfo.GetPtypeUnique(_dbHelper, VchCode);//明細商家貨號要求不重複

            // Collects unique codes already assigned anywhere in this bill, so each code goes to
            // at most one size row.
            Galbenia.Web.Script.IHashObject nptypeExists = new Galbenia.Web.Script.HashObject();
            // lastRow holds the previous raw detail row and is used by the two same-row checks.
            Galbenia.Web.Script.IHashObject lastRow = new Galbenia.Web.Script.HashObject();
            Galbenia.Web.Script.IHashObjectList objGridData = new Galbenia.Web.Script.HashObjectList();

            // These three objects live across iterations, so a merged row adds its colour entry
            // and amounts to the current grid row.
            Galbenia.Web.Script.IHashObject detailRow = new Galbenia.Web.Script.HashObject();
            Galbenia.Web.Script.IHashObjectList objColorQty = new Galbenia.Web.Script.HashObjectList();
            Galbenia.Web.Script.IHashObject objColorRow = new Galbenia.Web.Script.HashObject();

            foreach (Galbenia.Web.Script.IHashObject row in dtDetail)
            {
                // True only when both the detail row and the product are marked single-unit.
                var unitsignsql = row.GetValue<bool>("singleunit") && row.GetValue<bool>("ptypesingleunit");
                // unitrate (default 1) is used only when both single-unit flags are set and the
                // context input style is DBUnitColumn. In every other case the rate is 1.
                decimal unit1rate = unitsignsql && enableSingleUnit
                                        ? row.GetValue<decimal>("unitrate", 1)
                                        : 1;

                // The sign is derived from the bill's vchtype, draft and redword plus the row's
                // usedtype. A non-positive sign sends values through GetFieldCalcSignValue below.
                int calcSign = VchServiceUtils_Data.GetCalcSign(Bill["vchtype"].ToString(),
                                        Convert.ToInt32(Bill["draft"]),
                                        Bill["redword"].ToString(),
                                        row["usedtype"].ToString());

                // A new grid row starts when either check reports that the row differs from
                // lastRow.
                if (!VchServiceUtils_Data.CheckIsSameRow(lastRow, row)
                    || !VchServiceUtils_Data.CheckIsSameRow_ByVchType(_VchType, lastRow, row))
                {
                    // For vchtype 251 or 252 with opid missing or 0, the bill takes the opid of
                    // the first row that starts a grid row.
                    if ((_VchType == "251" || _VchType == "252") && Bill.GetValue<int>("opid", 0) == 0)
                    {
                        //设定默认的undooptype  就是下一页的操作类型
                        Bill["opid"] = row.GetValue<string>("opid");
                    }

                    detailRow = new Galbenia.Web.Script.HashObject();
                    objGridData.Add(detailRow);

                    objColorQty = new Galbenia.Web.Script.HashObjectList();
                    detailRow[VchServiceUtils_CSDataField.DF_ColorQty] = objColorQty;

                    string fieldName = "";
                    // Copies every configured grid field from the raw row, using null where the
                    // column is absent. Any calcSign of 0 or below also goes through the sign
                    // function.
                    foreach (Galbenia.Web.Script.IHashObject item in _GridFields)
                    {
                        fieldName = item.GetValue<string>("datafield");
                        if (calcSign > 0)
                        {
                            detailRow[fieldName] = row.ContainsKey(fieldName) ? row[fieldName] : null;
                        }
                        else
                        {
                            //[小于0]设置数值为负数
                            detailRow[fieldName] = row.ContainsKey(fieldName) ? VchServiceUtils_Data.GetFieldCalcSignValue(fieldName, row[fieldName], calcSign) : null;
                        }
                    }

                    //货号资料尺码色码
                    detailRow[VchServiceUtils_CSDataField.DF_ColorList] = VchServiceUtils_BaseInfo.GetColor(_dbHelper, row["typeid"].ToString());
                    // The colour and size lists are fetched per product typeid, once for each new
                    // grid row, not once per product.
                    detailRow[VchServiceUtils_CSDataField.DF_SizeList] = VchServiceUtils_BaseInfo.GetSize(_dbHelper, row["typeid"].ToString());

                    //重设合计值 
                    detailRow["qty"] = 0;
                    // The totals are reset so they can be rebuilt below as the sum of the colour
                    // rows. This replaces the raw values that the field copy above may have set.
                    detailRow["total"] = 0;
                    detailRow["discounttotal"] = 0;
                    detailRow["taxtotal"] = 0;
                    detailRow["bargaintotal"] = 0;

                    detailRow["convert"] = 0;
                    detailRow["tax_total"] = 0;
                    detailRow["retailtotal"] = 0;
                    detailRow["costtotal"] = 0;
                    detailRow["joincosttotal"] = 0;

                    detailRow["salemoney"] = 0;
                    detailRow["singleunit"] = 0;
                }

                #region 设置表头编辑数据(SizeQty/)
                //size qty
                objColorRow = new Galbenia.Web.Script.HashObject();
                // Each raw detail row becomes exactly one colour row under the current grid row.
                objColorQty.Add(objColorRow);

                objColorRow["colorid"] = row["colorid"];
                // The colour amounts are stored already signed, so the sums below inherit the
                // sign.
                objColorRow["qty"] = VchServiceUtils_Data.GetFieldCalcSignValue("qty", row["qty"], calcSign);
                objColorRow["total"] = VchServiceUtils_Data.GetFieldCalcSignValue("total", row["total"], calcSign);
                objColorRow["discounttotal"] = VchServiceUtils_Data.GetFieldCalcSignValue("discounttotal", row["discounttotal"], calcSign);
                objColorRow["taxtotal"] = VchServiceUtils_Data.GetFieldCalcSignValue("taxtotal", row["taxtotal"], calcSign);
                objColorRow["bargaintotal"] = VchServiceUtils_Data.GetFieldCalcSignValue("bargaintotal", row["bargaintotal"], calcSign);

                objColorRow["convert"] = VchServiceUtils_Data.GetFieldCalcSignValue("convert", row["convert"], calcSign);
                objColorRow["tax_total"] = VchServiceUtils_Data.GetFieldCalcSignValue("tax_total", row["tax_total"], calcSign);
                objColorRow["retailtotal"] = VchServiceUtils_Data.GetFieldCalcSignValue("retailtotal", row["retailtotal"], calcSign);
                objColorRow["costtotal"] = VchServiceUtils_Data.GetFieldCalcSignValue("costtotal", row["costtotal"], calcSign);
                objColorRow["joincosttotal"] = VchServiceUtils_Data.GetFieldCalcSignValue("joincosttotal", row["joincosttotal"], calcSign);
                objColorRow["salemoney"] = VchServiceUtils_Data.GetFieldCalcSignValue("salemoney", row["salemoney"], calcSign);

                // Pack data is attached only when a pack id exists and the row is not single-unit
                // on both sides.
                if (!string.IsNullOrEmpty(row.GetValue<string>("packid"))
                    && !unitsignsql)
                {
                    objColorRow.Add("packid", row.GetValue<string>("packid"));
                    objColorRow.Add("packusercode", row.GetValue<string>("packusercode"));
                    objColorRow.Add("packname", row.GetValue<string>("packname"));
                    // A packqty of "0" is stored as null.
                    objColorRow.Add("packqty", row.GetValue<string>("packqty") == "0" ? null : row.GetValue<string>("packqty"));
                }

                // Converts this colour row's values. The flag true marks a detail level, while the
                // grid-row call below passes false.
                LoadBillDetail_Ex_UnitSingleToDouble(objColorRow, unit1rate, true, enableSingleUnit, row.GetValue<bool>("ptypesingleunit"));
                #endregion

                #region 设置表头数据
                detailRow["sizegroupid"] = row["sizegroupid"].ToString();
                // Adds the colour row into the grid total, with a missing value counting as 0. For
                // example, two merged rows with qty 3 and 5 leave the grid row at qty 8.
                detailRow["qty"] = detailRow.GetValue<decimal>("qty") + objColorRow.GetValue<decimal>("qty", 0);
                detailRow["total"] = detailRow.GetValue<decimal>("total") + objColorRow.GetValue<decimal>("total", 0);
                detailRow["discounttotal"] = detailRow.GetValue<decimal>("discounttotal") + objColorRow.GetValue<decimal>("discounttotal", 0);
                detailRow["taxtotal"] = detailRow.GetValue<decimal>("taxtotal") + objColorRow.GetValue<decimal>("taxtotal", 0);
                detailRow["bargaintotal"] = detailRow.GetValue<decimal>("bargaintotal") + objColorRow.GetValue<decimal>("bargaintotal", 0);

                detailRow["convert"] = detailRow.GetValue<decimal>("convert") + objColorRow.GetValue<decimal>("convert", 0);
                detailRow["tax_total"] = detailRow.GetValue<decimal>("tax_total") + objColorRow.GetValue<decimal>("tax_total", 0);
                detailRow["retailtotal"] = detailRow.GetValue<decimal>("retailtotal") + objColorRow.GetValue<decimal>("retailtotal", 0);
                detailRow["costtotal"] = detailRow.GetValue<decimal>("costtotal") + objColorRow.GetValue<decimal>("costtotal", 0);
                detailRow["joincosttotal"] = detailRow.GetValue<decimal>("joincosttotal") + objColorRow.GetValue<decimal>("joincosttotal", 0);

                detailRow["salemoney"] = detailRow.GetValue<decimal>("salemoney") + objColorRow.GetValue<decimal>("salemoney", 0);
                // singleunit takes the value of the last row merged into this grid row.
                detailRow["singleunit"] = row["singleunit"];

                // The ConvertToDBU marker limits the grid-row conversion to once, right after the
                // first colour row is summed in. Amounts from rows merged later are added without
                // a further conversion of the grid row.
                if (!detailRow.ContainsKey("ConvertToDBU"))
                {
                    LoadBillDetail_Ex_UnitSingleToDouble(detailRow, unit1rate, false, enableSingleUnit, row.GetValue<bool>("ptypesingleunit"));
                    detailRow.Add("ConvertToDBU", true);
                }
                #endregion

                #region 创建子单据信息xx(sizeqty)
                // Per-size rows are looked up by this row's dlyorder. Each size's retailtotal is
                // recomputed from the row's retailprice, rounded to Pub_Total decimals.
                strSql = "select ColorID,SizeID,Qty,CostTotal,Total,TaxTotal,Tax_Total,BargainTotal,[Convert],DiscountTotal,JoinCostTotal ";
                strSql += ",round(Qty*" + row.GetValue<decimal>("retailprice").ToString() + "," + AppUtils.ConfigNum.Pub_Total + ") as retailtotal,salemoney ";
                strSql += "from " + detailTable + "detail where dlyorder={0} order by colorid,sizeid";
                strSql = string.Format(strSql, row["dlyorder"].ToString());

                Galbenia.Web.Script.IHashObjectList dtDetail_Size = _dbHelper.Select(strSql);

                //在最后一个尺码拆分零售金额
                decimal restdRetailTotal = row.GetValue<decimal>("retailtotal", 0);
                // Starts from the row's rounded retailtotal and subtracts each size's rounded
                // share, then puts the remainder on the last size. For example, a row total of
                // 10.00 over three sizes of 3.33 leaves 0.01, so the last size becomes 3.34 and
                // the sizes sum to 10.00.
                foreach (Galbenia.Web.Script.IHashObject rowSize in dtDetail_Size)
                {
                    restdRetailTotal -= rowSize.GetValue<decimal>("retailtotal", 0);
                    //最后一个尺码
                    if (dtDetail_Size.IndexOf(rowSize) == dtDetail_Size.Count - 1)
                    {
                        // IndexOf identifies the last size, which absorbs the rounding remainder
                        // before any sign change.
                        rowSize["retailtotal"] = rowSize.GetValue<decimal>("retailtotal", 0) + restdRetailTotal;
                    }
                    if (calcSign < 0)//设置数值为负数
                    {
                        var fields = new string[rowSize.Count];
                        rowSize.Keys.CopyTo(fields, 0);//为了避免集合逐渐减少,复制key数组
                        // Each field name goes to GetFieldCalcSignValue, which decides per name
                        // how the value is signed.
                        foreach (var fd in fields) rowSize[fd] = VchServiceUtils_Data.GetFieldCalcSignValue(fd, rowSize[fd], calcSign);
                    }

                    // A null list means the bill has no unique item codes, so size rows skip the
                    // code matching and only get the unit conversion.
                    if (ptypeExists == null)
                    {
                        LoadBillDetail_Ex_UnitSingleToDouble(rowSize, unit1rate, true, enableSingleUnit, row.GetValue<bool>("ptypesingleunit"));
                        continue;
                    }

                    //删除已存在的或是不同型色的
                    Galbenia.Web.Script.IHashObject sizeUniqueCodes = new Galbenia.Web.Script.HashObject();
                    // Picks every code whose ptypeid, colorid and sizeid match this row and size
                    // and that has not been used yet. Each chosen code is recorded in both the
                    // per-size set and the bill-wide set.
                    foreach (Galbenia.Web.Script.IHashObject classptypeexist in ptypeExists)
                    {
                        if (
                         !nptypeExists.ContainsKey(classptypeexist.GetValue<string>("uniquecode"))
                         && row["typeid"].ToString() == classptypeexist.GetValue<string>("ptypeid")
                         && row.GetValue<int>("colorid") == classptypeexist.GetValue<int>("colorid")
                         && rowSize.GetValue<int>("sizeid") == classptypeexist.GetValue<int>("sizeid")
                         )
                        {
                            sizeUniqueCodes.Add(classptypeexist.GetValue<string>("uniquecode"), classptypeexist.GetValue<string>("uniquecode"));
                            nptypeExists.Add(classptypeexist.GetValue<string>("uniquecode"), classptypeexist.GetValue<string>("uniquecode"));
                        }
                    }
                    if (sizeUniqueCodes.Count > 0)
                    {
                        var vals = new string[sizeUniqueCodes.Count];
                        sizeUniqueCodes.Keys.CopyTo(vals, 0);
                        // Codes are stored on the size row as a string array only when at least
                        // one matched.
                        rowSize[VchServiceUtils_CSDataField.DF_UniqueCode] = vals;
                    }

                    // Same conversion as in the null-list case, now applied after the codes have
                    // been attached.
                    LoadBillDetail_Ex_UnitSingleToDouble(rowSize, unit1rate, true, enableSingleUnit, row.GetValue<bool>("ptypesingleunit"));
                }

                // The size list is attached to the colour row created for this raw row.
                objColorRow[VchServiceUtils_CSDataField.DF_SizeQty] = dtDetail_Size;
                #endregion

                lastRow = row;
            }
            // The grid is stored in Bill under the key given by SaveBillDetail_GetValue for
            // "griddatafield", which falls back to "details". When there are no detail rows, an
            // empty list is stored.
            Bill[this.SaveBillDetail_GetValue<string>("griddatafield", objSetValue, null, "details")] = objGridData;

            return 0;
        }

        /// <summary>
        /// Doubles each single quote so the text can sit inside a quoted SQL literal. A null value
        /// gives an empty string through Convert.ToString.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
        #endregion

        #endregion VchService
	}
}
