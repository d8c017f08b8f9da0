/*
 * Builds the data for a return-settlement detail page. It reads two display switches from system
 * settings and folds them into a query mode, then packs the returned products' units, quantities
 * and totals into comma-joined strings. BackDetailSource sends these to a stored procedure, which
 * returns the grid rows and five amounts through output parameters. Initialize derives the
 * refundable, actual and margin amounts from those five, rounds every figure to the configured
 * total precision, and places them, the grid and the counterpart's full name into Context. Three
 * database helpers are opened in turn, and each is disposed in its finally block before the next
 * step.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq; 
using Galbenia.Common;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using CarpaServer.Common;

namespace CarpaServer.Auditing
{
    /// <summary>
    /// 退货账务信息
    /// </summary>
    public class BackDetailService : PageService
    {
        /// <summary>
        /// 可退款金额,实退款金额,保证金额
        /// </summary>
        private double canbackmoney;
        /// <summary>
        /// reallymoney and marginmoney, like canbackmoney, are written only inside Initialize,
        /// after DoQuery has filled the five source amounts.
        /// </summary>
        private double reallymoney, marginmoney;

        public override void Initialize()
        {
            base.Initialize();

            IHashObject paramObject = new HashObject();//返回对象 

            IHashObject queryParams = new HashObject();//参数对象

            // Each switch becomes true only when its SysData row exists with SubValue exactly "1";
            // a missing row or any other value leaves it false.
            bool IsVisableMoney = false;
            bool IsVisableCount = false;
            DbHelper dbHelper = AppUtils.CreateDbHelper();
            try
            {
                IHashObjectList list = dbHelper.Select(string.Format(@"SELECT SubName,SubValue FROM dbo.SysData WHERE SubName IN ('BackMoney' , 'BackCount')"));
                if (list != null && list.Count > 0)
                {
                    foreach (IHashObject o in list)
                    {
                        // SubName is lower-cased before the comparison, so the setting name
                        // matches regardless of case, while SubValue must equal "1" exactly.
                        if (o.GetValue<string>("subname").ToLower().Equals("backmoney") && o.GetValue<string>("subvalue") == "1")
                        {
                            IsVisableMoney = true;
                        }
                        if (o.GetValue<string>("subname").ToLower().Equals("backcount") && o.GetValue<string>("subvalue") == "1")
                        {
                            IsVisableCount = true;
                        }
                    }
                }
                // The two switches fold into one mode for the procedure: both on gives "3", only
                // the count switch gives "2", only the money switch gives "1", and neither gives
                // "0".
                if (IsVisableMoney && IsVisableCount)
                    queryParams["mode"] = "3";
                else if (IsVisableCount)
                    queryParams["mode"] = "2";
                else if (IsVisableMoney)
                    queryParams["mode"] = "1";
                else
                    queryParams["mode"] = "0";
            }
            finally
            {
                if (dbHelper != null)
                    dbHelper.Dispose();
            }

            Context["IsVisableMoney"] = IsVisableMoney;
            Context["IsVisableCount"] = IsVisableCount;

            //参数对象
            string recstr = "";
            string qtystr = "";
            string totalstr = "";
            //菜单结算类型*T
            BaseInfoUtils baseUtilst = new BaseInfoUtils("ptype");

            #region 退货

            // With a vchcode the page edits a saved voucher and rebuilds the product list from its
            // stored lines; without one, the list comes from the plist sent by the caller.
            if (PageParams.ContainsKey("vchcode"))                                                      //修改
            {
                dbHelper = AppUtils.CreateDbHelper();
                try
                {
                    // Lines are summed per product and counterpart, and only lines whose
                    // OperationInfo row has IsControl=1 are counted; the voucher code is read as
                    // an int before it is formatted into the text.
                    string sql = string.Format(@"SELECT bd.PtypeId , bd.BtypeId  , SUM(bd.Qty) AS Qty,SUM(bd.Tax_Total) AS Total FROM dbo.BakDly AS bd 
						                            INNER JOIN dbo.OperationInfo AS op ON op.OpID = bd.OpID AND op.IsControl=1 
                                                    WHERE bd.Vchcode={0} GROUP BY bd.PtypeId, bd.BtypeId ", PageParams.GetValue<int>("vchcode").ToString());
                    IHashObjectList hsl = dbHelper.Select(sql);

                    string btypeid = "";
                    if (hsl != null && hsl.Count > 0)
                    {
                        int j = 1;
                        foreach (IHashObject obj in hsl)
                        {
                            // Only the first grouped row supplies btypeid, so when a voucher has
                            // lines for several counterparts the others do not set it.
                            if (j == 1)
                            {
                                btypeid = obj.GetValue<string>("btypeid");
                            }
                            string p_prec = baseUtilst.GetBaseInfoValue(obj.GetValue<string>("ptypeid"), "prec");
                            // A product whose prec lookup is empty is skipped in all three strings
                            // at once, so the nth entry of recstr, qtystr and totalstr always
                            // describes the same product; every entry ends with a comma, so
                            // quantities 5 and 3 give qtystr "5,3,".
                            if (!string.IsNullOrEmpty(p_prec))
                            {
                                recstr += p_prec + ",";
                                qtystr += obj.GetValue<decimal>("qty", 0) + ",";
                                totalstr += obj.GetValue<decimal>("total", 0) + ",";
                            }
                        }
                    }
                    queryParams["btypeid"] = btypeid;
                }
                finally
                {
                    if (dbHelper != null)
                        dbHelper.Dispose();
                }

            }
            else                                                                                        //新增
            {
                // When btypeid is absent an empty string is sent, so both the procedure and the
                // later name lookup receive no counterpart.
                queryParams["btypeid"] = PageParams.ContainsKey("btypeid") ? PageParams["btypeid"].ToString() : "";

                IList hs = PageParams.ContainsKey("plist") ? PageParams.GetValue<IList>("plist") : null;

                if (hs != null && hs.Count > 0)
                {
                    // The foreach casts each plist element to HashObject, so an element of any
                    // other type throws an InvalidCastException.
                    foreach (HashObject o in hs)
                    {
                        string p_prec = baseUtilst.GetBaseInfoValue(o.GetValue<string>("ptypeid"), "prec");                  //单位
                        string p_changerule = baseUtilst.GetBaseInfoValue(o.GetValue<string>("ptypeid"), "changerule");      //换算规则 "123"
                        if (!string.IsNullOrEmpty(p_prec))
                        {
                            recstr += p_prec + ",";
                            qtystr += o.GetValue<decimal>("qty", 0) + ",";
                            totalstr += o.GetValue<decimal>("total", 0) + ",";
                        }
                    }
                }
            }

            queryParams["recstr"] = recstr;
            queryParams["qtystr"] = qtystr;
            queryParams["totalstr"] = totalstr;

            #endregion


           
            BackDetailSource backsource = new BackDetailSource();
            double inmoney = 0d, outmoney = 0d, alreadymoney = 0d, adjustmoney = 0d, thismoney = 0d;

            // The five amounts start at zero, are passed by ref, and come back already rounded by
            // DoQuery.
            Context["gridDataSource"] = backsource.DoQuery(queryParams, ref inmoney, ref outmoney,
                                                           ref alreadymoney, ref adjustmoney, ref thismoney);

            paramObject["inmoney"] = Galbenia.Common.NumberUtils.Round(Convert.ToDecimal(inmoney),AppUtils.ConfigNum.Pub_Total);
            paramObject["outmoney"] = Galbenia.Common.NumberUtils.Round(Convert.ToDecimal(outmoney),AppUtils.ConfigNum.Pub_Total);
            paramObject["adjustmoney"] = Galbenia.Common.NumberUtils.Round(Convert.ToDecimal(adjustmoney), AppUtils.ConfigNum.Pub_Total);
            paramObject["alreadymoney"] = Galbenia.Common.NumberUtils.Round(Convert.ToDecimal(alreadymoney), AppUtils.ConfigNum.Pub_Total);
            //可退款金额
            canbackmoney = (inmoney + outmoney);
            paramObject["canbackmoney"] = Galbenia.Common.NumberUtils.Round(Convert.ToDecimal(canbackmoney), AppUtils.ConfigNum.Pub_Total);
            reallymoney = (canbackmoney - alreadymoney + adjustmoney);
            paramObject["reallymoney"] = Galbenia.Common.NumberUtils.Round(Convert.ToDecimal(reallymoney), AppUtils.ConfigNum.Pub_Total);
            marginmoney = (reallymoney - thismoney);
            paramObject["thismoney"] = Galbenia.Common.NumberUtils.Round(Convert.ToDecimal(thismoney), AppUtils.ConfigNum.Pub_Total);
            paramObject["marginmoney"] = Galbenia.Common.NumberUtils.Round(Convert.ToDecimal(marginmoney), AppUtils.ConfigNum.Pub_Total);

            //显示往来单位fullname
            dbHelper = AppUtils.CreateDbHelper();
            try
            {
                // A missing btypeid becomes an empty string, and each single quote is doubled
                // because the value is placed inside a quoted SQL literal below.
                string btypeidValue = (queryParams.GetValue<string>("btypeid") ?? "").Replace("'", "''");
                // Vchtype "234" takes the full name from dbo.branch by branchid; any other voucher
                // type, or none at all, looks it up in dbo.Btype by TypeId.
                if (PageParams.ContainsKey("vchtype") && PageParams.GetValue<string>("vchtype") == "234")
                {
                    paramObject["bfullname"] = dbHelper.ExecuteScalerSQL(" SELECT FullName FROM dbo.branch WHERE branchid = '" +
                                                                         btypeidValue + "' ");
                }
                else
                {
                    paramObject["bfullname"] = dbHelper.ExecuteScalerSQL(" SELECT FullName FROM dbo.Btype WHERE TypeId = '" +
                                                                        btypeidValue + "' ");
                }
            }
            finally
            {
                if (dbHelper != null)
                    dbHelper.Dispose();
            }

            Context["obj"] = paramObject;
        }
    }



    public class BackDetailSource
    {
        /// <summary>
        /// Sends the mode, the counterpart and the three comma-joined strings, together with the
        /// current user's branch and user id, to FZGetBtypeChanges and returns its result table.
        /// The ref values seed the five output parameters and are then overwritten from the
        /// returned outputs. Each output is read by parameter name, defaults to 0 when absent, and
        /// is rounded to the configured total precision before conversion to double. The using
        /// block disposes the helper on return.
        /// </summary>
        public DataTable DoQuery(IHashObject queryParams, ref double inmoney, ref double outmoney,
                                 ref double alreadymoney, ref double adjustmoney, ref double thismoney)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@Mode", queryParams["mode"]);

                dbHelper.AddParameter("@BTypeID", queryParams["btypeid"]);
                dbHelper.AddParameter("@RecStr", queryParams["recstr"]);
                dbHelper.AddParameter("@QtyStr", queryParams["qtystr"]);
                dbHelper.AddParameter("@TotalStr", queryParams["totalstr"]);

                dbHelper.AddOutputParameter("@InMoney", inmoney);
                dbHelper.AddOutputParameter("@OutMoney", outmoney);
                dbHelper.AddOutputParameter("@YTMoney", alreadymoney);
                dbHelper.AddOutputParameter("@TZMoney", adjustmoney);
                dbHelper.AddOutputParameter("@CurMoney", thismoney);

                dbHelper.AddParameter("@BranchID", AppUtils.UserInfo.BranchID);
                dbHelper.AddParameter("@OperatorID", AppUtils.UserInfo.UserID);
                IHashObject outputParameters = new HashObject();
                DataTable datatable = dbHelper.ExecuteProcedureAndOutputParameter("FZGetBtypeChanges", out outputParameters);
                inmoney = Convert.ToDouble(Galbenia.Common.NumberUtils.Round(outputParameters.GetValue<decimal>("@InMoney", 0), AppUtils.ConfigNum.Pub_Total));
                outmoney = Convert.ToDouble(Galbenia.Common.NumberUtils.Round(outputParameters.GetValue<decimal>("@OutMoney", 0), AppUtils.ConfigNum.Pub_Total));
                alreadymoney = Convert.ToDouble(Galbenia.Common.NumberUtils.Round(outputParameters.GetValue<decimal>("@YTMoney", 0), AppUtils.ConfigNum.Pub_Total));
                adjustmoney = Convert.ToDouble(Galbenia.Common.NumberUtils.Round(outputParameters.GetValue<decimal>("@TZMoney", 0), AppUtils.ConfigNum.Pub_Total));
                // @CurMoney is parsed as a decimal only when its string form is non-empty;
                // otherwise thismoney is set to 0.
                thismoney = !string.IsNullOrEmpty(outputParameters.GetValue<string>("@CurMoney")) ? Convert.ToDouble(Galbenia.Common.NumberUtils.Round(outputParameters.GetValue<decimal>("@CurMoney", 0), AppUtils.ConfigNum.Pub_Total)) : 0;
                return datatable;
            }
        }
    }
}
