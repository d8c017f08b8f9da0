/*
 * Lists common voucher templates and routes add, modify and delete requests. Add and modify open
 * the template bill page in an MDI window with "actiontype" set and, for modify, the template's
 * "billnumberid". Delete gathers the checked rows into one comma-separated id string and sends it
 * to the service after confirmation. Initialize must run first, because it creates the PrintRunner
 * that the report detail handler forwards to and disables the modify button until a row is
 * selected.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using System.Text;
using CarpaClient.Utils;
using CarpaClient.Vch;

namespace CarpaClient.AC
{
    public class Ac_VoucherCommonlyTempAction : PageAction<Ac_VoucherCommonlyTempForm, CarpaServer.AC.Proxy.Ac_VoucherCommonlyTempServiceProxy>
    {
        #region 基本属性
        /// <summary>
        /// Created in Initialize; doInitReportDetailList hands report detail setup to it.
        /// </summary>
        public PrintRunner PrintRunner;
        #endregion
        public override void Initialize()
        {
            base.Initialize();
            // Modify stays disabled until doGridRowSelectChanged sees a selected row.
            Form.btnModify.IsEnabled = false;
            PrintRunner = new PrintRunner();
        }

        #region 绑定按钮
        /// <summary>
        /// 增加新的常用凭证模板
        /// </summary>
        public void doVoucherCommonlyAdd(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<Ac_VoucherCommonlyBillAction>(typeof(Ac_VoucherCommonlyBillAction));
            action.PageParams["actiontype"] = "add";
            action.ExecuteMDI();
        }
        /// <summary>
        /// 双击修改常用凭证模板信息
        /// </summary>
        public void doVoucherCommonlyDoubleClick(object sender, EventArgs e)
        {
            // Without the edit permission a double click does nothing and shows no message.
            if (!Limit.LIMIT_ACCOUNT_COMMONTEMPLATES_EDIT) return;
            string billnumberid = Form.grid.SelectedRowData.GetValue<string>("billnumberid");   //获得基本信息
            PageAction action = ObjectFactory.Create<Ac_VoucherCommonlyBillAction>(typeof(Ac_VoucherCommonlyBillAction));
            action.PageParams["billnumberid"] = billnumberid;
            action.PageParams["actiontype"] = "modify";
            action.ExecuteMDI();
        }
        /// <summary>
        /// 修改常用凭证模板信息
        /// </summary>
        public void doVoucherCommonlyModify(object sender, EventArgs e)
        {
            // Modify works from the rows' "selected" check values, not from the highlighted grid
            // row.
            IList voucherCommonlyTempList = Form.grid.SaveData();
            int row = 0;
            string billnumberid = string.Empty;

            for (int i = 0; i < voucherCommonlyTempList.Count; i++)
            {
                HashObject voucherCommonlyTemp = voucherCommonlyTempList[i] as HashObject;
                if (voucherCommonlyTemp.GetValue<bool>("selected"))
                {
                    // The count stops the loop on the second checked row, e.g. rows 0 and 3
                    // checked: row 0 supplies the id, row 3 raises the alert and the method
                    // returns without opening anything.
                    row++;
                    if (UIUtils.CheckAlert(row > 1, "只能对单一模板进行修改，请重新选择！")) return;
                    else
                        billnumberid = voucherCommonlyTemp.GetValue<string>("billnumberid");
                }
            }

            // No checked row leaves the count at zero, and an alert is shown instead of opening
            // the bill page.
            if (UIUtils.CheckAlert(row <= 0, "请选择需要修改的模板！")) return;
            PageAction action = ObjectFactory.Create<Ac_VoucherCommonlyBillAction>(typeof(Ac_VoucherCommonlyBillAction));
            action.PageParams["billnumberid"] = billnumberid;
            action.PageParams["actiontype"] = "modify";
            action.ExecuteMDI();
        }
        /// <summary>
        /// 删除常用凭证模板信息
        /// </summary>
        public void doVoucherCommonlyDel(object sender, EventArgs e)
        {
            StringBuilder billnumberid = new StringBuilder();
            // Only rows that have their "selected" value set are deleted.
            IList acVoucherCommonlyTempList = Form.grid.SaveData();

            for (int i = 0; i < acVoucherCommonlyTempList.Count; i++)
            {
                HashObject acVoucherCommonlyTemp = acVoucherCommonlyTempList[i] as HashObject;
                // The false default treats rows without a "selected" value as unchecked.
                if (acVoucherCommonlyTemp.GetValue<bool>("selected", false))
                {
                    billnumberid.Append(acVoucherCommonlyTemp.GetValue<string>("billnumberid") + ",");
                }
            }
            if (UIUtils.CheckAlert(billnumberid.Length <= 0, "没有选择任何常用凭证模板信息！")) return;
            HashObject data = new HashObject();
            // The trailing comma is trimmed, so ids A1 and B2 are sent as "A1,B2".
            data["billnumberid"] = billnumberid.ToString().TrimEnd(',');

            MessageBoxConfirm.ConfirmOk("确定要删除选择的常用凭证模板信息吗？", () =>
            {
                // The service is only called after the user confirms; the grid refreshes only when
                // "issuccess" comes back true, and a missing flag counts as failure.
                IHashObject rd = Service.DelVoucherCommonlyTemp(data);
                bool flag = rd.GetValue<bool>("issuccess", false);
                if (flag)
                {
                    UIUtils.CheckAlert(true, "常用凭证模板删除成功！");
                    Form.Refresh();
                }
                else
                {
                    UIUtils.CheckAlert(true, "常用凭证模板删除失败，请重试！");
                }
            });
        }
        /// <summary>
        /// 单击提示未选择一行不能进行修改操作
        /// </summary>
        public void doGridRowSelectChanged(object sender, EventArgs e)
        {
            // The button is enabled exactly when the grid has a selected row.
            Form.btnModify.IsEnabled = false;
            if (Form.grid.SelectedRowData != null)
            {
                Form.btnModify.IsEnabled = true;
            }
        }

        #endregion
        public void doInitReportDetailList(object sender, ReportInitDetailListEventArgs e)
        {
            PrintRunner.doInitReportDetailList(sender, e);
        }
        #region
        public Ac_VoucherCommonlyTempAction(Ac_VoucherCommonlyTempForm form)
            : base(form)
        {
        }
        public Ac_VoucherCommonlyTempAction()
        {
        }
        #endregion
        protected override Ac_VoucherCommonlyTempForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<Ac_VoucherCommonlyTempForm>("AC/Ac_VoucherCommonlyTemp.gaml");
        }
    }
}
