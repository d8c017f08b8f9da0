/*
 * Serves a page that manages opening serial numbers of one ptype for one stock and btype pair,
 * either borrowed in (ifBorrow 1) or lent out (any other value). Initialize reads the ids from the
 * page parameters and gathers names, the opening quantity and the current serial count through
 * getBase. It puts these in Context for the client, together with a pager source that lists the
 * serials. DelSerial, AddSerial and AddMuiSerial are the client's edit calls; each first asks
 * IniClosed, which uses the same opening flag that sets Context["enabled"], so edits are refused
 * once that flag is set. Serial rows live in GP_initLendPTypeSerial, keyed on BTypeID2 with Flag 1
 * for borrow-in and on BTypeID1 with Flag 0 for lend-out.
 */
using System;
using Galbenia.Common;
using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using CarpaServer;
using CarpaServer.Common;
using CarpaServer.Service;
using System.Data;
using System.Collections.Generic;
namespace CarpaServer.Service
{
	[NeedLogin]
    public class LendSerialStartService : PageService
    {
         public override void Initialize()
		{
            base.Initialize();
            //获取传过来的参数
            string Ptypeid = PageParams["ptypeid"].ToString();
            string btypeid = PageParams["btypeid"].ToString(); 
            string ktypeid = PageParams["ktypeid"].ToString();
            string querySerial = PageParams["querySerial"].ToString();
            //其他参数定义和变量初始化
            string status=string.Empty;            
            string kbaseFullname = string.Empty;
            string bbaseFullname = string.Empty;
            string ptypeName=string.Empty;
            int needClose = 0;
            int serialCount = 0;
            // These defaults stand when the ptype row is missing: no name, a serial count of zero
            // and ifSerial "0".
            string ifSerial ="0";
            //调用函数获取相关信息
            kbaseFullname = AppUtils.GetBaseFullName("stock", ktypeid);            
            bbaseFullname = AppUtils.GetBaseFullName("btype", btypeid);
            // Flag 0 reads the whole ptype row; its fullname, serialCount and ifserial columns
            // feed the header.
            System.Data.DataRow ptypeRow = getBase(0, Ptypeid, ktypeid, btypeid);
            if (ptypeRow != null)
            {
                ptypeName = ptypeRow["fullname"].ToString();
                serialCount = Convert.ToInt32(ptypeRow["serialCount"]);
                ifSerial = ptypeRow["ifserial"].ToString();
            }
            // needClose becomes 1 only when serial management is on in UserConfig and the ptype's
            // ifserial is "0"; in every other case it stays 0.
            if (UserConfig.mngSerial)
            {
                //序列号控制,并且该商品启用序列号，需要先关账才能进入期初建账
                if (ifSerial == "0")
                {
                    needClose = 1;
                }
            }
            int ifborrow = PageParams.GetValue<int>("ifborrow");
            decimal iniQty =0;
            // Flag 1 sums LendQty when ifborrow is 0, or BorrowQty when it is 1, from iniGoodsLend
            // for this ptype, stock and btype; ISNULL makes the sum 0 when no rows match.
            ptypeRow = getBase(1, Ptypeid, ktypeid, btypeid, ifborrow);
            if (ptypeRow != null)
            {
                iniQty = Convert.ToDecimal(ptypeRow["qty"]);
            }
            // Any ifborrow other than 1 is treated as lend-out, so both the status text and the
            // serial count follow the lend-out query (flag 3).
            if (ifborrow == 1)
            {               
                status = "借进期初状态";
                ptypeRow=getBase(2,Ptypeid,ktypeid,btypeid);
            }
            else
            {
                status = "借出期初状态";
                ptypeRow = getBase(3, Ptypeid, ktypeid, btypeid);
            }

            int iniSerialQty = 0;
            if (ptypeRow != null)
            {
                iniSerialQty = Convert.ToInt32(ptypeRow["serialcount"]);
            }
            // The stypeid page parameter is used only when it is present and non-empty; otherwise
            // the stypeid of the stock row for ktypeid is looked up.
            string stypeid = !(!string.IsNullOrEmpty(PageParams.GetValue<string>("stypeid")) && PageParams.ContainsKey("stypeid")) ? getStypeFormKtype(ktypeid) : PageParams.GetValue<string>("stypeid");           
            //计算各个信息
            iniQty = Math.Abs(iniQty);

            //设置客户端需要的值
            IHashObject header = new HashObject();
            header["preDo"] = "没有操作";
            header["statusLabel"] = status;
            header["ktypeName"] = kbaseFullname;
            header["btypeName"] = bbaseFullname;
            header["ptypeName"] = ptypeName;          
            // iniQty has already been made non-negative by Math.Abs, so a stored sum of -5 is
            // shown as 5.
            header["iniQty"]=iniQty;
            header["iniSerialQty"]=iniSerialQty;
            header["ptypeid"]=Ptypeid;
            header["ktypeid"]=ktypeid;
            header["btypeid"]=btypeid;
            header["ifBorrow"]=ifborrow;

            header["serialCount"]=serialCount;
            header["needClose"]=needClose;
            Context["header"] = header;
            // Editing is enabled exactly when ServiceUtils.GetIniSflag returns false for the
            // resolved stypeid; IniClosed applies the same test to the edit calls.
            Context["enabled"] = !ServiceUtils.GetIniSflag(stypeid);
            // The pager source keeps PageParams as its query parameters and builds its rows from
            // them when the list is queried.
            Context["list"] = new LendSerialStartListPagerSource(PageParams);
            Context["ptypeid"]=Ptypeid;
            Context["ktypeid"]=ktypeid;
            Context["btypeid"]=btypeid;
            Context["ifBorrow"]=ifborrow;
            Context["serialCount"]=serialCount;
            Context["needClose"]=needClose;
            
        }


         //根据仓库和商品获取业务类型
         public string getStypeFormKtype(string ktypeid)
         {
             // Reads stypeid from the stock row whose typeid is ktypeid; the helper is disposed
             // before the value is taken from the returned row.
             DataRow row = null;
             using (DbHelper dbHelper = AppUtils.CreateDbHelper())
             {
                 dbHelper.AddParameter("@ktypeid", ktypeid);
                 row = dbHelper.ExecuteFirstRowSQL("select stypeid from stock where typeid=@ktypeid");
             }
             return row["stypeid"].ToString();
         }

         //根据标识返回相关信息 0代表商品，1代表借出或借进数量，2代表借进序列号，3代表借出序列号
         public DataRow getBase(int Flag, string ptypeid, string ktypeid, string btypeid,int ifborrow=-1)
         {
             // Flag selects one of four queries, each giving only its first row: 0 is the ptype
             // row, 1 is the summed lend or borrow quantity (the only one using ifborrow), 2 is
             // the borrow-in serial count and 3 is the lend-out serial count. Any other Flag
             // leaves ret null.
             DataRow ret = null;
             using (DbHelper dbHelper = AppUtils.CreateDbHelper())
             {
                 switch (Flag)
                 {
                     case 0:
                         dbHelper.AddParameter("@ptypeid", ptypeid);
                         ret = dbHelper.ExecuteFirstRowSQL("select * from ptype where typeid=@ptypeid");
                         break;
                     case 1:
                         // The CASE has no ELSE, so it yields NULL when @ifborrow is neither 0 nor
                         // 1, such as the default -1.
                         string sql = @"SELECT CASE WHEN @ifborrow=0 
                                            THEN ISNULL(SUM(LendQty),0) 
                                            WHEN @ifborrow=1 
                                                THEN  
                                                 ISNULL(SUM(BorrowQty),0) 
                                                 END AS qty 
                                                FROM iniGoodsLend 
                                                    WHERE PTypeID = @ptypeid
                                                    AND KTypeID = @ktypeid
                                                    AND BTypeID =@btypeid";
                         dbHelper.AddParameter("@ifborrow", ifborrow);
                         dbHelper.AddParameter("@ptypeid", ptypeid);
                         dbHelper.AddParameter("@ktypeid", ktypeid);
                         dbHelper.AddParameter("@btypeid", btypeid);
                         ret = dbHelper.ExecuteFirstRowSQL(sql);
                         break;
                     case 2:
                         dbHelper.AddParameter("@ptypeid", ptypeid);
                         dbHelper.AddParameter("@btypeid", btypeid);
                         dbHelper.AddParameter("@ktypeid", ktypeid);
                         // Borrow-in serials match on BTypeID2 with Flag 1; COUNT without GROUP BY
                         // always returns one row, holding 0 when nothing matches.
                         ret = dbHelper.ExecuteFirstRowSQL("SELECT ISNULL(Count(Serial),0) AS SerialCount FROM GP_initLendPTypeSerial WHERE PTypeID = @ptypeid AND BTypeID2 = @btypeid AND KTypeID = @ktypeid AND Flag = 1");
                         break;
                     case 3:
                         dbHelper.AddParameter("@ptypeid", ptypeid);
                         dbHelper.AddParameter("@btypeid", btypeid);
                         dbHelper.AddParameter("@ktypeid", ktypeid);
                         // Lend-out serials match on BTypeID1 with Flag 0 instead.
                         ret = dbHelper.ExecuteFirstRowSQL("SELECT ISNULL(Count(Serial),0) AS SerialCount FROM GP_initLendPTypeSerial WHERE PTypeID = @ptypeid AND BTypeID1 = @btypeid AND KTypeID = @ktypeid AND Flag = 0");
                         break;
                 }
             }
             return ret;
         }

         [WebMethod]
         public HashObject DelSerial(HashObject[] listObj, HashObject obj)
         {
            int delCount = 0;
            // When the opening is closed, delFlag starts false and the loop condition stops before
            // any delete.
            bool iniClosed = IniClosed(obj);
            bool delFlag = !iniClosed;
            string ptypeid = obj["ptypeid"].ToString();
            string btypeid = obj["btypeid"].ToString(); 
            string ktypeid = obj["ktypeid"].ToString(); 
            string ifBorrow = obj["ifBorrow"].ToString();
            DataRow serialRow;
            int iniSerialQty = 0;
            using(DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Each serial in listObj is deleted by its own statement; the four parameters are
                // added again on every pass.
                for (int i = 0; !iniClosed && i < listObj.GetLength(0); i++)
                {
                    dbHelper.AddParameter("@serial", listObj[i]["serial"].ToString());
                    dbHelper.AddParameter("@btypeid", btypeid);
                    dbHelper.AddParameter("@ptypeid", ptypeid);
                    dbHelper.AddParameter("@ktypeid", ktypeid);
                    // ifBorrow is compared as the string "1"; any other value deletes on the
                    // lend-out column BTypeID1.
                    if (ifBorrow == "1")
                    {
                        delCount = dbHelper.ExecuteNonQuerySQL("Delete  FROM GP_initLendPTypeSerial WHERE Serial=@serial AND BTypeID2 = @btypeid AND PTypeID = @ptypeid AND KTypeID = @ktypeid");
                    }
                    else
                    {
                        delCount = dbHelper.ExecuteNonQuerySQL("Delete  FROM GP_initLendPTypeSerial WHERE Serial=@serial AND BTypeID1 = @btypeid AND PTypeID = @ptypeid AND KTypeID = @ktypeid");
                    }
                    // A serial that removes no row clears delFlag, so the flag stays true only if
                    // every listed serial was found. For example, three serials with one already
                    // gone give false, while the other two are still deleted.
                    if (!(delCount > 0))
                    {
                        delFlag = false;
                    }
                    delCount = 0;
                }
                // After the deletes, the remaining count is recomputed on the same helper with the
                // queries used by getBase flags 2 and 3, and returned as serialQty.
                dbHelper.AddParameter("@ptypeid", ptypeid);
                dbHelper.AddParameter("@btypeid", btypeid);
                dbHelper.AddParameter("@ktypeid", ktypeid);
                if (ifBorrow == "1")
                {
                    serialRow = dbHelper.ExecuteFirstRowSQL("SELECT ISNULL(Count(Serial),0) AS SerialCount FROM GP_initLendPTypeSerial WHERE PTypeID = @ptypeid AND BTypeID2 = @btypeid AND KTypeID = @ktypeid AND Flag = 1");
                }
                else
                {
                    serialRow = dbHelper.ExecuteFirstRowSQL("SELECT ISNULL(Count(Serial),0) AS SerialCount FROM GP_initLendPTypeSerial WHERE PTypeID = @ptypeid AND BTypeID1 = @btypeid AND KTypeID = @ktypeid AND Flag = 0");
                }
                if (serialRow != null)
                {
                    iniSerialQty = Convert.ToInt32(serialRow["serialcount"]);
                }
            }
            HashObject retObj = new HashObject();
            retObj["delFlag"] = delFlag;
            retObj["serialQty"] = iniSerialQty;
            return retObj;
         }

         [WebMethod]
         public HashObject AddSerial(HashObject obj)
         {
             // When the opening is closed, the helper is not called and the reply is re 1 with the
             // refusal text; otherwise LendSerialStartPageHelper.AddSerial builds the reply.
             HashObject ret = IniClosed(obj) ? IniClosedResult() : LendSerialStartPageHelper.AddSerial(obj);
             return ret;
         }

         [WebMethod]
         public HashObject AddMuiSerial(HashObject obj)
         {
             // This uses the same guard as AddSerial and delegates to AddMuiSerial.
             HashObject ret = IniClosed(obj) ? IniClosedResult() : LendSerialStartPageHelper.AddMuiSerial(obj);
             return ret;
         }

         //期初已开账（同 Initialize 的 enabled）时不能增删序列号
         private bool IniClosed(HashObject obj)
         {
             // Uses the stypeid sent by the client when it is non-empty; otherwise it looks the
             // value up from ktypeid, the same choice Initialize makes.
             string stypeid = obj.GetValue<string>("stypeid");
             return ServiceUtils.GetIniSflag(string.IsNullOrEmpty(stypeid) ? getStypeFormKtype(obj["ktypeid"].ToString()) : stypeid);
         }

         private static HashObject IniClosedResult()
         {
             HashObject ret = new HashObject();
             // re 1 marks the refusal, and msg carries its text.
             ret["re"] = 1;
             ret["msg"] = "已经开账，不允许修改";
             return ret;
         }

    }  
     [Serializable]
     class LendSerialStartListPagerSource : XWDbPagerDataSource
     {
   
         /// <summary>
         /// The cached result table is left out when the pager source is serialized.
         /// </summary>
         [NonSerialized]
         DataTable table = null;

         public LendSerialStartListPagerSource(IHashObject pageParams) : base(UserInfo.ConnectionString)
         {
             queryParams = pageParams;
         }
         protected override DataTable DoQuery(DbHelper dbHelper)
         {
             // Rows come from LendSerialStartPageHelper.List built from queryParams; the dbHelper
             // passed in is not used.
             table = LendSerialStartPageHelper.List(queryParams);
             return table;
         }
    }  
}
