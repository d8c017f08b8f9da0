/*
 * Opens product-based settlement. It requires BalanceMode "2", adds brand (pp) and yj units to the
 * input page, and chooses the product selector mode from system data before the page runs. On Ok
 * the conditions are copied into a new AccordPtypeBalance page opened with ExecuteMDI.
 */
using System;using System.ComponentModel;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Report;
using CarpaClient;
using CarpaClientScheme.Input;

namespace CarpaClient.CreateMenu
{
    class TfrmAnPtypeJieSuan : BaseMenu
    {
        #region ICreateMenu 成员

        public override void ExecuteCreatPage()
        {
            UIUtils.CheckError(((object)SysData.GetSysData("BalanceMode")).ToString() != "2", "系统采用的结算方式不是“按商品结算”，不能使用本功能！");

            var action = new InputBasePageAction();
            var mode = new InputMode { DataMode = InputDataMode.InputHelperByControl };
            //查询品牌
            mode.Units.Add(InputUnit.pp);
            //查询合作伙伴
            mode.Units.Add(InputUnit.yjdp);
            mode.Units.Add(InputUnit.inputms);
            mode.Units.Add(InputUnit.yj);
            mode.Lable.Add(InputUnit.pp);
            mode.Lable.Add(InputUnit.yjdp);
            mode.Lable.Add(InputUnit.inputms);
            mode.Lable.Add(InputUnit.yj);
            IHashObject modeName = new HashObject();
            // Picks palltypeitemmode when Product_Trade is 0 or TraDevVersion is 4, and
            // palltypemode in every other case. For example, Product_Trade 1 with TraDevVersion 3
            // gives palltypemode.
            modeName["Ptype"] =
                CarpaClient.SysData.Product_Trade == 0 || CarpaClient.SysData.TraDevVersion == 4  
                    ? "palltypeitemmode" : "palltypemode";
            mode.ModeName = modeName;
            action.PageParams["mode"] = mode;
            action.Form.Ok += delegate(object inputsender, CancelEventArgs inpute)
            {
                var frm = new AccordPtypeBalance();
                var result = action.result;
                result.CopyTo(frm.PageParams);
                frm.ExecuteMDI();
            };
            action.ExecuteModal();
        }

        #endregion
    }
}
