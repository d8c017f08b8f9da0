// written after BorrowBackBillAction, which it cannot derive from (its form is another class): only what its form wires that GoodsBillAction lacks and the values it differs in
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaClient.Plug;
using CarpaClient.Utils;
using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;
using CarpaClient.Common;
using CarpaClient.QP.Vch;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 借出还回单 (page ~/Vch/LendBackBill.gaml, bill type 88; menu LIMIT_LENDBACK): the twin of the
    /// borrow-return bill (BorrowBackBillAction), whose form wires the same handlers except that
    /// its load button calls doOldLendBill. The old-bill picker (Old_LendOrBorrowBillService)
    /// reads billtype 88 as the lend side ("借出"/"还回"); the old bills it offers are the lend
    /// bills (LEND_VCHTYPE, 87: 借出开单).
    /// </summary>
    public class LendBackBillAction : GoodsBillAction<LendBackBillForm, LendBackBillServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            //查看历史单据是否显示
            if (!ClientBillUtils.GetDraftQueryLimit((int)BillType.LEND_VCHTYPE))
            {
                Form.LoadLendBill.IsVisible = false;
            }
        }

        public void doOldLendBill(object sender, EventArgs e)
        {
            // The branch must be chosen only when branches are in use. The partner must always be
            // chosen before old lending bills can be loaded.
            if (SysData.IfSType)
                UIUtils.CheckError(string.IsNullOrEmpty(Pack.Subsite.Text) && SysData.IfSType, "请先选择分支机构!");
            UIUtils.CheckError(string.IsNullOrEmpty(Pack.Btype.Text), "请先选择往来单位!");

            var action = ObjectFactory.Create<Old_LendOrBorrowBillAction>(typeof(Old_LendOrBorrowBillAction));
            action.PageParams["billtype"] = BillType.LENDBACK_VCHTYPE;
            // A null branch or partner value is passed as an empty string rather than null.
            action.PageParams["stypeid"] = Pack.Subsite.Value != null ? Pack.Subsite.Value.ToString() : "";
            action.PageParams["oldBillType"] = BillType.LEND_VCHTYPE;
            action.PageParams["dealbtypeid"] = Pack.Btype.Value != null ? Pack.Btype.Value.ToString() : "";
            action.PageParams["dealbname"] = Pack.Btype.Text;
            action.PageParams["sfullname"] = Pack.Subsite.Text;
            action.PageParams["isbuybill"] = false;
            action.ExecuteModal();
            // The Ok handler is attached only after ExecuteModal returns. Everything below runs
            // when the user confirms in the old-bill picker.
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                // Only the first returned head row is used. It fills the employee, department and
                // stock fields.
                var headData = (IHashObject)action.ReturnHeadData[0];
                Form.Employee.Value = headData.GetValue<string>("etypeid");
                Form.Employee.Text = headData.GetValue<string>("efullname");
                //部门
                Form.Department.Value = headData.GetValue<string>("dtypeid");
                Form.Department.Text = headData.GetValue<string>("dfullname");
                //仓库
                Form.Stock.Value = headData.GetValue<string>("ktypeid");
                Form.Stock.Text = headData.GetValue<string>("kfullname");
                //表体
                IList rowData = action.ReturnRowData;
                if (Form.Grid.DataSource == null)
                {
                    foreach (IHashObject rd in rowData)
                    {
                        // Every imported row takes the current stock, which was just set from the
                        // picked bill's head. Its source number id is recorded in
                        // frombillnumberid.
                        rd["ktypeid"] = Form.Stock.Value;
                        rd["qty"] = rd.GetValue<decimal>("qty", 0) - rd.GetValue<decimal>("buyqty", 0);
                        rd["frombillnumberid"] = rd.GetValue<int>("billnumberid", 0);
                    }
                    Form.Grid.DataSource = rowData;
                }
                else
                {
                    for (int index = 0; index < rowData.Count; index++)
                    {
                        var rd = (IHashObject)rowData[index];
                        if (rd == null)
                        { continue; }
                        rd["ktypeid"] = Form.Stock.Value;
                        // This line makes qty the remaining balance. For example, qty 10 and
                        // buyqty 4 give 6, and a missing buyqty counts as 0 and leaves qty
                        // unchanged.
                        rd["qty"] = rd.GetValue<decimal>("qty", 0) - rd.GetValue<decimal>("buyqty", 0);
                        rd["frombillnumberid"] = rd.GetValue<int>("billnumberid", 0);
                        Form.Grid.DataSource.Add(rowData[index]);
                    }
                    Form.Grid.Refresh(Form.Grid.DataSource);
                }
                // Once rows come from an earlier bill, branch and partner are locked. This keeps
                // them consistent with that bill.
                Form.Subsite.IsReadOnly = true;
                Form.Btype.IsReadOnly = true;
                if (rowData != null && rowData.Count > 0)
                {
                    // Change triggering is switched on only around the custom-data import and
                    // switched off right after. The import reads its number id from the first
                    // returned row.
                    Pack.IsTriggerControlChange = true;
                    ImportBillLoadCustomData(BillType.LEND_VCHTYPE, (rowData[0] as IHashObject).GetValue<int>("billnumberid"), null);
                    Pack.IsTriggerControlChange = false;
                }

            };
        }

        public void DoPtypeChange(object sender, ColumnChangeEventArgs e)
        {
            doPtypeChange(sender, e);
            if (Form.Grid.SaveData().Count == 0)
            {
                Form.Subsite.IsReadOnly = false;
                Form.Btype.IsReadOnly = false;
            }
        }

        public LendBackBillAction(LendBackBillForm form)
            : base(form)
        {
        }

        public LendBackBillAction()
        {
        }

        protected override LendBackBillForm CreateForm()
        {
            return GamlReader.LoadForm<LendBackBillForm>("Vch/LendBackBill.gaml");
        }
    }
}
