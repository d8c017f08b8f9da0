/*
 * Drives the branch edit page. doOk validates the form data and fills defaults, and can first ask
 * the service whether the user code is taken. AddData then either saves an existing branch when
 * typeid is set, or adds a new one under parid and resets the form for the next entry. A second
 * group of handlers keeps the rule rows in grid4, edited through a modal BackEditAction, which
 * rejects duplicate operation types and fills row details from Service.GetOpInfo. hdIsOperater is
 * shared state: rule edits set it to 1, a completed add resets it to 0, and doCancel asks for
 * confirmation while it is 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Galbenia.Common;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;
using CarpaClient.Service;

namespace CarpaClient.Base
{
    public class BranchEditAction : PageAction<BranchEditForm, BranchEditServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Each CheckError call is given the condition that should block the save, together with
        /// the message to show for it.
        /// </summary>
        internal void doOk(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            UIUtils.CheckError(data.GetValue<string>("fullname") == "", "全名不能为空");
            int branchtype = data.GetValue<int>("branchtype", 0);
            // Branch type 3 needs a linked consignment unit in btypeid; other types may leave
            // btypeid empty.
            UIUtils.CheckError(branchtype == 3 && data.GetValue<string>("btypeid", "") == "",
                "代销机构必须有对应的代销单位！\n\n没有则请在【往来单位】----【代销单位】中添加!");
            // An empty short name is filled from AppUtils.Left applied to the full name with
            // length 4.
            if (data.GetValue<string>("name") == "")
            {
                data["name"] = AppUtils.Left(data.GetValue<string>("fullname"), 4);
            }
            string parid = data.GetValue<string>("parid", "");
            // The check triggers only when the parent id is exactly 45 characters long and the
            // branch type is 0.
            UIUtils.CheckError(parid.Length == 45 && branchtype == 0, "第10级机构，机构类型不能为空");
            string typeid = data.GetValue<string>("typeid", "");
            string btypeid = data.GetValue<string>("btypeid", "");
            // btypeid is written back so the key is always present, as an empty string when the
            // form left it out.
            data["btypeid"] = btypeid;
            // Fields this form does not edit get fixed values here: an empty market discount type,
            // barter rate 100, barter term 0, canchange 1 and inichange 0.
            data["marketdiscounttypeid"] = "";
            if (!data.ContainsKey("discounttypeid1"))
            {
                data["discounttypeid1"] = "";
            }
            data["barterrate"] = 100;
            data["barterterm"] = 0;
            data["canchange"] = 1;
            data["inichange"] = 0;
            // The keys below get a default only when the form did not supply them, so values the
            // user entered are kept.
            if (!data.ContainsKey("arwarnup"))
            {
                data["arwarnup"] = 0;
            }
            if (!data.ContainsKey("checkandaccept"))
            {
                data["checkandaccept"] = 1;
            }
            if (!data.ContainsKey("pricetypeid"))
            {
                data["pricetypeid"] = "";
            }
            if (!data.ContainsKey("pricetypeid1"))
            {
                data["pricetypeid1"] = "";
            }
            if (!data.ContainsKey("discounttypeid"))
            {
                data["discounttypeid"] = "";
            }
            if (!data.ContainsKey("discounttypeid1"))
            {
                data["discounttypeid1"] = "";
            }
            // The chk flag decides whether the user code is checked for duplicates before saving;
            // without it the data goes straight to AddData.
            if (!data.GetValue<bool>("chk"))
            { //不用检查编号时
                AddData(data);
            }
            else
            {
                data["dbname"] = "branch";
                Service.AutoDisableOwningForm = true;
                // A non-zero re means the code is already taken. The usercode that comes back is a
                // newly generated code, and it is put into the field so the user can press OK
                // again.
                IHashObject obj = Service.ExistsUserCode(data);
                if (obj["re"].ToString() != "0")
                {
                    MessageBox.Show("编号重复，系统已自动生成新编号，请重新保存", delegate()
                    {
                        Form.usercode.Text = obj["usercode"].ToString();
                    });
                }
                else
                {
                    AddData(data);
                }
            }
        }

        /// <summary>
        /// The parent list grid is refreshed only when this page was opened with a parForm
        /// parameter. The as-cast expects that parameter to be a BranchListForm.
        /// </summary>
        private void RefreshParForm()
        {
            if (PageParams.ContainsKey("parForm"))
            {
                BranchListForm form = PageParams["parForm"] as BranchListForm;
                form.grid.Pager.Refresh();
            }
        }

        /// <summary>
        /// A non-empty typeid marks an existing branch, so Save is used. Otherwise a non-empty
        /// parid marks a new child branch, so Add is used. When both are empty nothing is sent. The
        /// rule rows from grid4 travel with the branch data in both calls.
        /// </summary>
        public void AddData(IHashObject data)
        {
            if (data.GetValue<string>("typeid", "") != "")
            {
                Service.Save(data, Form.grid4.SaveData(),
                              delegate(bool success1)
                              {
                                  new ShowAlertMessage(0, "0", "基本信息修改成功").doShowMessageDelegateOkCancel(0, Form, true, false);
                                  
                              });
            }
            else if (data.GetValue<string>("parid") != "")
            {
                Service.Add(data, Form.grid4.SaveData(),
                             delegate(bool success2)
                             {
                                 // The form is reset for the next entry inside the message box
                                 // callback, while the parent list is refreshed straight after the
                                 // box is shown.
                                 MessageBox.Show("基本信息添加成功!", delegate()
                                 {
                                     IHashObject dataodj = new HashObject();
                                     // With code checking on, ExistsUserCode is asked about the
                                     // code just used. Its returned object becomes the base of the
                                     // new form data, so any fields it returns prefill the next
                                     // entry.
                                     if (data.GetValue<bool>("chk"))
                                     {
                                         IHashObject searchCondition = new HashObject();
                                         searchCondition["dbname"] = "Branch";
                                         searchCondition["colname"] = "usercode";
                                         searchCondition["usercode"] = data["usercode"];
                                         Service.AutoDisableOwningForm = true;
                                         dataodj = Service.ExistsUserCode(searchCondition);
                                     }
                                     // The parent, the code-check flag, check-and-accept and the
                                     // branch type carry over, so the next branch is added under
                                     // the same parent with the same type.
                                     dataodj["parid"] = data.GetValue<string>("parid");
                                     dataodj["chk"] = data.GetValue<bool>("chk");
                                     dataodj["checkandaccept"] = data.GetValue<bool>("checkandaccept");
                                     int branchtype = data.GetValue<int>("branchtype", 0);
                                     dataodj["branchtype"] = branchtype;
                                     Form.DataSource = dataodj;
                                     Form.sBtype.IsVisible = branchtype == 3;
                                     Form.fullname.Focus();
                                     // Resetting hdIsOperater to 0 and clearing grid4 means
                                     // doCancel on the fresh form no longer asks about unsaved
                                     // rule changes.
                                     Form.hdIsOperater.Value = 0;
                                     Form.grid4.Clear();
                                 });
                                 RefreshParForm();
                             });
            }
        }
        #region 公司资料

        /// <summary>
        /// Leaving the full name field refills the pinyin code field from the current full name
        /// through StringUtils.GetPinyinCode.
        /// </summary>
        internal void _fullNameExit(object sender, EventArgs e)
        {
                IHashObject data = Form.SaveData(true);
                Form.namepy.Text = StringUtils.GetPinyinCode(data["fullname"].ToString());
        }

        /// <summary>
        /// Shows or hides parts of the form by the selected branch type id. Tab 1 and the
        /// check-and-accept box appear for any type other than 0. The consignment unit picker
        /// appears only for type 3. arwarnup and tab 2 appear only for type 4.
        /// </summary>
        internal void doChange(object sender, EventArgs e)
        {
            IHashObject data = (IHashObject)Form.branchtype.SelectedItem;
            int branchType = data.GetValue<int>("id", 0);
            ((PageControl)Form.FindControl<PageControl>("branchPage")).GetTab(1).IsVisible = !(branchType == 0);
            Form.FindControl<CheckBox>("checkandaccept").IsVisible = !(branchType == 0);
            Form.sBtype.IsVisible = branchType == 3;
            Form.arwarnup.IsVisible = branchType == 4;
            ((PageControl)Form.FindControl<PageControl>("branchPage")).GetTab(2).IsVisible = branchType == 4;
            // On every change vpBackSet is disabled and grid4 is set to height 120. Rule rows are
            // cleared unless the type is 4, the only type that shows the rule tab.
            Form.vpBackSet.IsEnabled = false;
            Form.grid4.Height = 120;
            if (branchType != 4)
                Form.grid4.Clear();
        }
        #endregion

        #region 换货率规则明细

        /// <summary>
        /// Opens BackEditAction modally with isbtype 1 and this branch's typeid. The Ok handler is
        /// attached to the page's form after ExecuteModal returns.
        /// </summary>
        internal void doBackAdd(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            // Nothing happens when the form returns no data.
            if (data == null || data.Count <= 0) return;
            BackEditAction page = new BackEditAction();
            page.PageParams["isbtype"] = "1";
            page.PageParams["branchid"] = data.GetValue<string>("typeid");
            page.ExecuteModal();
            BackEditForm form = (BackEditForm)page.Form;
            form.Ok += delegate(object sender1, CancelEventArgs e1)
                        {
                            Form.hdIsOperater.Value = 1;
                            int opId = (int)form.OpTypeID.Value;
                            IList list = Form.grid4.SaveData();
                            bool bflag = true;
                            // Scans the existing rows for the chosen operation type. For example,
                            // choosing opid 5 when a row already has opid 5 clears bflag, and the
                            // CheckError below rejects the choice.
                            if (list != null && list.Count > 0)
                            {
                                foreach (IHashObject hash in list)
                                {
                                    if (hash.GetValue<int>("opid") == opId)
                                    {
                                        bflag = false;
                                        break;
                                    }
                                }
                            }
                            UIUtils.CheckError(!bflag, "您所选择的业务类型“" + form.OpTypeID.Text + "”在发货类型明细规则列表中已经存在，不能重复添加!");
                            // GetOpInfo returns the operation details through a callback. The
                            // dialog's days, in and out rates, max days and comment are written
                            // over those details before the row is appended.
                            Service.GetOpInfo(opId, delegate(IHashObject data2)
                                                 {
                                                     IHashObject d = new HashObject();
                                                     d = data2;
                                                     d["days"] = form.backDays.Value;
                                                     d["inrate"] = form.backInRate.Value;
                                                     d["outrate"] = form.backOutRate.Value;
                                                     d["maxdays"] = form.backMaxDays.Value;
                                                     d["comment"] = form.Comment.Value;
                                                     Form.grid4.AppendRowData(d);
                                                 });
                        };
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doBackEdit(object sender, EventArgs e)
        {
            XiuGai();
        }

        /// <summary>
        /// Shared by the edit button and the grid double-click. It reopens the selected rule row in
        /// the same dialog and passes the row object itself as PageParams, with subno 0.
        /// </summary>
        private void XiuGai()
        {
            if (!Form.btnBackEdit.IsVisible) return;
            IHashObject data = Form.SaveData();
            if (data == null || data.Count <= 0) return;
            IHashObject row = Form.grid4.SelectedRowData;
            int index = Form.grid4.SelectedRowIndex;
            if (row == null) return;
            if (!(row.Count > 0)) return;
            BackEditAction page = new BackEditAction();
            // oldOpId keeps the row's original type so that the duplicate check below lets the row
            // keep its own opid.
            int oldOpId = row.GetValue<int>("opid");
            page.PageParams = row;
            page.PageParams["subno"] = 0;
            page.PageParams["isbtype"] = "1";
            page.PageParams["branchid"] = data.GetValue<string>("typeid");
            page.ExecuteModal();
            BackEditForm form = (BackEditForm)page.Form;
            form.Ok += delegate(object sender1, CancelEventArgs e1)
                       {
                           Form.hdIsOperater.Value = 1;
                           int opId = (int)form.OpTypeID.Value;
                           IList list = Form.grid4.SaveData();
                           bool bflag = true;
                           if (list != null && list.Count > 0)
                           {
                               foreach (IHashObject hash in list)
                               {
                                   // A match counts only when the type has changed. Re-saving opid
                                   // 5 as 5 passes, while changing it to an opid that another row
                                   // already uses fails.
                                   if (hash.GetValue<int>("opid") == opId && oldOpId != opId)
                                   {
                                       bflag = false;
                                       break;
                                   }
                               }
                           }
                           UIUtils.CheckError(!bflag, "您所选择的业务类型“" + form.OpTypeID.Text + "”在发货类型明细规则列表中已经存在，不能重复添加!");
                           Service.GetOpInfo(opId, delegate(IHashObject data2)
                                                   {
                                                       IHashObject d = new HashObject();
                                                       d = data2;
                                                       d["days"] = form.backDays.Value;
                                                       d["inrate"] = form.backInRate.Value;
                                                       d["outrate"] = form.backOutRate.Value;
                                                       d["maxdays"] = form.backMaxDays.Value;
                                                       d["comment"] = form.Comment.Value;
                                                       // The row is replaced at the index captured before
                                                       // the dialog opened.
                                                       Form.grid4.ModifyRowData(index, d, true);
                                                   }); 
                       };
        }


        internal void doGrid4RowDouble(object sender, EventArgs e)
        {
            // A double-click edits only while the edit button is enabled; XiuGai separately
            // requires the button to be visible.
            if (!Form.btnBackEdit.IsEnabled) return;
            XiuGai();
        }
        /// <summary>
        /// 删除发货类型明细规则行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doBackDelete(object sender, EventArgs e)
        {
            // Deletion needs a non-empty selected row and a confirmation that names its backcode.
            // Only after confirming is the row removed and hdIsOperater set to 1.
            IHashObject row = Form.grid4.SelectedRowData;
            if (row == null) return;
            if (!(row.Count > 0)) return;
            MessageBoxConfirm.ConfirmOk(string.Format("您确定要删除编号为“{0}”的发货类型明细规则吗？",
                                                      row.GetValue<string>("backcode")), delegate
                                                      {
                                                          Form.hdIsOperater.Value = 1;
                                                          Form.grid4.DeleteSelectedRow();
                                                      });
        }

        #endregion

        /// <summary>
        /// hdIsOperater is 1 after any rule row was added, edited or deleted since the form was
        /// loaded or last reset by an add. A null value, or any value other than 1, closes the form
        /// at once.
        /// </summary>
        internal void doCancel(object sender, EventArgs e)
        {
            // When the rules have changed, confirming closes the form without saving.
            if (Form.hdIsOperater.Value != null &&  Form.hdIsOperater.Value.ToString() == "1")
            {
                MessageBoxConfirm.ConfirmOk("换货率设置已改变，取消将不保存，是否继续?",() => Form.Close());
            }
            else
            {
                Form.Close();
            }
        }

        public BranchEditAction(BranchEditForm form)
            : base(form)
        {
        }
        public BranchEditAction()
        {
        }
        /// <summary>
        /// Builds the page from the Base/BranchEdit.gaml layout.
        /// </summary>
        protected override BranchEditForm CreateForm()
        {
            return GamlReader.LoadForm<BranchEditForm>("Base/BranchEdit.gaml");
        }
    }
}
