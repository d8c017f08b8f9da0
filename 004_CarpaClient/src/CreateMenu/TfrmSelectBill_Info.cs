/*
 * Menu command that opens one of two bill condition dialogs depending on the modescbill parameter.
 * When the user confirms, it opens frmSelectBill in an MDI window with the dialog's result as its
 * parameters. Both branches pass an empty InputMode and the upper-cased mode as cmode.
 */
using System;
using CarpaClient.Other;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClientScheme.Input;
using CarpaClient.Report;
using CarpaClient;
using CarpaClient.Common;

namespace CarpaClient.CreateMenu
{
    class TfrmSelectBill_Info : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
             
            // The value is read without a default, so it must be present for ToUpper to work on
            // it.
            string modescbill = ExecuteParam.GetValue<string>("modescbill");
            // Matching is case-insensitive through ToUpper, so jh or Xs also take this branch;
            // every other value, including empty, takes the else branch.
            if (modescbill.ToUpper() == "JH" || modescbill.ToUpper() == "XS")
            {
                CarpaClient.Other.frmGoods_Bill_condAction action = new CarpaClient.Other.frmGoods_Bill_condAction();
                CarpaClientScheme.Input.InputMode param = new CarpaClientScheme.Input.InputMode();
                action.PageParams["mode"] = param;
                action.PageParams["cmode"] = modescbill.ToUpper();
                // The handler is attached before ExecuteModal so it is in place when OK fires; it
                // reads action.result at that moment.
                action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
                {
                    IHashObject param1 = action.result;
                    CarpaClient.Other.frmSelectBill frmSelectBill1 = new CarpaClient.Other.frmSelectBill();//用户选择暂存单加载
                    frmSelectBill1.PageParams = param1;
                    frmSelectBill1.ExecuteMDI();
                };
                action.ExecuteModal();
            }
            else
            {
                // Other modes use frmGoods_BillAction, but the follow-up page and its parameters
                // are built the same way as above.
                CarpaClient.Other.frmGoods_BillAction action = new CarpaClient.Other.frmGoods_BillAction();
                CarpaClientScheme.Input.InputMode param = new CarpaClientScheme.Input.InputMode();
                action.PageParams["mode"] = param;
                action.PageParams["cmode"] = modescbill.ToUpper();
                action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
                {
                    IHashObject param1 = action.result;                    CarpaClient.Other.frmSelectBill frmSelectBill1 = new CarpaClient.Other.frmSelectBill();//用户选择暂存单加载
                    frmSelectBill1.PageParams = param1;
                    frmSelectBill1.ExecuteMDI();
                };
                action.ExecuteModal(); 
            }
        }
    }
}
