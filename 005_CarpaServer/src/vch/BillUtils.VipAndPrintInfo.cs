/*
 * Static helpers on the partial BillUtils class that add member card, counterparty, warehouse and
 * serial-number data to bills and their detail rows, all read through a DbHelper. Each query is
 * preceded by the AddParameter calls it needs. LoadVipData writes vipcardno and a readable
 * vipcardnote onto the bill, and QP_LoadVipData builds on it. GetVipCzInfo later parses the card
 * balance back out of that vipcardnote text, so the note's wording and that parsing must change
 * together. The remaining methods each run their own lookups and return or fill hash objects for
 * printing and searching.
 */
using Galbenia.Web.Script;
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Web.Security;
using Galbenia.Web;

namespace CarpaServer.Vch
{  
    /// <summary>
    /// 单据扩展方法
    /// </summary>
    public static partial class BillUtils
    {
        /// <summary>
        /// Calls QP_Web_UpdateRiVipInfo once per detail row with the row's typeid, the card id, the
        /// vipInfo ri_pricerate (empty string when absent) and the current operator. The
        /// procedure's first row replaces the detail, so the same list instance is changed in place
        /// and returned.
        /// </summary>
        public static IHashObjectList QueryRITypeVipDiscountPrice(DbHelper dbHelper, HashObjectList details, IHashObject vipInfo)
        {
            for (int i = 0,size=details.Count; i < size; i++)
            {
                //根据维修项目编码，更新细单价格
                dbHelper.AddParameter("chvRITypeID", details[i].GetValue<string>("typeid"));
                dbHelper.AddParameter("chvVipCardID", vipInfo.GetValue<string>("vipcardid"));
                dbHelper.AddParameter("decManhouresrate", vipInfo.GetValue<string>("ri_pricerate", ""));
                dbHelper.AddParameter("chvOperatorID", UserInfo.UserID);

                // These fields are read before the call because the procedure's row replaces the
                // whole detail; they are copied back onto it afterwards.
                string repairmantypeid = details[i].GetValue<string>("repairmantypeid");
                string efullname = details[i].GetValue<string>("efullname");
                string eusercode = details[i].GetValue<string>("eusercode");
                string comment = details[i].GetValue<string>("comment");
                int insurance = details[i].GetValue<int>("insurance");
                decimal costtotal = details[i].GetValue<decimal>("costtotal");
                // virtual1 defaults to 1, both when the key is missing and when GetValue falls
                // back to its default.
                int fitmentsetid = 1;
                if (details[i].ContainsKey("virtual1"))
                    fitmentsetid = details[i].GetValue<int>("virtual1",1);

                IHashObjectList result = dbHelper.ProcedureSelect("QP_Web_UpdateRiVipInfo");

                // When the procedure returns no rows, the original detail is kept unchanged,
                // including its old price.
                if (result.Count < 1) continue;

                //传递
                details[i] = result[0];
                details[i]["repairmantypeid"] = repairmantypeid;
                details[i]["efullname"] = efullname;
                details[i]["eusercode"] = eusercode;
                details[i]["comment"] = comment;
                details[i]["costtotal"] = costtotal;
                details[i]["insurance"] = insurance;
                details[i]["virtual1"] = fitmentsetid;

                // A missing or zero manhourexpense forces discount to 1, so a line with no labour
                // cost carries a discount of 1.
                if (details[i].GetValue<decimal>("manhourexpense",0)==0) {
                    details[i]["discount"] = 1;                
                }
            }
            return details;
        }

        /// <summary>
        /// 加载点单数据
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="bill"></param>
        public static void LoadVipData(DbHelper dbHelper, IHashObject bill)
        {
            // Finds the card attached to the bill. If the bill has no BillIndex row, or the card
            // has no nVipCardSign row, the method returns early and the bill is left untouched.
            string sql = @"SELECT VipCardID From BillIndex Where BillNumberId = @billnumberid";
            dbHelper.AddParameter("billnumberid", bill["billnumberid"]);
            var result = dbHelper.Select(sql);
            if (result.Count == 0) return;

            // Bill type 305 also joins btype, so its note can show the settlement unit (bfullname)
            // beside the card holder.
            if (bill.GetValue<string>("billtype", "") == "305")
                sql = @"SELECT a.*,d.FullName as bfullname,b.DiscountType From nVipCardSign a Left Join nVipCardSet b On a.VipCardTypeId = b.VipCardTypeId left join btype d on d.typeid=a.BTypeID Where a.VipCardId = @vipcardid";
            else
                sql = @"SELECT a.*,b.DiscountType From nVipCardSign a Left Join nVipCardSet b On a.VipCardTypeId = b.VipCardTypeId Where a.VipCardId = @vipcardid";
            dbHelper.AddParameter("vipcardid", result[0]["vipcardid"]);
            var result2 = dbHelper.Select(sql);
            if (result2.Count == 0) return;

            bill["vipcardno"] = result2[0]["vipcardcode"];
            bill["vipcardkl"] = result2[0]["discounttype"];
            // Points shown are the sum of the card's totalcent and begincent, for example 120 + 30
            // = 150.
            bill["totalcent"] = result2[0].GetValue<decimal>("totalcent") + result2[0].GetValue<decimal>("begincent");

            //限制
            sql = @"select value from userconfig where configname='MinCanUseCent'";
            IHashObjectList resultminusecent = dbHelper.Select(sql);
            if (resultminusecent.Count > 0)
            {
                bill["begincent"] = resultminusecent[0].GetValue<decimal>("value");
            }
            else
            {
                bill["begincent"] = 0;
            }

            string discounttypename = string.Empty;
            // Maps discount types 0 to 5 to display names. Any other value leaves the name empty.
            switch (Convert.ToInt64(result2[0]["discounttype"]))
            {
                case 0: discounttypename = "无优惠"; break;
                case 1: discounttypename = "预设折扣1"; break;
                case 2: discounttypename = "预设折扣2"; break;
                case 3: discounttypename = "预设折扣3"; break;
                case 4: discounttypename = "预设折扣4"; break;
                case 5: discounttypename = "会员价"; break;
            }
           
            // Cards with iscz "1" get their balance czyemoney added to the note. The balance is
            // always the last item after "卡余额：", which is where GetVipCzInfo reads it back.
            if (Convert.ToString(result2[0]["iscz"]) == "1")
            {
                //字符格式会员卡号：00000，优惠政策：预设折扣1，卡余额：1000
                if (bill.GetValue<string>("billtype", "") == "305")
                    bill["vipcardnote"] = string.Format("会员卡号:{0}，会员结算单位：{3}，持卡人：{4}，优惠政策：{1}，卡余额：{2}", bill["vipcardno"], discounttypename, result2[0]["czyemoney"], result2[0]["bfullname"], result2[0]["bname"]);
                else
                    bill["vipcardnote"] = string.Format("{0}{1}{2}{3}{4}{5}", "会员卡号:", bill["vipcardno"], "，优惠政策：", discounttypename, ",卡余额：", result2[0]["czyemoney"]);
            }
            else
            {
                if (bill.GetValue<string>("billtype", "") == "305")
                    bill["vipcardnote"] = string.Format("会员卡号:{0}，会员结算单位：{2}，持卡人：{3}，优惠政策：{1}", bill["vipcardno"], discounttypename, result2[0]["bfullname"], result2[0]["bname"]);
                else
                    bill["vipcardnote"] = string.Format("{0}{1}{2}{3}", "会员卡号:", bill["vipcardno"], "，优惠政策：", discounttypename);
            }
        }


        /// <summary>
        /// 加载点单数据
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="bill"></param>
        public static void QP_LoadVipData(DbHelper dbHelper, IHashObject bill)
        {
            // vipcardno comes from LoadVipData. If that method returned early, QueryVipCard
            // receives whatever vipcardno the bill already held. Its result is stored as
            // vipcardinfo.
            LoadVipData(dbHelper, bill);

            IHashObject viper = BillUtils.QueryVipCard(dbHelper, bill.GetValue<string>("vipcardno"), bill.GetValue<string>("billdate"));

            bill["vipcardinfo"] = viper;

        }

        /// <summary>
        /// 获取往来单位打印信息
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="dealbtypeid"></param>
        /// <param name="billnumberid">如果不是开帐或者重新开帐这个参数为源往来单位编号，否则传入-1</param>
        /// <returns></returns>
        public static IHashObject GetBtypePrintInfo(DbHelper dbHelper,string dealbtypeid,string stypeId,int cid=0, string billnumberid = "-1", string btypeId = "")
        {
            // A cid of 0 adds no filter. Any other cid is appended as an integer literal into the
            // BType_ArApTotal join through the {0} placeholder.
            string cidWhere = cid == 0 ? "" : " and BType_ArApTotal.cid = " + cid;
            // An empty btypeId falls back to dealbtypeid, so the balances are read for the same
            // unit as the contact details.
            if (btypeId == "") btypeId = dealbtypeid;//如果btypeId为空，则表示当前往来单位编码一致，反之亦然

            // Returns one Btype row with nulls turned into '' or 0. A limit time of 9999 is
            // reported as 0. artotal is nArTotal minus nYsTotal (500 − 200 = 300) and aptotal is
            // nApTotal minus nYFTotal. The c* columns come from the bill given by billnumberid and
            // are 0 when no bill matches.
            string sql = string.Format(@"Select IsNull(TelAndAddress,'') as TelAndAddress, IsNull(PostCode,'') as PostCode, IsNull(Tel1,'') as Tel1, 
                                                IsNull(Tel2,'') as Tel2, IsNull(Tel3,'') as Tel3, IsNull(TaxNumber,'') as TaxNumber, IsNull(Fax,'') as Fax, 
                                                IsNull(WWW,'') as WWW, IsNull(Email,'') as Email, IsNull(ARLimit,0) as ARLimit, CASE WHEN ARLimitTime=9999 THEN 0 ELSE IsNull(ARLimitTime,0) END as ARLimitTime, 
                                                IsNull(Bank,'') Bank, IsNull(BankName,'') as BankName, IsNull(BankAndAcount,'') as BankAndAcount, 
                                                IsNull(btype.Comment,'') as btypeComment, IsNull(LinkMan1,'') as LinkMan1, IsNull(LinkTel1,'') as LinkTel1, 
                                                IsNull(LinkMobile1,'') as LinkMobile1, IsNull(LinkAddress1,'') as LinkAddress1, IsNull(LinkMan2,'') as LinkMan2, 
                                                IsNull(LinkTel2,'') as LinkTel2, IsNull(LinkMobile2,'') as LinkMobile2, IsNull(LinkAddress2,'') as LinkAddress2,
                                                IsNull(UserCode,'') as UserCode, CASE WHEN paymentLTime=9999 THEN 0 ELSE IsNull(paymentLTime,0) END as btypepaymentLTime,IsNull(CAST(Credit AS VARCHAR),'') as btypeCredit, 
                                                (IsNull(BType_ArApTotal.nArTotal,0)-IsNull(BType_ArApTotal.nYsTotal,0)) as artotal,
                                                (IsNull(BType_ArApTotal.nApTotal,0)-IsNull(BType_ArApTotal.nYFTotal,0)) as aptotal,
                                                IsNull(BType_ArApTotal.nArTotal,0) as bartotal,
                                                IsNull(BType_ArApTotal.nApTotal,0) as baptotal,
                                                IsNull(BType_ArApTotal.nYsTotal,0) as bystotal,
                                                IsNull(BType_ArApTotal.nYFTotal,0) as byftotal,
                                                IsNull(bi.nartotal,0) as cartotal,
                                                IsNull(bi.naptotal,0) as captotal,
                                                IsNull(bi.nystotal,0) as cystotal,
                                                IsNull(bi.nyftotal,0) as cyftotal
                                                
                                         From Btype 
                                         left join billindex bi on bi.billnumberid = @billnumberid
                                         left join BType_ArApTotal on BType_ArApTotal.btypeid=@btypeid and BType_ArApTotal.stypeid=@stypeid {0}
                                         LEFT JOIN btype_credit ON btype.typeid=btype_credit.BtypeId AND btype_credit.stypeid=@stypeid 
                                         Where typeid = @dealbtypeid and (typeid like @manbty or typeid like @manbty2)", cidWhere);
          
          dbHelper.AddParameter("@billnumberid",billnumberid);
          dbHelper.AddParameter("@dealbtypeid",dealbtypeid);
          dbHelper.AddParameter("@btypeid",btypeId);
          dbHelper.AddParameter("@stypeid",stypeId);

          string manbty=UserInfo.PublicManBty;
          string manbty2= UserInfo.PublicManBty2;
          
          // A scope of "00000" becomes an empty prefix, so LIKE '%' matches every typeid.
          // Otherwise the typeid must start with either manager prefix.
          if(manbty=="00000"){manbty="";}
          if(manbty2=="00000"){manbty2="";}
          dbHelper.AddParameter("@manbty",string.Format("{0}{1}",manbty,"%"));
          dbHelper.AddParameter("@manbty2",string.Format("{0}{1}",manbty2,"%"));



          IHashObjectList result = dbHelper.Select(sql);
          // Returns null when the unit does not exist or lies outside both prefixes.
          if (result.Count == 0) return null;
          else return result[0];
        }

        /// <summary>
        /// Works out the stored-value begin, in and end amounts for printing. It returns null when
        /// there is no card number or the card code is not found. It opens and disposes its own
        /// DbHelper.
        /// </summary>
        public static IHashObject GetVipCzInfo(IHashObject param)
        {
            string vipcardNo = Convert.ToString(param["vipcardno"]);
            int billnumberId = Convert.ToInt32(param["billnumberid"]);
            int billType = Convert.ToInt32(param["billtype"]);
            decimal totalInMoney = Convert.ToDecimal(param["totalinmoney"]);
            string vipCardNote = Convert.ToString(param["vipcardnote"]);
            string nType = Convert.ToString(param["nid"]);

            if (String.IsNullOrEmpty(vipcardNo)) return null;

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string sql = @"SELECT TOP 1 BName,ISNULL(BeginMoney,0)+ISNULL(totalMoney,0) AS TotalMoney,ISNULL(BeginCent,0)+ISNULL(totalCent,0) AS totalCent,IsCz
                        FROM nVipCardSign WHERE VipCardCode=@vipcardno";
                dbHelper.AddParameter("@vipcardno", vipcardNo);
                IHashObject info = dbHelper.SelectFirstRow(sql);

                if (info == null) return null;

                IHashObject res = new HashObject();
                res["vipefullname"] = info["bname"];
                res["viptotalmoney"] = info["totalmoney"];
                res["viptotalcent"] = info["totalcent"];

                // iscz is cast directly to string here, unlike the Convert.ToString used in
                // LoadVipData.
                string isCz = (string)info["iscz"];

                // In multi-account mode the amount comes from the BillMulAccount line with atypeid
                // '34' instead of the bill's TotalInMoney.
                bool ismult = IsMulit(param);

                // A billnumberid of -1 skips the saved-bill lookup and goes straight to the
                // note-based estimate below.
                if (billnumberId != -1)
                {
                    string subSql = string.Empty;
                    string subSql2 = string.Empty;
                    string subSql3 = string.Empty;
                    
                    if (ismult)
                    {
                        subSql = @"      , a.total";
                        subSql2 = " INNER JOIN BillMulAccount a ON i.BillNumberId=a.BillNumberId";
                        subSql3 = @"        AND a.atypeid='34'";

                    }

                    // In multi-account mode the INNER JOIN means a bill without a '34' account
                    // line yields no row. It then falls through to the estimate like a missing
                    // bill.
                    sql = string.Format(@" SELECT TOP 1	i.BillType,i.Draft,ISNULL(i.TotalInMoney,0) AS TotalInMoney,ISNULL(i.vipCZMoney,0) AS vipCZMoney {0}
                                                   FROM BillIndex i 
                                                   {1}
                                                   WHERE i.BillNumberID=@billnumberid {2}", subSql,subSql2,subSql3);

                    dbHelper.AddParameter("@billnumberid", billnumberId);
                    info = dbHelper.SelectFirstRow(sql.ToString());

                    // Only non-draft bills return their stored vipCZMoney figures. Drafts fall
                    // through to the estimate.
                    if (info != null && !(bool)info["draft"])
                    {
                        res["vipczbeginmoney"] = info["vipczmoney"];

                        decimal totalAmout = ismult ? (decimal)info["total"] : (decimal)info["totalinmoney"];
                        res["vipcztotalinmoney"] = 0;
                        res["vipczendmoney"] = info["vipczmoney"];

                        // The amount counts only when nid is "34" or multi-account mode is on, and
                        // it is nonzero. Bill type 45 adds it and all others subtract it. For
                        // example, a balance of 1000 with an amount of 200 ends at 1200 for type
                        // 45 and 800 otherwise.
                        if (((nType == "34")||ismult) && totalAmout != 0)
                        {
                            res["vipcztotalinmoney"] = totalAmout;
                            res["vipczendmoney"] = (decimal)info["vipczmoney"] + (billType == 45 ? totalAmout : -totalAmout);
                        }
                        return res;
                    }
                }

                // Cards whose iscz is not "1" return all three amounts as 0.
                res["vipczbeginmoney"] = 0;
                res["vipcztotalinmoney"] = 0;
                res["vipczendmoney"] = 0;
                if (isCz == "1")
                {
                    if (ismult)
                    {
                        // IsMulit being true means the ismult key exists, so GetVipInputTotal
                        // returns billmult or an empty object here. A missing total gives 0.
                        totalInMoney = GetVipInputTotal(param).GetValue<decimal>("total", 0);
                    }

                    // Reads the balance from the text after "卡余额：" (four characters), so
                    // "…卡余额：1000" gives 1000. This depends on the note format LoadVipData
                    // produces.
                    decimal oldTotalAmount = Convert.ToDecimal(vipCardNote.Substring(vipCardNote.IndexOf("卡余额：") + 4));

                    res["vipczbeginmoney"] = oldTotalAmount;
                    res["vipcztotalinmoney"] = 0;
                    res["vipczendmoney"] = oldTotalAmount;

                    if ((nType == "34" || ismult) && totalInMoney != 0)
                    {
                        res["vipcztotalinmoney"] = totalInMoney;
                        res["vipczendmoney"] = oldTotalAmount + (billType == 45 ? totalInMoney : -totalInMoney);
                    }
                }

                return res;
            }
        }

        /// <summary>
        /// Returns null when param is null or has no ismult key. Otherwise it returns billmult, or
        /// a new empty HashObject when billmult is missing.
        /// </summary>
        private static IHashObject GetVipInputTotal(IHashObject param)
        {
            if (param == null) return null;
            if (!param.ContainsKey("ismult")) return null;

            IHashObject result = param.GetValue<IHashObject>("billmult");

            if (result == null)
            {
                result = new HashObject();
            }

            return result;
        }

        /// <summary>
        /// A missing ismult key counts as single-account mode.
        /// </summary>
        private static bool IsMulit(IHashObject param)
        {
            if (!param.ContainsKey("ismult")) return false;

            return param.GetValue<bool>("ismult");
        }
    
    
        /// <summary>
        /// Fills the phone and address fields for the outgoing (ktypeidout) and incoming
        /// (ktypeidin) warehouses from their stock rows. A warehouse that is not found gets empty
        /// strings. Both queries use the parameter name typeid, added again before the second
        /// Select.
        /// </summary>
        public static void GetStockPrintInfo(DbHelper dbHelper,IHashObject stockInfo)
        {
            string sql="select * from stock where typeid=@typeid";
            dbHelper.AddParameter("typeid",stockInfo["ktypeidout"]);
            var result=dbHelper.Select(sql);
            if(result.Count==0)
            {
                stockInfo["stockouttel"]="";
                stockInfo["stockoutaddress"]="";
            }
            else
            {
                stockInfo["stockouttel"]=result[0]["tel"];
                stockInfo["stockoutaddress"]=result[0]["add"];
            }
            sql="select * from stock where typeid=@typeid";
            dbHelper.AddParameter("typeid",stockInfo["ktypeidin"]);
            result=dbHelper.Select(sql);
            if(result.Count==0)
            {
                stockInfo["stockintel"]="";
                stockInfo["stockinaddress"]="";
            }
            else
            {
                stockInfo["stockintel"]=result[0]["tel"];
                stockInfo["stockinaddress"]=result[0]["add"];
            }

        }

        /// <summary>
        /// Looks up a price-protection amount by serial number. It returns only msg when the unit
        /// or serial check fails. Otherwise it returns the summed oldtotal with the product's
        /// typeid, usercode and fullname.
        /// </summary>
        public static IHashObject PriceProtectSerialSearch(DbHelper dbHelper,HashObject param)
        {
            HashObject returnResult = new HashObject();
            // bfullname may hold either a user code or a full name. It must match a leaf unit
            // (Sonnum=0) that is not deleted.
            string sql = "Select TypeID From Btype Where (UserCode=@bfullname or FullName=@bfullname) And Sonnum=0 And Deleted=0";
            dbHelper.AddParameter("bfullname", param["bfullname"].ToString());
            string msg = string.Empty;
            var result = dbHelper.Select(sql);
            if (result.Count == 0)
            {
                msg = "您选择的往来单位不是一个有效的往来单位或者该往来单位不在您的管辖权限范围内！";
                returnResult.Add("msg", msg);
                return returnResult;
            }
            // Type "1" accepts serials in state 2 or 14, with the matching error message about
            // sales. Any other type accepts states 1, 2 or 7, with the message about purchases. In
            // both cases the serial must have an empty User and be linked to the unit through
            // btypeid1 or btypeid2.
            if (param["type"].ToString() == "1")
            {
                sql = "Select top 1 a.Serial,b.typeid,b.UserCode,b.FullName From gp_CruPtypeSerial a join ptype b on (a.ptypeid=b.typeid) where a.serial=@serial and (a.btypeid1=@btypeid or a.btypeid2=@btypeid) and (a.State=2 or a.State=14) and a.[User]=''";
                msg = "☆ 该序列号并未对选择的往来单位有销售、代销结算记录 \n\n ☆ 或者该序列号已经被退回库！请到序列号跟踪查看该序列号当前状况\n";
            }
            else
            {
                sql = "Select top 1 a.Serial,b.typeid,b.UserCode,b.FullName From gp_CruPtypeSerial a join ptype b on (a.ptypeid=b.typeid) where a.serial=@serial and (a.btypeid1=@btypeid or a.btypeid2=@btypeid) and ( a.State=1 or a.State=2 or a.State=7) and a.[User]=''";
                msg = "☆ 该序列号并未对选择的往来单位有采购、代销结算记录 \n\n ☆ 或者该序列号已经出库！请到序列号跟踪查看该序列号当前状况\n";
            }
            dbHelper.AddParameter("serial", param["serial"].ToString());
            // The serial check uses param's btypeid, not the TypeID found by the name lookup
            // above. That lookup only decides whether to continue.
            dbHelper.AddParameter("btypeid", param["btypeid"].ToString());
            result = dbHelper.Select(sql);
            if (result.Count == 0)
            {
                returnResult.Add("msg", msg);
                return returnResult;
            }
            if (param["type"].ToString() == "1")
            {
                // Sums OldTotal for this store, product and unit from bill type 149 for type "1",
                // or 151 otherwise. IsNull makes an empty sum come back as 0.
                sql = "Select isnull(Sum(OldTotal),0) as oldtotal From PriceProtectList Where  Stypeid = @stypeid and PTypeID=@ptypeid and BTypeID=@btypeid AND BillType=" + 149;
            }
            else
            {
                sql = "Select isnull(Sum(OldTotal),0) as oldtotal From PriceProtectList Where  Stypeid = @stypeid and  PTypeID=@ptypeid and BTypeID=@btypeid AND BillType=" + 151;
            }
            dbHelper.AddParameter("stypeid", Convert.ToString(param["stypeid"]));
            dbHelper.AddParameter("ptypeid", result[0]["typeid"].ToString());
            dbHelper.AddParameter("btypeid", param["btypeid"].ToString());
            IHashObjectList result2 = dbHelper.Select(sql);
            // An aggregate without GROUP BY returns one row, so this branch normally runs. The
            // else branch reports oldtotal as 0 with the same product fields.
            if (result2.Count == 1)
            {
                returnResult.Add("oldtotal", result2[0]["oldtotal"]);
                returnResult.Add("typeid", result[0]["typeid"]);
                returnResult.Add("usercode", result[0]["usercode"]);
                returnResult.Add("fullname", result[0]["fullname"]);
            }
            else
            {
                returnResult.Add("oldtotal", 0);
                returnResult.Add("typeid", result[0]["typeid"]);
                returnResult.Add("usercode", result[0]["usercode"]);
                returnResult.Add("fullname", result[0]["fullname"]);
            }
            return returnResult;
        }
    }
}
