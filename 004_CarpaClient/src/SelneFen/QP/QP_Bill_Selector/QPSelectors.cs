/*
 * Two concrete selectors built on QPBaseSelector. RITypeColumnSelector opens the RITypeSelector
 * page, which Query opens in multi mode. It passes card, discount and price-rate values read from
 * the form, rounds hour and expense values while merging rows, and updates the witype cache when
 * used in a grid. RATypeColumnSelector has no separate multi page, and when it sits outside a grid
 * it copies related fields from the chosen row into the form.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.QP.QP_Bill_Selector;
using Math = CarpaClient.Math;

namespace SelneFen.QP.QP_Bill_Selector
{
    #region *******受理列/志修列选择器*********
    /// <summary>
    /// 基础信息选择器
    /// </summary>
    public class RITypeColumnSelector : QPBaseSelector
    {
        protected override string GetSingleSelectorPage()
        {
            return "~/QP/Base/RITypeSelector.gaml";
        }

        /// <summary>
        /// Starts from defaults of empty vipcardid, pagediscount "1" and pricerate 0. Each value is
        /// replaced only when its control exists and can be read. Any failure is swallowed and
        /// keeps the default; pricerate is set back to 0 explicitly.
        /// </summary>
        protected override IHashObject GetOtherParam()
        {
            IHashObject _OtherParams = new HashObject();
            _OtherParams["vipcardid"] = "";
            _OtherParams["pagediscount"] = "1";
            _OtherParams["pricerate"] = 0;
            if (OwningEdit.Form.FindControl("VipCardInfo") != null)
            {
                try
                {
                    // VipCardInfo is expected to be a hidden field whose Value is a hash object
                    // carrying vipcardid.
                    IHashObject _VipCardInfo = (IHashObject)((HiddenField)OwningEdit.Form.FindControl("VipCardInfo")).Value;
                    _OtherParams["vipcardid"] = _VipCardInfo.GetValue<string>("vipcardid");
                }
                catch
                {
                }
            }
            //取得客户折扣
            if (OwningEdit.Form.FindControl("RIDiscount") != null)
            {
                try
                {
                    _OtherParams["pagediscount"] =
                        ((NumberEdit)OwningEdit.Form.FindControl("RIDiscount")).Value.ToString();
                }
                catch
                {
                }
            }
            if (OwningEdit.Form.FindControl("InPriceType") != null)
            {
                try
                {
                    // The rate is read from the selected item of the InPriceType drop-down, taken
                    // from its manhourrate entry.
                    _OtherParams["pricerate"] =
                        ((IHashObject)((DropDownEdit)OwningEdit.Form.FindControl("InPriceType")).SelectedItem).GetValue<decimal>(
                            "manhourrate");
                }
                catch
                {
                    _OtherParams["pricerate"] = 0;
                }
            }
            return _OtherParams;
        }

        /// <summary>
        /// No page action is supplied, so Page is null for this selector.
        /// </summary>
        protected override PageAction GetPageAction()
        {
            return null;
        }

        /// <summary>
        /// Keys are matched case-insensitively. A manhourexpense key keeps its own casing and is
        /// rounded with Math.roundTo to 2. A checkhour key, in any casing, produces lowercase
        /// checkhour and checkmanhour entries, both taken from the lowercase "checkhour" value with
        /// a default of 0. All other keys are copied as they are.
        /// </summary>
        protected override IHashObject MergeRowData(IHashObject To)
        {
            IHashObject From = new HashObject();
            foreach (var item in To)
            {
                if (item.Key.ToLower() == "manhourexpense")
                {
                    From[item.Key] = Math.roundTo(To.GetValue<decimal>(item.Key), 2);
                }
                else if (item.Key.ToLower() == "checkhour")
                {
                    From["checkhour"] = Math.roundTo(To.GetValue<decimal>("checkhour", 0), 2);
                    From["checkmanhour"] = Math.roundTo(To.GetValue<decimal>("checkhour", 0), 2);
                }
                else
                {
                    From[item.Key] = To.GetValue<object>(item.Key);
                }
            }
            return From;
        }

        /// <summary>
        /// In a grid, the chosen typeid is recorded in the witype cache under typeid before the
        /// base fill runs.
        /// </summary>
        protected override void FillData(QPSelectorNotifyEventArgs e)
        {
            if (OwningGrid != null)
            {
                string passid = e.Data.GetValue<string>("typeid");

                XWClientBaseInfoCache.UpdateCache("witype", "typeid", passid);
            }
            base.FillData(e);
        }
    }
    #endregion

    #region *******预付单/派工单列选择器*********
    /// <summary>
    /// 基础信息选择器
    /// </summary>
    public class RATypeColumnSelector : QPBaseSelector
    {
        protected override string GetSingleSelectorPage()
        {
            return "~/QP/Base/RATypeSelector.gaml";
        }

        /// <summary>
        /// An empty multi page puts the constructor in mode 0, so Query opens the single page
        /// unless the form's "flag" field overrides it.
        /// </summary>
        protected override string GetMultSelectorPage()
        {
            return "";
        }

        protected override PageAction GetPageAction()
        {
            return null;
        }

        /// <summary>
        /// The base fill runs first. Then, outside a grid, eight values from the row are written
        /// into the form, each only when the form's saved data already has that key. The row's
        /// repairautotypeid is written to autotypeid, and every value is read as a string.
        /// </summary>
        protected override void FillData(QPSelectorNotifyEventArgs e)
        {
            base.FillData(e);
            if (OwningGrid == null)
            {
                string bfullname = e.Data.GetValue<string>("bfullname");
                string btypeid = e.Data.GetValue<string>("btypeid");
                string repairautotypeid = e.Data.GetValue<string>("repairautotypeid");
                string autotypename = e.Data.GetValue<string>("autotypename");
                string chargingstandardsid = e.Data.GetValue<string>("chargingstandardsid");
                string chargingname = e.Data.GetValue<string>("chargingname");
                string manhourrate = e.Data.GetValue<string>("manhourrate");
                string color = e.Data.GetValue<string>("color");

                // The saved data is used only to check which keys the form holds.
                IHashObject _OldData = OwningEdit.Form.SaveData(true, true);
                if (_OldData.Keys.Contains("bfullname"))
                {
                    OwningEdit.Form.DataController.SetValue("bfullname", bfullname);
                }
                if (_OldData.Keys.Contains("btypeid"))
                {
                    OwningEdit.Form.DataController.SetValue("btypeid", btypeid);
                }
                if (_OldData.Keys.Contains("autotypeid"))
                {
                    OwningEdit.Form.DataController.SetValue("autotypeid", repairautotypeid);
                }
                if (_OldData.Keys.Contains("autotypename"))
                {
                    OwningEdit.Form.DataController.SetValue("autotypename", autotypename);
                }
                if (_OldData.Keys.Contains("chargingstandardsid"))
                {
                    OwningEdit.Form.DataController.SetValue("chargingstandardsid", chargingstandardsid);
                }
                if (_OldData.Keys.Contains("chargingname"))
                {
                    OwningEdit.Form.DataController.SetValue("chargingname", chargingname);
                }
                if (_OldData.Keys.Contains("manhourrate"))
                {
                    OwningEdit.Form.DataController.SetValue("manhourrate", manhourrate);
                }
                if (_OldData.Keys.Contains("color"))
                {
                    OwningEdit.Form.DataController.SetValue("color", color);
                }
            }
        }
    }

    #endregion
}
