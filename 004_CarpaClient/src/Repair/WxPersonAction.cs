/*
 * Saves the repair person form through the service and shows a success message when the update
 * returns true; a false result shows nothing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Buy.Proxy;
using CarpaServer.Repair.Proxy;
using CarpaServer.Service.Proxy;
using CarpaClient.Base;
using CarpaClient.Common;
using CarpaClient.Vch;

namespace CarpaClient.Repair {
  public class WxPersonAction : PageAction<WxPersonForm, WxPersonServiceProxy> {
    public override void Initialize() {
      base.Initialize();
    }

    public void doConfirm(object sender, EventArgs e) {
      IHashObject data = Form.SaveData();
      // DelegateUpdatePerson is the callback, so the message appears only after the service
      // answers.
      Service.UpdatePerson(data, DelegateUpdatePerson);
    }

    private void DelegateUpdatePerson(bool Result) {
      if (Result) {
        new ShowAlertMessage((int)MessageBoxButton.OK, "0", "修改维修人成功")
          .doShowMessageDelegateOkCancel(0, Form, true, false);
      }
    }

    public WxPersonAction(WxPersonForm form) : base(form) {
    }

    public WxPersonAction() {
    }

    protected override WxPersonForm CreateForm() {
      return GamlReader.LoadForm<WxPersonForm>("Repair/WxPerson.gaml");
    }
  }


}
