/*
 * Lists fixed-asset change history in a grid and runs actions on the selected rows: filtering
 * through a modal condition page, opening detail pages, viewing or generating accounting vouchers,
 * and deleting records through the service proxy. Each row's sourceid and ishavevoucher fields
 * decide which detail page opens and which operations are blocked. Child pages report changes by
 * setting "deleted" or "ischange" in their PageParams, and when such a page closes with either
 * flag set, the current grid page is refreshed. Voucher viewing branches on SysData.isuseacsystem
 * and SysData.NewVoucherShow.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaServer.Vch.Proxy;
using CarpaClient.Controls;
using System.Collections;
using Carpa.Net;
using CarpaClient.AC;
using CarpaClient.Plug;
using CarpaClient.Vch;
using CarpaClient.Account;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 固定资产变更历史查询ACTION
    /// </summary>
    public class FixedAssetsChangedHistoryListAction : PageAction<FixedAssetsChangedHistoryListForm, FixedAssetsChangedHistoryListServiceProxy>
    {
        /// <summary>
        /// 页面初始化方法
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            //为功能设置导出,打印权限
            Form.FixedAssetsChangedHistoryList.AllowExport = Limit.LIMIT_FIXED_CHANGE_EXPORT;
            // Print follows LIMIT_FIXED_CHANGE_PRINT, while both export switches, on the list and
            // on the grid below, follow LIMIT_FIXED_CHANGE_EXPORT.
            Form.FixedAssetsChangedHistoryList.AllowPrint = Limit.LIMIT_FIXED_CHANGE_PRINT;

            //设置Grid允许导出
            Form.grid.AllowExport = Limit.LIMIT_FIXED_CHANGE_EXPORT;

        }


        #region 刷新数据

        /// <summary>
        /// 刷新页面显示
        /// </summary>
        public void doFilter(object sender, EventArgs e)
        {
            //条件设置
            IHashObject filterData = new HashObject();
            // This flag is the only page parameter handed to the condition page.
            filterData["notre"] = 1;

            //使用弹出窗口，设置URL和form的过滤条件
            PageAction action = ObjectFactory.Create<PageAction>(typeof(FixedAssetsChangedHistoryConditionAction));

            //传递参数
            action.PageParams = filterData;
            //使用弹出窗口，打开URL的页面
            action.ExecuteModal();

            //重新加载
            action.Form.Ok += (sender1, e1) =>
            {
                // When the condition page raises Ok, its saved form data becomes the filter; the
                // grid is reloaded with it, passing empty strings for the other two arguments.
                IHashObject data = action.Form.SaveData();
                //刷新列表的数据源
                GridPagerRefresh.doGridPagerRefresh(data, "", "", Form.grid);
            };
        }

        #endregion

        #region 单据查看

        /// <summary>
        /// 双击查看
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doBillView(object sender, EventArgs e)
        {
            // Double-clicking a row and pressing the view button share the same detail-opening
            // logic.
            doDobleClick(sender, e);
        }

        #endregion

        #region 会计凭证双击单据查看

        /// <summary>
        /// 查看会计凭证
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doVoucherBillView(object sender, EventArgs e)
        {
            // With no selected row, or a row holding no fields, the method returns without any
            // message.
            IHashObject item = Form.grid.SelectedRowData as IHashObject; //当前行对象
            //如果选择会计凭证行或者会计凭证表头行
            if (item == null || item.Count <= 0) return;

            //是否已经生成会计凭证
            UIUtils.CheckError(item.GetValue<string>("ishavevoucher") == "否", "该记录信息还没有生成凭证！");

            // The block further down tests the negated flag, so only one of the two viewing paths
            // runs for a row.
            if (SysData.isuseacsystem)
            {
                if (SysData.NewVoucherShow)
                {
                    // SpecialtyUIVoucherBill is used when NewVoucherShow is set; it receives the
                    // row's voucherid as billnumberid, opens read-only, and also gets
                    // queryauditatype.
                    SpecialtyUIVoucherBill vForm = new SpecialtyUIVoucherBill();
                    vForm.PageParams.Add("billnumberid", item["voucherid"]);
                    vForm.PageParams.Add("showsourcebill", "1");
                    vForm.PageParams.Add("isquerymodify", "-1");//是否修改标识
                    vForm.PageParams.Add("isreadonly", 1);//是否为只读凭证页面
                    vForm.PageParams.Add("queryauditatype", 1);
                    //是否删除凭证或修改标识符
                    vForm.Closed += (sender1, e1) =>
                    {
                        // The voucher page's own PageParams carry the deleted or ischange flags
                        // back, so the grid page reloads only when the voucher was actually
                        // removed or altered.
                        if (vForm.PageParams.GetValue<bool>("deleted") || vForm.PageParams.GetValue<bool>("ischange"))
                            Form.grid.Pager.RefreshPage();
                    };
                    vForm.ShowModal();
                        
                }
                else
                {
                    // Without NewVoucherShow, VoucherBillAction opens at a fixed 980 by 600 size
                    // with the same voucher id and read-only parameters, except queryauditatype.
                    PageAction action = ObjectFactory.Create<PageAction>(typeof(VoucherBillAction));
                    action.PageParams.Add("billnumberid", item["voucherid"]);
                    action.PageParams.Add("showsourcebill", "1");
                    action.PageParams.Add("isquerymodify", "-1");//是否修改标识
                    action.PageParams.Add("isreadonly", 1);//是否为只读凭证页面
                    action.Form.Width = 980;
                    action.Form.Height = 600;
                    action.ExecuteModal();

                    //是否删除凭证或修改标识符
                    action.Form.Closed += (sender1, e1) =>
                    {
                        if (action.Form.PageParams.GetValue<bool>("deleted") || action.Form.PageParams.GetValue<bool>("ischange"))
                            Form.grid.Pager.RefreshPage();
                    };
                }

            }
            //---------------------------如果没启用会计平台--------------------------------------

            if (!SysData.isuseacsystem)
            {
                // Rows missing a voucherid or billtype are skipped silently; rows with ifyearbill
                // "1" or billtype "-1" are then rejected with their own messages.
                if (string.IsNullOrEmpty(item.GetValue<string>("voucherid")) || string.IsNullOrEmpty(item.GetValue<string>("billtype"))) return;
                UIUtils.CheckError(item.GetValue<string>("ifyearbill") == "1", "年结前的单据无法查看会计凭证!");
                UIUtils.CheckError(item.GetValue<string>("billtype") == "-1", "该单据无凭证!");

                HashObject filterdata = new HashObject();
                filterdata.Add("billnumberid", item["voucherid"]);
                // AccountCredence receives the voucher id under billnumberid, with billType set to
                // the constant 159.
                filterdata.Add("billType", 159);
                AccountCredence accountCredence = new AccountCredence();
                accountCredence.PageParams = filterdata;
                accountCredence.ShowModal();
            }

        }

        #endregion

        #region 生成会计凭证
        /// <summary>
        /// 生成会计凭证
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doVoucherBill(object sender, EventArgs e)
        {
            // Unlike viewing, generation works on every selected row, not just the current one.
            IList list = Form.grid.SelectedItems; //当前行对象
            //如果选择会计凭证行或者会计凭证表头行
            if (list == null || list.Count <= 0) return;

            // The callback runs when the service answers. A non-empty result list is passed on to
            // the voucher page; an empty one is reported as success and the grid is refreshed.
            Service.doVoucher(list, result =>
            {
                if ((result as IList).Count != 0)
                    VoucherCreate.OpenVoucherPage(result as IList, Form.grid, null, 1);
                else
                    new MessageBoxDelegate().doMessageBoxRefreshGrid("生成凭证成功", Form.grid);
            });
        }
        #endregion

        #region 删除
        /// <summary>
        /// 删除
        /// </summary>
        public void doDeletedBill(object sender, EventArgs e)
        {
            IList list = Form.grid.SelectedItems; //当前行对象
            //如果选择会计凭证行或者会计凭证表头行
            if (list == null || list.Count <= 0) return;

            // Every selected row is checked before confirmation is asked. Rows with sourceid 0,
            // the depreciation method change records, or with ishavevoucher "是" block the whole
            // deletion.
            foreach (IHashObject it in list)
            {
                UIUtils.CheckError(it.GetValue<int>("sourceid") == 0, "选中的信息中有折旧方式变更记录不允许删除，要更改折旧方式，请重新做折旧方式变更!");
                UIUtils.CheckError(it.GetValue<String>("ishavevoucher") == "是", "选中信息中有已经生成凭证的记录不允许删除,请确认！");
            }

            // The service is called only if the user confirms; cancelling leaves the records
            // untouched.
            MessageBoxConfirm.ConfirmOk("请慎重确认是否要删除选中历史记录\n\n[ 确定 ]即删除选中历史记录  [ 取消 ] 即放弃删除选中历史记录", delegate()
            {
                Service.doDeletedBill(list, result =>
                    {
                        // An "ok" result refreshes the grid page after the success message is
                        // dismissed. "error" shows the server's message. Any other type value is
                        // ignored.
                        switch (result["type"].ToString())
                        {
                            case "ok":
                                MessageBox.Show("选中记录删除成功！", () => Form.grid.Pager.RefreshPage());
                                break;
                            case "error":
                                MessageBox.Show(result["message"].ToString());
                                break;
                        }
                    });

            });


        }

        #endregion

        #region 双击查看明细

        /// <summary>
        /// 双击查看明细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doDobleClick(object sender, EventArgs e)
        {
            IHashObject item = Form.grid.SelectedRowData as IHashObject;
            if (item == null) return;

            PageAction action = null;

            
            // The detail page is chosen by sourceid: 2 opens the department change page, 1 the
            // impairment page, and any other value opens the depreciation change page. For
            // example, a row with sourceid 0 opens FixedAssetsDepreciationChangeAction.
            if (item.GetValue<int>("sourceid") == 2)//如果是部门间接费用分配
                action = ObjectFactory.Create<PageAction>(typeof(FixedDepartmentChangeAction));
            else if (item.GetValue<int>("sourceid") == 1)//如果是减值准备冲减
                action = ObjectFactory.Create<PageAction>(typeof(ProvisionForImpairmentAction));
            else
                action = ObjectFactory.Create<PageAction>(typeof(FixedAssetsDepreciationChangeAction));
            // Every detail page opens read-only, with the row's id and voucher state so it can
            // show or reference the linked voucher.
            action.PageParams["id"] = item["id"];
            action.PageParams["ishavevoucher"] = item["ishavevoucher"];
            action.PageParams["voucherid"] = item["voucherid"];
            action.PageParams["isreadonly"] = 1;
            action.ExecuteModal();

            //删除记录并且刷新页面
            action.Form.Closed += (sender1, e1) =>
            {
                if (action.Form.PageParams.GetValue<bool>("deleted") || action.Form.PageParams.GetValue<bool>("ischange"))
                    Form.grid.Pager.RefreshPage();
            };
        }

        #endregion

        /// <summary>
        /// 当grid的SelectedItems发生改变的时候触发功能按钮的可用性
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSelectedChange(object sender, ColumnChangeEventArgs e)
        {
            // Both voucher buttons are first reset to enabled, so a previous selection's state
            // never carries over.
            Form.btnVoucherBill.IsEnabled = true;
            Form.btnVoucherBillView.IsEnabled = true;
            IList list = Form.grid.SelectedItems;
            // Generation is disabled only when exactly one row is selected and it already has a
            // voucher. With several rows selected it stays enabled, and rows that already have
            // vouchers are left to the service.
            if (list != null && list.Count == 1)
            {
                if ((list[0] as HashObject).GetValue<string>("ishavevoucher") != "是")
                    Form.btnVoucherBill.IsEnabled = true;
                else
                    Form.btnVoucherBill.IsEnabled = false;
            }
            else
                Form.btnVoucherBill.IsEnabled = true;

            //如果有折旧方式变更，不允许生成会计单据并且删除，要更改折旧方式，请重新做折旧方式变更
            foreach (HashObject temp in list)
            {
                // Any selected row with sourceid 0 disables both buttons, overriding the checks
                // above. For example, with two rows selected, one having sourceid 0 and one having
                // 1, both buttons end up disabled.
                if (temp.GetValue<int>("sourceid") == 0)
                {
                    Form.btnVoucherBill.IsEnabled = false;
                    Form.btnVoucherBillView.IsEnabled = false;
                }
            }
        }

        #region 构造方法

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="form">固定资产变更历史查询表单</param>
        public FixedAssetsChangedHistoryListAction(FixedAssetsChangedHistoryListForm form)
            : base(form)
        {
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        public FixedAssetsChangedHistoryListAction()
        {
        }


        /// <summary>
        /// 创建控件，读取定制过的GAML文件生成控件对象
        /// </summary>
        /// <returns>返回窗口对象</returns>
        protected override FixedAssetsChangedHistoryListForm CreateForm()
        {
            // The form is built from the customised GAML layout at this path, which also supplies
            // the controls the action uses, such as grid and the voucher buttons.
            return GamlReader.LoadForm<FixedAssetsChangedHistoryListForm>("Vch/FixedAssetsChangedHistoryList.gaml");
        }

        
        #endregion
    }
}
