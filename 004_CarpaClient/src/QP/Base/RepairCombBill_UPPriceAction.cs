/*
 * Price update page with two modes. Normal mode builds an expression such as
 * "isnull(p1.<source>,0.0) <op><value>" and sends it with the typeids from PageParams. When
 * PageParams "isupall" is non-empty, it builds a complete UPDATE statement plus a follow-up
 * statement that resets negative results to zero. Both drop-down lists are built from the user's
 * price permissions. OnSaved handles the service's "ok" or other result according to the mode.
 */
using System;
using System.Globalization;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.QP.Base.Proxy;
using CarpaClient.QP.Base;
using System.Collections.Generic;
using Carpa.Net;
using Galbenia.Windows.Common;
using System.Windows;

namespace CarpaClient.QP.Base
{
    /// <summary>
    /// 依据 进价/零售价/最近进价更新价格
    /// </summary>
    public class RepairCombBill_UPPriceAction : PageAction<RepairCombBill_UPPriceForm, RepairCombBill_UPPriceServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Any non-empty isupall value shows the target-price list and the rounding-digits
            // field. Otherwise they stay hidden.
            if (!string.IsNullOrEmpty(PageParams.GetValue<string>("isupall")))
            {
                Form.ednewproperty.IsVisible = true;
                Form.lblshownew1.IsVisible = true;
                Form.edfloat.IsVisible = true;
                Form.lblshownew2.IsVisible = true;
            }
            else
            {
                Form.ednewproperty.IsVisible = false;
                Form.lblshownew1.IsVisible = false;
                Form.edfloat.IsVisible = false;
                Form.lblshownew2.IsVisible = false;
            }



            //根据是否包含成本价显示价格列表
            string sPrePrice1 = GetPrePrice(0);
            // Flags 1 and 2 give the same list in GetPrePrice, since it only tests for zero. So
            // the iscomb check does not change the items.
            string sPrePrice2 = "";
            if (PageParams.GetValue<string>("iscomb") == "1")
            {
                sPrePrice2 = GetPrePrice(2);
            }
            else
            {
                sPrePrice2 = GetPrePrice(1);
            }
            // The target list uses the "新" labels and never has CostPrice. The source list uses
            // "现" labels and can include it.
            Form.ednewproperty.ListItems = sPrePrice1;
            Form.edproperty.ListItems = sPrePrice2;
        }

        /// <summary>
        /// Returns comma-joined "key=label" items for each price the user may see. Flag 0 uses the
        /// prefix "新", any other value uses "现". For example, if only buy price 1 and retail price
        /// are permitted, flag 0 gives "prebuyprice1=新预设进价1,RetailPrice=新零售价". With no permissions
        /// the result is an empty string.
        /// </summary>
        private string GetPrePrice(int flag)
        {
           
            string str = "";
            if (flag == 0)
            {
               str= "新";
            }
            else
            { 
                str = "现";
            }
            List<string> lstPrice = new List<string>();
            if (Limit.LIMIT_DEFAULT_BUYPRICE1)
            {
                lstPrice.Add("prebuyprice1=" + str + "预设进价1");
            }
            if (Limit.LIMIT_DEFAULT_BUYPRICE2)
            {
                lstPrice.Add("prebuyprice2=" + str + "预设进价2");
            }
            if (Limit.LIMIT_DEFAULT_BUYPRICE3)
            {
                lstPrice.Add("prebuyprice3=" + str + "预设进价3");
            }
            if (Limit.LIMIT_DEFAULT_BUYPRICE4)
            {
                lstPrice.Add("prebuyprice4=" + str + "预设进价4");
            }
            if (Limit.LIMIT_DEFAULT_BUYPRICE5)
            {
                lstPrice.Add("prebuyprice5=" + str + "预设进价5");
            }
            if (Limit.LIMIT_DEFAULT_TOPBUYPRICE)
            {
                lstPrice.Add("topbuyprice=" + str + "最高进价");
            }
            // Recent purchase price is offered only when SysData.IfSType is false and cost prices
            // may be viewed.
            if (!SysData.IfSType&&Limit.LIMIT_CHECKCOSTPRICE)
            {
                lstPrice.Add("recprice=" + str + "最近进价");
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE1)
            {
                lstPrice.Add("presaleprice1=" + str + "预设售价1");
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE2)
            {
                lstPrice.Add("presaleprice2=" + str + "预设售价2");
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE3)
            {
                lstPrice.Add("presaleprice3=" + str + "预设售价3");
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE4)
            {
                lstPrice.Add("presaleprice4=" + str + "预设售价4");
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE5)
            {
                lstPrice.Add("presaleprice5=" + str + "预设售价5");
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE6)
            {
                lstPrice.Add("presaleprice6=" + str + "预设售价6");
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE7)
            {
                lstPrice.Add("presaleprice7=" + str + "预设售价7");
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE8)
            {
                lstPrice.Add("presaleprice8=" + str + "预设售价8");
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE9)
            {
                lstPrice.Add("presaleprice9=" + str + "预设售价9");
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE10)
            {
                lstPrice.Add("presaleprice10=" + str + "预设售价10");
            }
            if (Limit.LIMIT_DEFAULT_RETAILPRICE)
            {
                lstPrice.Add("RetailPrice=" + str + "零售价");
            }
            if (Limit.LIMIT_DEFAULT_TOPSALEPRICE)
            {
                lstPrice.Add("TopSalePrice=" + str + "最高售价");
            }
            if (Limit.LIMIT_DEFAULT_LOWSALEPRICE)
            {
                lstPrice.Add("LowSalePrice=" + str + "最低售价");
            }

            // Cost price can only be a source, never a target, because flag 0 excludes it.
            if (Limit.LIMIT_CHECKCOSTPRICE&&flag!=0)
            {
                lstPrice.Add("CostPrice=" + str + "成本价");
            }

            return string.Join(",", lstPrice.ToArray());
        }


        /// <summary>
        /// The checks run in order: a price type chosen, a value entered, the value parsing as a
        /// number, and no division by zero. The first one that fails stops the method.
        /// </summary>
        public void doOk(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();

            // An empty pricetype means the source list had no items, meaning the user has no price
            // permissions.
            UIUtils.CheckError(data.GetValue<string>("pricetype", "")==null|| data.GetValue<string>("pricetype","")=="", "没有任何价格权限不允许生成！");
            UIUtils.CheckError(string.IsNullOrEmpty(data.GetValue<string>("values")), "请输入数据!");
            decimal parsedValue;
            // Parsing uses the invariant culture, so "1.5" is accepted and "1,5" is rejected.
            UIUtils.CheckError(!decimal.TryParse(data.GetValue<string>("values"), NumberStyles.Float, CultureInfo.InvariantCulture, out parsedValue), "请输入有效的数字!");

            // flag holds the operator text placed straight into the expression. For example, "/"
            // with value "0" is refused.
            UIUtils.CheckError(data.GetValue<string>("flag") == "/" && data.GetValue<decimal>("values") == 0, "不能被零除!");
            // Example: pricetype presaleprice1, flag "*" and values "1.1" give "
            // isnull(p1.presaleprice1,0.0) *1.1".
            string strPrice = " isnull(p1." + data.GetValue<string>("pricetype") + ",0.0) " + data.GetValue<string>("flag") + data.GetValue<string>("values");
            string typeids = PageParams.GetValue<string>("typeids");
            HashObject ho = new HashObject();

            if (!string.IsNullOrEmpty(PageParams.GetValue<string>("isupall")))
            {
                // The rounding field is cast to int, which sets the decimal places passed to
                // round.
                int edfloat = (int)Form.edfloat.Value;
                ho["typeids"] = "all," + data.GetValue<string>("newpricetype");
                string updateSql = "update PType_Price set " + data.GetValue<string>("newpricetype") + "= ";
                string szsqlzero = "";
                // A recprice target updates the ptype table instead of PType_Price. The follow-up
                // resets negative values to zero. When IfSType is false, it also rebuilds
                // PType_StypePrice from ptype for rows with sonnum 0, using Stypeid '00001'.
                if (data.GetValue<string>("newpricetype") == "recprice")
                {
                    updateSql = "update ptype set recprice= ";
                    updateSql += "round(isnull(a." + data.GetValue<string>("pricetype") + ",0.0) " + data.GetValue<string>("flag") + data.GetValue<string>("values") + "," + edfloat + ")";

                    if (SysData.IfSType)
                        szsqlzero = @"
                            update ptype set recprice=0 where recprice<0";
                    else
                        szsqlzero = @"
                            update ptype set recprice=0 where recprice<0
                            DELETE PType_StypePrice
                            INSERT PType_StypePrice (ptypeid,Stypeid,recprice) SELECT typeid,'00001',recprice FROM ptype WHERE sonnum=0";

                }
                else
                {
                    // Cost price as the source reads column a.cost rather than a column named
                    // after the key.
                    if (data.GetValue<string>("pricetype") == "CostPrice")
                    {
                        updateSql += " round(isnull(a.cost,0.0) " + data.GetValue<string>("flag") + data.GetValue<string>("values") + "," + edfloat + ")";
                        // Example: target presaleprice2 gives "update PType_Price set
                        // presaleprice2=0 where presaleprice2<0".
                        szsqlzero = "update PType_Price set " + data.GetValue<string>("newpricetype") + "=0 where " + data.GetValue<string>("newpricetype") + "<0";
                    }
                    else
                    {
                        updateSql += " round(isnull(a." + data.GetValue<string>("pricetype") + ",0.0) " + data.GetValue<string>("flag") + data.GetValue<string>("values") + "," + edfloat + ")";
                        szsqlzero = "update PType_Price set " + data.GetValue<string>("newpricetype") + "=0 where " + data.GetValue<string>("newpricetype") + "<0";
                    }

                }

                ho["price"] = updateSql;

                ho["sqlzero"] = szsqlzero;

                // The service also receives the whole PageParams under "pageparma" and the V3A8
                // flag.
                ho["pageparma"] = PageParams;
                ho["V3A8"] = true;
            }
            else
            {
                ho["price"] = strPrice;
                ho["typeids"] = typeids;

            }
            Service.Save(ho, OnSaved);


        }
        /// <summary>
        /// In isupall mode, "ok" shows a message and leaves the form open. Normal mode closes the
        /// form on "ok". Any other result in either mode shows the error alert.
        /// </summary>
        private void OnSaved(string result)
        {
            if (!string.IsNullOrEmpty(PageParams.GetValue<string>("isupall")) && result == "ok")
            {
                new ShowAlertMessage(0,"0","商品价格已生成").doShowMessageDelegateOkCancel(0, Form, true, false);

            }
            else
            {
                if (result == "ok")
                {
                    UIUtils.CheckAlert(true, "已更新套餐价格信息!");
                    Form.Close();
                }
                else UIUtils.CheckAlert(true, "更新价格时产生错误!");
            }
        }
        public RepairCombBill_UPPriceAction(RepairCombBill_UPPriceForm form) : base(form) { }
        public RepairCombBill_UPPriceAction() { }
        protected override RepairCombBill_UPPriceForm CreateForm()
        {
            return GamlReader.LoadForm<RepairCombBill_UPPriceForm>("QP/Base/RepairCombBill_UPPrice.gaml");
        }
    }
}
