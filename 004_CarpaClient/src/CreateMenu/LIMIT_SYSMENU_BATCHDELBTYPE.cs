/*
 * Menu entry that runs a two-step flow: a BatchDeleteBtypeQueryAction opened modally with a fixed
 * parameter set, then, when that form raises Ok, a BatchDeleteBtypeAction opened modally with the
 * query page's RowData as its PageParams. That RowData is the only thing the two actions share.
 */
using Carpa.Collections;
using System.Windows;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using System.Windows.Controls;
using Carpa.Silverlight;
using CarpaClient.Utils;
using System.Windows.Controls.Primitives;
using CarpaClient.Base;

/// <summary>
/// 批量删除往来单位1
/// </summary>
namespace CarpaClient.CreateMenu
{
    public class LIMIT_SYSMENU_BATCHDELBTYPE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Fixed starting parameters for the query page; isnext is the string "1" while the
            // other flags are ints, so keep each value's type as written.
            IHashObject ht = new HashObject();
            ht["isson"] = 0;
            ht["isstop"] = 1;
            ht["islimit"] = 1;
            ht["usercode"] = "";
            ht["areatypeid"] = "";
            ht["fullname"] = "";
            ht["selectortype"] = "vb";
            ht["typeid"] = "00000";
            ht["isnext"] = "1";

            PageAction action = ObjectFactory.Create<PageAction>(typeof(BatchDeleteBtypeQueryAction));
            action.PageParams = ht;
            action.ExecuteModal();
            action.Form.Ok += delegate(object ok, System.ComponentModel.CancelEventArgs cance)
            {
                // RowData is read only when Ok fires, so it holds whatever the query form has at
                // that moment.
                IHashObject ht2 = (action as BatchDeleteBtypeQueryAction).RowData;
                PageAction action1 = ObjectFactory.Create<PageAction>(typeof(BatchDeleteBtypeAction));
                action1.PageParams = ht2;
                action1.ExecuteModal();
            };
        }
    }
}
