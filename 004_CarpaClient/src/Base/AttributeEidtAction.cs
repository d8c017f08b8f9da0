/*
 * Adds or edits one auxiliary attribute record, tagged with table name "AV", and saves it through
 * the page service. On OK, doOk checks the name and type, marks the payload as add ("A") when
 * attributeid is 0 and as modify ("M") otherwise, and passes it to AddData. For a modify whose
 * usercode differs from the code captured in Initialize, AddData first asks the service whether
 * unique codes exist; if they do, the user must confirm before update runs. For an add, negative
 * result codes are shown as messages; a positive result resets the form to a blank record of the
 * same type and refreshes the parent list grid.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Selector;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Base
{
    public class AttributeEidtAction : PageAction<AttributeEidtForm, AttributeEidtServiceProxy>
    {
        /// <summary>
        /// 是否修改了资料编码
        /// </summary>
        private bool isUsercodeChanged = false;

        /// <summary>
        /// 修改前的资料编码，用于修改判断
        /// </summary>
        private string oldUserCode = string.Empty;

        public AttributeEidtAction(AttributeEidtForm form)
            : base(form)
        {
        }

        public AttributeEidtAction() : base() { }

        protected override AttributeEidtForm CreateForm()
        {
            return GamlReader.LoadForm<AttributeEidtForm>("Base/AttributeEidt.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();     
            // The code to compare against is only known when the page was opened with an existing
            // record under "obj". For a new record it stays empty.
            if (ServerContext.VariableExists("obj"))
                oldUserCode = (ServerContext["obj"] as IHashObject).GetValue<string>("usercode", ""); 
        }

        internal void doOk(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            UIUtils.CheckError(data.GetValue<string>("username") == "", "名称不能为空");
            UIUtils.CheckError(data["AssistTypeid"] == null, "类型不能为空");
            int attributeid = data.GetValue<int>("attributeid", 0);
            data["tablename"] = "AV";
            // typeid mirrors attributeid so that AddData can branch on it, with 0 meaning new. For
            // example, attributeid 15 gives mode "M" and typeid 15.
            data["mode"] = attributeid == 0 ? "A" : "M";
            data["typeid"] = attributeid;
            // This flag is set by usercodeChanged when the code field fires its change event, and
            // it is sent to the service. The confirm step in AddData compares against oldUserCode
            // instead.
            data["ischanged"] = isUsercodeChanged;
            AddData(data);
        }

        private void RefreshParForm()
        {
            if (PageParams.ContainsKey("parForm"))
            {
                AttributeForm parForm = PageParams["parForm"] as AttributeForm;
                parForm.grid.Pager.Refresh();
            }
        }

        public void AddData(IHashObject data)
        {
            if (data.GetValue<int>("typeid", 0) != 0)
            {
                if (oldUserCode != data.GetValue<string>("usercode", ""))//编码修改时
                {
                    // When unique codes exist, update runs only from the confirm callback, so the
                    // save waits for the user's answer.
                    bool haveUniquecode = Service.HaveUniquecode(data.GetValue<int>("attributeid").ToString());
                    if (haveUniquecode)
                        MessageBoxConfirm.ConfirmOk("当前修改的辅助属性存在已录入的唯一码，修改资料编码将删除所有已录入的唯一码，是否继续修改？", () =>
                            {
                                update(data);
                            });
                    else
                        update(data);
                }
                else
                    update(data);
            }
            else
            {
                // For an add, the result code decides the message. -900 and -1 raise errors
                // through CheckError, while -2 to -5 show a message and return focus to the code
                // field.
                Service.Save(data, success2 =>
                {
                    try
                    {
                        switch (success2)
                        {
                            case -900:
                                UIUtils.CheckError(true, "最多只能本地化八个类型");
                                break;
                            case -1:
                                UIUtils.CheckError(true, "执行失败");
                                break;
                            case -2:
                                MessageBox.Show("有相同编码的数据存在", () => Form.usercode.Focus());
                                break;
                            case -3:
                                MessageBox.Show("有相同名称的数据存在", () => Form.usercode.Focus());
                                break;
                            case -4:
                                MessageBox.Show("该记录正在使用", () => Form.usercode.Focus());
                                break;
                            case -5:
                                MessageBox.Show("存在相同的记录", () => Form.usercode.Focus());
                                break;
                            default:
                                break;
                        }
                    }
                    finally
                    {
                        // Positive results pass through the switch's default case and are handled
                        // here. The finally block runs even when CheckError in the switch stops
                        // the callback.
                        if (success2 > 0)
                        {
                            MessageBox.Show("基本信息添加成功!", () =>
                            {
                                // The new blank record keeps only the type, so the next entry
                                // starts under the same auxiliary type.
                                IHashObject data2 = new HashObject();
                                data2["AssistTypeid"] = data.GetValue<int>("AssistTypeid");
                                Form.DataSource = data2;
                                Form.fullname.Focus();
                                RefreshParForm();
                            });
                        }
                    }
                });
            }
        }

        private void update(IHashObject data)
        {
            Service.Save(data, success1 =>
            {
                switch (success1)
                {
                    case -900:
                        UIUtils.CheckError(true, "最多只能本地化八个类型");
                        break;
                    // For a modify, 0 is the success code, unlike the positive codes returned for
                    // an add.
                    case 0:
                        string message = "基本信息修改成功";
                        ShowAlertMessage alert = new ShowAlertMessage(0, "0", message);
                        alert.doShowMessageDelegateOkCancel(0, Form, true, false);
                        break;
                    case -1:
                        UIUtils.CheckError(true, "执行失败");
                        break;
                    case -2:
                        MessageBox.Show("有相同编码的数据存在", () => Form.usercode.Focus());
                        break;
                    case -3:
                        MessageBox.Show("有相同名称的数据存在", () => Form.usercode.Focus());
                        break;
                    case -4:
                        MessageBox.Show("该记录正在使用", () => Form.usercode.Focus());
                        break;
                    case -5:
                        MessageBox.Show("存在相同的记录", () => Form.usercode.Focus());
                        break;
                    default:
                        break;
                }
            });
        }

        internal void usercodeChanged(object sender, EventArgs e)
        {
            isUsercodeChanged = true;
        }
    }
}
