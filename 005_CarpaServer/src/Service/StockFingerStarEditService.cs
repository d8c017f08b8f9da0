/*
 * Loads, edits and saves the opening stock record for one goods and warehouse pair. Initialize
 * reads ptypeid and ktypeid from the page parameters, and also goodsOrder when SysData.Costing is
 * nonzero. It then fills Context with display names, the form object and an enabled flag. When
 * Costing is 0 the form object is the incoming page parameters; otherwise GetBase builds it from
 * the stored iniGoodsStocks row that StockFinger returns. StockFingerStarEditSave normalizes the
 * two date fields and calls one of two stored procedures, depending on Costing. It turns the
 * procedure's return value into the re/msg pair.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using System.Data.SqlClient;
using CarpaServer.Base;
using CarpaServer.Service;

namespace CarpaServer.Service
{
    /// <summary>
    /// 新增期初、修改期初、删除期初 的数据操作类
    /// </summary>
    [NeedLogin]
    public class StockFingerStarEditService : PageService 
    {
        public override void Initialize()
        {
            base.Initialize();
            string ptypeid = PageParams["ptypeid"].ToString();
            string ktypeid = PageParams["ktypeid"].ToString();
            string sGoodsOrder = string.Empty;
            // sGoodsOrder stays empty when Costing is 0, but GetBase is never called in that mode,
            // so the empty value is never queried.
            if (SysData.Costing != 0)
                sGoodsOrder = PageParams["goodsOrder"].ToString();
            
            this.Context["ptypeName"] = AppUtils.GetBaseFullName("ptype", ptypeid);
            this.Context["stockName"] = AppUtils.GetBaseFullName("stock", ktypeid);
            this.Context["obj"] = SysData.Costing == 0 ? PageParams : GetBase(ptypeid, ktypeid,sGoodsOrder);
            // Editing is enabled only when ServiceUtils.GetIniKflag returns false for this
            // warehouse.
            this.Context["IsEnabled"] = !ServiceUtils.GetIniKflag(ktypeid);

        }
        /// <summary>
        /// 根据商品属性和库房获得基本数据
        /// </summary>
        /// <param name="ptypeid">商品属性</param>
        /// <param name="ktypeid">库房</param>
        /// <returns></returns>
        private IHashObject GetBase(string ptypeid, string ktypeid, string sGoodsOrder)
        {
            // When StockFinger finds no row, the empty HashObject is returned and the page
            // receives no field values.
            IHashObject ret = new HashObject();
            DataRow dr = StockFinger(ptypeid, ktypeid, sGoodsOrder);
            if (dr != null)
            {
                ret["qty"] = Convert.ToDecimal(dr["qty"]);
                ret["price"] = Convert.ToDecimal(dr["price"]);
                ret["total"] =Convert.ToDecimal(dr["total"]); ;
                ret["goodsnumber"] = dr["goodsnumber"].ToString();
                // The `as string` casts give null for DBNull or any non-string column value, so
                // the date keys are added only when the column holds a non-empty string.
                string vDate=dr["validdate"] as string;
                string pDate = dr["producedate"] as string;
                if (!string.IsNullOrEmpty(pDate))//allowDBNull为false，所以要传入dr["producedate"] as string，如果为null返回空字符串
                {
                    ret["producedate"] = AppUtils.DateToStr(dr["producedate"]);
                }
                if (!string.IsNullOrEmpty(vDate))
                {
                    ret["validdate"] = AppUtils.DateToStr(dr["validdate"]);
                }
                
            }
            return ret;
        }

        /// <summary>
        /// 根据条件查询商品 库房是否已期初
        /// </summary>
        /// <param name="ptypeid"></param>
        /// <param name="ktypeid"></param>
        public DataRow StockFinger(string ptypeid, string ktypeid, string goodsOrder)
        {
            DataRow dr = null;
            // Values are passed as parameters rather than joined into the SQL text. GetBase
            // handles a null row as "no opening record yet".
            using (DbHelper client = AppUtils.CreateDbHelper())
            {
                client.AddParameter("@ptypeid", ptypeid);
                client.AddParameter("@ktypeid", ktypeid);
                client.AddParameter("@goodsOrder", goodsOrder);
                dr = client.ExecuteFirstRowSQL("SELECT top 1 * FROM iniGoodsStocks WHERE PTypeId = @ptypeid AND KTypeId = @ktypeid AND GoodsOrder = @goodsOrder");
            }
            return dr;
        }

        #region Web 服务方法

        /// <summary>
        /// 新增期初 修改期初 删除期初数据
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>re：0 成功，小于0 失败；msg：提示信息</returns>
        [WebMethod]
        public HashObject StockFingerStarEditSave(HashObject obj)
        {
            HashObject ret = new HashObject();
            // These defaults are always overwritten after the procedure runs; they are the reply
            // only if nothing below changes them.
            ret["re"] = 0;
            ret["msg"] = "保存成功！";
            string sType = obj["type"].ToString();
            string strMess = string.Empty;
            // The type code A, M or D only picks the verb for the message. Any other code leaves
            // strMess empty and is still passed unchanged to the procedure.
            if (sType == "A")
            {
                strMess = "新增";
            }
            else if (sType == "M")
            {
                strMess = "修改";
            }
            else if (sType == "D")
            {
                strMess = "删除";
            }
            // A missing or empty producedate becomes "", so the key always exists before it is
            // read again in the procedure call.
            if (String.IsNullOrEmpty(obj.GetValue<string>("producedate","")))
            {
                obj["producedate"] = "";
            }
            else
            {
                obj["producedate"] = AppUtils.DateToStr(obj["producedate"]);
            }
            // When CheckSetValue returns false, validdate is run through DateToStr, with a null
            // value replaced by "" first.
            if (!obj.CheckSetValue("validdate", ""))
                obj["validdate"] = AppUtils.DateToStr(obj["validdate"]??"");
            int retvalue = 0;
            AppUtils.GetBaseInfo("ptype", obj["ptypeid"].ToString(), 3);
            AppUtils.GetBaseInfo("stock", obj["ktypeid"].ToString(), 3);
            using (DbHelper client = AppUtils.CreateDbHelper())
            {
                // The Costing 0 procedure takes seven values with no dates or goodsOrder. The
                // other procedure also gets both dates, passed through DateToStr a second time,
                // and goodsOrder.
                if (SysData.Costing == 0)
                {
                    retvalue = client.ExecuteReturnValueProcedure("Gp_GoodsNumIniData",
                                 obj["type"],
                                 obj["ptypeid"],
                                 obj["ktypeid"],
                                 obj["qty"],
                                 obj["price"],
                                 obj["total"],
                                 obj["goodsnumber"]);
                }
                else
                {
                    retvalue = client.ExecuteReturnValueProcedure("Gp_DealHandCostIniData", 
                                  obj["type"],
                                  obj["ptypeid"],
                                  obj["ktypeid"],
                                  obj["qty"],
                                  obj["price"],
                                  obj["total"],
                                  obj["goodsnumber"],
                                  AppUtils.DateToStr(obj["producedate"]),
                                  AppUtils.DateToStr(obj["validdate"]),
                                  obj["goodsOrder"]);
                }
                // Only a negative return counts as failure, and that code is copied into re. Zero
                // or any positive value is reported as re 0.
                if (retvalue < 0)
                {
                    ret["re"] = retvalue;
                    ret["msg"] = strMess + "期初数据失败！";
                }
                else
                {
                    ret["re"] = 0;
                    ret["msg"] = strMess + "期初数据成功！";
                }
            }

            return ret;
        }


        #endregion
     }
}
