/*
 * Initialize builds everything the card-type settings page binds to: the discount and price lists,
 * option sources, the two default account types, and an "obj" record that holds either the saved
 * card type chosen by the "orderid" page parameter or defaults for a new one. For a saved card
 * type it also loads the fill-money rules and the product or attribute integral rules. It makes
 * sure the card's saved price type appears in the matching dropdown, and disables that dropdown
 * when the entry had to be appended. Tab and branch flags depend on UserInfo.IsJmOperator.
 * SaveData passes edits to VipPageHelper.SaveDataType, and the three nested pager sources list
 * branches of different types, marking as Checked those already bound to this card type in
 * VipCardBound.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Data.SqlClient;
using System.Data;
using System.Collections;

namespace CarpaServer.Vip
{
    public class FzCardTypeSetService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // Both grids start empty and are filled only when a saved card type is loaded; the
            // money grid is filled only when that card allows top-ups.
            base.Context["MoneyGridDataSource"] = null;
            base.Context["PtypeGridDataSource"] = null;
            // Kept in a local because a card whose type is 1 may append its own price type to this
            // list further down.
            IHashObjectList priceList = AppUtils.GetPriceList("D", false, "");//所含价格折扣  
            base.Context["discounts"] = priceList;
            // Kept in a local because a card whose type is 0 may append its own price type to this
            // list further down.
            var ob = AppUtils.GetPriceList("R,S", false, "");//会员价格表
            base.Context["price"] = ob;
            base.Context["stopSource"] = AppUtils.GetIsSop(0);//是否停用
            base.Context["typeSource"] = AppUtils.GetCardType(0);//计算方式
            base.Context["discountmodes"] = DisCountModes();
            // Both dropdowns start enabled; each is disabled only when the card's saved price type
            // was missing from its list and had to be appended.
            base.Context["discountEnable"] = true;
            base.Context["priceEnable"] = true;
            // Collects the default account ids for a new card; for a saved card this object is
            // replaced by the loaded row, whose own atypeid and afullname columns take their
            // place.
            IHashObject obj = new HashObject();
            //产品类型选择
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string sql = "";

                // JmOperator users match only their exact BranchID; other users match by prefix,
                // so a BranchID of "A1" also matches "A1B2".
                if (AppUtils.UserInfo.IsJmOperator)
                {
                    sql = "SELECT * FROM Atype WHERE BranchID='" + AppUtils.UserInfo.BranchID + "' AND TypeID='000040000300666' ";
                }
                else
                {
                    sql = "SELECT * FROM Atype WHERE BranchID LIKE '" + AppUtils.UserInfo.BranchID + "%' AND TypeID='000040000300666' ";
                } 
                // When no row matches, the atypeid and afullname keys are never set on obj.
                IHashObject atype = dbHelper.SelectFirstRow(sql);
                if (atype != null)
                {
                    obj["atypeid"] = atype.GetValue<string>("typeid", "");
                    obj["afullname"] = atype.GetValue<string>("fullname", "");
                }

                // Same lookup as above, for the second account type that fills atypeid2 and
                // afullname2.
                if (AppUtils.UserInfo.IsJmOperator)
                {
                    sql = "SELECT * FROM Atype WHERE BranchID='" + AppUtils.UserInfo.BranchID + "' AND TypeID='000040000300665' ";
                }
                else
                {
                    sql = "SELECT * FROM Atype WHERE BranchID LIKE '" + AppUtils.UserInfo.BranchID + "%' AND TypeID='000040000300665' ";
                }

                atype = dbHelper.SelectFirstRow(sql);
                if (atype != null)
                {
                    obj["atypeid2"] = atype.GetValue<string>("typeid", "");
                    obj["afullname2"] = atype.GetValue<string>("fullname", "");
                }
            }
            // A missing or zero id means a new card type is being created.
            int orderid = base.PageParams.GetValue<int>("orderid", 0);//当前会员卡id

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObject objWhere;

                // Starts as an empty object, so when orderid is not positive the Count test below
                // picks the new-card defaults.
                IHashObject drowTemp = new HashObject();

                if (orderid > 0)
                {
                    // Joins the card type with its expand record, branch, both account types and
                    // price type; ishint and isadd fall back to 0 through isnull when no expand
                    // row exists.
                    drowTemp = dbHelper.SelectFirstRow(@"SELECT v.orderid,v.name,v.Limituserbegin,v.LimituserEnd,e.allconsume,e.integral2,e.base,    
                        isnull(e.ishint,0) ishint,    
                        isnull(e.expandno,0) isadd,    
                        v.type,v.Isstop,v.comment,
                        v.PriceTypeId,pt.PriceName AS priceTypeName, pt.DisplayName AS priceTypeDisplayName ,
		                v.mustinputpw,v.isallowadd,v.defaultscore,v.defaultmoney,v.atypeid,a.FullName afullname,v.branchid AS ctypeid ,b.FullName cfullname,
                        v.needpass ,
                        v.AtypeID2,a2.FullName AS afullname2, v.TicketFlag,v.BirthdayFlag , v.IntegralType ,
                        e.BirthdayNum,e.PtypeIntegralType,e.otherAllConsume,e.otherIntegral ,
                        v.discountmode
                        from VIPCardTypes V 
                        LEFT JOIN dbo.Branch b ON b.BranchID=v.branchid
                        LEFT JOIN dbo.Atype a ON a.BranchId=v.branchid AND a.TypeId = v.atypeid
                        LEFT JOIN dbo.Atype a2 ON a2.BranchId=v.branchid AND a2.TypeId = v.atypeid2
                        LEFT JOIN dbo.PriceType pt ON pt.PriceTypeID=v.PriceTypeId 
                        left join VIPCardExpand E on v.orderid=e.cardid where v.orderid=" + orderid);
                }

                if (drowTemp != null && drowTemp.Count > 0)
                {


                    // From here obj is the loaded row itself, so the keys set below are written
                    // onto it.
                    obj = drowTemp;


                    obj["isstop"] = drowTemp.GetValue<int>("ifstop") == 1 ? "0" : "1";
                    // Type is kept as a string for binding; type "1" places the price type in
                    // pricetypeid and any other type places it in pricetypeid1, so each dropdown
                    // gets a value only in its own mode.
                    obj["type"] = Convert.ToString(drowTemp.GetValue<int>("type"));
                    if (obj["type"].ToString() == "1")
                        obj["pricetypeid"] = drowTemp.GetValue<string>("pricetypeid");
                    else
                        obj["pricetypeid1"] = drowTemp.GetValue<string>("pricetypeid");
                    // Worked values: type 0 gives priceVisible false and priceVisible1 true; type
                    // 1 gives priceVisible true and priceVisible1 false.
                    base.Context["priceVisible"] = (drowTemp.GetValue<int>("type") == 0 ? false : true); //折扣：false   价格：true
                    // A missing value defaults to 1, product-based integrals.
                    base.Context["PtypeIntegralType"] = drowTemp.GetValue<int>("ptypeintegraltype", 1) ;//1=商品积分；2=属性积分  
                    //增加属性积分增加属性显示
                    if (drowTemp.GetValue<int>("ptypeintegraltype")==2)
                    {
                        // For attribute-based integrals, finds the assist type of an attribute
                        // used by one of this card's integral rules, so the page can show which
                        // attribute type is chosen.
                        objWhere = dbHelper.SelectFirstRow(string.Format(@"SELECT ae.TypeID,ae.TypeName FROM dbo.AssistAttribute aa 
                                                                            INNER JOIN AssistType ae ON ae.TypeID = aa.TypeID 
                                                                            WHERE aa.AttributeId IN 
                                                                            (
	                                                                            SELECT TOP 1 r.AttributeId FROM VipPtypeRule r 
	                                                                            INNER JOIN dbo.VipCardTypes v ON v.OrderID=r.OrderID 
	                                                                            INNER JOIN dbo.VipCardExpand e ON e.CardID=r.OrderID AND e.PtypeIntegralType=2 
                                                                                WHERE r.OrderID={0} 
                                                                            )",orderid));
                        if (objWhere != null && objWhere.Count > 0)
                        {
                            obj["otypeid"] = objWhere["typeid"];
                            obj["ofullname"] = objWhere["typename"];
                        }
                    } 
                   

                    base.Context["priceVisible1"] = (drowTemp.GetValue<int>("type") ==1 ? false : true); //折扣：false   价格：true 
                    // A missing integraltype defaults to 1, which counts as checked.
                    base.Context["isIntegralType1Checked"] = (drowTemp.GetValue<int>("integraltype", 1) == 1 ? true : false)  ;
                    
                    base.Context["isBirthdayFlag"] = (drowTemp.GetValue<bool>("birthdayflag"));//会员生日赠送积分设置  
                    base.Context["isallowaddchecked"] = obj.GetValue<bool>("isallowadd", false);//会员允许充值
                    // The cast relies on the bool stored just above.
                    if ((Boolean)base.Context["isallowaddchecked"])
                    {
                        // Rules are ordered by BeginMoney ascending so the grid lists the money
                        // brackets from lowest to highest.
                        DataTable dtMoneyGridDataSource = dbHelper.ExecuteSQL("SELECT * FROM dbo.VipFillMoneyRule WHERE OrderID=" + orderid + " ORDER BY BeginMoney ");//VIP充值资费规则
                        base.Context["MoneyGridDataSource"] = dtMoneyGridDataSource;
                    }

                    // fid, fcode and fname switch between product columns and attribute columns on
                    // PtypeIntegralType, so the grid keeps the same columns in both modes; the
                    // attribute id is cast to varchar so both kinds of id fit one column.
                    DataTable dtPtypeGridDataSource = dbHelper.ExecuteSQL(@"SELECT 
                                                                    vp.OrderID,
                                                                    ( CASE WHEN ve.PtypeIntegralType=1 THEN  vp.PTypeId ELSE CAST( vp.AttributeId AS VARCHAR(50)) END ) AS fid ,
                                                                    ( CASE WHEN ve.PtypeIntegralType=1 THEN  p.UserCode ELSE a.UserCode END ) AS fcode ,
                                                                    ( CASE WHEN ve.PtypeIntegralType=1 THEN  p.FullName ELSE a.UserName END ) AS fname ,
                                                                    vp.ConsumeMoney ,
                                                                    vp.Integral 
                                                                    FROM dbo.VipPtypeRule vp 
                                                                    INNER JOIN dbo.VipCardExpand ve ON ve.CardID = vp.OrderID 
                                                                    INNER JOIN dbo.VipCardTypes vc ON vc.OrderID = vp.OrderID 
                                                                    LEFT JOIN dbo.Ptype p ON p.TypeID=vp.PtypeId 
                                                                    LEFT JOIN dbo.AssistAttribute a ON a.AttributeId=vp.AttributeId
                                                                    WHERE vp.OrderID=" + orderid);//VIP产品权限积分
                    base.Context["PtypeGridDataSource"] = dtPtypeGridDataSource;


                    #region 会员价格和会员折扣设置
                    // Upper-cased so the comparisons against list ids below ignore case.
                    string pricetypeid = drowTemp.GetValue<string>("pricetypeid").ToUpper();
                    string pricetypename = drowTemp.GetValue<string>("pricetypename");
                    string pricetypedisplayname = drowTemp.GetValue<string>("pricetypedisplayname");
                    bool exist = false;

                    // Type 1 is checked against the discount list and type 0 against the price
                    // list; any other type touches neither list.
                    if (drowTemp.GetValue<int>("type") ==1)
                    {
                        foreach (var item in priceList)
                        {
                            HashObject row = (HashObject)item;
                            if (row.GetValue<string>("id").ToUpper().Equals(pricetypeid))
                            {
                                exist = true;
                                break;
                            }
                        }
                        // When the saved price type is not in the list, a row built from the
                        // card's own id and names is appended so the saved value can still be
                        // shown, and the dropdown is disabled so it can't be changed.
                        if (!exist)
                        {
                            var row = new HashObject();
                            row["id"] = pricetypeid;
                            row["pricename"] = pricetypename;
                            row["displayname"] = pricetypedisplayname;

                            priceList.Add(row);
                            base.Context["discounts"] = priceList;
                            base.Context["discountEnable"] = false;
                        }
                    }
                    else if (drowTemp.GetValue<int>("type") ==0)//不是价格类型
                    {
                        foreach (var item in ob)
                        {
                            HashObject row = (HashObject)item;
                            if (row.GetValue<string>("id").ToUpper().Equals(pricetypeid))
                            {
                                exist = true;
                                break;
                            }
                        }
                        if (!exist)
                        {
                            var row = new HashObject();
                            row["id"] = pricetypeid;
                            row["pricename"] = pricetypename;
                            row["displayname"] = pricetypedisplayname;

                            ob.Add(row);
                            base.Context["price"] = ob;
                            base.Context["priceEnable"] = false;
                        }
                    }
                    #endregion
                }
                else
                {
                    // Defaults for a new card type: enabled, type 0, empty price type, zero
                    // thresholds and amounts, and one birthday unit.
                    obj["orderid"] = 0;
                    obj["isstop"] = "1";
                    obj["type"] = "0";//折扣:价格
                    obj["pricetypeid"] = "";//价格类型
                    obj["allconsume"] = 0;
                    obj["integral2"] = 0;
                    obj["otherallconsume"] = 0;
                    obj["otherintegral2"] = 0;
                    obj["base"] = 0;
                    obj["ishint"] = false;
                    obj["isadd"] = 0;
                    obj["birthdaynum"] = 1;
                    base.Context["priceVisible"] = false; //折扣：false   价格：true
                    base.Context["priceVisible1"] = true; //折扣：false   价格：true
                    base.Context["isIntegralType1Checked"] = true;
                    base.Context["PtypeIntegralType"] = 1;
                    base.Context["isBirthdayFlag"] = false;
                    obj["defaultscore"] = 0;
                    obj["defaultmoney"] = 0;
                    base.Context["isallowaddchecked"] = false;
                    obj["mustinputpw"] = 1;
                    // -1 matches the blank first entry that DisCountModes returns.
                    obj["discountmode"] = -1;//默认为无
                }
            }
            // JmOperator users see only the jms tab and can't change the branch, which is forced
            // to their own branch even on a saved card type.
            if (AppUtils.UserInfo.IsJmOperator)
            {
                base.Context["isBbTabVisible"] = false;
                base.Context["isDxTabVisible"] = false;
                base.Context["isJmsTabVisible"] = true;
                base.Context["isBranchEnable"] = false;
                obj["ctypeid"] = AppUtils.UserInfo.BranchID; //默认为当前加盟商
                obj["cfullname"] = AppUtils.UserInfo.BranchName;
            }
            else
            {
                base.Context["isBbTabVisible"] = true;
                base.Context["isDxTabVisible"] = true;
                base.Context["isJmsTabVisible"] = true;
                base.Context["isBranchEnable"] = true;
            }
            // Published after the branch override so the page receives the forced ctypeid and
            // cfullname.
            base.Context["obj"] = obj;

            // Each data source gets the same PageParams, so all three read the same orderid to
            // mark bound branches.
            base.Context["GetBranch_bb"] = new GetBranch_bb(this.PageParams);
            base.Context["GetBranch_dxjg"] = new GetBranch_dxjg(this.PageParams);
            base.Context["GetBranch_jms"] = new GetBranch_jms(this.PageParams);
        }

        /// <summary>
        /// Returns the fixed discount-mode choices with ids -1 (blank), 0, 1 and 2; the id is the
        /// value stored in discountmode.
        /// </summary>
        public IHashObjectList DisCountModes()
        {
            var arr = new HashObjectList();
            arr.Add(new string[]
                                { "id","dcname", "displayname" }
                            , new object[] { -1, "", "" });
            arr.Add(new string[]
                                { "id","dcname", "displayname" }
                            , new object[] { 0, "最低折", "最低折" });
            arr.Add(new string[]
                                { "id","dcname", "displayname" }
                            , new object[] { 1, "折上折", "折上折" });
            arr.Add(new string[]
                                { "id","dcname", "displayname" }
                            , new object[] { 2, "VIP折扣", "VIP折扣" });
            return arr;
        }

        /// <summary>
        /// 会员卡类型设置  设置 操作
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public int SaveData(IHashObject data, IList moneyList, IList ptypeList, ArrayList SelPermitsBranchId, ArrayList EditSelBranchId)
        {
            // The result is whatever SaveDataType returns; moneyList and ptypeList carry the two
            // grids, and the two ArrayLists carry branch selections.
            int result = 0;
            result = VipPageHelper.SaveDataType(data, moneyList, ptypeList, SelPermitsBranchId, EditSelBranchId);
            return result;
        }

        /// <summary>
        /// Lists leaf, non-deleted branches of type 1 or 7 that fall inside the user's range from
        /// FN_GetPowerRangeBCList, with Checked "1" when VipCardBound links the branch to this card
        /// type.
        /// </summary>
        [Serializable]
        public class GetBranch_bb : DbPagerDataSource
        {
            public GetBranch_bb(IHashObject pageParams)
                : base(AppUtils.UserInfo.ConnectionString)
            {
                this.queryParams = pageParams;
            }
            protected override DataTable DoQuery(DbHelper dbHelper)
            {
                // For a new card type the id is 0, so no bound rows join and every branch comes
                // back with Checked "0".
                int orderid = queryParams.GetValue<int>("orderid", 0);

                string sqlbranch = @"SELECT A.BranchID,UserCode,FullName,case when B.BranchId is not null then '1' else '0' end as 'Checked' FROM ";
                sqlbranch += @" ( SELECT BranchID,UserCode,FullName FROM Branch where deleted=0 AND Soncount=0 AND BranchType in(1,7) )A ";
                sqlbranch += " INNER JOIN (SELECT BranchID FROM FN_GetPowerRangeBCList('" + AppUtils.UserInfo.UserID + @"' ,''))P ON p.BranchID=A.BranchID ";
                sqlbranch += " LEFT JOIN ( SELECT BranchId FROM VipCardBound WHERE CardTypeID=" + orderid + " )B ON A.BranchID=B.BranchID Order by A.BranchID ";
                DataTable dt = dbHelper.ExecuteSQL(sqlbranch);

                return dt;
            }
        }

        /// <summary>
        /// Same query as GetBranch_bb, limited to branches of type 3.
        /// </summary>
        [Serializable]
        public class GetBranch_dxjg : DbPagerDataSource
        {
            public GetBranch_dxjg(IHashObject pageParams)
                : base(AppUtils.UserInfo.ConnectionString)
            {
                this.queryParams = pageParams;
            }
            protected override DataTable DoQuery(DbHelper dbHelper)
            {
                int orderid = queryParams.GetValue<int>("orderid", 0);
                string sqlbranch = @"SELECT A.BranchID,UserCode,FullName,case when B.BranchId is not null then '1' else '0' end as 'Checked' FROM ";
                sqlbranch += @" ( SELECT BranchID,UserCode,FullName FROM Branch where deleted=0 AND Soncount=0 AND BranchType in(3) )A ";
                sqlbranch += " INNER JOIN (SELECT BranchID FROM FN_GetPowerRangeBCList('" + AppUtils.UserInfo.UserID + @"' ,''))P ON p.BranchID=A.BranchID ";
                sqlbranch += " LEFT JOIN ( SELECT BranchId FROM VipCardBound WHERE CardTypeID=" + orderid + " )B ON A.BranchID=B.BranchID Order by A.BranchID ";
                DataTable dt = dbHelper.ExecuteSQL(sqlbranch);

                return dt;
            }
        }

        /// <summary>
        /// For JmOperator users, lists only the branch of the employee whose TypeId equals the user
        /// id; for other users, leaf branches of type 4 inside the user's range, in the same form
        /// as the other two sources.
        /// </summary>
        [Serializable]
        public class GetBranch_jms : DbPagerDataSource
        {
            public GetBranch_jms(IHashObject pageParams)
                : base(AppUtils.UserInfo.ConnectionString)
            {
                this.queryParams = pageParams;
            }
            protected override DataTable DoQuery(DbHelper dbHelper)
            {
                int orderid = queryParams.GetValue<int>("orderid", 0);
                string sqlbranch = "";
                if (AppUtils.UserInfo.IsJmOperator)
                {
                    // Starts from Employee with LEFT JOINs, so the employee's row is returned even
                    // when no matching Branch exists, with null branch columns.
                    sqlbranch += @" SELECT br.BranchID,br.UserCode,br.FullName,CASE WHEN B.BranchId IS NOT NULL THEN '1' ELSE '0' END AS 'Checked' FROM dbo.Employee em";
                    sqlbranch += @" LEFT JOIN dbo.Branch br ON br.BranchID=em.BranchId ";
                    sqlbranch += @" LEFT JOIN ( SELECT BranchId FROM VipCardBound WHERE CardTypeID=" + orderid + " )B ON B.BranchId=em.BranchId";
                    sqlbranch += " WHERE em.TypeId='" + AppUtils.UserInfo.UserID + "'";
                }
                else
                {
                    sqlbranch += @"SELECT A.BranchID,UserCode,FullName,case when B.BranchId is not null then '1' else '0' end as 'Checked' FROM ";
                    sqlbranch += @" ( SELECT BranchID,UserCode,FullName FROM Branch where deleted=0 AND Soncount=0 AND BranchType in(4) )A ";
                    sqlbranch += " INNER JOIN (SELECT BranchID FROM FN_GetPowerRangeBCList('" + AppUtils.UserInfo.UserID + @"' ,''))P ON p.BranchID=A.BranchID ";
                    sqlbranch += " LEFT JOIN ( SELECT BranchId FROM VipCardBound WHERE CardTypeID=" + orderid + " )B ON A.BranchID=B.BranchID Order by A.BranchID ";

                }
                DataTable dt = dbHelper.ExecuteSQL(sqlbranch);

                return dt;
            }
        }
    }
}
