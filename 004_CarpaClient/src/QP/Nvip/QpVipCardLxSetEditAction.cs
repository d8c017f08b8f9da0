/*
 * Edit page for a membership card type, built on a grid-model action. Initialize sets export
 * permission on the two service grids, with the permission depending on the product name.
 * doConfirm validates the form data: repair item discount, limited-service rows and
 * special-service rows are all checked before anything is sent. It then saves through the proxy,
 * shows the server's message, and on an "ok" result either closes or refreshes the form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using System.Windows.Browser;
using MessageBox = Galbenia.Windows.Common.MessageBox;
using CarpaClient.QP.Nvip;
using CarpaServer.QP.Nvip.Proxy;
using CarpaServer.QP.Nvip;
using Nvip = CarpaServer.QP.Nvip;

namespace CarpaClient.QP.Nvip
{
    /// <summary>
    /// QP会员卡类型设置新增修改页面Action
    /// </summary>
    public class QpVipCardLxSetEditAction : GridModelAction<QpVipCardLxSetEditForm, QpVipCardLxSetEditServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
            //QP会员卡类型设置导出和行管理中的导出权限控制
            VaildExport();
        }
        private void VaildExport()
        {
            // Both grids get the same flag: the QP-specific permission when produceName is "QP",
            // otherwise the general card type export permission.
            Form.GridServiceLimt.AllowExport = AppUtilsClient.produceName == "QP" ? Limit.LIMIT_QP_VIPTYPESET_EXPORT : Limit.LIMIT_VIPCARD_TYPE_MANAGE_EXPORT;
            Form.GridServiceSpecial.AllowExport = AppUtilsClient.produceName == "QP" ? Limit.LIMIT_QP_VIPTYPESET_EXPORT : Limit.LIMIT_VIPCARD_TYPE_MANAGE_EXPORT;
        }

        /// <summary>
        /// 保存
        /// </summary> 
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject paramer = Form.SaveData();
            // The discount must lie in (0, 1]: 0.85 passes, while 0 and 1.2 are rejected.
            UIUtils.CheckError(paramer.GetValue<decimal>("repairitemsdiscount") <= 0 || paramer.GetValue<decimal>("repairitemsdiscount") > 1, "维修项目折扣必须大于0小于等于1！");
            IList limitservice = paramer.GetValue<IList>("servicelimit");
            // Null or empty service lists skip the row checks entirely.
            if (limitservice != null && limitservice.Count > 0)
            {
                foreach (HashObject item in limitservice)
                {
                    UIUtils.CheckError(!item.GetValue<decimal?>("vipprice").HasValue, "限次维修项目的会员价必须填写！");
                    // A missing vip price is rejected, and allowed uses of 0 or 10000 are rejected
                    // while 1 to 9999 pass.
                    UIUtils.CheckError(item.GetValue<decimal>("allowusedtimes") <= 0 || item.GetValue<decimal>("allowusedtimes")>9999, "限次维修项目的允许消费次数必须大于0,小于等于9999！");
                }
            }
            IList specialservice = paramer.GetValue<IList>("servicespecial");
            if (specialservice != null && specialservice.Count > 0)
            {
                foreach (HashObject item in specialservice)
                {
                    UIUtils.CheckError(!item.GetValue<decimal?>("vipprice").HasValue, "特价维修项目的会员价必须填写！");
                    // Each special row needs a vip price and a discount in (0, 1], the same range
                    // used for the repair item discount.
                    UIUtils.CheckError(item.GetValue<decimal>("discount") > 1 || item.GetValue<decimal>("discount") <= 0, "特价维修项目的会员折扣必须大于0小于等于1！");
                }
            }
            Service.Save(paramer, (resultList) => 
            {
                // Only the first element of the result list is read, and it must carry "message"
                // and "type" keys.
                IHashObject result = (IHashObject)resultList[0];
                MessageBox.Show(result.GetValue<string>("message"), () =>
                {
                    if (result.GetValue<string>("type")=="ok")
                    {
                    // When the page was opened with a non-empty keyword parameter the form closes;
                    // otherwise it refreshes in place. Non-"ok" results do neither.
                    if (!string.IsNullOrEmpty(PageParams.GetValue<string>("keyword")))
                    {
                        Form.Close();
                    }
                    else
                    {
                        Form.Refresh();
                    }
                    }
                });
            });
        }

        public QpVipCardLxSetEditAction(QpVipCardLxSetEditForm form)
            : base(form)
        {
        }

        public QpVipCardLxSetEditAction()
        {
        }

        protected override QpVipCardLxSetEditForm CreateForm()
        {
            // The form layout comes from the gaml file at this path.
            return GamlReader.LoadForm<QpVipCardLxSetEditForm>("QP/Nvip/QpVipCardLxSetEdit.gaml");
        }

    }
}
