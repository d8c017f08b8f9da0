/*
 * Saves an opening quantity for one typeid and ktypeid pair. doOk reads the form, replaces a
 * missing qty with 0 and sends the values to the service. On success it shows a confirmation, and
 * dismissing that message closes the form with DoOk. A false result leaves the form open with no
 * message.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common;
using CarpaServer.Repair;
using CarpaServer.Repair.Proxy;
using CarpaClient.Repair;
using SelneFen.Repair;

namespace CarpaClient.Repair
{
    /// <remarks>期初编辑</remarks>
    public class WxPtypeStartEditAction : PageAction<WxPtypeStartEditForm, WxPtypeStartEditServiceProxy>
    {
        #region 生命周期

        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion

        #region OK事件

        public void doOk(object sender, EventArgs e)
        {
            IHashObject param = Form.SaveData();

            // An empty quantity is saved as 0 rather than sent as null.
            if (param["qty"] == null) param["qty"] = 0;
            // A fresh HashObject carries only these three keys, so other form fields are not sent
            // to Save.
            IHashObject args = new HashObject();
            args["typeid"] = param["typeid"];
            args["ktypeid"] = param["ktypeid"];
            args["qty"] = param["qty"];
            Service.Save(args, delegate(bool result)
            {
                if (result)
                {
                    // Form.DoOk runs only in the message box callback, after the user dismisses
                    // the success message.
                    Galbenia.Windows.Common.MessageBox.Show("期初保存成功", delegate()
                    {
                        Form.DoOk();
                    });
                }
            });
        }

        #endregion

        #region 构造函数

        public WxPtypeStartEditAction(WxPtypeStartEditForm form)
            : base(form)
        {
        }

        public WxPtypeStartEditAction()
            : base()
        {
        }

        #endregion 构造函数


        #region 抽象方法实现
        protected override WxPtypeStartEditForm CreateForm()
        {
            return GamlReader.LoadForm<WxPtypeStartEditForm>("Repair/WxPtypeStartEdit.gaml");
        }

        #endregion

    }
}
