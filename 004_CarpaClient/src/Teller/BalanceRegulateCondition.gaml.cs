/*
 * Condition page for the balance adjustment list. The adjustment type decides whether the bank
 * account box can be used. A typeid of -1 disables the box, both when a saved scheme is bound and
 * when the type changes. Confirm validates the input, then either returns the values to a modal
 * caller through DoOk or opens BalanceRegulateListAction.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using CarpaServer.Teller.Proxy;

using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.SelectScheme;

namespace CarpaClient.Teller
{
	
  public class BalanceRegulateConditionAction : ReportBasePager<BalanceRegulateConditionForm,BalanceRegulateConditionServiceProxy>
  {
    public override void Initialize()
    {
      base.Initialize();
      // The box starts disabled; binding a scheme or changing the type can enable it.
      Form.bankId.IsEnabled = false;
    }

    protected override void doBeforeSchemeDataBind(SchemeAppEventArgs e)
    {
      base.doBeforeSchemeDataBind(e);
      // A scheme that has no typeid enables the box.
      if(e.DataSource.ContainsKey("typeid")&&e.DataSource.GetValue<int>("typeid")==-1)
        Form.bankId.IsEnabled = false;
      else
        Form.bankId.IsEnabled = true;
    }

    internal void doConfirm(object sender, EventArgs e)
    {
      var data = Form.SaveData(false,true);
      // Example: typeid 1 with an empty bankid shows the error, while the other types may leave
      // bankid empty.
      UIUtils.CheckError(data.GetValue<int>("typeid")==1 && data.GetValue<string>("bankid")=="","调节方式为明细账户时银行账户不能为空！");
      if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
      if (PageParams.GetValue<int>("notre") == 1) 
      {
        Form.DoOk();
      } 
      else 
      {
        var newAction = ObjectFactory.Create<PageAction>(typeof(BalanceRegulateListAction));
        ActionFormEvent ActionEvent = new ActionFormEvent();
        ActionEvent.doExecuteMdiClose(newAction, data, Form);
      }

    }

    internal void doChange(object sender,EventArgs e)
    {
      // The account is cleared on every type change, so a chosen account never carries over to
      // another type.
      Form.bankId.Value = "";
      Form.bankId.Text = "";
      if(Form.ddlType.Value.ToString()=="-1")
        Form.bankId.IsEnabled = false;
      else
        Form.bankId.IsEnabled = true;
    }

    public BalanceRegulateConditionAction(BalanceRegulateConditionForm form) : base(form)
    {

    }

    public BalanceRegulateConditionAction()
    {
    }

    protected override BalanceRegulateConditionForm CreateForm()
    {
      return GamlReader.LoadForm<BalanceRegulateConditionForm>("Teller/BalanceRegulateCondition.gaml");
    }
  }
}
