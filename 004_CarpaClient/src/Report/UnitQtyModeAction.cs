/*
 * Runs a chooser dialog for a price mode or a unit mode, picked by the "cmode" page parameter. On
 * Initialize it loads the service's price-limit data for the current user and fills the
 * PriceOption list with items for that mode. On OK it stores the selected item's integer value
 * under "PriceValue". For price lists, one specific deal type filters each item through a per-user
 * price-limit check, while every other deal type shows all items. The same caption carries
 * different values in different modes, so the meaning of "PriceValue" depends on "cmode".
 */
namespace CarpaClient.Report
{
    using System;
    using System.Collections.Generic;
    using Galbenia.Windows;
    using Galbenia.Windows.Controls;
    using CarpaClient;
    using CarpaServer.Report.Proxy;
    using Galbenia.Windows.Gaml;

    public class UnitQtyModeAction : PageAction<UnitQtyModeForm, UnitQtyModeServiceProxy>
    {
        public UnitQtyModeAction(UnitQtyModeForm form)
            : base(form)
        {
        }

        public UnitQtyModeAction()
        {
        }

        protected override UnitQtyModeForm CreateForm()
        {
            // The form is built from the gaml layout at this relative path.
            return GamlReader.LoadForm<UnitQtyModeForm>("Report/UnitQtyMode.gaml");
        }

        public override void Initialize()
        {
            // The base initialization runs first; IniForm then needs Service, PageParams and Form
            // to fill the list.
            base.Initialize();
            IniForm();
        }
       
        internal void DoOK(object sender, EventArgs e) 
        {
            // The stored number is the selected item's Value set in IniForm, for example -1 for
            // mixed units in mode "U" or 5 for retail price in the default mode.
            this.Form.PageParams["PriceValue"] = Convert.ToInt32(this.Form.PriceOption.Value);
        }

        internal void IniForm() 
        {
            // The user's price-limit rows are fetched once and reused by every GetUserPriceLimit
            // check below, together with the system-wide switch read next.
            System.Collections.IList list = this.Service.GetUserPriceLimitData(CarpaClient.UserInfo.UserID);
            bool sysConUserPrice = CarpaClient.SysCon.SysConUserPrice;

            // Upper-casing both sides makes the deal-type match case-insensitive. A missing key
            // yields an empty string, which matches neither filtered deal type, so every item is
            // shown.
            string DealData = this.PageParams.GetValue("Deal_TYPE", string.Empty).ToUpper();
            // "islocation" defaults to 0; only the value 1 changes the caption of the first
            // default-mode item.
            int IsLocation = CarpaClient.FormatData.GetHashObject(this.PageParams, "islocation", 0);

            // The stored value is applied before any items are added.
            this.Form.PriceOption.Value = this.PageParams.GetValue<int>("PriceValue");

            string _type = this.PageParams.GetValue<string>("cmode");

            // A null or unlisted "cmode" falls to the default branch, which offers cost-based
            // prices.
            switch (_type)
            {
                case "P":

                    this.Form.Title = "请选择价格方式";

                    this.Form.label.Text = this.Form.Title;

                    ListItem item1 = new ListItem();
                    item1.Text = "预设售价1";
                    item1.Value = 1;

                    ListItem item2 = new ListItem();
                    item2.Text = "预设售价2";
                    item2.Value = 2;

                    ListItem item3 = new ListItem();
                    item3.Text = "预设售价3";
                    item3.Value = 3;

                    ListItem item4 = new ListItem();
                    item4.Text = "零售价";
                    item4.Value = 4;

                
                    ListItem item10 = new ListItem();
                    item10.Text = "最近折后进价";
                    item10.Value = 5;

                    // Only this deal type filters. Each item is added only if GetUserPriceLimit
                    // passes for its paired code: "0002", "0003" and "0004" for preset prices 1 to
                    // 3, "0001" for retail and "0102" for the latest discounted purchase price.
                    // Skipped items leave gaps without renumbering, so values stay fixed, and the
                    // list can end up empty.
                    if (DealData == "DEAL_PkuCunList_Ptype".ToUpper())
                    {
                        if (CarpaClient.Other.FunAppc.GetUserPriceLimit(list, CarpaClient.UserInfo.UserID, "0002", sysConUserPrice))
                        {
                            this.Form.PriceOption.Items.Add(item1);
                        }
                        if (CarpaClient.Other.FunAppc.GetUserPriceLimit(list, CarpaClient.UserInfo.UserID, "0003", sysConUserPrice))
                        {
                            this.Form.PriceOption.Items.Add(item2);
                        }
                        if (CarpaClient.Other.FunAppc.GetUserPriceLimit(list, CarpaClient.UserInfo.UserID, "0004", sysConUserPrice))
                        {
                            this.Form.PriceOption.Items.Add(item3);
                        }
                        if (CarpaClient.Other.FunAppc.GetUserPriceLimit(list, CarpaClient.UserInfo.UserID, "0001", sysConUserPrice))
                        {
                            this.Form.PriceOption.Items.Add(item4);
                        }
                        if (CarpaClient.Other.FunAppc.GetUserPriceLimit(list, CarpaClient.UserInfo.UserID, "0102", sysConUserPrice))
                        {
                            this.Form.PriceOption.Items.Add(item10);
                        }
                    }
                    else
                    {
                        // Other deal types get all five price items in fixed order, with no
                        // permission check.
                        this.Form.PriceOption.Items.Add(item1);
                        this.Form.PriceOption.Items.Add(item2);
                        this.Form.PriceOption.Items.Add(item3);
                        this.Form.PriceOption.Items.Add(item4);
                       
                        this.Form.PriceOption.Items.Add(item10);
                    }

                    break;
                // Mode "U" offers mixed units as -1 and auxiliary units 1 and 2 as 1 and 2, with
                // no permission filter.
                case "U":

                    this.Form.Title = "请选择辅助数量模式";

                    this.Form.label.Text = this.Form.Title;

                    ListItem item32 = new ListItem();
                    item32.Text = "混合单位";
                    item32.Value = -1;

                    ListItem item33 = new ListItem();
                    item33.Text = "辅助单位1";
                    item33.Value = 1;

                    ListItem item34 = new ListItem();
                    item34.Text = "辅助单位2";
                    item34.Value = 2;


                    this.Form.PriceOption.Items.Add(item32);
                    this.Form.PriceOption.Items.Add(item33);
                    this.Form.PriceOption.Items.Add(item34);

                    break;

                // Mode "U2" is like "U", but it offers the base unit as 0 instead of mixed units
                // as -1.
                case "U2":

                    this.Form.Title = "请选单位模式";

                    this.Form.label.Text = this.Form.Title;

                    ListItem item35 = new ListItem();
                    item35.Text = "基本单位";
                    item35.Value = 0;

                    ListItem item36 = new ListItem();
                    item36.Text = "辅助单位1";
                    item36.Value = 1;

                    ListItem item37 = new ListItem();
                    item37.Text = "辅助单位2";
                    item37.Value = 2;


                    this.Form.PriceOption.Items.Add(item35);
                    this.Form.PriceOption.Items.Add(item36);
                    this.Form.PriceOption.Items.Add(item37);

                    break;
                // Here the cost price takes value 1, so each preset and retail value sits one
                // higher than in mode "P". For example, retail is 4 in "P" but 5 here.
                default:


                    this.Form.Title = "请选择价格方式";

                    this.Form.label.Text = this.Form.Title;

                    ListItem item1_1 = new ListItem();
                    // With islocation 1 the first item reads as reference cost price; otherwise it
                    // reads as stock cost price.
                    item1_1.Text = IsLocation == 1 ? "参考成本价" : "库存成本价";
                    item1_1.Value = 1;

                    ListItem item4_1 = new ListItem();
                    item4_1.Text = "预设售价1";
                    item4_1.Value = 2;

                    ListItem item5 = new ListItem();
                    item5.Text = "预设售价2";
                    item5.Value = 3;

                    ListItem item6 = new ListItem();
                    item6.Text = "预设售价3";
                    item6.Value = 4;

                    ListItem item7 = new ListItem();
                    item7.Text = "零售价";
                    item7.Value = 5;


                    ListItem item11 = new ListItem();
                    item11.Text = "最近折后进价";
                    item11.Value = 6;

                    // This branch filters only for this deal type. The cost item is checked
                    // against code "0014", and the other items use the same codes as in mode "P".
                    if (DealData == "DEAL_GoodsStockDist".ToUpper())
                    {
                        if (CarpaClient.Other.FunAppc.GetUserPriceLimit(list, CarpaClient.UserInfo.UserID, "0014", sysConUserPrice))
                        {
                            this.Form.PriceOption.Items.Add(item1_1);
                        }

                        if (CarpaClient.Other.FunAppc.GetUserPriceLimit(list, CarpaClient.UserInfo.UserID, "0002", sysConUserPrice))
                        {
                            this.Form.PriceOption.Items.Add(item4_1);
                        }
                        if (CarpaClient.Other.FunAppc.GetUserPriceLimit(list, CarpaClient.UserInfo.UserID, "0003", sysConUserPrice))
                        {
                            this.Form.PriceOption.Items.Add(item5);
                        }
                        if (CarpaClient.Other.FunAppc.GetUserPriceLimit(list, CarpaClient.UserInfo.UserID, "0004", sysConUserPrice))
                        {
                            this.Form.PriceOption.Items.Add(item6);
                        }
                        if (CarpaClient.Other.FunAppc.GetUserPriceLimit(list, CarpaClient.UserInfo.UserID, "0001", sysConUserPrice))
                        {
                            this.Form.PriceOption.Items.Add(item7);
                        }
                        if (CarpaClient.Other.FunAppc.GetUserPriceLimit(list, CarpaClient.UserInfo.UserID, "0102", sysConUserPrice))
                        {
                            this.Form.PriceOption.Items.Add(item11);
                        }
                    }
                    else
                    {
                        // Any other deal type gets all six items, with no permission check.
                        this.Form.PriceOption.Items.Add(item1_1);
                        this.Form.PriceOption.Items.Add(item4_1);
                        this.Form.PriceOption.Items.Add(item5);
                        this.Form.PriceOption.Items.Add(item6);
                        this.Form.PriceOption.Items.Add(item7);
                        this.Form.PriceOption.Items.Add(item11);
                    }
                    break;
            }
        }
    }

    
}
