/*
 * Drives the add and edit dialog for a currency record. Initialize snapshots the form data once it
 * has loaded and maps Ctrl+S to a click on OK. doLoad locks fields or the whole form from the edit
 * limit, an existing cid, a currency setting, the edit type and an in-use flag. doSave validates
 * the code, the name and a positive rate, marks the request as an add (1) or a modify (2), and
 * saves it. After an add, it restores a clone of the snapshot so another record can be entered.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Gaml;
using CarpaClient.Base;
using Galbenia.Windows.Common;

namespace CarpaClient.Base
{
    /// <summary>
    /// This action is used to handle the "/Base/GlDataexchange/AcCurrencyAdd" PageAction.
    /// </summary>
    public class Ac_CurrencyAddAction : PageAction<Ac_CurrencyAddForm, Ac_CurrencyAddServiceProxy>
    {
        /// <summary>
        /// This strategy action is the init action of this page. It is
        /// executed after page UI object initialized. You can do any action.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Form.Loaded += (sender, e)=>            
            {

                // The snapshot is taken after the form loads its data; doSave restores clones of
                // it, so the snapshot itself stays unchanged across repeated adds.
                oldData = Form.DataSource.Clone();
            };
            CarpaBrowser.RegisterHotKeyMethod(Form,Shortcut.CtrlS, DoCtrlS);
        }

        /// <summary>
        /// 模拟按钮的点击事件
        /// </summary>
        private void DoCtrlS()
        {
            // The shortcut does nothing while OK is disabled, for example after ReadOnly. The
            // click is queued on the Dispatcher rather than performed inside the key handler.
            if (Form.btnOK.IsEnabled)
            {
                isShortcut = false;
                Form.Dispatcher.BeginInvoke(() =>
                {
                    Form.btnOK.DoClick();
                });
            }

        }

        bool isShortcut = false;
        public Ac_CurrencyAddAction(Ac_CurrencyAddForm form) : base(form) { }
        public Ac_CurrencyAddAction() : base() { }
        protected override Ac_CurrencyAddForm CreateForm()
        {
            return GamlReader.LoadForm<Ac_CurrencyAddForm>("Base/Ac_CurrencyAdd.gaml");
        }
        /// <summary>
        /// 确定按钮事件
        /// </summary>
        public void doSave(object sender, EventArgs e)
        {
            if (!isShortcut)//ctrls背调起button.dobclick()，sender传回为null。
            {
                UIUtils.CheckError(Form.usercode.Text == "", "币种编号不能为空！");
                UIUtils.CheckError(Form.fullname.Text == "", "币种名称不能为空！");
                // A non-numeric rate, "0" and negative values give the message.
                double rate;
                UIUtils.CheckError(Form.rate.Text == "" || !double.TryParse(Form.rate.Text, out rate) || rate <= 0, "记账汇率不能为空且为大于0的实数！");
                var data = Form.SaveData(false, true);

                //确定时不退出界面
                Service.AutoDisableOwningForm = true;
                // basistype is sent as the list's selected index.
                data["basistype"] = Form.basistype.SelectedIndex;
                //basistype:0定额，1浮动
                if (Form.cid.Value == null || Form.cid.Value.ToString() == "") data["type"] = 1; //type:1新增
                else data["type"] = 2;//type:2修改
                // The callback branches on the type set above: a modify shows the ShowAlertMessage
                // confirmation, while an add shows a message box and then resets the form.
                Service.Save(data, (a) =>
                {
                    if (data["type"].ToString() == "2")
                        new ShowAlertMessage(1, "1", "信息修改成功").doShowMessageDelegateOkCancel(1, Form, true, false);
                    else
                        Galbenia.Windows.Common.MessageBox.Show("信息添加成功!", delegate()
                        {
                            // For a non-copy add, the snapshot is restored and Clear then blanks
                            // the name and rate and resets basistype to index 0; a copy keeps
                            // every restored value.
                            if (Form.edittype.Value == null || Form.edittype.Value.ToString() != "copy")
                            {
                                var d = oldData.Clone();
                                Form.DataSource = d;
                                Clear();
                                Form.usercode.Focus();
                            }
                            else
                            {
                                var d = oldData.Clone();
                                Form.DataSource = d;
                                Form.usercode.Focus();
                            }
                        });
                });
            }
        }

        /// <summary>
        /// 初始化页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doLoad(object sender, EventArgs e)
        {
            //当平台币时，如果后台管理控制未放开，则该模块置灰不可用
            var dataSource = Form.PageParams;
            // The currency setting is fetched synchronously from a separate proxy on each doLoad.
            var isforeigncurrency = new Ac_CurrencyMannerServiceProxy().GetIsforeigncurrency();
            // The form becomes read-only when an existing record (non-empty cid) is opened without
            // the base-edit limit, or when the setting's subvalue is present and not 1; for
            // example, subvalue 0 locks even a new record.
            if ((!Limit.LIMIT_CURRENCY_BASE_EDIT &&
                dataSource != null && dataSource.Count > 0 && dataSource.ContainsKey("cid") && dataSource["cid"].ToString() != "")
                || (isforeigncurrency != null && isforeigncurrency.Count > 0 && isforeigncurrency["subvalue"] != null && isforeigncurrency.GetValue<int>("subvalue") != 1))
            {
                ReadOnly();
            }
            else if (dataSource.ContainsKey("edittype") && dataSource["edittype"].ToString() == "view")
            {
                // A "view" edit type also locks the whole form.
                ReadOnly();
            }
            else
            {
                // An in-use record (isuse 1) keeps the code, name and basis type fixed but leaves
                // the rate and OK editable.
                if (Form.isuse.Value != null && Form.isuse.Value.ToString() == "1")//基础信息已引用
                {
                    Form.usercode.IsReadOnly = true;
                    Form.fullname.IsReadOnly = true;
                    Form.basistype.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// 只读控制
        /// </summary>
        private void ReadOnly()
        {
            Form.usercode.IsReadOnly = true;
            Form.fullname.IsReadOnly = true;
            Form.rate.IsReadOnly = true;
            Form.basistype.IsEnabled = false;
            // Disabling OK also turns off the Ctrl+S path, since DoCtrlS checks this flag.
            Form.btnOK.IsEnabled = false;
        }

        /// <summary>
        /// Clear Data
        /// </summary>
        public void Clear()
        {
            // usercode is left untouched, so after an add it keeps the value restored from the
            // snapshot.
            Form.fullname.Text = "";
            Form.rate.Text = "";
            Form.basistype.SelectedIndex = 0;//定额，浮动
        }
        Carpa.Collections.IHashObject oldData;
    }
}
