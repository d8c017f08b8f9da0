/*
 * Drives a retail hot-key settings form. On initialization it shows and relabels the SN input edit
 * according to TraDevVersion, hides SysHotKey when the service reports POS data, and checks one of
 * two effect options from the server's HotKeyDefStyle value. OK saves the form data with the
 * chosen style and calls the form's DoOk in the service callback. Default asks for confirmation
 * before the service restores defaults and the form is refreshed.
 */
namespace CarpaClient.Bill.RetailBill {
  using CarpaClient;
  using Carpa.Collections;
  using Carpa.Net;
  using Galbenia.Windows;
  using Galbenia.Windows.Controls;
  using Galbenia.Windows.Gaml;
  using System;
  using CarpaServer.Bill.RetailBill.Proxy;

  public class RetailHotKeyAction : PageAction<RetailHotKeyForm, RetailHotKeyServiceProxy> {
    public override void Initialize() {
      base.Initialize();
      // Only versions 1, 3 and 4 show the edit, and the switch below gives a label to exactly
      // those.
      base.Form.SnInputEdit.IsVisible = (CarpaClient.SysData.TraDevVersion == 3) || (CarpaClient.SysData.TraDevVersion == 4) || (CarpaClient.SysData.TraDevVersion == 1);
      base.Form.SysHotKey.IsVisible = !base.Service.HadPosData();
      switch (CarpaClient.SysData.TraDevVersion) {
        case 3:
          base.Form.SnInputEdit.Label = "序列号录入";
          break;

        case 1:
          base.Form.SnInputEdit.Label = "副单位数量";
          break;

        case 4:
          base.Form.SnInputEdit.Label = CarpaClient.SysData.KwTypeName + "录入";
          break;
      }
      // Zero checks after-Enter; any other value, such as 2, checks Immediately, so exactly one
      // option starts checked.
      int num = (int) base.ServerContext["HotKeyDefStyle"];
      base.Form.TakeEffectAfterEnter.IsChecked = num == 0;
      base.Form.TakeEffectImmediately.IsChecked = num != 0;
    }

    internal void DoOK(object sender, EventArgs e) {
      IHashObject obj2 = base.Form.SaveData();
      // If neither option is checked, the style stays 0.
      int num = 0;
      if (base.Form.TakeEffectAfterEnter.IsChecked) {
        num = 0;
      }
      else if (base.Form.TakeEffectImmediately.IsChecked) {
        num = 1;
      }
      obj2["hotkeydefstyle"] = num;
      base.Service.UpdateHotKey(obj2, delegate {
        base.Form.DoOk();
      });
    }

    internal void DoKeyOne(object sender, EventArgs e) {
    }

    internal void DoDefault(object sender, EventArgs e) {
      CarpaClient.GraspMessageBox.ConfirmOk("快捷键将还原到系统初始设置，请确认是否继续？", RestoreDefault);
    }

    public RetailHotKeyAction(RetailHotKeyForm form) : base(form) {
    }

    public RetailHotKeyAction() {
    }

    protected override RetailHotKeyForm CreateForm() {
      return GamlReader.LoadForm<RetailHotKeyForm>(@"Bill/RetailBill/RetailHotKey.gaml");
    }

    private void RestoreDefault() {
      base.Service.HotKeyDefaul(new WebServiceSucceedEventHandler<string>(OnRestoreDefaultSucceed));
    }

    /// <summary>
    /// The message is not used; only the form is refreshed.
    /// </summary>
    private void OnRestoreDefaultSucceed(string msg) {
      base.Form.Refresh();
    }
  }
}
