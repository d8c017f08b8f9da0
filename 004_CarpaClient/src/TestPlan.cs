/*
 * Starts an ActiveX promotion-planning component from the browser page and passes it the module
 * list, server address, user id and database name read from the main form's MainAction. If the
 * ActiveX object cannot be created, the outer catch opens a download page as a modal dialog.
 * Errors while reading those values or invoking the component are shown in a message box instead.
 */
using System;
using CarpaServer.Proxy;
using Carpa.Net;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using System.Windows.Browser;

public class TestPlan
{

    public void UseSalePlanOcx()
    {
        ScriptObject dllcls = null;
        try
        {
            dllcls = HtmlPage.Window.CreateInstance("ActiveXObject", "CallPromoDllFromProj.CallPromoDllFrom");
         
            string PF_INFO_IDString = "";
            string AppServerAddressString = "";
            string UserIdString = "";
            string UserDBNameString = "";
            try
            {
                // If MainForm.Action is not a MainAction, the cast gives null and the resulting
                // exception is caught by the inner handler.
                PF_INFO_IDString = (PageManager.MainForm.Action as CarpaClient.MainAction).ModuleListString;
                AppServerAddressString = (PageManager.MainForm.Action as CarpaClient.MainAction).PFAddressOrNameString;
                if (AppServerAddressString.ToLower() == "(local)" || AppServerAddressString == "." || AppServerAddressString == "127.0.0.1")
                    AppServerAddressString = (PageManager.MainForm.Action as CarpaClient.MainAction).AppServerIPString;
                UserIdString = (PageManager.MainForm.Action as CarpaClient.MainAction).UserId;
                UserDBNameString = (PageManager.MainForm.Action as CarpaClient.MainAction).PFDBNameString;
                dllcls.Invoke("CallForm", 0, 16777215, 11386736, 10330438, PF_INFO_IDString, AppServerAddressString, UserIdString, UserDBNameString, 0);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        catch
        {
            PageAction action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.QP.Pose.CXDownLoadAction), new object[0]);
            action.ExecuteModal();
        }
        finally
        {
            // The reference is dropped on every path, including after a failure.
            dllcls = null;
        }
    }

}
