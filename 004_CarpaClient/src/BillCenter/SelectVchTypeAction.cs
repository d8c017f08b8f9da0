/*
 * A dialog where the user picks a bill type, then either starts a new bill of that type or
 * converts an existing order into it. DoOk reads the chosen type and the "Mode" value in
 * ServerContext. "New" checks a permission flag stored under the type code, opens the bill editor
 * and closes the dialog. "Change" checks the same kind of flag and calls Service.CheckBillStatus
 * with the order's VchCode from PageParams. A callback then turns the returned code into a
 * message, and the dialog closes only on success.
 */
using System;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Carpa.Net;


using CarpaServer.BillCenter.Proxy;
using CarpaClient.vch;

namespace CarpaClient.BillCenter
{
    public class SelectVchTypeAction : PageAction<SelectVchTypeForm, SelectVchTypeServiceProxy>
    {
        #region 像模态窗口一样的启动页面一定要有这3个构造函数。

        public SelectVchTypeAction(SelectVchTypeForm form)
            : base(form)
        {
        }

        public SelectVchTypeAction()
        {
        }

        protected override SelectVchTypeForm CreateForm()
        {
            return GamlReader.LoadForm<SelectVchTypeForm>("BillCenter/SelectVchType.gaml");
        }

        #endregion 像模态窗口一样的启动页面一定要有这3个构造函数。


        #region 初始化

        public override void Initialize()
        {
            base.Initialize();
        }

        #endregion 初始化

        #region 新建单及单据转换

        internal void DoOk(object sender, EventArgs e)
        {
            //单据类型
            string vchType = "";
            // When nothing is selected, Value is null and ToString throws; an empty string ends
            // the method silently.
            vchType = Form.VchType.Value.ToString();
            if (vchType == "") return;
            //标记
            string mode = ServerContext["Mode"].ToString();
            switch (mode)
            {
                    //新建
                case "New":
                    // The permission is looked up in ServerContext under the type code itself, so
                    // every type the selector offers needs a boolean entry there, or the unboxing
                    // throws.
                    UIUtils.CheckError(!(bool)ServerContext[vchType], "对不起，您没有新增【" + Form.VchType.Text.ToString() + "】的权限！");
                    // Opens the new-bill editor for the chosen type first, then closes this dialog
                    // with Form.DoOk.
                    VchUtils_OperateBill.EditBill(vchType, 0);
                    Form.DoOk();
                    break;
                //单据转换  
                case "Change":
                    UIUtils.CheckError(!(bool)ServerContext[vchType], "对不起，您没有将订单转换成【" + Form.VchType.Text.ToString() + "】的权限！");
                    // VchCode must be stored as an int, because it is unboxed directly;
                    // VchTypeName and BillNumber are read only for the deleted-bill message.
                    Service.CheckBillStatus((int)PageParams["VchCode"], vchType, delegate(int revalue)
                    {
                        // Each known negative code has its own message, and any other nonzero code
                        // gets the generic conversion error. Only -10 also cancels the dialog; the
                        // other failures leave it open.
                        if (revalue == -100)
                        {
                            MessageBox.Show("【" + PageParams["VchTypeName"].ToString() + "】【" + PageParams["BillNumber"].ToString() + "】已经被删除!");
                        }
                        else if (revalue == -2)
                        {
                            MessageBox.Show("试用版已到期，请换正版！");
                        }
                        else if (revalue == -3)
                        {
                            MessageBox.Show("版本错误！");
                        }
                        else if (revalue == -601)
                        {
                            MessageBox.Show("复制失败！\n生成订单时，系统不允许可用库存为负！！");
                        }
                        else if (revalue == -602)
                        {
                            MessageBox.Show("复制失败！\n生成草稿时，系统不允许可用库存为负！！");
                        }
                        else if (revalue == -10)
                        {
                            MessageBox.Show("订单内存在数量过大的同名同色商品，不允许进行单据转换！");
                            Form.DoCancel();
                        }
                        else if (revalue != 0)
                        {
                            MessageBox.Show("订单转换错误！");
                        }
                        else
                        {
                            // On a return code of 0, the dialog closes only after the user
                            // dismisses the success message, because Form.DoOk runs in the close
                            // handler.
                            string messageStr = "订单转换成功！";
                            MessageBoxShowClosedHandler handler = null;
                            if (handler == null)
                                handler = new MessageBoxShowClosedHandler(() =>
                                    {
                                        Form.DoOk();
                                    });
                            MessageBox.Show(messageStr, handler);
                        }
                    });
                    break;
            }
        }

        #endregion 新建单及单据转换
    }
}
