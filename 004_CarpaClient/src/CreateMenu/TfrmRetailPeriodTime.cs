/*
 * Builds the query page for the retail time-period analysis, with its own title and caption, the
 * palltypemode product selector, brand, shop and stall units, and page type 0. On Ok it copies the
 * conditions into a RetailTimeAnalysis report. It then adds the time string, a comma split value,
 * group mode 0 and the current user, switches off several grid features and opens the report.
 */
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Report;
using CarpaClient;
using CarpaClientScheme.Input;
using System.ComponentModel;

namespace CarpaClient.CreateMenu
{
    class TfrmRetailPeriodTime : BaseMenu
    {
        #region ICreateMenu 成员

        public override void ExecuteCreatPage()
        {
            var action = new InputSpecialPageAction();
            action.Form.Title = "零售时段分析查询条件";    
            action.Form.TitleLable.Text = "零售时段分析";
            action.Form.Ptype.ModeName = "palltypemode";
            var mode = new InputMode { DataMode = InputDataMode.InputHelperByControl };
            mode.Units.Add(InputUnit.pp);
            mode.Units.Add(InputUnit.OfficeShop);
            mode.Units.Add(InputUnit.OfficePtypestall); 
            //lable
            mode.Lable.Add(InputUnit.yj);
            mode.Lable.Add(InputUnit.pp);
            mode.Lable.Add(InputUnit.OfficeShop);
            action.PageParams["mode"] = mode;
            action.PageParams["type"] = 0;
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                var frm = new RetailTimeAnalysis();
                IHashObject result = action.result;
                result.CopyTo(frm.PageParams);
                // GetTimeString is called only after CopyTo, so it runs on a report whose
                // PageParams already hold the input conditions.
                frm.PageParams["timestrings"] = frm.GetTimeString();
                frm.PageParams["split"] =",";
                frm.PageParams["groupmode"] = 0;
                frm.PageParams["operator"] = CarpaClient.UserInfo.UserID;
                // These grid switches are set before ExecuteMDI, so they are already in effect
                // when the report opens; distributing and grouping are turned off along with
                // collapse and expressions.
                frm.MainForm.Grid.AllowDistributing = false;
                frm.MainForm.Grid.AllowCollapse = false;//不允许合计
                frm.MainForm.Grid.AllowGrouping = false;
                frm.MainForm.Grid.AllowExpression = false;//表尾内容不允许修改
                frm.ExecuteMDI();
            };
            action.ExecuteModal();
        }


        #endregion
    }
}
