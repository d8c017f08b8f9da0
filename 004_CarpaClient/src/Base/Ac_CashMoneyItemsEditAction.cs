/*
 * Edits or adds one base-information record through a form that has a code field and a name field.
 * Initialize takes a copy of the form's data once the form has loaded and binds Ctrl+S to the OK
 * button. doOk checks both fields, reads the form's data and passes it to UpdateData, which saves
 * when typeid is set and adds when only parid is set. After an add, the form is refilled from the
 * load-time copy with an auto-numbered code so the next record can be entered. doLoaded locks the
 * form when an existing typeid arrives in the page parameters and the permission flag is false.
 */
using System;
using System.Windows.Controls;
using Carpa.Collections;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;

namespace CarpaClient.Base
{
  public class Ac_CashMoneyItemsEditAction : PageAction<Ac_CashMoneyItemsEditForm, Ac_CashMoneyItemsEditServiceProxy>
{
   /// <summary>
   /// Copy of the form's data taken when the form loads; it is the template for the next entry
   /// after each add, and it stays null until Loaded fires.
   /// </summary>
   private IHashObject oldData; 
    public override void Initialize()
    {

        base.Initialize();

        Form.Loaded += (sender, e) => { oldData = (Form.DataSource as Carpa.Collections.IHashObject).Clone(); };

        CarpaBrowser.RegisterHotKeyMethod(Form, Shortcut.CtrlS, DoCtrlS);
    }


    public void DoCtrlS()
    {
        // The click fires only while OK is enabled, so ReadyOnly also blocks the shortcut;
        // BeginInvoke queues the click on the form's dispatcher.
        if (Form.btnOk.IsEnabled)
            Form.Dispatcher.BeginInvoke(() => Form.btnOk.DoClick());
    }

    public void doOk(Object sender, EventArgs e)
    {
        UIUtils.CheckError(string.IsNullOrEmpty(Form.edUserCode.Text), "编号不能为空");
        UIUtils.CheckError(string.IsNullOrEmpty(Form.edFullName.Text), "名称不能为空");
        var data = Form.SaveData();
        //service无限等待修改
        Service.AutoDisableOwningForm = true;
        UpdateData(data);
    }

    public void UpdateData(IHashObject data)
    {
        // A non-empty typeid means an existing record, so it is saved. Otherwise a non-empty parid
        // means a new record, so it is added. If both are empty, no call is made.
        if (data.GetValue<string>("typeid") != "")
        {
            Service.Save(data, (int a) =>
            {
                new ShowAlertMessage(0, "0", "基本信息修改成功").doShowMessageDelegateOkCancel(0, this.Form, true, false);//显示客户端提示框
            });
        }
        else if (data.GetValue<string>("parid") != "")
        {
            Service.Add(data, (a) =>
            {
                MessageBox.Show("基本信息添加成功!", () =>
                {
                    // The form gets a clone, so the template stays unchanged for later adds. The
                    // code of the record just added is passed to AutoNumber, and focus returns to
                    // the code box.
                    IHashObject newData = oldData.Clone();
                    newData["usercode"] = BaseUtilsClient.AutoNumber(data.GetValue<string>("usercode"));
                    this.Form.DataSource = newData;
                    this.Form.edUserCode.Focus();
                });
            });
        }
    }
    public void doLoaded(object sender, EventArgs e)
    {
        IHashObject m_paras = Form.PageParams;
        // Only the edit of an existing record (non-empty typeid) is locked, and only when the
        // limit flag is false; adding stays editable.
        if (Limit.LIMIT_CASHFLOW_BASE_EDIT==false && m_paras!= null && m_paras.Count > 0 && m_paras.ContainsKey("typeid") && m_paras["typeid"].ToString() != "")
        {
            ReadyOnly();
        }
    }
    private void ReadyOnly()
    {
        Form.edUserCode.IsReadOnly = true;
        Form.edFullName.IsReadOnly = true;
        Form.btnOk.IsEnabled = false;
    }  


    public Ac_CashMoneyItemsEditAction(Ac_CashMoneyItemsEditForm form)
        : base(form)
    {

    }

    public Ac_CashMoneyItemsEditAction()
    {

    }

    protected override Ac_CashMoneyItemsEditForm CreateForm()
    {
        return GamlReader.LoadForm<Ac_CashMoneyItemsEditForm>("Base/Ac_CashMoneyItemsEdit.gaml");
    }
    }
}
