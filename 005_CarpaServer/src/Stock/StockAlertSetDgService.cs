/*
 * Backs the page for setting stock alarm limits of one item. Initialize copies identifying page
 * parameters into the context and attaches a StockAlertSetDgDataSource built from the same
 * parameters. DealAlerm saves one set of limits through Gp_DealStockAlermSetData. DealAlertPlSet
 * applies formula-based limits to several items at once through GP_StockAlarmAutoSet. Both web
 * methods open their own DbHelper and turn any database error into one generic save-failed
 * exception.
 */
using System;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Stock
{
#region StockAlertSetDgService

    [Galbenia.Web.Script.NeedLogin]
    public class StockAlertSetDgService : Galbenia.Web.Ajax.PageService
	{
        public override void Initialize()
        {
            base.Initialize();
            // Each of these six values is read with ToString, so each must be non-null.
            this.Context["ptypeid"]    = PageParams["ptypeid"].ToString();
            this.Context["usercode"]   = PageParams["usercode"].ToString();
            this.Context["fullname"]   = PageParams["fullname"].ToString();
            this.Context["fusercode"]  = PageParams["fusercode"].ToString();
            this.Context["ffullname"]  = PageParams["ffullname"].ToString();
            this.Context["caption"]    = PageParams["caption"].ToString();
        
            Context["StockAlertSetDgDataSource"] = new StockAlertSetDgDataSource(PageParams);
            // IsQP is true only when AppUtils.productName is exactly "QP".
            this.Context["IsQP"] = (AppUtils.productName == "QP");

        }

        [Galbenia.Web.Ajax.WebMethod]
        public int DealAlerm(string ptypeid, decimal sx, decimal xx, decimal kc, string ktypeid)
        {
            int inRet = 0;
            using(DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@ptypeid", ptypeid);
                dbHelper.AddParameter("@sx", sx);
                dbHelper.AddParameter("@xx", xx);
                dbHelper.AddParameter("@kc", kc);
                dbHelper.AddParameter("@ktypeid", ktypeid);
                try
                {
                    inRet = dbHelper.ExecuteReturnValueProcedure("Gp_DealStockAlermSetData");
                }
                catch
                {
                    throw new Exception("保存上下限失败！");
                }
            }
            return inRet;
        }

        [Galbenia.Web.Ajax.WebMethod]
        public object[] DealAlertPlSet(string usercode,string fullname, string ptypeids,string querytype,string ktypeid,
          string d11,string d12,decimal d13,
            string d21,string d22,decimal d23,
            string d31,string d32,decimal d33)
        {

           int inRet = 0;
            string leftfullname, rightfullname;
            using(DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@OperatorID",UserInfo.UserID);//操作员
                dbHelper.AddParameter("@PUserCode",usercode);
                dbHelper.AddParameter("@PFullName", fullname);
                dbHelper.AddParameter("@KTypeId", ktypeid);
                dbHelper.AddParameter("@UpFormula", d11);
                dbHelper.AddParameter("@UpCalculate", d12);
                dbHelper.AddParameter("@UpFactor", d13);
                dbHelper.AddParameter("@DownFormula", d21);
                dbHelper.AddParameter("@DownCalculate", d22);
                dbHelper.AddParameter("@DownFactor", d23);
                dbHelper.AddParameter("@OrderFormula", d31);
                dbHelper.AddParameter("@OrderCalculate",d32);
                dbHelper.AddParameter("@OrderFactor",d33);
                // Both full names are declared as output parameters with empty initial values and
                // are read back after the call.
                dbHelper.AddOutputParameter("@LeftFullName", "");
                dbHelper.AddOutputParameter("@RightFullName", "");
                dbHelper.AddParameter("@ptypeids", ptypeids);
                dbHelper.AddParameter("@querytype", querytype);
                try
                {
                    IHashObject outParams;
                    inRet = dbHelper.ExecuteOutputParameterProcedureAndReturnValue("GP_StockAlarmAutoSet", out outParams);
                     leftfullname = outParams["@LeftFullName"].ToString();
                     rightfullname = outParams["@RightFullName"].ToString();
                      // Returns a three-element array: the procedure's return value, then the left
                      // and right full names.
                      return new object[]{inRet, leftfullname, rightfullname};
                }
                #region catch
                catch(Exception)
                {
                    // Any failure, including a failure while reading the outputs, surfaces as the
                    // same generic exception.
                    throw new Exception("保存上下限失败！");
                }
                #endregion
            }

        }
    }
    #endregion
}
