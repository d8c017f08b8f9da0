/*
 * Static helpers for the product (ptype) edit page: usage checks through stored procedures, and
 * the save path for a product with its prices and attributes. Add and Save each open one DbHelper
 * and start a transaction. They run Insert or Update, then SavePrice and SaveAttributeid on that
 * same connection. They roll back when the first step returns nonzero or a later step returns its
 * failure code; otherwise they commit and invalidate the cached ptype base info. The caller gets
 * the procedure's own return value, -8 for a failed price write, -9 for a failed discount write,
 * or -10 for a failed attribute insert.
 */
using System;
using System.Linq;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer;

[System.Serializable]
internal class PtypePageHelper
{
    /// <summary>
    /// An empty typeid returns false without touching the database; a null typeid is not caught
    /// here and goes to the procedure. Any nonzero return from FzCheckCSGUsed counts as used.
    /// </summary>
    public static bool CheckCSUsed(string mode, int csid, string typeid)
    {
        if (typeid == "")
        {
            return false;
        }
        int returnvalue = 0;
        using (DbHelper db = AppUtils.CreateDbHelper())
        {
            returnvalue = db.ExecuteReturnValueProcedure("FzCheckCSGUsed", new object[] { mode, csid, typeid});
        }
        return returnvalue != 0;
    }
    /// <summary>
    /// Same pattern through fzCheckBaseIsUsed_BS, passing the type id first, then the table name,
    /// an empty string and 1.
    /// </summary>
    public static bool CheckBaseUsed(string dbname, string typeid)
    {
        if (typeid == "")
        {
            return false;
        }
        int returnvalue = 0;
        using (DbHelper db = AppUtils.CreateDbHelper())
        {
            returnvalue = db.ExecuteReturnValueProcedure("fzCheckBaseIsUsed_BS", new object[] {typeid, dbname, "", 1 });
        }
        return returnvalue != 0;
    }
    /// <summary>
    /// Returns an object holding re (bool) and csname. Each entry's cid is checked in turn on one
    /// connection. Every hit sets re to true and overwrites csname, so the name of the last used
    /// entry is reported. Example: A unused, B used and C used gives re true and csname C. An empty
    /// typeid returns re false and an empty csname at once.
    /// </summary>
    public static IHashObject CheckCSListUsed(string mode, IHashObject[] csid, string typeid)
    {
        IHashObject st = new HashObject();
        int checkre = 0;
        st["re"] = false;
        string csname = "";
        st["csname"] = csname;
        if (typeid == "")
        {
            return st;
        }
        using (DbHelper db = AppUtils.CreateDbHelper())
        {
            for (int i = 0; i < csid.Length; i++)
            {
                checkre = db.ExecuteReturnValueProcedure("FzCheckCSGUsed", new object[] { mode, csid[i].GetValue<int>("cid"), typeid });
                if (checkre != 0)
                {
                    csname = csid[i].GetValue<string>("name");
                    st["re"] = checkre != 0;
                    st["csname"] = csname;
                }
            }
        }
        return st;
    }
    public static int Save(HashObject obj, IHashObject[] priceList, IHashObject[] discountList, IHashObject[] assistList, Boolean isDeleteUniq1)
    {
        // Maps each assist typeid to its attributeid. The Update call below reads keys "1" to "8"
        // and takes 0 for any key that is absent.
        IHashObject attributes = GenerateAssists(assistList);
        using (DbHelper db = AppUtils.CreateDbHelper())
        {
            // The update, price and attribute writes share this transaction, so a failure code
            // from any of them undoes the whole edit.
            db.BeginTransaction();
            string typeid = obj.GetValue<string>("typeid");
            int rev = 0;
            {
                // Fields missing from obj reach Convert as null and become 0 or an empty string,
                // while the four unit fields default to 1. isDeleteUniq1 is passed as 1 or 0.
                rev = Update(db, Convert.ToString(obj["typeid"]), Convert.ToString(obj["dbname"]), Convert.ToString(obj["fullname"]), Convert.ToString(obj["name"]), Convert.ToString(obj["usercode"]), Convert.ToString(obj["standard"]), Convert.ToString(obj["type"]), Convert.ToString(obj["area"]), Convert.ToString(obj["unit1"]), Convert.ToString(obj["unit2"]), Convert.ToDecimal(obj["unitrate1"]), Convert.ToDecimal(obj["unitrate2"]), Convert.ToDecimal(obj["preprice1"]), Convert.ToDecimal(obj["preprice2"]), Convert.ToDecimal(obj["preprice3"]), Convert.ToDecimal(obj["preprice4"]), Convert.ToDecimal(obj["retailprice"]), Convert.ToDecimal(obj["minprice"]), Convert.ToDecimal(obj["lifemonth"]), Convert.ToDecimal(obj["lifeday"]), Convert.ToInt16(obj["costmode"]), Convert.ToString(obj["comment"]), Convert.ToString(obj["namepy"]), Convert.ToString(obj["barcode"]), Convert.ToInt16(obj["sizegroupid"]), Convert.ToInt16(obj["colorgroupid"]), Convert.ToDecimal(obj["breakwarn"]), Convert.ToInt16(obj["cspz"]), Convert.ToString(obj["material"]), Convert.ToInt16(obj["season"]), Convert.ToInt16(obj["category"]), Convert.ToInt16(obj["year"]), Convert.ToString(obj["formatid"]), Convert.ToInt16(obj["trade"]), Convert.ToInt16(obj["stop"]), Convert.ToDecimal(obj["discount"]), Convert.ToDecimal(obj["discount1"]), Convert.ToDecimal(obj["discount2"]), Convert.ToDecimal(obj["discount3"]), Convert.ToInt16(obj["changechild"]), Convert.ToString(obj["stopdate"]), Convert.ToString(obj["coloridlist"]), Convert.ToString(obj["sizeidlist"]), Convert.ToInt16(obj["ipa1"]), Convert.ToInt16(obj["ipa2"]), Convert.ToInt16(obj["ipa3"]), Convert.ToInt16(obj["ipa4"]), Convert.ToString(obj["issuedate"]), Convert.ToString(obj["btypeid"]), Convert.ToInt16(obj["changerule"]), Convert.ToInt32(obj["singleunit"]), obj.GetValue<int>("buyunit", 1), obj.GetValue<int>("saleunit", 1), obj.GetValue<int>("phunit", 1), obj.GetValue<int>("goodsunit", 1), attributes.GetValue<int>("1", 0), attributes.GetValue<int>("2", 0), attributes.GetValue<int>("3", 0), attributes.GetValue<int>("4", 0), attributes.GetValue<int>("5", 0), attributes.GetValue<int>("6", 0), attributes.GetValue<int>("7", 0), attributes.GetValue<int>("8", 0), isDeleteUniq1 ? 1 : 0, obj.GetValue<bool>("ischangeattribute"), obj.GetValue<string>("changeattributeidlist"),obj.GetValue<bool>("ischangebar"),obj.GetValue<bool>("ischangebtype"),obj.GetValue<bool>("ischangebarcode"),obj.GetValue<bool>("ischangecolor"),obj.GetValue<bool>("ischangesize"),obj.GetValue<bool>("ischangeprice"));
            }
            // A nonzero value from FzUpdateP is rolled back and returned unchanged, so the caller
            // sees the procedure's own code.
            if (rev == 0)
            {
                rev = SavePrice(db, typeid, priceList, discountList);
                if (rev == -8 || rev == -9)
                {
                    db.RollbackTransaction();
                }
                else
                {
                    rev = SaveAttributeid(db, typeid, assistList);
                    if (rev == -10)
                    {
                        db.RollbackTransaction();
                    }
                    else
                    {
                        // The ptype cache is cleared only after a successful commit; a rolled-back
                        // attempt leaves it as it was.
                        db.CommitTransaction();
                        XWProfileCache.Current.InvalidateBaseInfoCache("ptype");
                    }
                }
            }
            else
            {
                db.RollbackTransaction();
            }

            // On success this holds SaveAttributeid's result, normally 0.
            return rev;
        }
    }

    /// <summary>
    /// Builds the typeid-to-attributeid map, using 0 when an entry has no attributeid.
    /// </summary>
    private static IHashObject GenerateAssists(IHashObject[] assistList)
    {
        IHashObject h = new HashObject();
        foreach (IHashObject a in assistList)
        {
            h.Add(a.GetValue<string>("typeid"), a.GetValue<int>("attributeid", 0));
        }
        return h;
    }
    public static int Add(HashObject obj, IHashObject[] priceList, IHashObject[] discountList, IHashObject[] assistList)
    {
        IHashObject attributes = GenerateAssists(assistList);
        using (DbHelper db = AppUtils.CreateDbHelper())
        {
            db.BeginTransaction();
            IHashObject result = Insert(db, Convert.ToString(obj["parid"]), Convert.ToString(obj["dbname"]), Convert.ToString(obj["fullname"]), Convert.ToString(obj["name"]), Convert.ToString(obj["usercode"]), Convert.ToString(obj["standard"]), Convert.ToString(obj["type"]), Convert.ToString(obj["area"]), Convert.ToString(obj["unit1"]), Convert.ToString(obj["unit2"]), Convert.ToDecimal(obj["unitrate1"]), Convert.ToDecimal(obj["unitrate2"]), Convert.ToDecimal(obj["preprice1"]), Convert.ToDecimal(obj["preprice2"]), Convert.ToDecimal(obj["preprice3"]), Convert.ToDecimal(obj["preprice4"]), Convert.ToDecimal(obj["retailprice"]), Convert.ToDecimal(obj["minprice"]), Convert.ToDecimal(obj["lifemonth"]), Convert.ToDecimal(obj["lifeday"]), Convert.ToInt16(obj["costmode"]), Convert.ToString(obj["comment"]), Convert.ToString(obj["namepy"]), Convert.ToString(obj["barcode"]), Convert.ToInt16(obj["sizegroupid"]), Convert.ToInt16(obj["colorgroupid"]), Convert.ToDecimal(obj["breakwarn"]), Convert.ToString(obj["formatid"]), Convert.ToInt16(obj["cspz"]), Convert.ToInt16(obj["backrec"]), Convert.ToInt16(obj["material"]), Convert.ToInt16(obj["season"]), Convert.ToInt16(obj["category"]), Convert.ToInt16(obj["year"]), Convert.ToInt16(obj["trade"]), Convert.ToInt16(obj["stop"]), Convert.ToDecimal(obj["discount"]), Convert.ToDecimal(obj["discount1"]), Convert.ToDecimal(obj["discount2"]), Convert.ToDecimal(obj["discount3"]), Convert.ToString(obj["newtypeid"]), Convert.ToString(obj["stopdate"]), Convert.ToString(obj["coloridlist"]), Convert.ToString(obj["sizeidlist"]), Convert.ToInt16(obj["ipa1"]), Convert.ToInt16(obj["ipa2"]), Convert.ToInt16(obj["ipa3"]), Convert.ToInt16(obj["ipa4"]), Convert.ToString(obj["issuedate"]), Convert.ToString(obj["btypeid"]), Convert.ToInt16(obj["changerule"]), Convert.ToInt32(obj["singleunit"]), obj.GetValue<int>("buyunit", 1), obj.GetValue<int>("saleunit", 1), obj.GetValue<int>("phunit", 1), obj.GetValue<int>("goodsunit", 1), attributes.GetValue<int>("1", 0), attributes.GetValue<int>("2", 0), attributes.GetValue<int>("3", 0), attributes.GetValue<int>("4", 0), attributes.GetValue<int>("5", 0), attributes.GetValue<int>("6", 0), attributes.GetValue<int>("7", 0), attributes.GetValue<int>("8", 0));
            // A missing re reads as -1, which counts as failure and is rolled back.
            int rev = result.GetValue<int>("re", -1);
            // Prices and attributes are saved under the id the procedure returned, not under the
            // newtypeid sent in obj.
            string typeid = result.GetValue<string>("newtypeid");
            if (rev == 0)
            {
                rev = SavePrice(db,typeid, priceList, discountList);
                if (rev == -8 || rev == -9)
                {
                    db.RollbackTransaction();
                }
                else
                {
                    rev = SaveAttributeid(db, typeid, assistList);
                    if (rev == -10)
                    {
                        db.RollbackTransaction();
                    }
                    else
                    {
                        db.CommitTransaction();
                        XWProfileCache.Current.InvalidateBaseInfoCache("ptype");
                    }
                }
            }
            else
            {
                db.RollbackTransaction();
            }
            return rev;
        }
    }
    public static IHashObject Insert(DbHelper db, string parid, string dbname, string fullname, string name, string usercode, string standard, string type, string area, string unit1, string unit2, decimal unitrate1, decimal unitrate2, decimal preprice1, decimal preprice2, decimal preprice3, decimal preprice4, decimal retailprice, decimal minprice, decimal lifemonth, decimal lifeday, int costmode, string comment, string namepy, string barcode, int sizegroupid, int colorgroupid, decimal breakwarn, string formatid, int cspz, int backrec, int material, int season, int category, int year, int trade, int stop, decimal discount, decimal discount1, decimal discount2, decimal discount3, string newtypeid, string stopdate, string coloridlist, string sizeidlist, int ipa1, int ipa2, int ipa3, int ipa4, string issuedate, string btypeid, int changerule, int singleunit, int BuyUnit, int SaleUnit, int PhUnit, int GoodsUnit, int AttributeId1, int AttributeId2, int AttributeId3, int AttributeId4, int AttributeId5, int AttributeId6, int AttributeId7, int AttributeId8)
    {
        IHashObject stOutput = new HashObject();
        db.AddParameter("@Parid", parid);
        db.AddParameter("@dbname", dbname);
        db.AddParameter("@FullName", fullname);
        db.AddParameter("@Name", name);
        db.AddParameter("@UserCode", usercode);
        db.AddParameter("@Standard", standard);
        db.AddParameter("@Type", type);
        db.AddParameter("@Area", area);
        db.AddParameter("@Unit1", unit1);
        db.AddParameter("@Unit2", unit2);
        db.AddParameter("@UnitRate1", unitrate1);
        db.AddParameter("@UnitRate2", unitrate2);
        db.AddParameter("@preprice1", preprice1);
        db.AddParameter("@preprice2", preprice2);
        db.AddParameter("@preprice3", preprice3);
        db.AddParameter("@preprice4", preprice4);
        db.AddParameter("@retailprice", retailprice);
        db.AddParameter("@minprice", minprice);
        db.AddParameter("@LifeMonth", lifemonth);
        db.AddParameter("@LifeDay", lifeday);
        db.AddParameter("@CostMode", costmode);
        db.AddParameter("@Comment", comment);
        db.AddParameter("@namepy", namepy);
        db.AddParameter("@Barcode", barcode);
        db.AddParameter("@sizegroupid", sizegroupid);
        db.AddParameter("@colorgroupid", colorgroupid);
        db.AddParameter("@breakwarn", breakwarn);
        db.AddParameter("@Formatid", formatid);
        db.AddParameter("@cspz", cspz);
        db.AddInputOutputParameter("@backRec", backrec);
        db.AddParameter("@material", material);
        db.AddParameter("@season", season);
        db.AddParameter("@category", category);
        db.AddParameter("@year", year);
        db.AddParameter("@trade", trade);
        db.AddParameter("@stop", stop);
        db.AddParameter("@discount", discount);
        db.AddParameter("@discount1", discount1);
        db.AddParameter("@discount2", discount2);
        db.AddParameter("@discount3", discount3);
        db.AddInputOutputParameter("@newtypeid", newtypeid);
        db.AddParameter("@StopDate", stopdate);
        db.AddParameter("@ColorIdList", coloridlist);
        db.AddParameter("@SizeIdList", sizeidlist);
        db.AddParameter("@iPa1", ipa1);
        db.AddParameter("@iPa2", ipa2);
        db.AddParameter("@iPa3", ipa3);
        db.AddParameter("@iPa4", ipa4);
        db.AddParameter("@Issuedate", issuedate);
        db.AddParameter("@btypeid", btypeid);
        db.AddParameter("@changerule", changerule);
        db.AddParameter("@singleunit", singleunit);
        db.AddParameter("@BuyUnit", BuyUnit);
        db.AddParameter("@SaleUnit", SaleUnit);
        db.AddParameter("@PhUnit", PhUnit);
        db.AddParameter("@GoodsUnit", GoodsUnit);
        db.AddParameter("@AttributeId1", AttributeId1);
        db.AddParameter("@AttributeId2", AttributeId2);
        db.AddParameter("@AttributeId3", AttributeId3);
        db.AddParameter("@AttributeId4", AttributeId4);
        db.AddParameter("@AttributeId5", AttributeId5);
        db.AddParameter("@AttributeId6", AttributeId6);
        db.AddParameter("@AttributeId7", AttributeId7);
        db.AddParameter("@AttributeId8", AttributeId8);
        // stOutput holds the output parameters keyed by name including the @ sign, as the reads
        // below show.
        int returnvalue = db.ExecuteOutputParameterProcedureAndReturnValue("FzInsertP", out stOutput);
        if (returnvalue == 0)
        {
            // Only when the insert returned 0 and produced a non-empty id are ptypegraph rows
            // stored under ptypeid '00000' moved to the new id.
            string id = stOutput.GetValue<string>("@newtypeid", "");
            if (id != "")
            {
                db.ExecuteNonQuerySQL("update ptypegraph set ptypeid='" + QuoteSql(id) + "' where ptypeid='00000'");
            }
        }
        IHashObject re = new HashObject();
        re["re"] = returnvalue;
        // A missing output gives the caller "0" here, whereas the graph step above treats "" as
        // missing.
        re["newtypeid"] = stOutput.GetValue<string>("@newtypeid", "0");
        return re;
    }
    /// <summary>
    /// Runs FzUpdateP with the product fields and change flags and returns the procedure's return
    /// value unchanged; no output parameters are read.
    /// </summary>
    public static int Update(DbHelper db, string typeid, string dbname, string fullname, string name, string usercode, string standard, string type, string area, string unit1, string unit2, decimal unitrate1, decimal unitrate2, decimal preprice1, decimal preprice2, decimal preprice3, decimal preprice4, decimal retailprice, decimal minprice, decimal lifemonth, decimal lifeday, int costmode, string comment, string namepy, string barcode, int sizegroupid, int colorgroupid, decimal breakwarn, int cspz, string material, int season, int category, int year, string formatid, int trade, int stop, decimal discount, decimal discount1, decimal discount2, decimal discount3, int changechild, string stopdate, string coloridlist, string sizeidlist, int ipa1, int ipa2, int ipa3, int ipa4, string issuedate, string btypeid, int changerule, int singleunit, int BuyUnit, int SaleUnit, int PhUnit, int GoodsUnit, int AttributeId1, int AttributeId2, int AttributeId3, int AttributeId4, int AttributeId5, int AttributeId6, int AttributeId7, int AttributeId8, int IsDeleteUniq, bool ischangeattribute,string  changeattributeidlist,bool ischangebar,bool ischangebtype,bool ischangebarcode,bool ischangecolor,bool ischangesize,bool ischangeprice)
    {
        db.AddParameter("@typeId", typeid);
        db.AddParameter("@dbname", dbname);
        db.AddParameter("@FullName", fullname);
        db.AddParameter("@Name", name);
        db.AddParameter("@UserCode", usercode);
        db.AddParameter("@Standard", standard);
        db.AddParameter("@Type", type);
        db.AddParameter("@Area", area);
        db.AddParameter("@Unit1", unit1);
        db.AddParameter("@Unit2", unit2);
        db.AddParameter("@UnitRate1", unitrate1);
        db.AddParameter("@UnitRate2", unitrate2);
        db.AddParameter("@preprice1", preprice1);
        db.AddParameter("@preprice2", preprice2);
        db.AddParameter("@preprice3", preprice3);
        db.AddParameter("@preprice4", preprice4);
        db.AddParameter("@retailprice", retailprice);
        db.AddParameter("@minprice", minprice);
        db.AddParameter("@LifeMonth", lifemonth);
        db.AddParameter("@LifeDay", lifeday);
        db.AddParameter("@CostMode", costmode);
        db.AddParameter("@Comment", comment);
        db.AddParameter("@namepy", namepy);
        db.AddParameter("@Barcode", barcode);
        db.AddParameter("@sizegroupid", sizegroupid);
        db.AddParameter("@colorgroupid", colorgroupid);
        db.AddParameter("@breakwarn", breakwarn);
        db.AddParameter("@FORMATID", formatid);
        db.AddParameter("@cspz", cspz);
        db.AddParameter("@material", material);
        db.AddParameter("@season", season);
        db.AddParameter("@category", category);
        db.AddParameter("@year", year);
        db.AddParameter("@trade", trade);
        db.AddParameter("@stop", stop);
        db.AddParameter("@discount", discount);
        db.AddParameter("@discount1", discount1);
        db.AddParameter("@discount2", discount2);
        db.AddParameter("@discount3", discount3);
        db.AddParameter("@changechild", changechild);
        db.AddParameter("@StopDate", stopdate);
        db.AddParameter("@ColorIdList", coloridlist);
        db.AddParameter("@SizeIdList", sizeidlist);
        db.AddParameter("@iPa1", ipa1);
        db.AddParameter("@iPa2", ipa2);
        db.AddParameter("@iPa3", ipa3);
        db.AddParameter("@iPa4", ipa4);
        db.AddParameter("@Issuedate", issuedate);
        db.AddParameter("@btypeid", btypeid);
        db.AddParameter("@changerule", changerule);
        db.AddParameter("@singleunit", singleunit);
        db.AddParameter("@BuyUnit", BuyUnit);
        db.AddParameter("@SaleUnit", SaleUnit);
        db.AddParameter("@PhUnit", PhUnit);
        db.AddParameter("@GoodsUnit", GoodsUnit);
        // The five custom fields are always sent empty.
        db.AddParameter("@Custom1", "");
        db.AddParameter("@Custom2", "");
        db.AddParameter("@Custom3", "");
        db.AddParameter("@Custom4", "");
        db.AddParameter("@Custom5", "");
        db.AddParameter("@AttributeId1", AttributeId1);
        db.AddParameter("@AttributeId2", AttributeId2);
        db.AddParameter("@AttributeId3", AttributeId3);
        db.AddParameter("@AttributeId4", AttributeId4);
        db.AddParameter("@AttributeId5", AttributeId5);
        db.AddParameter("@AttributeId6", AttributeId6);
        db.AddParameter("@AttributeId7", AttributeId7);
        db.AddParameter("@AttributeId8", AttributeId8);
        db.AddParameter("@IsDeleteUniq", IsDeleteUniq);
        db.AddParameter("@IsChangeAttribute", ischangeattribute);
        // Trailing commas are dropped, so "3,7," becomes "3,7". changeattributeidlist must not be
        // null, or TrimEnd throws.
        db.AddParameter("@ChangeAttributeIdList", changeattributeidlist.TrimEnd(','));
        db.AddParameter("@IsChangeBar", ischangebar);
        db.AddParameter("@IsChangeBtype", ischangebtype);
        db.AddParameter("@IsChangeBarcode", ischangebarcode);
        db.AddParameter("@IsChangeColor", ischangecolor);
        db.AddParameter("@IsChangeSize", ischangesize);
        db.AddParameter("@IsChangePrice", ischangeprice);

        int returnvalue = db.ExecuteReturnValueProcedure("FzUpdateP");
        return returnvalue;
    }
    /// <summary>
    /// Clears the product's price rows and then writes the entries that are not skipped. Returns 0
    /// on success, -8 at the first failed price write and -9 at the first failed discount write.
    /// Writes done earlier in the call are not undone here; Add and Save roll back the transaction.
    /// </summary>
    public static int SavePrice(DbHelper db,string typeid, IHashObject[] priceList, IHashObject[] discountList)
    {
        int re = 0;
        string quotedTypeid = QuoteSql(typeid);
        // User "00000" clears every price row of the product. Other users clear only the price
        // types listed as actionid in their employeepower rows whose moduleid starts with 12, so
        // other types keep their rows. Both branches reset retailprice to 0.
        if (AppUtils.UserInfo.UserID == "00000")
        {
            db.ExecuteNonQuerySQL("delete ptypeprice where ptypeid ='" + quotedTypeid + "';"
                                  + "update ptype set retailprice = 0 WHERE TypeID = '" + quotedTypeid + "'");
        }
        else
        {
            db.ExecuteNonQuerySQL("delete ptypeprice where ptypeid ='" + quotedTypeid + "' "
                                 + "and pricetypeid in "
                                 + "(select actionid from employeepower where moduleid like '12%' and etypeid='"
                                 + QuoteSql(AppUtils.UserInfo.UserID)
                                 + "' );"
                                 + "update ptype set retailprice = 0 WHERE TypeID = '" + quotedTypeid + "'");
        }
        for (int i = 0; i < priceList.Length; i++)
        {
            // Zero prices are skipped, so a price set to 0 in the list ends up deleted rather than
            // written.
            if (priceList[i].GetValue<decimal>("price") == 0)
            {
                continue;
            }
            re = db.ExecuteReturnValueProcedure("fzWriteBasePrice", new object[] { priceList[i].GetValue<string>("pricetypeid"), typeid, priceList[i].GetValue<decimal>("price") });
            if (re != 0)
            {
                return -8;
            }
        }
        for (int i = 0; i < discountList.Length; i++)
        {
            // A discount of 100 is skipped unless its price type id starts with YSKL in any letter
            // case. Example: "yskl1" at 100 is written, while "DIS1" at 100 is not.
            if (AppUtils.Left(discountList[i].GetValue<string>("pricetypeid"), 4).ToUpper() != "YSKL" && discountList[i].GetValue<decimal>("price") == 100)
            {
                continue;
            }
            // Zero discounts are skipped, whatever their price type.
            if (discountList[i].GetValue<decimal>("price") == 0)
            {
                continue;
            }
            re = db.ExecuteReturnValueProcedure("fzWriteBasePrice", new object[] { discountList[i].GetValue<string>("pricetypeid"), typeid, discountList[i].GetValue<decimal>("price") });
            if (re != 0)
            {
                return -9;
            }
        }
        return re;
    }
    /// <summary>
    /// Deletes every attribute row of the product and inserts one row for each nonzero attributeid.
    /// An insert that returns 0 makes the method return -10 at once.
    /// </summary>
    public static int SaveAttributeid(DbHelper db, string typeid, IHashObject[] assistList)
    {
        int re = 0;
        db.ExecuteNonQuerySQL("delete ptypeattribute where ptypeid ='" + QuoteSql(typeid) + "'");
        for (int i = 0; i < assistList.Length; i++)
        {
            if (assistList[i].GetValue<decimal>("attributeid", 0) == 0)
            {
                continue;
            }
            re = db.ExecuteNonQuerySQL("insert into ptypeattribute(ptypeid,attributeid) values('" + QuoteSql(typeid) + "'" + "," + assistList[i].GetValue<int>("attributeid") + ")");
            if (re == 0)
            {
                return -10;
            }
        }
        // A last result of 1 becomes 0, and with no inserts re stays 0. Any other value is
        // returned unchanged, and Add and Save treat it as success.
        re = re == 1 ? 0 : re;
        return re;
    }

    /// <summary>
    /// Doubles single quotes so the value can sit inside a quoted SQL literal; null passes through
    /// as null.
    /// </summary>
    private static string QuoteSql(string value)
    {
        return value == null ? null : value.Replace("'", "''");
    }

    public static IHashObjectList GetColorSizeGroup(string groupid, string type)
    {
        using (DbHelper db = AppUtils.CreateDbHelper())
        {
            // "c" selects colors; any other type, null included, selects sizes. Both calls pass
            // "P" and an empty third argument.
            if (type == "c")
            {
                return db.ProcedureSelect("FZGetPColor", new object[] { "P", groupid, "" });
            }
            else
            {
                return db.ProcedureSelect("FZGetPSize", new object[] { "P", groupid, "" });
            }
        }
    }
}
