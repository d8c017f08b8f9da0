/*
 * Maintains barcode plans. Each BarCodePlan row holds a priority (PRI) and a PlanDetail text that
 * joins the item names with '+'. Each plan has up to six ordered BarCodeItem rows holding ItemNo,
 * ItemName, FillChar and MaxLen. AddingBarcodePlan and AlterBarcodePlan build the same id-to-text
 * lookup: ids 1 to 3 are fixed, the assist types from GetAssistType follow from 4, and three
 * trailing entries come last. The item1 to item6 ids sent by the client are resolved against this
 * lookup, so the trailing ids move with the number of assist types.
 * PlanSourceHelper.GetBarPlanUsed reports whether a live Ptype refers to a plan; for such a plan,
 * an edit changes only the priority.
 */
using System;
using System.Linq;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;
using Galbenia.Web.Framework;
using CarpaServer;

namespace CarpaServer.Base
{
    public class BarcodePlanDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // Start values for the page's item slots: slot 1 defaults to "1" and slots 2 to 6
            // start empty.
            Context["len"] = false;
            Context["indexItem1"] = "1";
            Context["indexItem2"] = String.Empty;
            Context["indexItem3"] = String.Empty;
            Context["indexItem4"] = String.Empty;
            Context["indexItem5"] = String.Empty;
            Context["indexItem6"] = String.Empty;
            Context["TMFA_XG"] = UserLimit.TMFA_XG;
            // Holds the negation of GetBarPlanUsed. It is true when planid is empty or no
            // qualifying Ptype row refers to the plan.
            Context["barplanused"] = !PlanSourceHelper.GetBarPlanUsed(PageParams.GetValue<string>("planid"));
        }

        /// <summary>
        /// Doubles single quotes so a value can be placed inside a quoted SQL literal. Null stays
        /// null, and String.Format prints a null argument as an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        [NeedSyncProxy, WebMethod]
        public bool GetBarPlanUsed(string planid)
        {
            return PlanSourceHelper.GetBarPlanUsed(planid);
        }
        
        [NeedSyncProxy, WebMethod]
        public string[] SetDropDownList()
        {
            // Returns these fourteen labels unchanged. Unlike the lookup built in
            // AddingBarcodePlan, it does not read AssistType.
            string[] str = new string[14] { "商品", "颜色", "尺码", "品牌", "季节", "辅助属性一", "辅助属性二", "辅助属性三", "辅助属性四", "辅助属性五", "辅助属性六", "供应商", "分隔符", "流水码" };
            return str;
        }

        /// <summary>
        /// 返回条码方案的数量
        /// </summary>
        /// <returns></returns>
        [NeedSyncProxy, WebMethod]
        public int ReturnPlanCount()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Counts every plan, with no filter.
                string SQL = String.Format("SELECT COUNT(*) FROM  dbo.BarCodePlan ");
                int count = dbHelper.ExecuteIntSQL(SQL);
                return count;
            }
        }

        /// <summary>
        /// 添加条码方案
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        [NeedSyncProxy, WebMethod]
        public int AddingBarcodePlan(IHashObject data)
        {
            string planDetail = string.Empty;
            string itemName = string.Empty;
            IHashObjectList carryDropDown = new HashObjectList();
            IHashObjectList assitType = GetAssistType();
            // Numbering starts at 4 because ids 1 to 3 are taken. Example: with two assist types
            // they get ids 4 and 5, and the three trailing entries get 6, 7 and 8.
            int n = 4;

            carryDropDown.Add(new HashObject(new string[] { "id", "text" }, new string[] { "1", "商品" }));
            carryDropDown.Add(new HashObject(new string[] { "id", "text" }, new string[] { "2", "颜色" }));
            carryDropDown.Add(new HashObject(new string[] { "id", "text" }, new string[] { "3", "尺码" }));

            foreach (HashObject t in assitType)
            {
                carryDropDown.Add(new HashObject(new string[] { "id", "text" }, new string[] { n.ToString(), t.GetValue<string>("typename") }));
                n++;
            }
            carryDropDown.Add(new HashObject(new string[] { "id", "text" }, new string[] { n.ToString(), "供应商" }));
            carryDropDown.Add(new HashObject(new string[] { "id", "text" }, new string[] { (n + 1).ToString(), "分隔符" }));
            carryDropDown.Add(new HashObject(new string[] { "id", "text" }, new string[] { (n + 2).ToString(), "流水码" }));

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {

                string isExist = string.Empty;
                // Stops at the first empty slot, so any slots after a gap are ignored. PlanDetail
                // is built from the texts of the matched ids, e.g. item1 "1" and item2 "3" give
                // "<text of 1>+<text of 3>".
                for (int i = 1; i <= 6; i++)
                {
                    if(string.IsNullOrEmpty(data.GetValue<string>("item" + i)))
                    {
                        break;
                    }
                    string itemNo = data.GetValue<string>("item" + i);                    
                    foreach (HashObject t in carryDropDown)
                    {
                        // Ids are matched by string equality, so "04" does not match the lookup id
                        // "4".
                        if (!string.IsNullOrEmpty(t.GetValue<string>("id")) && t.GetValue<string>("id") == itemNo.ToString())
                        {
                            if (i != 1)
                            {
                                isExist += "+";
                            }
                            itemName = t.GetValue<string>("text");
                            isExist += itemName;
                            break;
                        }
                    }
                }


                // The insert and SELECT MAX(PlanID) run in one batch, and the largest PlanID is
                // taken as the id of the new plan. IsFixLen, MaxLen and Comment are stored as
                // empty strings.
                string assistTypeSQL = String.Format("INSERT INTO dbo.BarCodePlan(PRI,IsFixLen, MaxLen, PlanDetail, Comment) VALUES('{0}','','','{1}','') ; SELECT MAX(PlanID) FROM dbo.BarCodePlan", SqlText(data.GetValue<string>("priority")), SqlText(isExist));

                //  插入 BarcodePlan 表 获得刚刚建立的方案ID
                int planID = dbHelper.ExecuteIntSQL(assistTypeSQL);


                //  插入明细表
                for (int i = 1; i <= 6; i++)
                {
                    string itemNo = data.GetValue<string>("item" + i);
                    if (string.IsNullOrEmpty(itemNo))
                    {
                        break;
                    }

                    foreach (HashObject t in carryDropDown)
                    {
                        if (!string.IsNullOrEmpty(t.GetValue<string>("id")) && t.GetValue<string>("id") == itemNo.ToString())
                        {
                            itemName = t.GetValue<string>("text");
                            // Ids from the lookup are numeric. Single-digit ids are zero-padded
                            // before saving, e.g. "4" becomes "04".
                            if (Convert.ToInt32(itemNo) < 10) // 补全两位，保存到数据库中
                            {
                                itemNo = "0" + itemNo;
                            }
                            break;
                        }
                    }

                    if (string.IsNullOrEmpty(data.GetValue<string>("item" + i)))
                    {
                        break;
                    }

                    // planID is written without quotes because it is an integer. Position and
                    // Comment are stored empty. FillChar and MaxLen come from the matching
                    // charItem and lenItem fields.
                    string insertCmd = string.Format("INSERT INTO dbo.BarCodeItem( PlanId ,ItemNo ,ItemName ,FillChar ,Position ,MaxLen ,Comment) VALUES  ({0},'{1}','{2}','{3}','{4}','{5}','{6}')",
                                        planID, SqlText(itemNo), SqlText(itemName), SqlText(data.GetValue<string>("charItem" + i)), "", SqlText(data.GetValue<string>("lenItem" + i)), "");

                    int rows = dbHelper.ExecuteNonQuerySQL(insertCmd);
                }
            }
            // Returns 0 once every filled slot has been written.
            return 0;
        }


        /// <summary>
        /// 获取辅助属性
        /// </summary>
        /// <returns></returns>
        [NeedSyncProxy, WebMethod]
        public IHashObjectList GetAssistType()
        {
            IHashObjectList typeDT = new HashObjectList();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // There is no ORDER BY, so the ids from 4 onward follow the order in which the
                // database returns the assist types.
                string SQL = "SELECT TypeName FROM dbo.AssistType";
                typeDT = dbHelper.Select(SQL);
            } 
            return typeDT;
        }

        
        /// <summary>
        /// 返回 方案id
        /// </summary>
        /// <returns></returns>
        [NeedSyncProxy, WebMethod]
        public IHashObjectList GetPriorityID()
        {
            IHashObjectList planIDDT = new HashObjectList();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string SQL = "SELECT PRI FROM dbo.BarCodePlan";
                planIDDT = dbHelper.Select(SQL);
            }
            return planIDDT;
        }

        /// <summary>
        /// 得到当前条码方案的优先级
        /// </summary>
        /// <param name="PlanID"></param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public int GetPri(string PlanID)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Returns the PRI of the plan as an integer through ExecuteIntSQL.
                string sql = String.Format("SELECT PRI FROM  dbo.BarCodePlan WHERE PlanId = '{0}'", SqlText(PlanID));
                int type = dbHelper.ExecuteIntSQL(sql);
                return type;
            }
        }

        /// <summary>
        /// 修改条码方案
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public int AlterBarcodePlan(HashObject data)
        {
            string exitPlanID = string.Empty;
            string itemName = string.Empty;
            string planID = data.GetValue<string>("planid");         
            // The existing item count is read before any change, on a separate connection. It
            // decides which slots update existing rows and which insert new ones.
            int dataCount = GetItemCount(planID);    
            string sqlStr = string.Empty;
            string existOrdID = string.Empty;
            DataTable showOrdID = new DataTable();
            IHashObjectList carryDropDown = new HashObjectList();
            IHashObjectList assitType = GetAssistType();
            int n = 4;

            carryDropDown.Add(new HashObject(new string[] { "id", "text" }, new string[] { "1", "商品" }));
            carryDropDown.Add(new HashObject(new string[] { "id", "text" }, new string[] { "2", "颜色" }));
            carryDropDown.Add(new HashObject(new string[] { "id", "text" }, new string[] { "3", "尺码" }));

            foreach (HashObject t in assitType)
            {
                carryDropDown.Add(new HashObject(new string[] { "id", "text" }, new string[] { n.ToString(), t.GetValue<string>("typename") }));
                n++;
            }
            carryDropDown.Add(new HashObject(new string[] { "id", "text" }, new string[] { n.ToString(), "供应商" }));
            carryDropDown.Add(new HashObject(new string[] { "id", "text" }, new string[] { (n + 1).ToString(), "分隔符" }));
            carryDropDown.Add(new HashObject(new string[] { "id", "text" }, new string[] { (n + 2).ToString(), "流水码" }));

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // For a plan in use, only the priority is changed and 1 is returned. Its items and
                // PlanDetail stay as they are.
                bool canAlterFlag = PlanSourceHelper.GetBarPlanUsed(planID);

                if (canAlterFlag)
                {
                    dbHelper.ExecuteIntSQL(String.Format("update BarCodePlan set pri ='{0}' where planid ='{1}'", SqlText(data.GetValue<string>("priority")), SqlText(planID)));                       
                    return 1;
                }
                
                string isExist = string.Empty;
                // 从数据库里面查询这笔数据 的 ordid
                string ordidStr = String.Format("SELECT OrdId FROM dbo.BarCodeItem WHERE PlanId = '{0}'", SqlText(planID));
                // Existing OrdIds for the plan, read without ORDER BY. Row i-1 is paired with slot
                // i.
                showOrdID = dbHelper.ExecuteSQL(ordidStr);
                // i is declared outside the loop so that afterwards i-1 is the number of filled
                // slots. A break at empty slot i leaves i-1 filled, and six filled slots leave i
                // at 7, giving 6.
                int i;
                for (i = 1; i <= 6; i++)
                 {
                     string itemNo = data.GetValue<string>("item" + i);
                     if(string.IsNullOrEmpty(itemNo))
                     {
                         break;
                     }
                     foreach (HashObject t in carryDropDown)
                     {
                         if (!string.IsNullOrEmpty(t.GetValue<string>("id")) && t.GetValue<string>("id") == itemNo.ToString())
                         {
                             if (i != 1)
                             {
                                 isExist += "+";
                             }
                             itemName = t.GetValue<string>("text");
                             isExist += itemName;
                             if (Convert.ToInt32(itemNo) < 10) // 补全两位，保存到数据库中
                             {
                                 itemNo = "0" + itemNo;
                             }
                             break;
                         }
                     }
                     // existOrdID collects the OrdIds kept in this edit as a comma-separated list,
                     // e.g. "11,12,15".
                     if (i != 1)
                     {
                         existOrdID += ",";
                     }
                     // 大于已有的个数，执行插入操作
                     if (i > dataCount)
                     {
                         string insertCmd = string.Format("INSERT INTO dbo.BarCodeItem( PlanId ,ItemNo ,ItemName ,FillChar ,Position ,MaxLen ,Comment) VALUES  ('{0}','{1}','{2}','{3}','{4}','{5}','{6}')",
                                      SqlText(planID), SqlText(itemNo), SqlText(itemName), SqlText(data.GetValue<string>("charItem" + i)), "", SqlText(data.GetValue<string>("lenItem" + i)), "");
                         dbHelper.ExecuteNonQuerySQL(insertCmd);
                     }
                     else // 执行修改操作
                     {
                         string updateCmd = string.Format("UPDATE BarcodeItem SET ItemNo = '{0}',ItemName = '{1}', FillChar = '{2}',MaxLen = '{3}' WHERE PlanId = '{4}' AND OrdId ='{5}'",
                                                           SqlText(itemNo), SqlText(itemName), SqlText(data.GetValue<string>("charItem" + i)), SqlText(data.GetValue<string>("lenItem" + i)), SqlText(planID), showOrdID.Rows[i - 1][0].ToString());
                         dbHelper.ExecuteNonQuerySQL(updateCmd);
                     }
                     // 更新 ordsql 及 Ordid 
                     ordidStr = String.Format("SELECT OrdId FROM dbo.BarCodeItem WHERE PlanId = '{0}'", SqlText(planID));
                     showOrdID = dbHelper.ExecuteSQL(ordidStr);
                     existOrdID += showOrdID.Rows[i - 1][0].ToString();
                     if (string.IsNullOrEmpty(data.GetValue<string>("item" + i)))
                     {                
                         break;
                     }
                 }
                 // 说明少于已有的个数，需要删除 多余的个数
                 if (i - 1 < dataCount)
                 {
                     sqlStr = String.Format("DELETE FROM dbo.BarCodeItem WHERE PlanId='{0}' AND OrdId NOT IN ({1})  ", SqlText(planID), existOrdID);              
                 }
                 // The delete, if any, and the plan update are sent together as one batch. The
                 // update writes the new priority and the rebuilt PlanDetail.
                 sqlStr += string.Format("UPDATE BarcodePlan SET PRI = '{0}',PlanDetail = '{1}' WHERE PlanId = '{2}'", SqlText(data.GetValue<string>("priority")), SqlText(isExist), SqlText(planID));
                 // 更新 planid , pri , plandetail
                 dbHelper.ExecuteNonQuerySQL(sqlStr);
            }
            return 0;
        }

        /// <summary>
        /// 获取本条记录的数量
        /// </summary>
        /// <param name="planID"></param>
        /// <returns></returns>
        [NeedSyncProxy, WebMethod]
        public int GetItemCount(string planID)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Counts the BarCodeItem rows of one plan; AlterBarcodePlan relies on this count.
                string sql = String.Format("SELECT COUNT(*) FROM DBO.BarCodeItem WHERE PlanId='{0}'", SqlText(planID));
                int dataCount = dbHelper.ExecuteIntSQL(sql);
                return dataCount;
            }
        }

        /// <summary>
        /// 返回条码方案 SYS 值
        /// </summary>
        /// <param name="planID"></param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public int returnBarcodePlanID(string planID)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Reads the plan's SYS column as an integer.
                string sql = String.Format("SELECT [SYS] FROM DBO.BarCodePlan WHERE PlanId='{0}'", SqlText(planID));
                int SysID = dbHelper.ExecuteIntSQL(sql);
                return SysID;
            }
        }

        /// <summary>
        /// 返回显示数据列表
        /// </summary>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public  IHashObjectList DoQuery()
        {
                       
            // Returns one row per plan, with columns item1, item2 and so on holding the item names
            // in OrdId order.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
               
                string SQL = String.Empty;

                // Drops any #tbl left over in the session, so the SELECT INTO below can create it
                // again.
                SQL = " IF object_id('tempdb..#tbl') is not null ";
                SQL += " drop table #tbl ";

                // Numbers each plan's items 1, 2, 3 by OrdId; the number is stored as ITEM.
                SQL += "SELECT BASE.*,p.pri,ROW_NUMBER() OVER (PARTITION BY base.PLANID ORDER BY ORDID) AS ITEM ";
                SQL += "INTO #tbl FROM dbo.BarCodeItem AS base  INNER JOIN dbo.BarCodePlan p ON base.PlanId = p.PlanId ";
                SQL += "ORDER BY item ";

                SQL += "DECLARE @Sql VARCHAR(max) ";
                SQL += "SET @Sql='' ";
                // Builds one column expression per distinct item number. For item 1 the text is
                // ",item1=max(case when [item]='1' then itemName else '' end)". SUBSTRING takes
                // the character after the opening quote that QUOTENAME adds.
                SQL += "SELECT @Sql = @Sql +',item'+SUBSTRING(QUOTENAME([item],''''),2,1)+'=max(case when [item]='+QUOTENAME([item],'''')+' then itemName else '''' end)' ";
                SQL += "FROM #tbl GROUP BY item ORDER BY item ";

                // Groups by planid and pri and returns pri under the name id. A plan with fewer
                // items gets empty strings in the higher item columns.
                SQL += " EXEC('select planid,pri id ' + @sql +' from #tbl group by planid,pri order by planid,pri') ";

      
                
                IHashObjectList dataTable = dbHelper.Select(SQL);

                return dataTable;
            }
        }
       

        /// <summary>
        /// 返回流水码的长度
        /// </summary>
        /// <param name="planID"></param>
        /// <returns></returns>
        [NeedSyncProxy, WebMethod]  
        public int returnBarcodeItemMaxlen(string planID)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Reads the MaxLen of the plan's item whose name is '流水码'.
                string sql = String.Format("SELECT MaxLen FROM DBO.BarCodeItem WHERE PlanId='{0}' AND ItemName = '流水码'", SqlText(planID));
                int len = dbHelper.ExecuteIntSQL(sql);
                return len;
            }
        }

        /// <summary>
        ///  返回分隔符
        /// </summary>
        /// <param name="planID"></param>
        /// <returns></returns>
        [NeedSyncProxy, WebMethod]
        public IHashObject returnBarcodeItemFillChar(string planID)
        {
            IHashObject planDT = new HashObject();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Selects the FillChar of every separator item in the plan.
                string sql = String.Format("SELECT OrdId,FillChar FROM DBO.BarCodeItem WHERE PlanId='{0}' AND ItemName='分隔符' ", SqlText(planID));
                DataTable dataTable = dbHelper.ExecuteSQL(sql);

                // Keys the FillChar values char0, char1 and so on, in the order the rows come
                // back; the query has no ORDER BY.
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    planDT.Add(new[] { "char" + i }, new[] { dataTable.Rows[i][1].ToString() });
                }
                return planDT;
            }
        }

        /// <summary>
        /// 返回条码方案明细
        /// </summary>
        /// <param name="planID"></param>
        /// <returns></returns>
        [NeedSyncProxy, WebMethod]
        public IHashObjectList returnBarcodeItemList(string planID)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Returns items in OrdId order as id/text pairs, the same shape as the lookup used
                // when saving. Saved ids keep their zero padding, e.g. "04".
                string sql = String.Format("SELECT ItemNO id,ItemName text FROM dbo.BarCodeItem WHERE PlanId='{0}' ORDER BY OrdId  ", SqlText(planID));
                IHashObjectList list = dbHelper.Select(sql);

                return list;
            }
        }
    }

    public class PlanSourceHelper
    {
        public static bool GetBarPlanUsed(string planid)
        {
            // An empty or null planid counts as not in use, without a query.
            if (string.IsNullOrEmpty(planid)) return false;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The query returns 1 when there is a Ptype row with FormatID equal to planid,
                // deleted not 1 and typeid not '00000'. Any other result gives false.
                int typeid = dbHelper.ExecuteIntSQL(string.Format("select top 1 1 from Ptype where  FormatID='{0}' and deleted !=1 and typeid!='00000' ", planid.Replace("'", "''")));
                return typeid == 1;
            }
        }
    }
}
