/*
 * Adds or edits a fee entry. doOk checks that the code and name are filled, then asks the service
 * in turn whether the code and the name are free. Each check runs inside the previous one's
 * callback, and AddData is called only when both pass. AddData either adds a new fee or saves an
 * existing one, depending on the feetypeid and isEdit page parameters. After an add, the form is
 * reset from the snapshot taken at load with the next code filled in, for quick repeated entry.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Base.Proxy;
using CarpaServer.CarMgr;
using CarpaServer.CarMgr.Proxy;
using Carpa.Collections;

using CarpaClient.Base;
using MessageBox = Galbenia.Windows.Common.MessageBox;
namespace CarpaClient.CarMgr
{
    public class FeeEditAction : PageAction<FeeEditForm, FeeEditServiceProxy>
    {
        IHashObject oldData;
        public override void Initialize()
        {
            base.Initialize();
            Form.Loaded += (sender, e) => { oldData = ((IHashObject)Form.DataSource).Clone(); };
        }
        public void doOk(object sender, EventArgs e)
        {
            UIUtils.CheckError(Form.edUsercode.Text == "", "费用编号不能为空");
            UIUtils.CheckError(Form.edFullname.Text == "", "费用名称不能为空");
            IHashObject data = Form.SaveData();
            Service.AutoDisableOwningForm = true;
            // A true callback value means the code is free; false shows a duplicate-code message
            // and focuses the code box. The nested name check follows the same rule, focusing the
            // name box.
            Service.IsExistsFeeUsercode(data, PageParams.GetValue<string>("feetypeid"), delegate(bool success1)
            {
                if (success1)
                {
                    Service.IsExistsFeeType(data, PageParams.GetValue<string>("feetypeid"), delegate(bool success)
                    {
                        if (success)
                        {
                            AddData(data);
                        }
                        else MessageBox.Show("已存在相同的费用名称，请另取一个名称！",delegate(){ Form.edFullname.Focus();});
                    });
                }
                else MessageBox.Show("已存在相同的费用编号，请重新进行编号！", delegate() { Form.edUsercode.Focus();});
            });
        }
        public void AddData(IHashObject data)
        {
            // An empty feetypeid means a new fee. A non-empty one with isEdit "1" saves changes;
            // any other isEdit value still adds.
            if (PageParams.GetValue<string>("feetypeid") == "")
            {
                Service.Add(data, delegate(bool succes2)
                {
                    MessageBox.Show("基本信息添加成功!", delegate()
                    {
                        IHashObject newData = oldData.Clone();
                        // The next entry starts from a fresh clone of oldData, so the snapshot
                        // stays unchanged. Its code is derived from the one just added by
                        // BaseUtilsClient.AutoNumber.
                        newData["usercode"] = BaseUtilsClient.AutoNumber(data.GetValue<string>("usercode"));
                        Form.DataSource = newData;
                        Form.edUsercode.Focus();
                    });
                }
                );
            }
            else
            {
                if (PageParams.GetValue<string>("isEdit") == "1")
                {
                    Service.Save(data, delegate(bool success1)
                    {
                        new ShowAlertMessage(0, "0", "基本信息修改成功").doShowMessageDelegateOkCancel(0, Form, true, false);
                    });
                }
                else
                {
                    Service.Add(data, delegate(bool succes2)
                    {
                        MessageBox.Show("基本信息添加成功!", delegate()
                        {
                            IHashObject newData = oldData.Clone();
                            newData["usercode"] = BaseUtilsClient.AutoNumber(data.GetValue<string>("usercode"));
                            Form.DataSource = newData;
                            Form.edUsercode.Focus();
                        });
                    }
                    );
                }
            }
        }



        public void doLoaded(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            if (data == null) return;
            // Without enableEdit the form is view-only: all three text fields are read-only and OK
            // is disabled.
            if (!PageParams.GetValue<bool>("enableEdit"))
            {
                Form.edComment.IsReadOnly = true;
                Form.edFullname.IsReadOnly = true;
                Form.edUsercode.IsReadOnly = true;
                Form.btnOk.IsEnabled = false;
            }
        }
    };
};
