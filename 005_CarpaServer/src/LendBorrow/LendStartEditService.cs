/*
 * Edits the opening lend/borrow balance of one goods item held by one counterparty in one
 * warehouse. Each balance is a row in inigoodslend keyed by the ptypeid/btypeid/ktypeid triple.
 * Initialize calls LendStart to copy the incoming page parameters into fields and read the stored
 * row's quantities. It then publishes them into Context and into the hash built by returnObj, so
 * the page keeps the triple it opened with as oldPtypeid/oldBtypeid/oldKtypeid. LendStartSave
 * receives that hash back and resolves each of the three entries by ID or by name, rejecting
 * category nodes and duplicates. It then deletes the row under the old triple and inserts the new
 * one in one transaction.
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.Service;

namespace CarpaServer.LendBorrow
{
    /// <summary>
    /// Requires a logged-in user through NeedLogin. The instance fields carry state from LendStart
    /// to Initialize and returnObj, so LendStart must run before either reads them.
    /// </summary>
    [Galbenia.Web.Script.NeedLogin]
    public class LendStartEditService : PageService
    {
        string ptypeid = string.Empty;
        string btypeid = string.Empty;
        string ktypeid = string.Empty;
        string mode = string.Empty;
        string ptypeid2 = string.Empty;
        string btypeid2 = string.Empty;
        string ktypeid2 = string.Empty;
        string pfullname = string.Empty;
        string bfullname = string.Empty;
        string kfullname = string.Empty;
        /// <summary>
        /// The x-suffixed quantities come from the page parameters, i.e. what the caller already
        /// displayed. They are sent back to the page as the old lend/borrow quantities.
        /// </summary>
        decimal lendQtyx = 0;
        decimal lendNqtyx = 0;
        decimal borrowQtyx = 0;
        decimal borrowNqtyx = 0;
        /// <summary>
        /// Quantities read from the stored inigoodslend row. They keep their initial 0 when no row
        /// matches the triple.
        /// </summary>
        decimal lendqty = 0;
        decimal nlendqty = 0;
        decimal borrowqty = 0;
        decimal nborrowqty = 0;

        /// <summary>
        /// LendStart must fill the fields before any Context entry or returnObj reads them. With an
        /// empty ktypeid2 the page is always enabled. Otherwise the warehouse's stypeid is looked
        /// up and the page is enabled only when GetIniSflag reports false for it.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            LendStart(PageParams);
            Context["oldPtypeid"] = ptypeid2;
            Context["oldBtypeid"] = btypeid2;
            Context["oldKtypeid"] = ktypeid2;
            //只读判断
            if (String.IsNullOrEmpty(ktypeid2))
                Context["enabled"] = true;
            else
                Context["enabled"] = !ServiceUtils.GetIniSflag(getStypeFormKtype(ktypeid2));
            Context["oldLendQty"] = lendQtyx;
            Context["oldBorrowQty"] = borrowQtyx;
            // The hash holds both the source triple from the request and the copy that
            // LendStartSave later compares against.
            Context["obj"] = returnObj(PageParams);

            Context["floatnum"] = FloatNum();

  
            // This check reads ktypeid straight from PageParams and negates the warehouse opening
            // flag from GetIniKflag.
            Context["account"] = !ServiceUtils.GetIniKflag(PageParams.GetValue<string>("ktypeid"));
        }

        /// <summary>
        /// Builds the hash the page edits and posts back to LendStartSave. The src* and old* keys
        /// both start as the incoming triple, while ptypeid/btypeid/ktypeid are the editable
        /// copies. lend/borrow come from the stored row, whereas oldLendQty/oldBorrowQty come from
        /// the page parameters.
        /// </summary>
        private IHashObject returnObj(IHashObject pageParams)
        {
            IHashObject objtemp = new HashObject();
            objtemp["srcPtypeid"] = pageParams["ptypeid"].ToString();
            objtemp["srcBtypeid"] = pageParams["btypeid"].ToString();
            objtemp["srcKtypeid"] = pageParams["ktypeid"].ToString();
            objtemp["oldPtypeid"] = ptypeid2;
            objtemp["oldBtypeid"] = btypeid2;
            objtemp["oldKtypeid"] = ktypeid2;
            objtemp["oldLendQty"] = lendQtyx;
            objtemp["oldBorrowQty"] = borrowQtyx;
            objtemp["oldlendnqty"] = lendNqtyx;
            objtemp["oldborrownqty"] = borrowNqtyx;

            objtemp["mode"] = pageParams["mode"].ToString();
            objtemp["lend"] = lendqty;
            objtemp["borrow"] = borrowqty;
            objtemp["lendnqty"] = nlendqty;
            objtemp["borrownqty"] = nborrowqty;
            objtemp["ptypeid"] = ptypeid2;
            objtemp["btypeid"] = btypeid2;
            objtemp["ktypeid"] = ktypeid2;
            objtemp["pfullname"] = pfullname;
            objtemp["bfullname"] = bfullname;
            objtemp["kfullname"] = kfullname;
            // Convert.ToString turns a null or DBNull scalar into an empty string, so a missing
            // base unit shows as blank.
            objtemp["unitename"] = BaseUnit(ptypeid2);
            objtemp["stypeid"] = pageParams.GetValue<string>("stypeid", "");

            // An empty stypeid is passed on when the page sent none.
            IHashObject obj = getSType(pageParams.GetValue<string>("stypeid", ""));
            objtemp["sfullname"] = obj.GetValue<string>("fullname", ""); ;
            return objtemp;
        }

        /// <summary>
        /// Copies the triple, the three names and the caller's quantities into fields, then reads
        /// the first inigoodslend row for that triple. Convert.ToDecimal turns a null parameter
        /// into 0 and throws on non-numeric text.
        /// </summary>
        public void LendStart(IHashObject pageParams)
        {
            ptypeid2 = pageParams["ptypeid"].ToString();
            btypeid2 = pageParams["btypeid"].ToString();
            ktypeid2 = pageParams["ktypeid"].ToString();
            pfullname = pageParams["pfullname"].ToString();
            bfullname = pageParams["bfullname"].ToString();
            kfullname = pageParams["kfullname"].ToString();
            borrowQtyx = Convert.ToDecimal(pageParams["borrow"]);
            lendQtyx = Convert.ToDecimal(pageParams["lend"]);
            borrowNqtyx = Convert.ToDecimal(pageParams["borrownqty"]);
            lendNqtyx = Convert.ToDecimal(pageParams["lendnqty"]);

            string sql = "SELECT TOP 1 lendqty,nlendqty,borrowqty,nborrowqty FROM inigoodslend WHERE btypeid=@btypeid AND ptypeid=@ptypeid AND ktypeid=@ktypeid ";
            DataRow dr;
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@btypeid", pageParams["btypeid"].ToString());
                db.AddParameter("@ptypeid", pageParams["ptypeid"].ToString());
                db.AddParameter("@ktypeid", pageParams["ktypeid"].ToString());
                dr= db.ExecuteFirstRowSQL(sql);
            }
            // Without a matching row the stored-quantity fields stay at 0.
            if (dr != null)
            {
                lendqty = Convert.ToDecimal(dr["lendqty"]);
                nlendqty = Convert.ToDecimal(dr["nlendqty"]);
                borrowqty = Convert.ToDecimal(dr["borrowqty"]);
                nborrowqty = Convert.ToDecimal(dr["nborrowqty"]);
            }
        }

        /// <summary>
        /// 获取指定仓库的stypeid
        /// </summary>
        /// <param name="ktypeid"></param>
        /// <returns></returns>
        public string getStypeFormKtype(string ktypeid)
        {

            // When no stock row has this typeid, ExecuteFirstRowSQL gives null and the indexing in
            // the return statement throws.
            DataRow stype = null;

            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@ktypeid", ktypeid);
                stype = db.ExecuteFirstRowSQL("select stypeid from stock where typeid=@ktypeid");
            }
            return stype["stypeid"].ToString();
        }


        /// <summary>
        /// 获取指定Stype的全称
        /// </summary>
        /// <param name="stypeid"></param>
        /// <returns></returns>
        private IHashObject getSType(string stypeid)
        {
            // Returns the first Stype row with only its fullname column; returnObj reads it by
            // that key.
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@stypeid", stypeid);
                return db.SelectFirstRow("select fullname from Stype where typeid=@stypeid");
            }
        }



        /// <summary>
        /// Joins the item's baseunitid to Ptype_Units to get the base unit's display name.
        /// </summary>
        private string BaseUnit(string ptypeid)
        {
            string returnName;
            string sql = "select b.fullname as unitename From ptype a join Ptype_Units b on a.baseunitid=b.UnitsId where a.typeid=@ptypeid ";
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@ptypeid", ptypeid);
                returnName = Convert.ToString(db.ExecuteScalerSQL(sql));
            }
            return returnName;
        }

        /// <summary>
        /// 保存借欠期初数据
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [WebMethod]
        public HashObject LendStartSave(HashObject obj)
        {
            // Result convention: re 0 with the success message, or re 1 with the reason for the
            // first failed check. A database error inside the transaction is rethrown instead of
            // being returned.
            HashObject backobj = new HashObject();
            backobj["re"] = 0;
            backobj["msg"] = "借欠期初保存成功！";

            
            // Only the values edit and ins are compared below. ins also selects the add wording in
            // the duplicate message.
            string mode = obj["mode"].ToString();
            //当前单据
            string ptypeid = obj["ptypeid"].ToString();
            string btypeid = obj["btypeid"].ToString();
            string ktypeid = obj["ktypeid"].ToString();
            //源单据
            string srcPtypeid = obj["srcPtypeid"].ToString();
            string srcBtypeid = obj["srcBtypeid"].ToString();
            string srcKtypeid = obj["srcKtypeid"].ToString();
            //使用单据
            string oldPtypeid = obj["oldPtypeid"].ToString();
            string oldBtypeid = obj["oldBtypeid"].ToString();
            string oldKtypeid = obj["oldKtypeid"].ToString();

            string pfullname = obj["pfullname"].ToString();
            string bfullname = obj["bfullname"].ToString();
            string kfullname = obj["kfullname"].ToString();
            //传入单据的值
            decimal borrow = Convert.ToDecimal(obj["borrow"]);
            decimal borrownqty = Convert.ToDecimal(obj["borrownqty"]);

            decimal lend = Convert.ToDecimal(obj["lend"]);
            decimal lendnqty = Convert.ToDecimal(obj["lendnqty"]);

            decimal oldBorrowQty = Convert.ToDecimal(obj["oldBorrowQty"]);
            decimal oldLendQty = Convert.ToDecimal(obj["oldLendQty"]);

            decimal qty = 0;
            decimal nqty = 0;

            // Net quantity is borrow minus lend. For example, borrow 5 and lend 2 store qty 3, and
            // lend 4 with borrow 0 stores -4. nqty does the same with the secondary quantities.
            qty = (borrow - lend);
            nqty = (borrownqty - lendnqty);
            decimal oldqty = (oldBorrowQty - oldLendQty);

            DataRow dr;
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // A pfullname equal to either fixed all-customers or all-suppliers label is
                // rejected before any lookup.
                if (pfullname == "所有客户")
                {
                    backobj["re"] = 1;
                    backobj["msg"] = "【所有客户】不能添加借欠期初！";
                    return backobj;
                }
                if (pfullname == "全部供货商")
                {
                    backobj["re"] = 1;
                    backobj["msg"] = "【全部供货商】不能添加借欠期初！";
                    return backobj;
                }

                // Counterparty resolution first looks for a btype row matching both the typed name
                // (user code or full name) and the posted btypeid. On a miss it takes the first
                // row matching the name alone and uses its TypeID. The sonnum check, where a value
                // above 0 marks a category, applies only when the ID matched.
                db.AddParameter("@name", bfullname);
                db.AddParameter("@typeid", btypeid);
                dr = db.ExecuteFirstRowSQL("Select TypeID,sonnum From btype Where (UserCode =@name or FullName=@name) and TypeID=@typeid");
                if (dr == null)//是名称
                {
                    db.AddParameter("@name", bfullname);
                    dr = db.ExecuteFirstRowSQL("Select TypeID,sonnum From btype Where (UserCode =@name or FullName=@name)");
                    if (dr == null)//是名称都找不到
                    {
                        backobj["re"] = 1;
                        backobj["msg"] = "没有这个往来单位！";
                        return backobj;
                    }


                    btypeid = dr["typeid"].ToString();
                }
                else//是ID
                {
                    if (Convert.ToInt16(dr["sonnum"]) > 0)//如果不为0表明是分类
                    {
                        backobj["re"] = 1;
                        backobj["msg"] = "只能输入具体的往来单位！";
                        return backobj;
                    }
                }

                // The warehouse is resolved the same way against stock. The name-only match can
                // replace ktypeid with the TypeID found.
                db.AddParameter("@name", kfullname);
                db.AddParameter("@typeid", ktypeid);
                dr = db.ExecuteFirstRowSQL("Select TypeID,sonnum From stock Where (UserCode =@name or FullName=@name) and TypeID=@typeid");
                if (dr == null)//是名称
                {
                    db.AddParameter("@name", kfullname);
                    dr = db.ExecuteFirstRowSQL("Select TypeID,sonnum From stock Where (UserCode =@name or FullName=@name)");
                    if (dr == null)//是名称都找不到
                    {
                        backobj["re"] = 1;
                        backobj["msg"] = "没有这个仓库！";
                        return backobj;
                    }

                    ktypeid = dr["typeid"].ToString();
                }
                else//是ID
                {
                    if (Convert.ToInt16(dr["sonnum"]) > 0)//如果不为0表明是分类
                    {
                        backobj["re"] = 1;
                        backobj["msg"] = "只能输入具体的仓库！";
                        return backobj;
                    }

                }

                // The item is resolved the same way against ptype, possibly replacing ptypeid.
                db.AddParameter("@name", pfullname);
                db.AddParameter("@typeid", ptypeid);
                dr = db.ExecuteFirstRowSQL("Select TypeID,sonnum From ptype Where (UserCode =@name or FullName=@name) and TypeID=@typeid");
                if (dr == null)//是名称
                {
                    db.AddParameter("@name", pfullname);
                    dr = db.ExecuteFirstRowSQL("Select TypeID,sonnum From ptype Where (UserCode =@name or FullName=@name)");
                    if (dr == null)//是名称都找不到
                    {
                        backobj["re"] = 1;
                        backobj["msg"] = "没有这个商品！";
                        return backobj;
                    }

                    ptypeid = dr["typeid"].ToString();
                }
                else//是ID
                {
                    if (Convert.ToInt16(dr["sonnum"]) > 0)//如果不为0表明是分类
                    {
                        backobj["re"] = 1;
                        backobj["msg"] = "只能输入具体的商品！";
                        return backobj;
                    }
                }
                // In edit mode a changed triple must not collide with an existing row. For
                // example, moving an entry to a warehouse where this counterparty already has the
                // same item stops here.
                if (mode == "edit" && (btypeid != oldBtypeid || ktypeid != oldKtypeid || ptypeid != oldPtypeid))
                {
                    db.AddParameter("@btypeid", btypeid);
                    db.AddParameter("@ptypeid", ptypeid);
                    db.AddParameter("@ktypeid", ktypeid);
                    dr = db.ExecuteFirstRowSQL("Select Btypeid from IniGoodsLend where btypeid=@btypeid and ptypeid=@ptypeid and ktypeid=@ktypeid");
                    if (dr != null)
                    {
                        backobj["re"] = 1;
                        backobj["msg"] = "该往来单位在本仓库已有此种商品借欠情况！" + "\n\n修改失败，请用编辑修改！";
                        return backobj;
                    }
                }

                //判断添加后仓库是否已有此往来单位
                db.AddParameter("@btypeid", btypeid);
                // Counts rows for the final triple. One row is tolerated only when the triple
                // equals the old one, because that row is the one being replaced. An unchanged
                // triple with count 1 passes, while a changed triple with count 1 fails.
                db.AddParameter("@ptypeid", ptypeid);
                db.AddParameter("@ktypeid", ktypeid);
                dr = db.ExecuteFirstRowSQL("Select COUNT(*) as qty from IniGoodsLend where btypeid=@btypeid and ptypeid=@ptypeid and ktypeid=@ktypeid");

                if (dr != null)
                {
                    if (Convert.ToInt16(dr["qty"]) > ((btypeid == oldBtypeid && ptypeid == oldPtypeid && ktypeid == oldKtypeid) ? 1 : 0))
                    {
                        db.RollbackTransaction();
                        backobj["re"] = 1;
                        backobj["msg"] = "该往来单位在本仓库已有此种商品借欠情况！" + "\n\n" + (mode == "ins" ? "添加" : "修改") + "失败！";
                        return backobj;
                    }
                }
 



                // The row under the old triple is deleted first, then the row for the resolved
                // triple is inserted. Both run in one transaction, so a failure rolls back to the
                // state before the delete.
                db.BeginTransaction();
                try
                {
                    db.AddParameter("@oldbtypeid", oldBtypeid);
                    db.AddParameter("@oldptypeid", oldPtypeid);
                    db.AddParameter("@oldktypeid", oldKtypeid);
                    db.ExecuteNonQuerySQL("delete IniGoodsLend where btypeid=@oldbtypeid and ptypeid=@oldptypeid and ktypeid=@oldktypeid");
                    //保存借欠关系
                    string sql = "INSERT INTO IniGoodsLend(btypeid,ptypeid,ktypeid,qty,nqty,itemid,LendQty,NLendQty,BorrowQty,NBorrowQty) VALUES (@btypeid,@ptypeid,@ktypeid,@qty,@nqty,0,@lendqty,@nlendqty,@borrowqty,@nborrowqty)";
                    // itemid is fixed at 0. qty/nqty store the net values, while the four
                    // lend/borrow columns keep the raw inputs.
                    db.AddParameter("@btypeid", btypeid);
                    db.AddParameter("@ptypeid", ptypeid);
                    db.AddParameter("@ktypeid", ktypeid);
                    db.AddParameter("@qty", qty);
                    db.AddParameter("@nqty", nqty);

                    db.AddParameter("@lendqty", lend);
                    db.AddParameter("@nlendqty", lendnqty);
                    db.AddParameter("@borrowqty", borrow);
                    db.AddParameter("@nborrowqty", borrownqty);


                    db.ExecuteNonQuerySQL(sql);


                    db.CommitTransaction();
                    return backobj;
                }
                catch (Exception)
                {
                    // After rollback the exception is rethrown, so the caller gets an error rather
                    // than a re/msg result.
                    db.RollbackTransaction();
                    throw;
                }
            }
        }


        /// <summary>
        /// 取仓库期初标志
        /// </summary>
        /// <param name="ktypeid"></param>
        /// <returns></returns>
        [NeedSyncProxy]
        [WebMethod]
        public bool GetIniKflag(string ktypeid)
        {

            // Exposes ServiceUtils.GetIniKflag to the page as a web method, with NeedSyncProxy
            // applied as well.
            return ServiceUtils.GetIniKflag(ktypeid);
        }

        /// <summary>
        /// 系统选项-数量已小数点位数为准
        /// </summary>
        /// <returns></returns>
        private bool FloatNum()
        {
            // Uses the ptypeid the page was opened with, not an edited one.
            string ptypeid= PageParams["ptypeid"].ToString() ;
            return ServiceUtils.FloatNum(ptypeid);
        }
        /// <summary>
        /// 取商品副数量比
        /// </summary>
        /// <param name="ptypeid"></param>
        /// <returns></returns>
        [WebMethod]
        public Decimal NqtyRate(string ptypeid)
        {
            // Delegates to ServiceUtils.GetNqtyRate for the item's secondary-quantity rate.
            return ServiceUtils.GetNqtyRate(ptypeid);
        }


    }
}
