/*
 * Collects conditions for a retail warehouse summary and opens RetailKtypeSum with them. The
 * product selector is set to palltypemode, and the page shows brand and shop units. On Ok the
 * result is copied into the report, the current user is added as operator, and the report is
 * opened with ExecuteMDI.
 */
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient.Report;
using CarpaClient.Common;
using CarpaClientScheme.Input;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Tc;
using System.ComponentModel;
using System;

namespace CarpaClient.CreateMenu
{
    class TfrmRetailKtypeSum : BaseMenu
    {
        #region ICreateMenu 成员

        public override void ExecuteCreatPage()
        {
            var action = new InputBasePageAction();
            action.Form.Ptype.ModeName = "palltypemode";
            var mode = new InputMode { DataMode = InputDataMode.InputHelperByControl };
            //查询品牌
            //查询门店
            mode.Units.Add(InputUnit.pp);
            mode.Units.Add(InputUnit.OfficeShop);
             //lable
            mode.Lable.Add(InputUnit.yj);
            mode.Lable.Add(InputUnit.pp);
            mode.Lable.Add(InputUnit.OfficeShop);
            action.PageParams["mode"] = mode;
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                var frm = new RetailKtypeSum();
                IHashObject result = action.result;
                result.CopyTo(frm.PageParams);
                // operator is written after CopyTo, so the current user overrides any operator
                // value the input result might carry.
                frm.PageParams["operator"] = CarpaClient.UserInfo.UserID;
                frm.ExecuteMDI();
            };
            action.ExecuteModal();
        }
        #endregion
    }
}
