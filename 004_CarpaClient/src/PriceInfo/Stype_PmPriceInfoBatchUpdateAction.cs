/*
 * Runs the batch price change for one branch's product prices. Initialize fills two dropdowns with
 * the price columns the user is permitted to see, as comma-joined key=label pairs from
 * GetPrePrice. The doOk handler reads the chosen source column, target column, operator, operand
 * and rounding digits from the form. It builds an UPDATE statement and a follow-up statement that
 * sets negative results to zero. It then adds product and platform filter fragments from
 * PageParams and sends everything to Service.Save, reporting the outcome in the callback.
 */
using System;
using System.Globalization;
using System.Text;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using CarpaServer.PriceInfo.Proxy;
using System.Collections.Generic;
using Carpa.Net;
using System.Linq;

namespace CarpaClient.PriceInfo
{
    /// <summary>
    /// 分支机构物价信息批量修改窗体
    /// </summary>
    public class Stype_PmPriceInfoBatchUpdateAction : ReportBasePager<Stype_PmPriceInfoBatchUpdateForm, Stype_PmPriceInfoBatchUpdateServiceProxy>
    {
        /// <summary>
        /// Shows the target-column controls before building the lists, because GetPrePrice adds the
        /// recent-price option only while lblshownew1 is visible; calling GetPrePrice first would
        /// drop that option.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            //显示新旧名称
            Form.ednewproperty.IsVisible = true;
            Form.lblshownew1.IsVisible = true;
            Form.edfloat.IsVisible = true;
            Form.lblshownew2.IsVisible = true;
            //根据新价格和原价格设置备选项
            string newPrePrice = GetPrePrice(0);
            string oldPrePrice = "";
            if (PageParams.GetValue<string>("iscomb") == "1")
            {
                oldPrePrice = GetPrePrice(2);
            }
            else
            {
                oldPrePrice = GetPrePrice(1);
            }
            // Each list item has the form key=label, such as "RetailPrice=新<retail show name>".
            // The key before '=' is the column name that doOk later splices into the SQL as
            // newpricetype or pricetype.
            Form.ednewproperty.ListItems = newPrePrice;
            Form.edproperty.ListItems = oldPrePrice;
        }

        /// <summary>
        /// Appends one entry per price permission in a fixed order: buy prices 1 to 5, sale prices
        /// 1 to 10, then retail, top sale, low sale, recent buy, top buy and reference price.
        /// Display names come from ServerContext keys. When no permission is set, the method
        /// returns an empty string, and doOk then stops on an empty pricetype.
        /// </summary>
        private string GetPrePrice(int flag)
        {
            string preType = "现";
            // Because priceLimit stays true, the buy-price entries depend only on their Limit
            // flags.
            bool priceLimit = true;
            List<string> prePriceArray = new List<string>();
            if (flag == 0)
            {
                preType = "新";
            }
            //进价权限
            if (Limit.LIMIT_DEFAULT_BUYPRICE1 && priceLimit)
            {
                prePriceArray.Add("prebuyprice1=" + preType + ServerContext["preBuyPrice1ShowName"].ToString());
            }
            if (Limit.LIMIT_DEFAULT_BUYPRICE2 && priceLimit)
            {
                prePriceArray.Add("prebuyprice2=" + preType + ServerContext["preBuyPrice2ShowName"].ToString());
            }
            if (Limit.LIMIT_DEFAULT_BUYPRICE3 && priceLimit)
            {
                prePriceArray.Add("prebuyprice3=" + preType + ServerContext["preBuyPrice3ShowName"].ToString());
            }
            if (Limit.LIMIT_DEFAULT_BUYPRICE4 && priceLimit)
            {
                prePriceArray.Add("prebuyprice4=" + preType + ServerContext["preBuyPrice4ShowName"].ToString());
            }
            if (Limit.LIMIT_DEFAULT_BUYPRICE5 && priceLimit)
            {
                prePriceArray.Add("prebuyprice5=" + preType + ServerContext["preBuyPrice5ShowName"].ToString());
            }


            //售价价权限
            if (Limit.LIMIT_DEFAULT_SALEPRICE1)
            {
                prePriceArray.Add("presaleprice1=" + preType + ServerContext["preSalePrice1ShowName"].ToString());
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE2)
            {
                prePriceArray.Add("presaleprice2=" + preType + ServerContext["preSalePrice2ShowName"].ToString());
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE3)
            {
                prePriceArray.Add("presaleprice3=" + preType + ServerContext["preSalePrice3ShowName"].ToString());
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE4)
            {
                prePriceArray.Add("presaleprice4=" + preType + ServerContext["preSalePrice4ShowName"].ToString());
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE5)
            {
                prePriceArray.Add("presaleprice5=" + preType + ServerContext["preSalePrice5ShowName"].ToString());
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE6)
            {
                prePriceArray.Add("presaleprice6=" + preType + ServerContext["preSalePrice6ShowName"].ToString());
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE7)
            {
                prePriceArray.Add("presaleprice7=" + preType + ServerContext["preSalePrice7ShowName"].ToString());
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE8)
            {
                prePriceArray.Add("presaleprice8=" + preType + ServerContext["preSalePrice8ShowName"].ToString());
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE9)
            {
                prePriceArray.Add("presaleprice9=" + preType + ServerContext["preSalePrice9ShowName"].ToString());
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE10)
            {
                prePriceArray.Add("presaleprice10=" + preType + ServerContext["preSalePrice10ShowName"].ToString());
            }
            if (Limit.LIMIT_DEFAULT_RETAILPRICE)
            {
                prePriceArray.Add("RetailPrice=" + preType + ServerContext["retailPriceShowName"].ToString());
            }
            if (Limit.LIMIT_DEFAULT_TOPSALEPRICE)
            {
                prePriceArray.Add("TopSalePrice=" + preType + ServerContext["topSalePriceShowName"].ToString());
            }
            if (Limit.LIMIT_DEFAULT_LOWSALEPRICE)
            {
                prePriceArray.Add("LowSalePrice=" + preType + ServerContext["lowSalePriceShowName"].ToString());
            }
            // The recent-price option uses a fixed label instead of a ServerContext name. It also
            // requires the label control made visible in Initialize.
            if (Limit.LIMIT_CHECKCOSTPRICE && Form.lblshownew1.IsVisible)
            {
                prePriceArray.Add("recprice=" + preType + "最近进价");
            }
            if (Limit.LIMIT_DEFAULT_TOPBUYPRICE)
            {
                prePriceArray.Add("topbuyprice=" + preType + ServerContext["topBuyPriceShowName"].ToString());
            }
            if (Limit.LIMIT_REFERENCE_COSTPRICE)
            {
                prePriceArray.Add("ReferPrice=" + preType + ServerContext["ReferPriceShowName"].ToString());
            }
            // Joins with commas, for example "prebuyprice1=现A,presaleprice1=现B". An empty list
            // yields "".
            return string.Join(",", prePriceArray.ToArray());
        }

        public void doOk2(object sender, EventArgs e)
        {
            IHashObject data = this.Form.SaveData();
            IHashObject info = this.Form.SaveData();

            string pricetype = info.GetValue<string>("pricetype", string.Empty);
            string newpricetype = info.GetValue<string>("newpricetype", string.Empty);
            string flag = info.GetValue<string>("flag", string.Empty);
            decimal? values = info.GetValue<decimal?>("values");
            int floatValue = info.GetValue<int>("float");
            // The checks cover three cases: no source column, no operand, and division by zero.
            // Division by zero means flag "/" with an operand of 0.
            UIUtils.CheckError(string.IsNullOrEmpty(pricetype), "没有任何价格权限不允许生成！");
            UIUtils.CheckError(!values.HasValue, "请输入数据!");
            UIUtils.CheckError(flag =="/" && values == 0 && values.HasValue, "不能被零除!");

            // condition is the PageParams object itself, so the two SQL strings set below remain
            // stored on the page parameters after this call.
            IHashObject condition = this.PageParams;


            StringBuilder sb = new StringBuilder(500);
            StringBuilder sbZero = new StringBuilder(500);
            sb.AppendFormat(@" UPDATE Ptype_StypePrice SET {0} = ", newpricetype);
            // Example: pricetype presaleprice1, flag "*", values 1.1 and float 2 give "
            // ROUND(ISNULL(r.presaleprice1, 0.0) * 1.1, 2) ". A null source price is treated as 0
            // before the operator is applied.
            sb.AppendFormat(@" ROUND(ISNULL(r.{0}, 0.0) {1} {2}, {3}) ", pricetype, flag, values, floatValue);
            sb.AppendFormat(@" FROM #result r WHERE Ptype_StypePrice.ptypeid = r.typeid AND Ptype_StypePrice.STypeId = @stypeidIn");
            sbZero.AppendFormat(@" UPDATE Ptype_StypePrice SET {0} = 0 WHERE {0} < 0 ", newpricetype);
            condition["updatesql"] = sb.ToString();
            condition["updatezerosql"] = sbZero.ToString();
            try
            {
                this.Service.Save(condition, (bool r) =>
                {
                    new ShowAlertMessage(0, "0", "修改分支机构物价信息成功").doShowMessageDelegateOkCancel(0, Form, true, false);
                });
            }
            catch (Exception)
            {
                // Any exception raised by the Save call is replaced by an Exception carrying only
                // this fixed message.
                throw new Exception("更新价格时产生错误！");
            }
        }


        /// <summary>
        /// Validates the form input the same way doOk2 does, then builds both SQL statements. It
        /// collects the filters into a new HashObject rather than PageParams and calls
        /// Service.Save. The callback's boolean decides between the success message and an error
        /// alert.
        /// </summary>
        public void doOk(object sender, System.EventArgs e)
        {
            IHashObject data = this.Form.SaveData();

            string pricetype = data.GetValue<string>("pricetype", string.Empty);
            string newpricetype = data.GetValue<string>("newpricetype", string.Empty);
            string flag = data.GetValue<string>("flag", string.Empty);
            decimal? values = data.GetValue<decimal?>("values");
            int floatValue = data.GetValue<int>("float");
            UIUtils.CheckError(string.IsNullOrEmpty(pricetype), "没有任何价格权限不允许生成！");
            UIUtils.CheckError(!values.HasValue, "请输入数据!");
            UIUtils.CheckError(flag == "/" && values == 0 && values.HasValue, "不能被零除!");

            // Using a new HashObject keeps the filter keys and SQL strings off PageParams.
            // productBaseInfoFilter and processPlatformFilters insert with Add on this object.
            IHashObject condition = new HashObject();

            StringBuilder sb = new StringBuilder(500);      //更新分支机构商品价格;
            StringBuilder sbZero = new StringBuilder(500);      //更新负值为0;
            //1.更新当前分支机构商品价格
            sb.AppendFormat(@" UPDATE Ptype_StypePrice SET {0} = ", newpricetype);
            // Example: pricetype prebuyprice1, flag "+", values 5 and float 0 produce
            // ROUND(ISNULL(r.prebuyprice1, 0.0) + 5, 0). A stored 12.6 therefore becomes 18.
            sb.AppendFormat(@" ROUND(ISNULL(r.{0}, 0.0) {1} {2}, {3}) ", pricetype, flag, values, floatValue);
            // The @stypeid placeholder corresponds to the stypeid value that productBaseInfoFilter
            // copies from PageParams into condition.
            sb.AppendFormat(@" FROM #result r WHERE Ptype_StypePrice.ptypeid = r.ptypeid AND Ptype_StypePrice.STypeId = @stypeid");
            //2.更新价格为0
            sbZero.AppendFormat(@" UPDATE Ptype_StypePrice SET {0} = 0 WHERE {0} < 0 ", newpricetype);

            //商品基本信息过滤
            productBaseInfoFilter(condition);
            //处理扩展平台得出的查询条件
            processPlatformFilters(condition);
            condition["updatesql"] = sb.ToString();
            condition["updatezerosql"] = sbZero.ToString();
            // displayzero is passed through unchanged from the page parameters.
            condition["displayzero"] = this.PageParams["displayzero"];
            this.Service.Save(condition, (bool r) =>
            {
                // r reports the outcome of the save: true shows the success message, and false
                // shows an alert.
                if (r)
                {
                    new ShowAlertMessage(0, "0", "修改分支机构物价信息成功").doShowMessageDelegateOkCancel(0, Form, true, false);
                }
                else
                {
                    UIUtils.CheckAlert(true, "更新价格时产生错误!");
                }
            });
        }

        /// <summary>
        /// 商品基本信息过滤
        /// </summary>
        /// <param name="data">数据</param>
        private void productBaseInfoFilter(IHashObject data)
        {
            StringBuilder sbFilter = new StringBuilder();
            // Copies the branch id and the product id filter straight from PageParams. The code
            // and name searches become LIKE fragments on the pt alias.
            data.Add("stypeid", PageParams.GetValue<string>("stypeid"));
            //编码            //全名
            string usercode = PageParams.GetValue<string>("usercode");
            string fullname = PageParams.GetValue<string>("fullname");


            //商品编号
            data["ptypeidfilter"] = PageParams.GetValue<string>("ptypeid");
            //编码
            if (!string.IsNullOrEmpty(usercode.Trim(' ')))
            {
                // Single quotes are doubled so the text stays inside the SQL literal. For example,
                // usercode A'1 gives " AND pt.usercode LIKE '%A''1%' ".
                sbFilter.AppendFormat(" AND pt.usercode LIKE '%{0}%' ", usercode.Replace("'", "''"));
            }
            //全名
            if (!string.IsNullOrEmpty(fullname.Trim(' ')))
            {
                sbFilter.AppendFormat(" AND pt.fullname LIKE '%{0}%' ", fullname.Replace("'", "''"));
            }
            data.Add("ptypefilter", sbFilter.ToString());
            sbFilter.Length = 0;
        }

        /// <summary>
        /// 处理扩展平台得出的查询条件
        /// </summary>
        /// <param name="data">数据</param>
        private void processPlatformFilters(IHashObject data)
        {
            List<string> platformfilters = PageParams.GetValue<List<string>>("platformfilters");
            if (platformfilters == null) return;
            StringBuilder sb = new StringBuilder(100);

            #region
            int index0;
            int index1;
            int index2;
            string key;
            string value0;
            string value1;
            int valueLength;
            int index;
            string value;
            foreach (string s in platformfilters)
            {
                if (s.Contains("typeid_"))
                {
                    // "并且" marks a two-sided range: the lower bound sits between ">=" and "并且",
                    // and the upper bound follows "<=" to the end of the string.
                    if (s.Contains("并且"))
                    {
                        //ptype
                        index0 = s.IndexOf("并且");
                        index1 = s.IndexOf(">=");
                        index2 = s.IndexOf("<=");

                        // Trace for "typeid_weight>=1并且<=5": index1 is 13, so key = Substring(7,
                        // 6) = "weight". index0 is 16, so value0 = Substring(15, 1) = "1". index2
                        // is 18, so value1 = Substring(20, 1) = "5". Together these give a
                        // BETWEEN-style check on pt.weight.
                        key = s.Substring(7, index1 - 7);//字段
                        value0 = s.Substring(index1 + 2, index0 - index1 - 2);//值:全连接查询条件为“并且”中间位置
                        value1 = s.Substring(index2 + 2, s.Length - index2 - 2);//值:全连接查询条件结尾处

                        sb.AppendFormat(" AND (ISNULL(pt.{0}, 0) >= {1} AND ISNULL(pt.{0}, 0) <= {2}) ", key, SqlNumber(value0), SqlNumber(value1));
                    }
                    else if (s.Contains("="))
                    {
                        // The value starts three characters after '=' and ends before the last
                        // quote. For "typeid_color= 'red'", '=' is at 12 and the last quote at 18,
                        // so value = Substring(15, 3) = "red".
                        index = s.IndexOf("=");

                        key = s.Substring(7, index - 7);
                        valueLength = s.LastIndexOf("'") - index - 3;
                        value = s.Substring(index + 3, valueLength);

                        sb.AppendFormat(" AND ISNULL(pt.{0}, '') = '{1}' ", key, value.Replace("'", "''"));
                    }
                    else
                    {
                        // The value starts six characters after "like", past the word, a space and
                        // the quote. For "typeid_name like 'ab'", the index is 12 and the last
                        // quote is at 20, so value = Substring(18, 2) = "ab", matched as '%ab%'.
                        // The key keeps the space before "like".
                        index = s.IndexOf("like");

                        key = s.Substring(7, index - 7);
                        valueLength = s.LastIndexOf("'") - index - 6;
                        value = s.Substring(index + 6, valueLength);

                        sb.AppendFormat(" AND ISNULL(pt.{0}, '') LIKE '%{1}%' ", key, value.Replace("'", "''"));
                    }
                }
                else if (s.Contains("cost"))
                {
                    if (s.Contains("并且"))
                    {
                        index0 = s.IndexOf("并且");
                        index1 = s.IndexOf(">=");
                        index2 = s.IndexOf("<=");
                        value0 = s.Substring(index1 + 2, index0 - index1 - 2);
                        value1 = s.Substring(index2 + 2, s.Length - index2 - 2);

                        sb.AppendFormat(" AND (ISNULL(s.cost, 0) >= {0} AND ISNULL(s.cost, 0) <= {1}) ", SqlNumber(value0), SqlNumber(value1));
                    }
                    else
                    {
                        index1 = s.IndexOf(">=");
                        index2 = s.IndexOf("<=");
                        // "<=" is checked before ">=", so a one-sided string takes the bound that
                        // follows whichever operator is found first in that order. A string with
                        // neither operator adds nothing.
                        if (index2 != -1)
                        {
                            value = s.Substring(index2 + 2, s.Length - index2 - 2);
                            sb.AppendFormat(" AND ISNULL(s.cost, 0) <= {0}  ", SqlNumber(value));
                        }
                        else if (index1 != -1)
                        {
                            value = s.Substring(index1 + 2, s.Length - index1 - 2);
                            sb.AppendFormat(" AND ISNULL(s.cost, 0) >= {0}  ", SqlNumber(value));
                        }
                    }
                }
                //最近价格
                else if (s.Contains("recprice"))
                {
                    if (s.Contains("并且"))
                    {
                        index0 = s.IndexOf("并且");
                        index1 = s.IndexOf(">=");
                        index2 = s.IndexOf("<=");
                        value0 = s.Substring(index1 + 2, index0 - index1 - 2);
                        value1 = s.Substring(index2 + 2, s.Length - index2 - 2);

                        sb.AppendFormat(" AND (ISNULL(PP.recprice, 0) >= {0} AND ISNULL(PP.recprice, 0) <= {1}) ", SqlNumber(value0), SqlNumber(value1));
                    }
                    else
                    {
                        index1 = s.IndexOf(">=");
                        index2 = s.IndexOf("<=");
                        if (index2 != -1)
                        {
                            value = s.Substring(index2 + 2, s.Length - index2 - 2);
                            sb.AppendFormat(" AND ISNULL(PP.recprice, 0) <= {0}  ", SqlNumber(value));
                        }
                        else if (index1 != -1)
                        {
                            value = s.Substring(index1 + 2, s.Length - index1 - 2);
                            sb.AppendFormat(" AND ISNULL(PP.recprice, 0) >= {0}  ", SqlNumber(value));
                        }
                    }
                }
                else
                {
                    if (s.Contains("并且"))
                    {
                        index0 = s.IndexOf("并且");
                        index1 = s.IndexOf(">=");
                        index2 = s.IndexOf("<=");

                        // In this branch the field name is everything before ">=". For example,
                        // "presaleprice1>=10并且<=20" becomes " AND (ISNULL(pp.presaleprice1, 0) >=
                        // 10 AND ISNULL(pp.presaleprice1, 0) <= 20) ".
                        key = s.Substring(0, index1);//字段
                        value0 = s.Substring(index1 + 2, index0 - index1 - 2);//值:全连接查询条件为“并且”中间位置
                        value1 = s.Substring(index2 + 2, s.Length - index2 - 2);//值:全连接查询条件结尾处

                        sb.AppendFormat(" AND (ISNULL(pp.{0}, 0) >= {1} AND ISNULL(pp.{0}, 0) <= {2}) ", key, SqlNumber(value0), SqlNumber(value1));
                    }
                    else
                    {
                        index1 = s.IndexOf(">=");
                        index2 = s.IndexOf("<=");
                        if (index2 != -1)
                        {
                            // The field name ends at the operator that was found. For example,
                            // "recbuy<=9" gives key "recbuy" and the condition pp.recbuy <= 9.
                            key = s.Substring(0, index2);
                            value = s.Substring(index2 + 2, s.Length - index2 - 2);
                            sb.AppendFormat(" AND ISNULL(pp.{0}, 0) <= {1}  ", key, SqlNumber(value));
                        }
                        else if (index1 != -1)
                        {
                            key = s.Substring(0, index1);
                            value = s.Substring(index1 + 2, s.Length - index1 - 2);
                            sb.AppendFormat(" AND ISNULL(pp.{0}, 0) >= {1}  ", key, SqlNumber(value));
                        }
                    }
                }
            }
            #endregion

            // The fragments are concatenated in list order. An empty list produces an empty
            // string.
            data.Add("platformfilters", sb.ToString());
        }

        /// <summary>
        /// 区间过滤的界限值按数字写入语句（非数字时抛出 FormatException）
        /// </summary>
        private static string SqlNumber(string value)
        {
            // Parsing with NumberStyles.Number and the invariant culture accepts a sign,
            // surrounding spaces, a '.' decimal point and ',' group separators. Writing the value
            // back out removes the separators, so " 1,200.50 " becomes "1200.50". Decimal keeps
            // its scale, so trailing zeros remain.
            return decimal.Parse(value, NumberStyles.Number, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        public Stype_PmPriceInfoBatchUpdateAction(Stype_PmPriceInfoBatchUpdateForm form) : base(form) { }

        public Stype_PmPriceInfoBatchUpdateAction() : base() { }

        /// <summary>
        /// 加载窗体
        /// </summary>
        /// <returns></returns>
        protected override Stype_PmPriceInfoBatchUpdateForm CreateForm()
        {
            // The form layout is read from the gaml resource under PriceInfo. The dropdowns and
            // inputs referenced above, such as ednewproperty, edproperty and lblshownew1, belong
            // to this form type.
            return GamlReader.LoadForm<Stype_PmPriceInfoBatchUpdateForm>("PriceInfo/Stype_PmPriceInfoBatchUpdate.gaml");
        }
    }
}
