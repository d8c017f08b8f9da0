/*
 * Lets the user pick an employee and asks the server to save bills for the page's data with that
 * employee. doVaildata writes the chosen employee into the page parameters as etypeid and calls
 * doSaveBill. In the reply it reads a status code: 0 shows the generated order numbers and closes
 * the form once the message box is dismissed, and -2 reports a bill-number error.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Base;
using CarpaClient.Plug;
using CarpaServer.Common;

namespace CarpaClient.Sale {
    public class SelectETypeForSaleAction : PageAction<SelectETypeForSaleForm, CarpaServer.Sale.Proxy.SelectETypeForSaleServiceProxy> {

        #region 窗口初始化
        public override void Initialize() {
            base.Initialize();
        }
        #endregion


        #region 业务处理
        /// <summary>
        /// 消除发生变化，判断是否合法，给予保存
        /// </summary>
        internal void doVaildata(object sender, EventArgs e) {
            IHashObject data = Form.PageParams;
            data["etypeid"] = Form.Employee.Value;
            Service.doSaveBill(data, result => {
                MessageBoxShowClosedHandler callback = null;
                // result[0] is the status code and result[1] holds the generated numbers; any code
                // other than 0 or -2 produces no message.
                switch (Convert.ToInt32(result[0])) {
                    case 0:
                        string msg = "系统自动生成下列编号的订单：\n\n【" + result[1] + "】";
                        // callback is still null at this point, so the close action is always
                        // attached.
                        if (callback == null) callback = () => {
                            Form.Close();
                        };
                        Galbenia.Windows.Common.MessageBox.Show(msg, callback);
                        break;
                    case -2:
                        UIUtils.CheckError(true, "获取单据编号错误！");
                        break;
                }
            });
        }
        #endregion

        #region 构造




        public SelectETypeForSaleAction(SelectETypeForSaleForm form) : base(form) { }
        public SelectETypeForSaleAction() { }
        protected override SelectETypeForSaleForm CreateForm() {
            return GamlReader.LoadForm<SelectETypeForSaleForm>("Sale/SelectETypeForSale.gaml");
        }
        #endregion
    }
}
