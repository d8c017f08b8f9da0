/*
 * Recomputes one product price column from another for a filtered set of products and sends the
 * work to the server as SQL text fragments. Initialize fills a target-price list and a
 * source-price list with "column=label" pairs, limited by the user's Limit permission flags. doOk
 * reads the source column, target column, operator, operand and rounding digits from the form and
 * builds an UPDATE fragment plus a fragment that resets negative results to zero.
 * productBaseInfoFilter and processPlatformFilters then add filter fragments built from
 * PageParams, and everything goes to Service.Save in one HashObject. The save callback shows a
 * success message or an error alert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Globalization;
using System.Text;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using CarpaServer.PriceInfo.Proxy;
using SelneFen.PriceInfo;
namespace CarpaClient.PriceInfo
{
    /// <summary>商品价格更新Action 。</summary>
    public class ProductPriceUpdateAction : PageAction<ProductPriceUpdateForm, ProductPriceUpdateServiceProxy>
    {
        #region 方法
        /// <summary>
        /// Shows four form controls, then loads the list items. The target list (ednewproperty) is
        /// built with flag 0 and the source list (edproperty) with a non-zero flag, so the two
        /// lists differ in their label prefix and in whether CostPrice is offered.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Form.ednewproperty.IsVisible = true;
            Form.lblshownew1.IsVisible = true;
            Form.edfloat.IsVisible = true;
            Form.lblshownew2.IsVisible = true;
            // Flag 0 gives the "新" prefix and leaves out CostPrice, so cost price can only be a
            // source and never a target.
            string pricestr = GetPrePrice(0);
            string comboPrice = "";
            // GetPrePrice only tests whether flag is zero, so passing 2 for "iscomb" = "1" or
            // passing 1 otherwise gives the same list.
            if (PageParams.GetValue<string>("iscomb") == "1")
            {
                comboPrice = GetPrePrice(2);
            }
            else
            {
                comboPrice = GetPrePrice(1);
            }
            Form.ednewproperty.ListItems = pricestr;
            Form.edproperty.ListItems = comboPrice;
        }
        /// <summary>
        /// Returns a comma-separated list of "column=label" pairs, one for each price the user's
        /// Limit flags allow, in the fixed order of the checks below. Each label is the prefix ("新"
        /// when flag is 0, otherwise "现") plus the display name from ServerContext. For example,
        /// with only sale price 1 allowed and flag 0, the result is "presaleprice1=新" followed by
        /// the preSalePrice1ShowName value. If no flag is set, the result is an empty string.
        /// </summary>
        private string GetPrePrice(int flag)
        {
            string name = "现";
            List<string> strs = new List<string>();
            if (flag == 0)
            {
                name = "新";
            }
            if (Limit.LIMIT_DEFAULT_BUYPRICE1)
            {
                strs.Add("prebuyprice1=" + name + ServerContext["preBuyPrice1ShowName"]);
            }
            if (Limit.LIMIT_DEFAULT_BUYPRICE2)
            {
                strs.Add("prebuyprice2=" + name + ServerContext["preBuyPrice2ShowName"]);
            }
            if (Limit.LIMIT_DEFAULT_BUYPRICE3)
            {
                strs.Add("prebuyprice3=" + name + ServerContext["preBuyPrice3ShowName"]);
            }
            if (Limit.LIMIT_DEFAULT_BUYPRICE4)
            {
                strs.Add("prebuyprice4=" + name + ServerContext["preBuyPrice4ShowName"]);
            }
            if (Limit.LIMIT_DEFAULT_BUYPRICE5)
            {
                strs.Add("prebuyprice5=" + name + ServerContext["preBuyPrice5ShowName"]);
            }
            if (Limit.LIMIT_DEFAULT_TOPBUYPRICE)
            {
                strs.Add("topbuyprice=" + name + ServerContext["topBuyPriceShowName"]);
            }
            // The recent purchase price is offered only when SysData.IfSType is false and the
            // cost-price permission is held. doOk rebuilds PType_StypePrice under the same IfSType
            // condition.
            if (!SysData.IfSType && Limit.LIMIT_CHECKCOSTPRICE)
            {
                strs.Add("recamgstypebuyprice=" + name + "最近进价");
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE1)
            {
                strs.Add("presaleprice1=" + name + ServerContext["preSalePrice1ShowName"]);
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE2)
            {
                strs.Add("presaleprice2=" + name + ServerContext["preSalePrice2ShowName"]);
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE3)
            {
                strs.Add("presaleprice3=" + name + ServerContext["preSalePrice3ShowName"]);
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE4)
            {
                strs.Add("presaleprice4=" + name + ServerContext["preSalePrice4ShowName"]);
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE5)
            {
                strs.Add("presaleprice5=" + name + ServerContext["preSalePrice5ShowName"]);
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE6)
            {
                strs.Add("presaleprice6=" + name + ServerContext["preSalePrice6ShowName"]);
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE7)
            {
                strs.Add("presaleprice7=" + name + ServerContext["preSalePrice7ShowName"]);
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE8)
            {
                strs.Add("presaleprice8=" + name + ServerContext["preSalePrice8ShowName"]);
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE9)
            {
                strs.Add("presaleprice9=" + name + ServerContext["preSalePrice9ShowName"]);
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE10)
            {
                strs.Add("presaleprice10=" + name + ServerContext["preSalePrice10ShowName"]);
            }
            if (Limit.LIMIT_DEFAULT_RETAILPRICE)
            {
                strs.Add("RetailPrice=" + name + ServerContext["retailPriceShowName"]);
            }
            if (Limit.LIMIT_DEFAULT_TOPSALEPRICE)
            {
                strs.Add("TopSalePrice=" + name + ServerContext["topSalePriceShowName"]);
            }
            if (Limit.LIMIT_DEFAULT_LOWSALEPRICE)
            {
                strs.Add("LowSalePrice=" + name + ServerContext["lowSalePriceShowName"]);
            }
            // The flag test makes CostPrice appear only in the source list.
            if (Limit.LIMIT_CHECKCOSTPRICE && flag != 0)
            {
                strs.Add("CostPrice=" + name + "成本价");
            }
            if (Limit.LIMIT_REFERENCE_COSTPRICE)
            {
                strs.Add("ReferPrice=" + name + "参考成本价");
            }
            
           
            // With no permissions the list is empty, so no source can be picked and doOk's
            // "没有任何价格权限" check stops the update.
            return string.Join(",", strs.ToArray());
        }

        /// <summary>
        /// Builds the update and filter fragments from the form and page parameters and hands them
        /// to Service.Save. The result arrives asynchronously in the callback, not as a return
        /// value.
        /// </summary>
        public void doOk(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            string pricetype = data.GetValue<string>("pricetype", string.Empty);
            string newpricetype = data.GetValue<string>("newpricetype", string.Empty);
            string flag = data.GetValue<string>("flag", string.Empty);
            // The operand is read as nullable so that a blank input can be caught below. "float"
            // is the digit count passed to ROUND.
            decimal? values = data.GetValue<decimal?>("values");
            int floatvalue = data.GetValue<int>("float");
            UIUtils.CheckError(string.IsNullOrEmpty(pricetype), "没有任何价格权限不允许生成！");
            UIUtils.CheckError(!values.HasValue, "请输入数据!");
            // Rejects division by a zero operand before any SQL is built.
            UIUtils.CheckError(flag == "/" && (values == 0 && values.HasValue), "不能被零除!");
           
            StringBuilder cmdText = new StringBuilder(100);
            cmdText.Length = 0;
            IHashObject p = new HashObject();
            StringBuilder sbUpdate = new StringBuilder(500);
            StringBuilder sbUpdateZero = new StringBuilder(500);
            // With target presaleprice2, source presaleprice1, flag "*", values 1.1 and float 2,
            // the finished text is " UPDATE PType_Price SET presaleprice2 =
            // ROUND(ISNULL(a.presaleprice1, 0.0) * 1.1, 2) ". A null source value counts as 0.0.
            sbUpdate.AppendFormat(" UPDATE PType_Price SET {0} = ", newpricetype);
            // A second statement resets any target value that came out negative, for example after
            // a subtraction, back to 0.
            sbUpdateZero.AppendFormat(" UPDATE PType_Price SET {0} = 0 WHERE {0} < 0 ", newpricetype);
            // The recent purchase price has its own zero-reset text, so the generic reset is
            // cleared. When SysData.IfSType is true, updatezerosql is sent empty.
            if (newpricetype == "recamgstypebuyprice")
            {
                sbUpdate.AppendFormat(" ROUND(ISNULL(a.{0}, 0.0) {1} {2}, {3}) ", pricetype, flag, values, floatvalue);
                sbUpdateZero.Length = 0;
                if (!SysData.IfSType)
                {
                    sbUpdateZero.Append(" UPDATE PType_Price SET RecAmgSTypeBuyPrice = 0 WHERE RecAmgSTypeBuyPrice < 0 ");
                    // Deletes every PType_StypePrice row and re-inserts one row per PType_Price
                    // row with Stypeid '00001', copying the freshly updated RecAmgSTypeBuyPrice as
                    // recprice.
                    sbUpdateZero.Append(" DELETE PType_StypePrice ");
                    sbUpdateZero.Append(" INSERT PType_StypePrice (ptypeid,Stypeid,recprice,unitid,isdefaultunit) SELECT ptypeid,'00001',RecAmgSTypeBuyPrice,unitid,isdefaultunit FROM PType_Price ");
                }
            }
            else if (pricetype == "CostPrice")
            {
                // When the source is CostPrice, the expression reads the a.costprice column
                // instead of a column named by pricetype.
                sbUpdate.AppendFormat(" ROUND(ISNULL(a.costprice, 0.0) {0} {1}, {2}) ", flag, values, floatvalue);
            }
            else
            {
                sbUpdate.AppendFormat(" ROUND(ISNULL(a.{0}, 0.0) {1} {2}, {3}) ", pricetype, flag, values, floatvalue);
            }
            // Adds ptypeidfilter, ptypefilter, pcategoryid and, when a unit is given, unitfilter
            // to p.
            productBaseInfoFilter(p);
            string other = PageParams.GetValue<string>("othercon");
            if (!string.IsNullOrEmpty(other))
            {
                // Prefixes "pp." to the column inside the first and the last "ISNULL(" only. For
                // "ISNULL(x,0)>1 AND ISNULL(y,0)<5" the result is "ISNULL(pp.x,0)>1 AND
                // ISNULL(pp.y,0)<5". Any occurrence in between is left as it is.
                int temp = other.IndexOf("ISNULL(") + 7;
                int lasttemp = other.LastIndexOf("ISNULL(") + 7;
                // The later insert runs first so that the earlier index stays valid. With one
                // occurrence both indexes are equal and only one insert happens. With none, both
                // are -1 + 7 = 6, so neither test passes.
                if (lasttemp > temp)
                    other = other.Insert(lasttemp,"pp.");
                if (temp >= 7)
                    other = other.Insert(temp, "pp.");
                p["pricefilter"] = string.Format(" AND {0}", other);
            }
            processPlatformFilters(p);
            p["updatesql"] = sbUpdate.ToString();
            p["updatezerosql"] = sbUpdateZero.ToString();
            // r is true on success, which shows the "商品价格已生成" message over the form. Otherwise an
            // error alert is raised.
            Service.Save(p, delegate(bool r)
            {
                if (r)
                {
                    new ShowAlertMessage(0, "0", "商品价格已生成").doShowMessageDelegateOkCancel(0, Form, true, false);
                }
                else
                {
                    UIUtils.CheckAlert(true, "更新价格时产生错误!");
                }
            });
        }
        /// <summary>
        /// Doubles single quotes so the text stays inside a '...' SQL literal, for example O'Neil
        /// becomes O''Neil. Null is returned as null.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// Re-renders a numeric bound with invariant culture, for example " 12.50" becomes "12.50".
        /// Text that is not a number makes decimal.Parse throw, so only numbers reach the filter
        /// SQL.
        /// </summary>
        private static string SqlNumber(string value)
        {
            return decimal.Parse(value, NumberStyles.Number, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Turns the product search fields in PageParams into LIKE '%value%' clauses on alias p and
        /// the unit name clause on alias u. Each field value must be non-null because Trim is
        /// called on it.
        /// </summary>
        private void productBaseInfoFilter(IHashObject data)
        {
            StringBuilder temp = new StringBuilder();
            string usercode = PageParams.GetValue<string>("usercode");
            string fullname = PageParams.GetValue<string>("fullname");
            string entrycode = PageParams.GetValue<string>("entrycode");
            string standard = PageParams.GetValue<string>("standard");
            string type = PageParams.GetValue<string>("type");
            string area = PageParams.GetValue<string>("area");
            data["ptypeidfilter"] = PageParams.GetValue<string>("ptypeid");
            // A blank or whitespace-only field adds no clause. A non-blank value is used
            // untrimmed.
            if (!(string.IsNullOrEmpty(usercode.Trim())))
            {
                temp.AppendFormat(" AND p.usercode LIKE '%{0}%' ", SqlEscape(usercode));
            }
            if (!(string.IsNullOrEmpty(fullname.Trim())))
            {
                temp.AppendFormat(" AND p.fullname LIKE '%{0}%' ", SqlEscape(fullname));
            }
            if (!(string.IsNullOrEmpty(entrycode.Trim())))
            {
                // For entrycode, standard, type and area, a null column is matched as an empty
                // string.
                temp.AppendFormat(" AND ISNULL(p.entrycode,'') LIKE '%{0}%' ", SqlEscape(entrycode));
            }
            if (!(string.IsNullOrEmpty(standard.Trim())))
            {
                temp.AppendFormat(" AND ISNULL(p.standard,'') LIKE '%{0}%' ", SqlEscape(standard));
            }
            if (!(string.IsNullOrEmpty(type.Trim())))
            {
                temp.AppendFormat(" AND ISNULL(p.type,'') LIKE '%{0}%' ", SqlEscape(type));
            }
            if (!(string.IsNullOrEmpty(area.Trim())))
            {
                temp.AppendFormat(" AND ISNULL(p.area,'') LIKE '%{0}%' ", SqlEscape(area));
            }
            // ptypefilter is always added, as an empty string when no field is filled in.
            data.Add("ptypefilter", temp.ToString());
            // The builder is reused for the unit clause, so it is cleared first.
            temp.Length = 0;
            var unit = PageParams["unit"] as string;
            // unitfilter is added only when a unit is given, so the key may be missing from data.
            if (!(string.IsNullOrEmpty(unit.Trim())))
            {
                temp.AppendFormat(" AND u.FullName LIKE '%{0}%'", SqlEscape(unit));
                data.Add("unitfilter", temp.ToString());
                temp.Length = 0;
            }
            //商品大类
            data.Add("pcategoryid", PageParams.GetValue<string>("pcategoryid", ""));
        }
        /// <summary>
        /// Parses each platform filter string into an AND clause and collects all of them under
        /// "platformfilters". Strings that start with "typeid_" filter a p column, strings with
        /// "cost" filter s.cost, strings with "recprice" filter p.recprice, and anything else
        /// filters a pp column. The "typeid_" test runs first, so such a string goes to that branch
        /// even if it also contains "cost".
        /// </summary>
        private void processPlatformFilters(IHashObject data)
        {
            List<string> platformfilters = PageParams.GetValue<List<string>>("platformfilters");
            // With no list, the "platformfilters" key is not added at all.
            if (platformfilters == null)
                return;
            StringBuilder temp = new StringBuilder(100);
            foreach (string s in platformfilters)
            {
                int first;
                int second;
                int third;
                string filedName;
                string minValue;
                string maxValue;
                if (s.Contains("typeid_"))
                {
                    // A range ("并且") has to be tested before "=", because the ">=" and "<=" in a
                    // range also contain "=".
                    if (s.Contains("并且"))//介于
                    {
                        first = s.IndexOf("并且");
                        second = s.IndexOf(">=");
                        third = s.IndexOf("<=");
                        // The 7 skips the "typeid_" prefix. For "typeid_weight>=1并且<=5" the field
                        // is "weight", the minimum is the text between ">=" and "并且" ("1"), and
                        // the maximum is everything after the first "<=" ("5").
                        filedName = s.Substring(7, second - 7);

                        minValue = s.Substring(second + 2, first - second - 2);
                        maxValue = s.Substring(third + 2, s.Length - third - 2);
                        temp.AppendFormat(" AND (ISNULL(p.{0}, 0) >= {1} AND ISNULL(p.{0}, 0) <= {2}) ", filedName, SqlNumber(minValue), SqlNumber(maxValue));
                    }
                    else if (s.Contains("="))//精确值
                    {
                        first = s.IndexOf("=");
                        filedName = s.Substring(7, first - 7);
                        // The value starts 3 characters after "=" and ends before the last quote.
                        // For "typeid_color= 'red'" this gives red, and the clause matches it
                        // exactly with a null column counted as ''.
                        second = s.LastIndexOf("'") - first - 3;
                        string fieldValue = s.Substring(first + 3, second);
                        temp.AppendFormat(" AND ISNULL(p.{0}, '') = '{1}' ", filedName, SqlEscape(fieldValue));
                    }
                    else
                    {
                        // This is the fallback for strings with neither a range nor "=". The value
                        // starts 6 characters after "like" and ends before the last quote, so
                        // "typeid_brandlike 'abc'" gives field brand and value abc.
                        first = s.IndexOf("like");
                        filedName = s.Substring(7, first - 7);
                        second = s.LastIndexOf("'") - first - 6;
                        string fieldValue = s.Substring(first + 6, second);
                        temp.AppendFormat(" AND ISNULL(p.{0}, '') LIKE '%{1}%' ", filedName, SqlEscape(fieldValue));
                    }
                }
                else if (s.Contains("cost"))
                {
                    // s.cost uses the same range parsing as above but no field name, because the
                    // column is fixed.
                    if (s.Contains("并且"))
                    {
                        first = s.IndexOf("并且");
                        second = s.IndexOf(">=");
                        third = s.IndexOf("<=");
                        minValue = s.Substring(second + 2, first - second - 2);
                        maxValue = s.Substring(third + 2, s.Length - third - 2);
                        temp.AppendFormat(" AND (ISNULL(s.cost, 0) >= {0} AND ISNULL(s.cost, 0) <= {1}) ", SqlNumber(minValue), SqlNumber(maxValue));
                    }
                    else
                    {
                        second = s.IndexOf(">=");
                        third = s.IndexOf("<=");
                        // Without "并且", "<=" is checked before ">=". If a string has neither, no
                        // clause is added.
                        if (third != -1)
                        {
                            maxValue = s.Substring(third + 2, s.Length - third - 2);
                            temp.AppendFormat(" AND ISNULL(s.cost, 0) <= {0}  ", SqlNumber(maxValue));
                        }
                        else if (second != -1)
                        {
                            minValue = s.Substring(second + 2, s.Length - second - 2);
                            temp.AppendFormat(" AND ISNULL(s.cost, 0) >= {0}  ", SqlNumber(minValue));
                        }
                    }
                }
                else if (s.Contains("recprice"))
                {
                    // The same parsing as the cost branch, but applied to p.recprice.
                    if (s.Contains("并且"))
                    {
                        first = s.IndexOf("并且");
                        second = s.IndexOf(">=");
                        third = s.IndexOf("<=");
                        minValue = s.Substring(second + 2, first - second - 2);
                        maxValue = s.Substring(third + 2, s.Length - third - 2);
                        temp.AppendFormat(" AND (ISNULL(p.recprice, 0) >= {0} AND ISNULL(p.recprice, 0) <= {1}) ", SqlNumber(minValue), SqlNumber(maxValue));
                    }
                    else
                    {
                        second = s.IndexOf(">=");
                        third = s.IndexOf("<=");
                        if (third != -1)
                        {
                            maxValue = s.Substring(third + 2, s.Length - third - 2);
                            temp.AppendFormat(" AND ISNULL(p.recprice, 0) <= {0}  ", SqlNumber(maxValue));
                        }
                        else if (second != -1)
                        {
                            minValue = s.Substring(second + 2, s.Length - second - 2);
                            temp.AppendFormat(" AND ISNULL(p.recprice, 0) >= {0}  ", SqlNumber(minValue));
                        }
                    }
                }
                else
                {
                    // Any other string is assumed to start with the column name and to filter a pp
                    // column.
                    if (s.Contains("并且"))
                    {
                        first = s.IndexOf("并且");
                        second = s.IndexOf(">=");
                        third = s.IndexOf("<=");
                        // In a range, the column name is the text before the first ">=". For
                        // "price1>=2并且<=9" this gives ISNULL(pp.price1, 0) between 2 and 9.
                        filedName = s.Substring(0, second);
                        minValue = s.Substring(second + 2, first - second - 2);
                        maxValue = s.Substring(third + 2, s.Length - third - 2);
                        temp.AppendFormat(" AND (ISNULL(pp.{0}, 0) >= {1} AND ISNULL(pp.{0}, 0) <= {2}) ", filedName, SqlNumber(minValue), SqlNumber(maxValue));
                    }
                    else
                    {
                        second = s.IndexOf(">=");
                        third = s.IndexOf("<=");
                        if (third != -1)
                        {
                            // For a single bound, the column name is the text before that
                            // operator, so "price1<=9" gives ISNULL(pp.price1, 0) <= 9.
                            filedName = s.Substring(0, third);
                            maxValue = s.Substring(third + 2, s.Length - third - 2);
                            temp.AppendFormat(" AND ISNULL(pp.{0}, 0) <= {1}  ", filedName, SqlNumber(maxValue));
                        }
                        else if (second != -1)
                        {
                            filedName = s.Substring(0, second);
                            minValue = s.Substring(second + 2, s.Length - second - 2);
                            temp.AppendFormat(" AND ISNULL(pp.{0}, 0) >= {1}  ", filedName, SqlNumber(minValue));
                        }
                    }
                }
            }
            // The collected clauses are stored as one string, which is empty when the list was
            // present but produced no clauses.
            data.Add("platformfilters", temp.ToString());
        }
        #endregion

        #region 构造
        public ProductPriceUpdateAction(ProductPriceUpdateForm form)
            : base(form)
        { }

        public ProductPriceUpdateAction()
            :base()
        { }
        #endregion

        #region ICommandRun 成员

        /// <summary>
        /// Builds the form from the PriceInfo/ProductPriceUpdate.gaml layout through
        /// GamlReader.LoadForm.
        /// </summary>
        protected override ProductPriceUpdateForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<ProductPriceUpdateForm>("PriceInfo/ProductPriceUpdate.gaml");
        }

        #endregion
    }
}
