/*
 * Collects cashier and store conditions for a payment query and opens FrmMenPayQuery. On Ok it
 * first asks FrmLEOWORKServiceProxy.QueryAtype for accounts matching a fixed atypeid pattern. When
 * more than 80 come back, a warning that only the first 80 accounts will be shown is displayed,
 * and the report opens from the box's closed handler; otherwise it opens at once. Both branches
 * build the same parameters: inputid from etypeid, menname and menid from the chosen store, and
 * operator.
 */
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Report;
using CarpaClient;
using CarpaClientScheme.Input;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace CarpaClient.CreateMenu
{
    class TfrmMenPayQuery : BaseMenu
    {
        #region ICreateMenu 成员

        public override void ExecuteCreatPage()
        {
            var action = new InputSpecialPageAction();
            // Only the first employee selector is relabelled, as cashier, and its etypeid later
            // becomes inputid.
            action.Form.Etype.Label = "收银员";
            var mode = new InputMode() { DataMode = InputDataMode.InputHelperByControl };
            //查询员工
            mode.Units.Add(InputUnit.inputms);
            mode.Lable.Add(InputUnit.yj);
            action.Form.Mdtype.Mode = Tc.GraspSelectorManager.FindSelector(action.Form.Mdtype.TypeName, action.Form.Mdtype.ModeName);
            action.Form.Mdtype.Mode.Param["mentype"] = "3";
            action.PageParams["mode"] = mode;
            action.PageParams["type"] = 7;
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                var proxy = new CarpaServer.Report.Proxy.FrmLEOWORKServiceProxy();                
                IHashObject param = new HashObject();
                // The count query's parameters are built fresh rather than taken from the input
                // page, so the account count does not depend on the chosen store or cashier.
                param["v"] = "v";
                param["operator"] = UserInfo.UserID;
                param["atypeid"] = "0000100004%";
                IList atypes = proxy.QueryAtype(param);
                // The limit is strict: exactly 80 accounts opens the report directly, while 81
                // shows the warning first.
                if (atypes.Count > 80)
                {
                    string Message = "会计科目超过了80,数据将只显示前80科目的数据!";
                    MessageBoxShowClosedHandler handler = null;
                    if (handler == null)
                    {
                        handler = () =>
                        {
                            IHashObject result = action.result;
                            var frm = new FrmMenPayQuery();
                            // GetValue is given "" as its fallback here, unlike the mdtypeid
                            // lookups below, which pass none.
                            result["inputid"] = result.GetValue<string>("etypeid","");
                            result["menname"] = ((result.GetValue<string>("mdtypeid") == "") || (result.GetValue<string>("mdtypeid") == "00000")) ? "" : result.GetValue<string>("mdfullname");
                            result["menid"] = ((result.GetValue<string>("mdtypeid") == "") || (result.GetValue<string>("mdtypeid") == "00000")) ? "" : result.GetValue<string>("mdtypeid");
                            result["operator"] = UserInfo.UserID;
                            // PageParams is replaced by the result object rather than filled by
                            // CopyTo, so the report and the input page's result refer to the same
                            // object.
                            frm.PageParams = result;
                            frm.ExecuteMDI();
                        };
                    }
                    GraspMessageBox.Show(Message, handler);
                }
                else
                {
                    IHashObject result = action.result;
                    var frm = new FrmMenPayQuery();
                    result["inputid"] = result.GetValue<string>("etypeid","");
                    result["menname"] = ((result.GetValue<string>("mdtypeid") == "") || (result.GetValue<string>("mdtypeid") == "00000")) ? "" : result.GetValue<string>("mdfullname");
                    result["menid"] = ((result.GetValue<string>("mdtypeid") == "") || (result.GetValue<string>("mdtypeid") == "00000")) ? "" : result.GetValue<string>("mdtypeid");
                    result["operator"] = UserInfo.UserID;
                    frm.PageParams = result;
                    frm.ExecuteMDI();
                }

            };
            action.ExecuteModal();
        }



        #endregion
    }
}
