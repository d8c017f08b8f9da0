/*
 * List screen for change bills. Initialization fixes the branch to the current user's branch and
 * sets up the Btype selector for two parent controls. doSearch validates the bill-date and
 * audit-date ranges, packs the filters into a hash object and hands it to the grid pager. Add,
 * edit and row double-click open ChangeBillEditAction with an OpenType. Edit and double-click
 * first ask the service for the bill's state, and re-run the search when an edit page closes.
 * Delete and audit confirm with up to ten bill numbers, call the service once per selected bill,
 * collect the failure messages and refresh the grid.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Selector;
using Carpa.Net;
using Carpa.Collections;
using Galbenia.Windows.Common;

namespace CarpaClient.vch
{
    public class ChangeBillListAction : PageAction<ChangeBillListForm, CarpaServer.vch.Proxy.ChangeBillListServiceProxy>
    {
        #region 初始化
        public override void Initialize()
        {
            base.Initialize();

            // 设置门市调入单默认机构
            Form.DataController.SetValue("bctypeid", AppUtils.branchid);
            // The branch is written both to the data controller and to the BCtype control, and the
            // control is made read-only so the user cannot change it.
            Form.DataController.SetValue("bcfullname", AppUtils.branchname);
            Form.BCtype.Value = AppUtils.branchid;
            Form.BCtype.Text = AppUtils.branchname;
            Form.BCtype.IsReadOnly = true;

            // Two selector settings for Btype, one per parent control id. Only the "default" entry
            // adds the selfhelp=0 SQL condition.
            IList parentCollection = new List<IHashObject>();
            parentCollection.Add(new HashObject(new string[] { "parentcontrolid", "selecttype" },
                                                new object[] { "00004", "32" }));
            parentCollection.Add(new HashObject(new string[] { "parentcontrolid", "selecttype", "sqlforwhere" },
                                                new object[] { "default", "10", " and selfhelp=0" }));
            SelectorUtils.ChangeSetByParentControlId(Form.Btype, parentCollection );
        }


        //内联处理
        internal void OnGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e) {
        }
        #endregion

        #region 方法区域
        internal void doSearch(object sender, EventArgs e) {

            // The start date is required; when it is missing the prompt is shown, focus moves to
            // the field and the search stops.
            if (UIUtils.CheckAlert(Form.startdate.Value == null || string.IsNullOrEmpty(Form.startdate.Value.ToString()), "请先选择制单开始日期!"))
            {
                Form.startdate.Focus();
                return;
            }

            if (UIUtils.CheckAlert(Form.enddate.Value == null || string.IsNullOrEmpty(Form.enddate.Value.ToString()), "请先选择制单结束日期!"))
            {
                Form.enddate.Focus();
                return;
            }

            // Dates are compared after Convert.ToDateTime, so a start later than the end stops the
            // search.
            if (UIUtils.CheckAlert(Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value), "制单开始日期不能大于制单结束日期！"))
            {
                return;
            }

           

            // Audit dates are required only when IfAduit.SelectedIndex is not 1; at index 1 both
            // may be empty.
            if (UIUtils.CheckAlert(Form.AuditStartdate.Value == null && Form.IfAduit.SelectedIndex != 1, "请先选择审核开始日期！"))
            {
                return;
            }

            if (UIUtils.CheckAlert(Form.AuditSenddate.Value == null && Form.IfAduit.SelectedIndex != 1, "请先选择审核结束日期！"))
            {
                return;
            }
            // The audit-range order check is likewise skipped when index 1 is selected.
            if (!(Form.IfAduit.SelectedIndex == 1))
            {
                if (Form.AuditStartdate.Value != null && Form.AuditStartdate.Value != null)
                {
                    if (UIUtils.CheckAlert(Convert.ToDateTime(Form.AuditStartdate.Value) > Convert.ToDateTime(Form.AuditSenddate.Value), "审核开始日期不能大于审核结束日期！"))
                    {
                        return;
                    }
                }
            }

            // Null filters become empty strings, except ifaduit and comment, which are passed as
            // they are.
            IHashObject data = new HashObject();
            data.Add("ifaduit", Form.IfAduit.Value);
            data.Add("billnumber", Form.Number.Value ?? "");
            data.Add("btypeid", Form.Btype.Value ?? "");
            data.Add("billdatebgn", Form.startdate.Value ?? "");
            data.Add("billdateend", Form.enddate.Value ?? "");
            data.Add("etypeid", Form.Etype.Value ?? "");
            data.Add("inputno", Form.InputNo.Value ?? "");
            data.Add("editorno", Form.Auditor.Value ?? "");
            data.Add("aduitdatebgn", Form.AuditStartdate.Value ?? "");
            data.Add("aduitdateend", Form.AuditSenddate.Value ?? "");
            data.Add("comment", Form.Comment.Value);


            Form.Grid.Pager.Refresh(data);
        }
        internal void doAdd(object sender, EventArgs e)
        {
            // A new bill opens with OpenType New and no billcode.
            ChangeBillEditAction page = new ChangeBillEditAction();
            page.PageParams["OpenType"] = VchUtils_OperateBill.VchOpenType.New;
            page.ExecuteMDI();
        }

        internal void doEdit(object sender, EventArgs e)
        {
            // Returns silently on an empty grid, when no row is selected, or when the row has no
            // billcode or an empty one.
            if (Form.Grid.RecordCount < 1) return;
            IHashObject data = Form.Grid.SelectedRowData;
            if (data == null) return;
            if (!data.ContainsKey("billcode") || string.IsNullOrEmpty(data.GetValue<string>("billcode"))) return;
            // billcode is tested as a string but read by an unboxing cast, so the stored value
            // must be a boxed int or the cast throws.
            int billcode = (int)data["billcode"];

            ChangeBillEditAction page = new ChangeBillEditAction();
            page.PageParams["OpenType"] = VchUtils_OperateBill.VchOpenType.Edit;
            page.PageParams["billcode"] = billcode;
            // The page opens only when the state check returns an empty hash object; its Closed
            // handler re-runs doSearch so the list reflects the edit. Any other reply shows its
            // msg.
            Service.CheckBillSate(data, (result) =>
            {
                if (result != null && result.Count == 0)
                {
                    page.Form.Closed += (sender1, e1) =>
                                            {
                                                doSearch(sender, e);
                                            };
                    page.ExecuteMDI();
                }
                else
                {
                    MessageBox.Show(result.GetValue<string>("msg"));
                }
            });
        }

        internal void doDelete(object sender, EventArgs e)
        {
            if (Form.Grid.RecordCount < 1) return;
            IList SelectedItems = Form.Grid.SelectedItems;
            // With no ticked rows the user is told to tick bills first.
            if (SelectedItems.Count < 1)
            {
                MessageBox.Show("请先勾选需要删除的单据！");
            }
            else
            {
                // The billcode check runs only for a single selection; with several rows no item
                // is checked before the confirmation.
                if (SelectedItems.Count == 1)
                {
                    IHashObject data = SelectedItems[0] as IHashObject;
                    if (data == null) return;
                    if (!data.ContainsKey("billcode") || string.IsNullOrEmpty(data.GetValue<string>("billcode"))) return;
                }

                string msg = "";

                // The confirmation lists at most ten bill numbers. For example, with 12 rows
                // selected it shows numbers 1 to 10, each on its own line, and then "······".
                int i = 0;
                foreach (IHashObject item in SelectedItems)
                {
                    if (i == 10)
                    {
                        msg += "······";
                        break;
                    }
                    msg += item.GetValue<string>("billnumber") + "\n";
                    i++;
                }

                MessageBox.Confirm("您确定要删除以下单据吗：\n" + msg, (value) =>
                    {
                        if (value)//确定
                        {
                            string resultmsg = "";
                            // The billcode of the last selected row marks the end of the loop.
                            // When the loop reaches that row, the collected failures are shown
                            // once and the grid is refreshed. For example, with A, B and C
                            // selected and B failing, B's message appears when C is reached.
                            int billcode = (SelectedItems[SelectedItems.Count - 1] as IHashObject).GetValue<int>("billcode");
                            IHashObject result;
                            foreach (IHashObject singleitem in SelectedItems)
                            {
                                // DeleteBill is called once per row, and its reply is used
                                // directly. A negative returncode counts as a failure, and that
                                // row's msg is added to the summary.
                                result = Service.DeleteBill(singleitem);
                                if ((int)result["returncode"] < 0)
                                {
                                    resultmsg += result.GetValue<string>("msg") + "\n";
                                }
                                if (singleitem.GetValue<int>("billcode") == billcode)
                                {
                                    if (!string.IsNullOrEmpty(resultmsg)) MessageBox.Show(resultmsg);
                                    Form.Grid.Pager.Refresh();
                                }
                            }
                        }
                    });
            }
        }

        /// <summary>
        /// Same flow as doDelete, except that each selected row is passed to AuditBill.
        /// </summary>
        internal void doAudit(object sender, EventArgs e)
        {
            if (Form.Grid.RecordCount < 1) return;
            IList SelectedItems = Form.Grid.SelectedItems;
            if (SelectedItems.Count < 1)
            {
                MessageBox.Show("请先勾选需要审核的单据！");
            }
            else
            {
                if (SelectedItems.Count == 1)
                {
                    // As in doDelete, only a single selection is checked for a billcode before the
                    // confirmation.
                    IHashObject data = SelectedItems[0] as IHashObject;
                    if (data == null) return;
                    if (!data.ContainsKey("billcode") || string.IsNullOrEmpty(data.GetValue<string>("billcode"))) return;
                }

                string msg = "";
                int i = 0;
                foreach (IHashObject item in SelectedItems)
                {
                    if (i == 10)
                    {
                        msg += "······";
                        break;
                    }
                    msg += item.GetValue<string>("billnumber") + "\n";
                    i++;
                }

                MessageBox.Confirm("您确定要审核以下单据吗：\n" + msg, (value) =>
                    {
                        if (value)//确定
                        {
                            string resultmsg = "";
                            int billcode = (SelectedItems[SelectedItems.Count - 1] as IHashObject).GetValue<int>("billcode");
                            IHashObject result;
                            foreach (IHashObject singleitem in SelectedItems)
                            {
                                // AuditBill's reply is read the same way as DeleteBill's: a
                                // negative returncode adds that row's msg to the summary.
                                result = Service.AuditBill(singleitem);
                                if ((int)result["returncode"] < 0)
                                {
                                    resultmsg += result.GetValue<string>("msg") + "\n";
                                }
                                if (singleitem.GetValue<int>("billcode") == billcode)
                                {
                                    if (!string.IsNullOrEmpty(resultmsg)) MessageBox.Show(resultmsg);
                                    Form.Grid.Pager.Refresh();
                                }
                            }
                        }
                    });
            }
        }

        /// <summary>
        /// Opens the double-clicked bill for editing or viewing, using the same row guards as
        /// doEdit.
        /// </summary>
        internal void OnRowDoubleClick(object sender, EventArgs e)
        {
            if (Form.Grid.RecordCount < 1) return;
            IHashObject data = Form.Grid.SelectedRowData;
            if (data == null) return;
            if (!data.ContainsKey("billcode") || string.IsNullOrEmpty(data.GetValue<string>("billcode"))) return;
            int billcode = (int)data["billcode"];

            ChangeBillEditAction page = new ChangeBillEditAction();
            page.PageParams["billcode"] = billcode;
            Service.CheckBillSate(data, (result) =>
            {
                // Edit mode needs both an empty state reply and a true EditLimit in the server
                // context. In every other case the bill opens in Show mode.
                if (result != null && result.Count == 0 && (bool)ServerContext["EditLimit"])
                {
                    page.PageParams["OpenType"] = VchUtils_OperateBill.VchOpenType.Edit;
                    // Only the edit mode re-runs the search when the page closes; Show mode leaves
                    // the list as it is.
                    page.Form.Closed += (sender1, e1) =>
                    {
                        doSearch(sender, e);
                    };
                }
                else
                {
                    page.PageParams["OpenType"] = VchUtils_OperateBill.VchOpenType.Show;
                }
                page.ExecuteMDI();
            });
        }
        #endregion

        #region construct
        public ChangeBillListAction(ChangeBillListForm form)
            : base(form)
        {

        }
        public ChangeBillListAction()
            : base()
        {

        }

        /// <summary>
        /// Builds the form from its GAML layout when the action is created without a form.
        /// </summary>
        protected override ChangeBillListForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<ChangeBillListForm>("vch/ChangeBillList.gaml");
        }
        #endregion
    }
}
