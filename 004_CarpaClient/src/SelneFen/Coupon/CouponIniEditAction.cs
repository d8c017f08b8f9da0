/*
 * Lists the opening-balance coupon codes of one coupon and lets the user add, modify or delete
 * them. Add and modify both clone the selected grid row, tag it with an "action" value and the
 * form's full name, and open CouponIniAddOrEditAction as a modal page, whose Ok event reloads the
 * grid. Modify and delete first pass the row through CheckData, which asks the service whether the
 * code is already used in business documents and whether the accounts are already opened.
 * ReLoadData queries the service with the coupon, warehouse and branch ids and recounts the two
 * quantity fields from the returned details.
 */
using CarpaClient;
using ZalmeZa.Coupon.Proxy;
using System;
using System.Collections;

using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;

using CarpaServer.Coupon;
using CarpaServer.Coupon.Proxy;

using System.Linq;
using System.Windows.Controls;
using CarpaClient.Coupon;

namespace SelneFen.Coupon {
    using CarpaClient.Plug;

    public class CouponIniEditAction
        : PageAction<CouponIniEditForm, CouponIniEditServiceProxy>
    {
        public CouponIniEditAction(CouponIniEditForm form)
            : base(form)
        {
        }

        public CouponIniEditAction()
        {
        }

        protected override CouponIniEditForm CreateForm()
        {
            return GamlReader.LoadForm<CouponIniEditForm>("Coupon/CouponIniEdit.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();

            //打印导出权限控制
            Form.Grid.AllowExport = CarpaClient.Limit.LIMIT_INI_COUPON_REPORT;
        }

        public void DoEditCouponCodeInfo(object sender, EventArgs e)
        {
            ShowEditForm();
        }

        public void DoAdd(object sender, EventArgs e)
        {
            IHashObject rowData = Form.Grid.SelectedRowData;
            if (rowData == null)
            {
                rowData = new HashObject();
            }

            IHashObject cloneData = rowData.Clone();
            // With nothing selected, the new row is seeded only with the coupon and warehouse ids
            // from the form; with a selection, every field of that row is copied.
            if (cloneData == null || cloneData.Count < 1)
            {
                cloneData["couponid"] = Form.CouponId.Value.ToString();
                cloneData["ktypeid"] = Form.KtypeId.Value.ToString();
            }

            cloneData["action"] = "add";

            ShowCouponIniAddOrEditAction(cloneData);
        }

        public void DoModify(object sender, EventArgs e)
        {
            ShowEditForm();
        }

        private void ShowEditForm()
        {
            IHashObject rowData = Form.Grid.SelectedRowData;
            if (rowData == null)
            {
                rowData = new HashObject();
            }

            // A clone is edited so that changes in the add/edit page do not touch the grid's row
            // object.
            IHashObject cloneData = rowData.Clone();
            if (cloneData == null || cloneData.Count < 1)
            {
                UIUtils.CheckError(true, "请选择需要修改的券编码行！");
            }

            CheckData(cloneData);

            cloneData["action"] = "modify";

            ShowCouponIniAddOrEditAction(cloneData);
        }

        private void ShowCouponIniAddOrEditAction(IHashObject param)
        {
            // The page's full name is added to every add or edit request before it is passed as
            // page parameters.
            param["fullname"] = Form.FullName.Text;

            PageAction pageAction = ObjectFactory.Create<PageAction>(typeof (CouponIniAddOrEditAction));
            pageAction.PageParams = param;
            pageAction.ExecuteModal();

            // Once the edit page reports Ok, a success alert is shown and the list is refreshed
            // from the service.
            pageAction.Form.Ok += (senders, es) =>
                                      {
                                          UIUtils.CheckAlert(true, string.Format("券编码保存成功！"));

                                          ReLoadData();
                                      };
        }

        public void DoDelete(object sender, EventArgs e)
        {
            IHashObject rowData = Form.Grid.SelectedRowData;
            if (rowData == null)
            {
                rowData = new HashObject();
            }

            // The selected row is cloned so the confirmation callback works on its own copy of the
            // id.
            rowData = rowData.Clone();
            if (rowData == null || rowData.Count < 1)
            {
                UIUtils.CheckError(true, "请选择需要删除的券编码行！");
            }

            CheckData(rowData);

            // The delete is physical and cannot be undone, so it runs only inside the confirmation
            // callback.
            MessageBoxConfirm.ConfirmOk("券编码一旦删除则执行数据的物理删除，将无法恢复，请慎重操作！\n\n[确定]即删除此券编码，[取消]即放弃删除此券编码。",
                                        () =>
                                            {
                                                IHashObject codeStateInfo = Service.GetCodeState(rowData.GetValue<int>("id"));
                                                // The state check is repeated against the service at
                                                // the moment of confirmation; it applies only when
                                                // more than one field comes back and "state" differs
                                                // from "inistate".
                                                if (codeStateInfo != null && codeStateInfo.Count > 1 && codeStateInfo.GetValue<int>("state") != codeStateInfo.GetValue<int>("inistate"))
                                                {
                                                    UIUtils.CheckError(true, "您所修改的券编码已经在业务单据中使用，不能修改！");
                                                }

                                                // A false result from Service.Delete is reported as
                                                // an error; only a successful delete reloads the
                                                // grid.
                                                if (!Service.Delete(rowData.GetValue<int>("id")))
                                                {
                                                    UIUtils.CheckError(true, "删除券编码失败，请重试！");
                                                } else
                                                {
                                                    ReLoadData();
                                                }
                                            });
        }

        private void ReLoadData()
        {
            IHashObject param = new HashObject();
            param["couponid"] = Form.CouponId.Value.ToString();
            param["ktypeid"] = Form.KtypeId.Value.ToString();
            param["stypeid"] = Form.StypeId.Value.ToString();

            IHashObject tempObj = Service.ReLoad(param);

            IList details = tempObj.GetValue<IList>("details");
            Form.Grid.DataSource = details;

            if (details != null && details.Count > 0)
            {
                // Details with state 1 are counted into Qty and those with state 2 into OutQty;
                // for states 1, 1, 2, 3 that gives Qty 2 and OutQty 1, and other states are not
                // counted.
                int aqty = details.Cast<IHashObject>().Where(item => item.GetValue<int>("state") == 1).Count();
                int bqty = details.Cast<IHashObject>().Where(item => item.GetValue<int>("state") == 2).Count();

                Form.Qty.Value = aqty;
                Form.OutQty.Value = bqty;
            } else
            {
                // A null or empty detail list resets both counters to zero.
                Form.Qty.Value = 0;
                Form.OutQty.Value = 0;
            }
        }

        public void DoBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            // Every in-grid edit is cancelled, so changes can only be made through the add/edit
            // page.
            e.Cancel = true;
        }

        private void CheckData(IHashObject rowData)
        {
            IHashObject codeStateInfo = Service.GetCodeState(rowData.GetValue<int>("id"));
            if (codeStateInfo != null && codeStateInfo.Count > 1 && codeStateInfo.GetValue<int>("state") != codeStateInfo.GetValue<int>("inistate"))
            {
                UIUtils.CheckError(true, "您所修改的券编码已经在业务单据中使用，不能修改！");
            }

            // The opened-accounts check is keyed on the row's branch id; the message wording
            // depends on AppUtilsClient.IsA8Version().
            if (Service.GetIniSflag(rowData.GetValue<string>("stypeid")))
            {
                UIUtils.CheckError(true, AppUtilsClient.IsA8Version() ? "光标所在行的仓库对应分支机构已开账，不能修改和删除期初数据！":"账套已开账，不能修改和删除期初数据！");
            }
        }
    }
}
