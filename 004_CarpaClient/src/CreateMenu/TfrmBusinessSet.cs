/*
 * Opens the ERP download settings dialog behind the same binding checks as the processing menu,
 * plus a check that the action can open. Confirming the dialog calls SetTimer on the main form's
 * action.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Other.SelveLio;
using Galbenia.Windows.Common;
using CarpaServer.Report.Proxy;
using Galbenia.Common;
using CarpaClient;

namespace CarpaClient.CreateMenu
{
    class TfrmBusinessSet : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            AppUtilsClient.CheckActiveThrowMessage();
            //判断是否绑定电商
            string stremo = SysData.GetSysData("erp_appkey").ToString();
            UIUtils.CheckError(string.IsNullOrEmpty(stremo), "请先绑定电商系统！");
            UpdateOnelyInfoServiceProxy proxy = new UpdateOnelyInfoServiceProxy();
            UIUtils.CheckError(!proxy.IsERPBind(), "请先绑定电商系统！");
            //判断是否建立了店铺信息
            ERPDownSetAction action = new ERPDownSetAction();
            // IsCanOpen is asked before ExecuteModal, so the dialog is never shown when this check
            // fails.
            UIUtils.CheckError(!action.IsCanOpen(), "电商系统中未建立网店信息！");
            action.ExecuteModal();
            // SetTimer runs only on Ok, and only when this menu's _Form is a MainForm.
            action.Form.Ok += (sender, e) =>
            {
                if (this._Form is MainForm)
                {
                    MainForm form = this._Form as MainForm;
                    (form.Action as MainAction).SetTimer();
                }
            };   
        }
    }
}
