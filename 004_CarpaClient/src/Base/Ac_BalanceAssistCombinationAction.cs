/*
 * Shows a balance report whose grid columns are built at run time from the first entry of the
 * server-context value "hashfieldvaluew", not from fixed layout. Initialize runs the base setup,
 * hides the Stype control when the product name is "V3", clears the grid and then calls
 * ExpandColumn. DoQuery opens the condition page as a modal and, on its Ok event, reloads the form
 * from the same Url with the condition data it saved. Export and print rights come from
 * project-combination Limit flags, and the row-hover tip and bill lookup are handed to traveler
 * helpers.
 */
using Galbenia.Windows.Common;
using System;
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
using CarpaServer.Base;
using CarpaServer.Base.Proxy;
using CarpaClient.Utils;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using System.Collections.Generic;
using DataGridLength = System.Windows.Controls.DataGridLength;

namespace CarpaClient.Base
{
    [PageAttribute("辅助核算余额查询", "", "辅助核算余额查询", "", "3", EventSource.ContextMenu | EventSource.NavBar)]
    public class Ac_BalanceAssistCombinationAction : ReportBasePager<Ac_BalanceAssistCombinationForm, Ac_BalanceAssistCombinationServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
            if (AppUtilsClient.produceName == "V3")
                Form.Stype.IsVisible = false;
            Form.grid.Clear();
            ExpandColumn();
        }

        public void DoQuery(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(Ac_BalanceAssistCombinationConditionAction));

            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            action.Form.Ok += (sender2, e2) =>
            {
                IHashObject obj = action.Form.SaveData();
                Form.Refresh(Form.Url, obj);
            };

          
        }


        public void ExpandColumn()
        {
            Carpa.Collections.HashObject hove = new HashObject();
            // Only element 0 is read; its keys decide the columns.
            object[] obj = (object[])ServerContext["hashfieldvaluew"];


            Carpa.Collections.HashObject hove2 = obj[0] as Carpa.Collections.HashObject;
            // When the first entry carries "back", the grid gets one centred 200-wide text column
            // bound to it, added without clearing existing columns, and the method returns before
            // any money columns are built.
            if (hove2.ContainsKey("back"))
            {
                TextColumn textcol = new TextColumn();
                textcol.Width = new DataGridLength(200);
                textcol.TextAlign = System.Windows.HorizontalAlignment.Center;
                textcol.Caption = "提示";
                textcol.DataField = "back";
                Form.grid.Columns.Add(textcol);
                return;
            }
            // From here every key of the first entry becomes one column, in the dictionary's
            // enumeration order. Example: keys assnameh, A, B give a text column captioned "-"
            // followed by money columns captioned A and B.
            Form.grid.Columns.Clear();
            foreach (var item in (Dictionary<string, object>)obj[0])
            {
                if (item.Key == "assnameh")
                {
                    TextColumn textcol = new TextColumn();
                    textcol.Caption = "-";
                    textcol.DataField = item.Key;
                    Form.grid.Columns.Add(textcol);
                    continue;
                }
                // Each key other than assnameh becomes a 200-wide money column whose caption and
                // data field are both the key name.
                XWNumberColumn col = new XWNumberColumn();
                col.Width = new DataGridLength(200);
                col.Caption = item.Key;
                col.DataField = item.Key;
                col.NumberType = NumberType.Money;
                col.TypeName = "total";
                Form.grid.Columns.Add(col);

            }
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_PROJECT_COMBINATION_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_PROJECT_COMBINATION_PRINT;
        }
        #region  联查 签字
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
            
        }
        public void doShowBill(object sender, EventArgs e)
        {
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid);
        }
        #endregion

        public Ac_BalanceAssistCombinationAction(Ac_BalanceAssistCombinationForm form) : base(form) { }
        public Ac_BalanceAssistCombinationAction() { }

        protected override Ac_BalanceAssistCombinationForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<Ac_BalanceAssistCombinationForm>("Base/Ac_BalanceAssistCombination.gaml");
        }
    }
}
