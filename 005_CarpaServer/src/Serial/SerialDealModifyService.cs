/*
 * Drives a page that edits a single serial-number record. Initialize copies the incoming page
 * parameters into a "data" object under the key names that SaveSerialData later reads back (nuser,
 * nnote, xtypeid, gtypeid). It also publishes flags and the state option list, both set by the
 * serial-management setting. SaveSerialData writes the edited values to Gp_CruPTypeSerial. In
 * serial-management mode it updates only user, note and the three custom comment fields; otherwise
 * it updates state, stock, partner, dates and the flag columns as well.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.Serial
{
    [NeedLogin]
    public class SerialDealModifyService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            IHashObject item = new HashObject();
            // serial, usercode, pfullname and state are read with ToString, so these parameters
            // must be present; the other fields go through an as-string conversion instead.
            item["serial"] = PageParams["serial"].ToString();
            item["usercode"] = PageParams["usercode"].ToString();
            item["pfullname"] = PageParams["pfullname"].ToString();
            item["ktypeid"] = Convert.ToString(PageParams["ktypeid"] as string);
            item["kfullname"] = Convert.ToString(PageParams["kfullname"] as string);
            item["inktypetime"] = Convert.ToString(PageParams["inktypetime"] as string);
            item["outktypetime"] = Convert.ToString(PageParams["outktypetime"] as string);
            // Several keys are renamed here (ngfullname to gfullname, btypeid2 to gtypeid,
            // nxfullname to xfullname, btypeid1 to xtypeid, user to nuser, note to nnote).
            // SaveSerialData expects these new names, so changing one side means changing the
            // other.
            item["gfullname"] = Convert.ToString(PageParams["ngfullname"] as string);
            item["gtypeid"] = Convert.ToString(PageParams["btypeid2"] as string);
            item["xfullname"] = Convert.ToString(PageParams["nxfullname"] as string);
            item["xtypeid"] = Convert.ToString(PageParams["btypeid1"] as string);
            item["nuser"] = Convert.ToString(PageParams["user"] as string);
            item["nnote"] = Convert.ToString(PageParams["note"] as string);
            item["state"] = PageParams["state"].ToString();
            /*客户自定义字段数据*/
            item["comment1"] = PageParams.GetValue<string>("comment1");
            item["comment2"] = PageParams.GetValue<string>("comment2");
            item["comment3"] = PageParams.GetValue<string>("comment3");
            Context["data"] = item;

            // When mngSerial is on, the state selector is hidden, the user field is required and
            // sRequired is false. When it is off, sRequired is true only if an out-of-stock time
            // was passed in.
            Context["show"] = UserConfig.mngSerial;
            Context["showstate"] = UserConfig.mngSerial ? false : true;
            if (!UserConfig.mngSerial)
                Context["sRequired"] = Convert.ToString(PageParams["outktypetime"] as string) != "" ? true : false;
            else
                Context["sRequired"] = false;
            Context["needuser"] = UserConfig.mngSerial ? true : false;

            Context["xfullname"] = (PageParams["xfullname"] != null && PageParams["xfullname"].ToString() != "") ? PageParams["xfullname"].ToString() : "";
            Context["gfullname"] = (PageParams["gfullname"] != null && PageParams["gfullname"].ToString() != "") ? Context["gfullname"] = PageParams["gfullname"].ToString() : "";

            // With BtypeAll on, both partner pickers use the same "rtbtype" filter. Otherwise the
            // g-side and x-side pickers get separate filters.
            string gtypeFiled = "rtbtype";
            string xtypeFiled = "rtbtype";
            if (!UserConfig.BtypeAll)
                {
                    gtypeFiled = "rtgtype";
                    xtypeFiled = "rtjtype";
                }
            
            Context["gtypeFiled"] = gtypeFiled;
            Context["xtypeFiled"] = xtypeFiled;

            // The options use a "code=label," format; the codes are the state values
            // SaveSerialData tests. This default list includes code 30.
            string items = "1=库存中,"
                            + "2=已销售,"
                            + "3=已退货,"
                            + "4=已报损,"
                            + "5=已赠送,"
                            + "7=受托代销库存中,"
                            + "8=受托代销已退货,"
                            + "9=受托代销已销售,"
                            + "10=受托代销已报损,"
                            + "11=受托代销已赠送,"
                            + "13=委托代销已发货,"
                            + "14=委托代销已结算,"
                            + "15=已拆装出库,"
                            + "16=受托代销已拆装出库,"
                            + "25=维修库存中,"
                            + "26=维修出库,"
                            + "27=已取件,"
                            + "28=换机出库,"
                            + "29=送修出库,"
                            + "30=分支机构调拨出库,"
                            + "31=已其他出库";
            // Without SysData.IfSType, the same list is used but code 30 is dropped.
            if (!SysData.IfSType)
            {
                items = "1=库存中,"
                            + "2=已销售,"
                            + "3=已退货,"
                            + "4=已报损,"
                            + "5=已赠送,"
                            + "7=受托代销库存中,"
                            + "8=受托代销已退货,"
                            + "9=受托代销已销售,"
                            + "10=受托代销已报损,"
                            + "11=受托代销已赠送,"
                            + "13=委托代销已发货,"
                            + "14=委托代销已结算,"
                            + "15=已拆装出库,"
                            + "16=受托代销已拆装出库,"
                            + "25=维修库存中,"
                            + "26=维修出库,"
                            + "27=已取件,"
                            + "28=换机出库,"
                            + "29=送修出库,"
                            + "31=已其他出库";
            }
            // When productName is "QP", this shorter list replaces both lists above and drops
            // codes 25 through 30. It is checked last, so it takes priority.
            if (AppUtils.productName == "QP")
            {
                items = "1=库存中,"
                            + "2=已销售,"
                            + "3=已退货,"
                            + "4=已报损,"
                            + "5=已赠送,"
                            + "7=受托代销库存中,"
                            + "8=受托代销已退货,"
                            + "9=受托代销已销售,"
                            + "10=受托代销已报损,"
                            + "11=受托代销已赠送,"
                            + "13=委托代销已发货,"
                            + "14=委托代销已结算,"
                            + "15=已拆装出库,"
                            + "16=受托代销已拆装出库,"
                            + "31=已其他出库";
            }
            Context["items"] = items;
        }

        [WebMethod]
        public int SaveSerialData(HashObject obj)
        {
            string outktypetime = null;
            // An empty out-of-stock time is passed as null rather than as an empty string.
            // obj["outktypetime"] must still exist, because ToString is called on it.
            if (!string.IsNullOrEmpty(obj["outktypetime"].ToString()))
                outktypetime = obj["outktypetime"].ToString();
            int ret=0;
            string flag = "";
            string comitsFlag = "";
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // States 1, 7 and 25 set flag "1", and others set "0". commissionstate becomes "0"
                // only for 7 on that side, or for 9, 10, 11 and 16 on the other; otherwise it is
                // null. For example, state 9 gives flag "0" and commissionstate "0", while state 2
                // gives flag "0" and a null commissionstate.
                if (obj["state"].ToString() == "1" || obj["state"].ToString() == "7" || obj["state"].ToString() == "25")
                {
                    flag = "1";
                    if (obj["state"].ToString() == "7")
                        comitsFlag = "0";
                    else
                        comitsFlag = null;
                }
                else
                {
                    flag = "0";
                    if (obj["state"].ToString() == "9" || obj["state"].ToString() == "10" || obj["state"].ToString() == "11" || obj["state"].ToString() == "16")
                        comitsFlag = "0";
                    else
                        comitsFlag = null;
                }
                db.AddParameter("@serial", obj["serial"].ToString());
                db.AddParameter("@user", obj["nuser"].ToString());
                db.AddParameter("@note", obj["nnote"].ToString());
                /*客户自定义字段数据*/
                db.AddParameter("@comment1", obj.GetValue<string>("comment1"));
                db.AddParameter("@comment2", obj.GetValue<string>("comment2"));
                db.AddParameter("@comment3", obj.GetValue<string>("comment3"));

                string sql = "";
                // These parameters are added only in this branch because only the full UPDATE
                // below refers to them. The shorter statement uses just serial, user, note and the
                // comments.
                if (!UserConfig.mngSerial)
                {
                    db.AddParameter("@commissionstate", comitsFlag);
                    db.AddParameter("@ktypeid", obj["ktypeid"]);
                    db.AddParameter("@btypeid", obj["xtypeid"]);
                    db.AddParameter("@btypeid2", obj["gtypeid"]);
                    db.AddParameter("@inktypetime", obj["inktypetime"].ToString());
                    db.AddParameter("@outktypetime", outktypetime);
                    db.AddParameter("@state", obj["state"].ToString());
                    db.AddParameter("@flag", flag);
                    sql = @"update Gp_CruPTypeSerial SET state=@state,[user] = @user,note = @note,ktypeid=@ktypeid,btypeid1=@btypeid,
                                btypeid2=@btypeid2,inktypetime=@inktypetime,outktypetime=@outktypetime,flag=@flag,
                                commissionstate=@commissionstate,comment1=@comment1,comment2=@comment2,comment3=@comment3 
                                where serial = @serial";
                }
                else
                {
                    sql = @"update Gp_CruPTypeSerial SET [user] = @user,note = @note,
                                comment1=@comment1,comment2=@comment2,comment3=@comment3 
                                where serial = @serial";
                }
                // Both statements match rows by serial, and the method returns whatever
                // ExecuteNonQuerySQL reports for that update.
                ret = db.ExecuteNonQuerySQL(sql);

            }
            return ret;
        }
    }
}
