/*
 * Runs a VIP card management page: it loads the form from a layout file, limits its card-type and
 * card-number selectors by operator kind, and wires one handler per toolbar action. Single-card
 * actions read the grid's focused row. Batch actions take the checked rows and, after a
 * confirmation, pass that list to a service proxy call whose callback shows any returned message.
 * Most actions open a modal child page filled through PageParams and refresh the grid's pager when
 * that page reports Ok or closes. A static helper encodes and decodes card passwords before they
 * reach the service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.Vip.Proxy;
using Carpa.Net;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Collections;
using CarpaClient.Common;
using CarpaClient;
using Galbenia.Windows.Common;
using CarpaClient.Selector;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Vip
{
    /// <summary>
    /// Page controller pairing the card management form with its service proxy; every handler below
    /// reaches the grid through Form and the server through Service.
    /// </summary>
    public class ZalbenixCardManageAction : PageAction<ZalbenixCardManageForm, ZalbenixCardManageServiceProxy>
    {
        public ZalbenixCardManageAction(ZalbenixCardManageForm form) 
            : base(form)
        {
        }

        public ZalbenixCardManageAction() { ; }

        protected override ZalbenixCardManageForm CreateForm()
        {
            // The form's controls (grid, selectors, buttons) come from this layout file, so the
            // control names used below must exist in it.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<ZalbenixCardManageForm>("Vip/ZalbenixCardManage.gaml");
        }

        public override void Initialize()
        {
            // Branch id and name are read into locals before base initialization and reused below
            // for both the control and the bound data.
            string strBId = AppUtils.branchid;
            string strBName = AppUtils.branchname;
            base.Initialize();

            // Operators flagged IsJmOperator are tied to their own branch: card types, hand-out
            // department and import are all narrowed to it.
            if (AppUtils.IsJmOperator)
            {
                // Card types are limited to those bound to the operator's branch in VipCardbound;
                // single quotes in the branch id are doubled so the id stays one SQL string
                // literal.
                Selector.SelectorUtils.SetSelectorSqlForWhere(Form.sOtype, " And EXISTS (SELECT CardTypeId FROM  dbo.VipCardbound WHERE BranchId = '" + (AppUtils.branchid ?? "").Replace("'", "''") + "' AND CardTypeId = OtypeId)");
                Form.HandOutDept.Value = strBId;
                Form.HandOutDept.Text = strBName;
                // Writing to both the control and the DataController keeps the saved form data in
                // step with what the disabled selector shows.
                Form.DataController.SetValue(Form.HandOutDept.DataField, strBId);
                Form.DataController.SetValue(Form.HandOutDept.DisplayField, strBName);
                Form.HandOutDept.IsEnabled = false;
                Form.btnVipImport.IsVisible = false;
            }
            else
            {
                // Other operators see card types whose bound branch falls inside the user's power
                // range and whose branch id starts with 00001; the user id is quoted the same way
                // as the branch id above.
                Selector.SelectorUtils.SetSelectorSqlForWhere(Form.sOtype, " AND A.branchid like '00001%' And EXISTS (SELECT DISTINCT B.CardTypeId FROM DBO.FN_GetPowerRangeBCList('" + (AppUtils.UserID ?? "").Replace("'", "''") + "','') A INNER JOIN dbo.VipCardbound B ON A.BranchID = B.BranchId WHERE B.CardTypeId = OrderID)");
            }
            // Re-filters the card-number selector whenever the chosen card type changes.
            Form.sOtype.Change += new EventHandler(sOtype_Change);

            // The IC card load button only appears when IC card support is on.
            Form.btnLoad.IsVisible = AppUtils.IsVipICCard;
        }

        void sOtype_Change(object sender, EventArgs e)
        {
            // With no card type chosen, the card-number selector loses its extra filter and lists
            // every card it otherwise would.
            if (Form.sOtype.Value == null)
            {
                Selector.SelectorUtils.SetSelectorSqlForWhere(Form.vipcardno, "");
                return;
            }
            // The card type value goes into the filter unquoted; IsJmOperator operators also get
            // only cards handed out by their own branch.
            if (AppUtils.IsJmOperator)
                Selector.SelectorUtils.SetSelectorSqlForWhere(Form.vipcardno, String.Format("AND CardTypeId = {0} AND HandOutDept = '{1}'", Form.sOtype.Value.ToString(), (AppUtils.branchid ?? "").Replace("'", "''")));
            else
                Selector.SelectorUtils.SetSelectorSqlForWhere(Form.vipcardno, String.Format("AND CardTypeId = {0}", Form.sOtype.Value.ToString()));
        }

        //批量发出
        internal void doPLFC(object sender, EventArgs e)
        {
            // Opens the batch enrollment page and refreshes the grid once that page reports Ok;
            // the handler is attached after ExecuteModal returns, to the form the action created.
            PageAction act = new ZalbenixVipEnrollMoreAction();
            act.ExecuteModal();
            Form t_form = act.Form;
            t_form.Ok += (sender1, e1) => { Form.GetControl<DataGrid>("grid").Pager.Refresh(); };
        }

        //发出
        internal void doFC(object sender, EventArgs e)
        {
            {
                // A new card is enrolled with fTag A and card id 0, since no existing card is
                // being edited.
                ZalbenixVipEnrollAction page2 = new ZalbenixVipEnrollAction();
                ((IDictionary<String, object>)page2.PageParams)["fTag"] = "A";
                ((IDictionary<String, object>)page2.PageParams)["iCardID"] = 0;
                ((IDictionary<String, object>)page2.PageParams)["bRefresh"] = true;
                ((IDictionary<String, object>)page2.PageParams)["iHandle"] = 0;
                page2.ExecuteModal();
                Form form1 = new Form();
                form1 = page2.Form;
                form1.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>((sender1, e1) =>
                {
                    Form.GetControl<DataGrid>("grid").Pager.Refresh();
                }
                );
            }
        }

        //修改
        internal void doXG(object sender, EventArgs e)
        {
            // Editing stays silently unavailable while the CardEdit control is disabled.
            if (!Form.CardEdit.IsEnabled)
            {
                return;
            }

            // With an empty grid nothing happens; with rows but no focused row the user is asked
            // to pick one.
            if (Form.grid.RecordCount < 1) return;
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null)
            {
                MessageBox.Show("请先选择需要修改的会员卡");
                return;
            }
            // Card status is fetched asynchronously, so the edit page is built and opened only
            // inside the callback; status 1 opens it with fTag M, any other status with fTag B.
            Service.VIPCardStatus(data.GetValue<int>("vctypeid"), (int Status) =>
            {
                PageAction page2 = new ZalbenixVipEnrollAction();

                if (Status == 1)
                {
                    ((IDictionary<String, object>)page2.PageParams)["fTag"] = "M";

                }
                else
                {
                    ((IDictionary<String, object>)page2.PageParams)["fTag"] = "B";
                }

                ((IDictionary<String, object>)page2.PageParams)["iCardID"] = Convert.ToInt32(data["vctypeid"].ToString());
                ((IDictionary<String, object>)page2.PageParams)["bRefresh"] = true;
                ((IDictionary<String, object>)page2.PageParams)["iHandle"] = 0;
                // The grid refresh is tied to the edit page's Ok, so cancelling leaves the list as
                // it was.
                page2.ExecuteModal();
                Form form1 = page2.Form;
                form1.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>((sender1, e1) =>
                {
                    Form.GetControl<DataGrid>("grid").Pager.Refresh();
                }
                );
            });
        }

        //停用卡数据
        internal void doTY(object sender, EventArgs e)
        {
            // Stop, loss, recovery, void, delete and password-clear all follow this shape: require
            // checked rows, confirm, send the checked list to the service, show any returned text,
            // then refresh the grid.
            if (Form.grid.RecordCount < 1) return;
            if (Form.grid.SelectedItems.Count < 1)
            {
                MessageBox.Show("请先勾选需要停用的会员卡");
                return;
            }
            // The list is the grid's SelectedItems reference taken at click time; it is checked
            // again inside the confirmation before the service call.
            System.Collections.IList list = Form.grid.SelectedItems;
            MessageBoxConfirm.ConfirmOk("确认进行停用操作吗？", () =>
            {
                if (list == null || list.Count == 0)
                    return;

                Service.TYData(list, (string message) =>
                {
                    if (!string.IsNullOrEmpty(message))
                    {
                        MessageBox.Show(message);
                    }
                    // The grid is refreshed whether or not the service returned a message, so
                    // partial results become visible.
                    Form.GetControl<DataGrid>("grid").Pager.Refresh();
                });
            });
        }

        //启用卡数据
        internal void doQY(object sender, EventArgs e)
        {
            if (Form.grid.RecordCount < 1) return;
            if (Form.grid.SelectedItems.Count < 1)
            {
                MessageBox.Show("请先勾选需要启用的会员卡");
                return;
            }

            System.Collections.IList list = Form.grid.SelectedItems;
            // isModify starts at 0 and the hand-out department at the operator's branch; only the
            // dialog path below replaces them.
            int isModify = 0;
            string handOutDept = AppUtils.branchid;
            // Exactly one checked card that already has a branch name is enabled at once with the
            // operator's branch; an empty reply is shown as a success message here.
            if (Form.grid.SelectedItems.Count == 1 &&
                !string.IsNullOrEmpty((Form.grid.SelectedItems[0] as IHashObject).GetValue<string>("branchname")))
            {
                Service.QYData(list, handOutDept, isModify, (string message) =>
                {
                    if (!string.IsNullOrEmpty(message))
                        MessageBox.Show(message);
                    else
                        MessageBox.Show("启用成功！");
                    Form.GetControl<DataGrid>("grid").Pager.Refresh();
                });
            }
            else
            {
                // Several cards, or one card without a branch name, must share one card type. The
                // first row defaults to "$#" and the others to "", so a row missing cardtypeid
                // never matches: for example a first row without the field gives "$#", a second
                // without it gives "", and enabling stops.
                string strtypeid = ((HashObject)Form.grid.SelectedItems[0]).GetValue<string>("cardtypeid", "$#");
                for (int i = 1; i < Form.grid.SelectedItems.Count; i++)
                {
                    if (!strtypeid.Equals(((HashObject)Form.grid.SelectedItems[i]).GetValue<string>("cardtypeid", "")))
                    {
                        MessageBox.Show("请勾选相同类型的会员卡进行启用");
                        return;
                    }
                }
                // The hand-out department dialog supplies the branch and modify flag; the card
                // type is added to its parameters under cardtypeid.
                VIPInputHandOutDeptAction page = new VIPInputHandOutDeptAction();
                page.ExecuteModal();
                Form t_form = page.Form;
                ((IDictionary<String, object>)page.PageParams).Add("cardtypeid", strtypeid);
                t_form.Ok += (sender1, e1) =>
                {
                    // Values are read from the dialog only on Ok, so the service call never runs
                    // if the dialog is cancelled.
                    handOutDept = page.HandOutDept;
                    isModify = page.IsModify;
                    Service.QYData(list, handOutDept, isModify, (string message) =>
                    {
                        if (!string.IsNullOrEmpty(message))
                        {
                            MessageBox.Show(message);
                        }
                        Form.GetControl<DataGrid>("grid").Pager.Refresh();
                    });
                };
            }
        }

        //挂失卡数据
        internal void doGS(object sender, EventArgs e)
        {
            // Reports the checked cards as lost after confirmation; same flow as stopping cards.
            if (Form.grid.RecordCount < 1) return;
            if (Form.grid.SelectedItems.Count < 1)
            {
                MessageBox.Show("请先勾选需要挂失的会员卡");
                return;
            }

            System.Collections.IList list = Form.grid.SelectedItems;
            MessageBoxConfirm.ConfirmOk("确认进行挂失操作吗？", () =>
                {
                    if (list == null || list.Count == 0)
                        return;

                    Service.GSData(list, (string message) =>
                    {
                        if (!string.IsNullOrEmpty(message))
                        {
                            MessageBox.Show(message);
                        }
                        Form.GetControl<DataGrid>("grid").Pager.Refresh();
                    });
                });
        }

        //挂失恢复数据
        internal void doGF(object sender, EventArgs e)
        {
            // Restores cards previously reported lost, using the same confirm-then-service flow.
            if (Form.grid.RecordCount < 1) return;
            if (Form.grid.SelectedItems.Count < 1)
            {
                MessageBox.Show("请先勾选需要恢复的会员卡");
                return;
            }

            System.Collections.IList list = Form.grid.SelectedItems;
            MessageBoxConfirm.ConfirmOk("确认进行恢复操作吗？", () =>
            {
                if (list == null || list.Count == 0)
                    return;

                Service.GFData(list, (string message) =>
                {
                    if (!string.IsNullOrEmpty(message))
                    {
                        MessageBox.Show(message);
                    }
                    Form.GetControl<DataGrid>("grid").Pager.Refresh();
                });
            });
        }

        //作废卡数据
        internal void doZF(object sender, EventArgs e)
        {
            // Voids the checked cards after confirmation; any server text is shown before the
            // refresh.
            if (Form.grid.RecordCount < 1) return;
            if (Form.grid.SelectedItems.Count < 1)
            {
                MessageBox.Show("请先勾选需要作废的会员卡");
                return;
            }
            System.Collections.IList list = Form.grid.SelectedItems;
            MessageBoxConfirm.ConfirmOk("确认进行作废操作吗？", () =>
            {
                if (list == null || list.Count == 0)
                    return;

                Service.ZFData(list, (string message) =>
                {
                    if (!string.IsNullOrEmpty(message))
                    {
                        MessageBox.Show(message);
                    }
                    Form.GetControl<DataGrid>("grid").Pager.Refresh();
                });
            });
        }

        //删除卡数据
        internal void doDelete(object sender, EventArgs e)
        {
            // Deletes the checked cards after confirmation; the grid refresh shows which rows are
            // actually gone.
            if (Form.grid.RecordCount < 1) return;
            if (Form.grid.SelectedItems.Count < 1)
            {
                MessageBox.Show("请先勾选需要删除的会员卡");
                return;
            }
            System.Collections.IList list = Form.grid.SelectedItems;
            MessageBoxConfirm.ConfirmOk("确认进行删除操作吗？", () =>
            {
                if (list == null || list.Count == 0)
                    return;
                Service.DeleteData(list, (string message) =>
                {
                    if (!string.IsNullOrEmpty(message))
                    {
                        MessageBox.Show(message);
                    }
                    Form.GetControl<DataGrid>("grid").Pager.Refresh();
                });
            });
        }

        //修改积分
        internal void doXGJF(object sender, EventArgs e)
        {
            // Points adjustment works on the focused row only; a row holding a single field is
            // skipped without any message.
            if (Form.grid.RecordCount < 1)
                return;
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null)
            {
                MessageBox.Show("请先选择需要修改积分的会员卡");
                return;
            }
            if (data.Count == 1)
                return;
            // stateid 1 is the only state accepted here; the message names stopped, lost and
            // voided cards as excluded.
            UIUtils.CheckError(data.GetValue<int>("stateid") != 1, "已停用、挂失或作废的VIP卡不能进行积分修改操作！");
            string branchid = data.GetValue<string>("viptypescreatbranchid", "");
            // Permission depends on the first five characters of the creating branch id, which
            // must be longer than five characters: IsJmOperator operators need 00004, others
            // 00001. For example "0000102" passes for a non-IsJmOperator operator, while "00001"
            // alone fails on length.
            if (AppUtils.IsJmOperator && branchid.Length > 5 && (branchid.Substring(0, 5) == "00004"))
            {

            }
            else if ((!AppUtils.IsJmOperator) && branchid.Length > 5 && (branchid.Substring(0, 5) == "00001"))
            {
            }
            else
            {
                // Any card that matched neither branch rule reaches CheckError with a true
                // condition and the no-permission message.
                UIUtils.CheckError(true, "您没有操作该VIP卡的权限！");
            }


            // The points page receives the card id, holder and current totals straight from the
            // grid row.
            VipIntegralAddAction action = new VipIntegralAddAction();
            ((IDictionary<String, object>)action.PageParams)["vctypeid"] = data["vctypeid"].ToString();
            ((IDictionary<String, object>)action.PageParams)["cardno"] = data["cardno"];
            ((IDictionary<String, object>)action.PageParams)["holdername"] = data["holdername"];
            ((IDictionary<String, object>)action.PageParams)["allintegral"] = data["allintegral"];
            ((IDictionary<String, object>)action.PageParams)["allconsume"] = data["allconsume"];
            ((IDictionary<String, object>)action.PageParams)["ljxfjfje"] = data["ljxfjfje"];
            ((IDictionary<String, object>)action.PageParams)["undointegral"] = data["undointegral"];
            action.ExecuteModal();
            Form form = action.Form;
            // The refresh hangs on Closed rather than Ok, so the grid reloads however the points
            // page is closed.
            form.Closed += (sender1, e1) =>
            {
                Form.GetControl<DataGrid>("grid").Pager.Refresh();
            };
        }

        //积分转储值
        internal void doJFZCZ(object sender, EventArgs e)
        {
            if (Form.grid.RecordCount < 1)
                return;
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null)
            {
                MessageBox.Show("请先选择需要积分转储值的会员卡");
                return;
            }
            if (data.Count == 1)
                return;
            // Converting points to stored value needs an active card whose type allows deposits; a
            // missing isallowadd field counts as not allowed.
            UIUtils.CheckError(data.GetValue<int>("stateid") != 1, "已停用、挂失或作废的VIP卡不能进行积分转储值操作！");
            UIUtils.CheckError(!data.GetValue<bool>("isallowadd", false), "VIP卡类型不允许储值");
            // Same creating-branch permission rule as the points adjustment above.
            string branchid = data.GetValue<string>("viptypescreatbranchid", "");
            if (AppUtils.IsJmOperator && branchid.Length > 5 && (branchid.Substring(0, 5) == "00004"))
            {

            }
            else if ((!AppUtils.IsJmOperator) && branchid.Length > 5 && (branchid.Substring(0, 5) == "00001"))
            {
            }
            else
            {
                UIUtils.CheckError(true, "您没有操作该VIP卡的权限！");
            }

            // Only the card id is passed; the conversion page has to load the rest itself.
            VipScoreToMoneyAction action = new VipScoreToMoneyAction();
            ((IDictionary<String, object>)action.PageParams)["vctypeid"] = data["vctypeid"].ToString();
            action.ExecuteModal();
            // Refresh runs on Ok, so cancelling the conversion leaves the grid untouched.
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                this.Form.GetControl<DataGrid>("grid").Pager.Refresh();
            };
        }

        //批量储值
        internal void doPLCZ(object sender, EventArgs e)
        {
            // Batch deposit checks every checked row before opening anything, so the page opens
            // only when each row passes these checks.
            if (Form.grid.RecordCount < 1) return;
            if (Form.grid.SelectedItems.Count < 1)
            {
                MessageBox.Show("请先勾选需要批量充值的会员卡");
                return;
            }
            IList list1 = Form.grid.SelectedItems;


            // Null rows and single-field rows are skipped here but stay in the list that is handed
            // on below.
            foreach (IHashObject data in list1)
            {
                if (data == null)
                {
                    continue;
                }
                if (data.Count == 1)
                {
                    continue;
                }
                // stateid 0, 2 and 3 each get their own message naming the card number, matching
                // stopped, lost and voided in the message texts.
                UIUtils.CheckError(data.GetValue<int>("stateid") == 0, "卡号“" + data.GetValue<string>("cardno").ToString() + "”的VIP卡已经停用,无法进行批量储值操作");
                UIUtils.CheckError(data.GetValue<int>("stateid") == 2, "卡号“" + data.GetValue<string>("cardno").ToString() + "”的VIP卡已经挂失,无法进行批量储值操作");
                UIUtils.CheckError(data.GetValue<int>("stateid") == 3, "卡号“" + data.GetValue<string>("cardno").ToString() + "”的VIP卡已经作废,无法进行批量储值操作");
                UIUtils.CheckError(!data.GetValue<bool>("isallowadd", false), "卡号“" + data.GetValue<string>("cardno").ToString() + "”的VIP卡类型不允许储值,无法进行批量储值操作");

                // Each row must also pass the creating-branch permission rule used by the
                // single-card actions.
                string branchid = data.GetValue<string>("viptypescreatbranchid", "");
                if (AppUtils.IsJmOperator && branchid.Length > 5 && (branchid.Substring(0, 5) == "00004"))
                {

                }
                else if ((!AppUtils.IsJmOperator) && branchid.Length > 5 && (branchid.Substring(0, 5) == "00001"))
                {
                }
                else
                {
                    UIUtils.CheckError(true, "您没有操作该VIP卡的权限！");
                }
            }

            // The whole checked list goes to the batch deposit page as vipdatalist, and the grid
            // reloads when that page closes.
            UVipCardsFillMoneyMoreAction action = new UVipCardsFillMoneyMoreAction();
            ((IDictionary<String, object>)action.PageParams)["vipdatalist"] = list1;
            action.ExecuteModal();
            Form form = action.Form;
            form.Closed += (sender1, e1) =>
            {
                Form.GetControl<DataGrid>("grid").Pager.Refresh();
            };
        }

        //单卡储值
        internal void doDYCZ(object sender, EventArgs e)
        {
            // Single-card deposit applies the same active-state, deposit-allowed and branch checks
            // as the points conversion.
            if (Form.grid.RecordCount < 1) return;
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null)
            {
                MessageBox.Show("请先选择需要充值的会员卡");
                return;
            }
            if (data.Count == 1)
                return;
            UIUtils.CheckError(data.GetValue<int>("stateid") != 1, "已停用、挂失或作废的VIP卡不能进行储值操作！");
            UIUtils.CheckError(!data.GetValue<bool>("isallowadd", false), "VIP卡类型不允许储值");

            string branchid = data.GetValue<string>("viptypescreatbranchid", "");

            if (AppUtils.IsJmOperator && branchid.Length > 5 && (branchid.Substring(0, 5) == "00004"))
            {

            }
            else if ((!AppUtils.IsJmOperator) && branchid.Length > 5 && (branchid.Substring(0, 5) == "00001"))
            {
            }
            else
            {
                UIUtils.CheckError(true, "您没有操作该VIP卡的权限！");
            }

            // Card id, number, holder, current balance and the row's branchid (passed as BCtypeid)
            // are handed to the deposit page as strings.
            uVipCardsFillMoneyAction action = new uVipCardsFillMoneyAction();
            ((IDictionary<String, object>)action.PageParams)["vctypeid"] = data["vctypeid"].ToString();
            ((IDictionary<String, object>)action.PageParams)["cardno"] = data["cardno"].ToString();
            ((IDictionary<String, object>)action.PageParams)["holdername"] = data["holdername"].ToString();
            ((IDictionary<String, object>)action.PageParams)["savemoney"] = data["savemoney"].ToString();
            ((IDictionary<String, object>)action.PageParams)["BCtypeid"] = data["branchid"].ToString();

            action.ExecuteModal();
            // The grid reloads only when the deposit page reports Ok.
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                this.Form.GetControl<DataGrid>("grid").Pager.Refresh();
            };
        }

        //修改密码
        internal void doXGMM(object sender, EventArgs e)
        {
            // Password change needs the focused row to be an active card; single-field rows are
            // ignored.
            if (Form.grid.RecordCount < 1) return;
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null)
            {
                MessageBox.Show("请先选择需要修改密码的会员卡");
                return;
            }
            if (data.Count == 1)
            {
                return;
            }
            UIUtils.CheckError(data.GetValue<int>("stateid") != 1, "已停用、挂失或作废的VIP卡不能进行修改密码操作！");
            // ftag M and fromcardmanage "ok" are passed to the password page along with the card's
            // id, number and holder name.
            SetVipPassWordAction page = new SetVipPassWordAction();
            ((IDictionary<String, object>)page.PageParams)["ftag"] = "M";
            ((IDictionary<String, object>)page.PageParams)["vctypeid"] = data["vctypeid"].ToString();
            ((IDictionary<String, object>)page.PageParams)["cardno"] = data["cardno"].ToString();
            ((IDictionary<String, object>)page.PageParams)["teCardholder"] = data["holdername"].ToString();
            ((IDictionary<String, object>)page.PageParams)["fromcardmanage"] = "ok";
            page.ExecuteModal();
            page.Form.Ok += (sender1, e1) =>
            {
                // On Ok the new password is read from the page, encoded with SysPassWord (any type
                // other than -1 encodes), and sent with the card id and number.
                string password = ((page.Form.savepassword.Value).ToString());
                password = SysPassWord(password, 1);
                IHashObject Kn_Ho = new HashObject();
                Kn_Ho["vctypeid"] = data["vctypeid"].ToString();
                Kn_Ho["cardno"] = data["cardno"].ToString();
                Kn_Ho["password"] = password;
                Service.XGMMData(Kn_Ho, (int re) =>
                {
                    // The grid reloads only when the service returns 1; any other result leaves it
                    // as it was.
                    if (re == 1)
                        Form.GetControl<DataGrid>("grid").Pager.Refresh();
                });
            };
        }

        //清空密码
        internal void doQKMM(object sender, EventArgs e)
        {
            // Clears the passwords of all checked cards after confirmation, using the same flow as
            // the other batch actions.
            if (Form.grid.RecordCount < 1) return;
            if (Form.grid.SelectedItems.Count < 1)
            {
                MessageBox.Show("请先勾选需要清空密码的会员卡");
                return;
            }
            System.Collections.IList list = Form.grid.SelectedItems;
            MessageBoxConfirm.ConfirmOk("确认对选中的VIP卡进行清空密码操作吗？", () =>
            {
                if (list == null || list.Count == 0)
                    return;
                Service.UpdatePwdEmpty(list, (string message) =>
                {
                    if (!string.IsNullOrEmpty(message))
                    {
                        MessageBox.Show(message);
                    }
                    Form.GetControl<DataGrid>("grid").Pager.Refresh();
                });
            });
        }

        //加解密代理方法
        public static string SysPassWord(string str, int encodeType)
        {
            // The key is the two parts joined; each character of the text is shifted by the key
            // character at its position modulo the key length plus one.
            string one = "KEY_PART_ONE_PLACEHOLDER", two = "KEY_PART_TWO";
            string meKey = one + two;
            int length = meKey.Length;


            string out_code = "";
            // encodeType -1 decodes; every other value encodes.
            if (encodeType == -1)
            {
                // Decoding drops the first and last characters, the bars added by encoding, so the
                // input needs at least two characters.
                string temp_code = str.Substring(1, str.Length - 2);

                for (int i = 0; i < temp_code.Length; i++)
                { //解密
                    char code = temp_code[i];
                    char key = meKey[(i % (length + 1))];
                    // Decoding undoes the shift and adds 128 back when the result goes negative: a
                    // stored 22 with a key character of 50 gives -28, and -28 + 128 = 100.
                    int outCode = code - key;
                    if (outCode < 0)
                    {
                        out_code += (char)(outCode + 128);
                    }
                    else
                    {
                        out_code += (char)(outCode);
                    }
                }
            }
            else
            {
                for (int i = 0; i < str.Length; i++)
                { //加密
                    char code = str[i];
                    char key = meKey[(i % (length + 1))];
                    // Encoding adds the key character and wraps values above 127 by subtracting
                    // 128: a character of 100 with a key character of 50 gives 150, stored as 22.
                    int outCode = code + key;
                    if (outCode > 127)
                    {
                        out_code += (char)(outCode - 128);
                    }
                    else
                    {
                        out_code += (char)(outCode);
                    }
                }

                // The encoded text is wrapped in bars, which the decode branch strips again.
                out_code = '|' + out_code + '|';
            }
            return out_code;
        }

        //统计显示
        internal void doStat(object sender, EventArgs e)
        {
            // Both dates are required, and the start may equal but not pass the end.
            if (Form.BeginDate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
                return;
            }

            if (Form.EndDate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
                return;
            }

            if (Convert.ToDateTime(Form.BeginDate.Value) > Convert.ToDateTime(Form.EndDate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }

            // The form's current values become the query the grid's pager reloads with.
            IHashObject data = Form.SaveData();
            Form.grid.Pager.Refresh(data);
        }

        //会员卡导入
        internal void doVipImport(object sender, EventArgs e)
        {
            // Passes a Clone of the saved form data as the import page's parameters and opens that
            // page with ExecuteMDI instead of modally.
            PageAction page = new VipCardImportAction();
            IHashObject Form_data = Form.SaveData().Clone();
            page.PageParams = Form_data;
            page.ExecuteMDI();
        }

        //导入
        internal void doInport(object sender, EventArgs e)
        {
            // Runs the import with the card template file through the report control.
            CommonUtils.RunImport(Form.acReport, "", "会员卡模板.xml");
            // 在主界面加载加载引用的基础资料数据
            Service.UpdateBaseInfo(() =>
            {
                Form.GetControl<DataGrid>("grid").Pager.Refresh();
            });
        }

        //会员卡写入IC卡
        internal void WriteInICCard(object sender, EventArgs e)
        {
            // Writes the focused card's number to an IC card through AppUtils, with an empty
            // second argument; a row without cardno writes an empty string.
            if (Form.grid.RecordCount < 1) return;
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null)
            {
                MessageBox.Show("请先选择需要修改的会员卡");
                return;
            }
            string cardno = string.Empty;
            cardno = data.GetValue<string>("cardno", "");
            AppUtils.SetVipCardCode(cardno, "");
        }

        //IC卡自动加载（主界面）
        internal void btnLoadClick(object sender, EventArgs e)
        {
            // Nothing happens when no IC code is read; otherwise the code is looked up
            // synchronously for its card id.
            string ICno = AppUtils.GetVipCardCode();
            if (string.IsNullOrEmpty(ICno)) return;
            string VIPno = Service.VipCardId(ICno);
            if (string.IsNullOrEmpty(VIPno))
            {
                MessageBox.Show("错误：不存在此卡！");
            }
            else
            {
                // The selector's value is the card id returned by the service while its text shows
                // the IC code, and the DataController gets the same pair.
                Form.vipcardno.Value = VIPno;
                Form.vipcardno.Text = ICno;
                Form.DataController.SetValue(Form.vipcardno.DataField, VIPno);
                Form.DataController.SetValue(Form.vipcardno.DisplayField, ICno);
            }
        }
    }
}
