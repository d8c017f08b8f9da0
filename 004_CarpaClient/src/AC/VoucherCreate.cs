/*
 * Walks a list of prepared voucher data through voucher forms one at a time, opening the next form
 * only after the current one is saved. OpenVoucherPage shows list[0]. When more items remain, the
 * save handler removes that item through Recursion and reopens; otherwise it calls
 * FinishRecursion, which runs the completion step chosen by type. The passed list is consumed in
 * place, and grid and data are carried unchanged to the final step. AfterVoucherFinish is static,
 * so a subscriber stays attached across runs until it is removed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Plug;
using CarpaServer.AC.Proxy;
using Carpa.Net;

namespace CarpaClient.AC
{
    public class VoucherCreate
    {
        public static event EventHandler AfterVoucherFinish;
        private static WebServiceSucceedEventHandler<bool> GetResult;

        public static bool HasHandler()
        {
            return AfterVoucherFinish != null;
        }

        /// <summary>
        /// An empty list opens nothing and never reaches the completion step. Example: with three
        /// items, the first two saves continue and the third finishes.
        /// </summary>
        public static void OpenVoucherPage(IList list, XWGrid grid, IHashObject data, int type)
        {
            if (list.Count > 1)
            {
                ShowVoucher(list, grid, type, data, true);
            }
            else if (list.Count == 1)
            {
                ShowVoucher(list, grid, type, data, false);
            }
        }

        //弹出凭证处理
        private static void ShowVoucher(IList list, XWGrid grid, int type, IHashObject data, bool isContinue)
        {
            //新凭证窗体
            if (SysData.NewVoucherShow)
            {
                // The form kind is chosen by SysData.NewVoucherShow. Both branches expect each
                // item to carry a boolean under isshowsavetoadd, which enables Find, BillAdd and
                // SaveToAdd.
                var vForm = new SpecialtyUIVoucherBill();

                vForm.PageParams["isshowsavetoadd"] = (bool)((HashObject)list[0])["isshowsavetoadd"];

                // The Loaded and DoSave handlers are attached before ShowMDIForm, so they are in
                // place when the form is shown.
                vForm.Loaded += (s, e) =>
                {
                    vForm.FormDataMap(list[0] as IHashObject);
                    vForm.Find.IsEnabled = (bool)vForm.NewSaveData()["isshowsavetoadd"];
                    vForm.BillAdd.IsEnabled = (bool)vForm.NewSaveData()["isshowsavetoadd"];
                    vForm.SaveToAdd.IsEnabled = (bool)vForm.NewSaveData()["isshowsavetoadd"];
                };
                vForm.DoSave += delegate(object sender1, EventArgs e1)
                {
                    vForm.Close();
                    if (isContinue)
                    {
                        Recursion(list, grid, data, type);
                    }
                    else
                    {
                        FinishRecursion(grid, data, type);
                    }
                };
                PageManager.ShowMDIForm(vForm);
            }
            //旧凭证窗体
            else
            {
                var action = ObjectFactory.Create<VoucherBillAction>(typeof(VoucherBillAction));
                
                action.ExecuteMDI();
                action.Form.Loaded += delegate(object sender1, EventArgs e1)
                {
                    action.Form.DataSource = (IHashObject)list[0];
                    action.Form.Find.IsEnabled = (bool)((HashObject)action.Form.DataSource)["isshowsavetoadd"];
                    action.Form.BillAdd.IsEnabled = (bool)((HashObject)action.Form.DataSource)["isshowsavetoadd"];
                    action.Form.SaveToAdd.IsEnabled = (bool)((HashObject)action.Form.DataSource)["isshowsavetoadd"];
                };
                action.DoSave += delegate(object sender1, EventArgs e1)
                {
                    action.Form.Close();
                    if (isContinue)
                    {
                        Recursion(list, grid, data, type);
                    }
                    else
                    {
                        FinishRecursion(grid, data, type);
                    }
                };
                
            }
        }


        private static void Recursion(IList list, XWGrid grid, IHashObject data, int type)
        {
            // Removing the saved item makes the next call see the next voucher as list[0], and the
            // remaining count decides whether to continue again.
            list.RemoveAt(0);
            OpenVoucherPage(list, grid, data, type);
        }

        private static void FinishRecursion(XWGrid grid, IHashObject data, int type)
        {
            // Type 1 raises AfterVoucherFinish when it has subscribers; otherwise it shows a
            // message and refreshes the grid. Type 2 only reports success. Type 3 sends data to
            // ModifyRate and reports once the service answers. Any other value does nothing.
            switch (type)
            {
                case 1:
                    if (AfterVoucherFinish != null)
                        AfterVoucherFinish(null, new EventArgs());
                    else
                        new MessageBoxDelegate().doMessageBoxRefreshGrid("凭证生成操作完成", grid);
                    break;
                case 2:
                    MessageBox.Show("结转凭证保存成功！");
                    break;
                case 3:
                    new TerminalAdjustServiceProxy().ModifyRate(data, result =>
                    {
                        MessageBox.Show("调汇操作完成！");
                    });
                    break;
            }
        }
    }
}
