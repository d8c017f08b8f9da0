/*
 * Opens the UpdateOnelyInfo page as an MDI window after the activation check. The menu's "mode"
 * parameter is passed on unchanged, without upper-casing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Report;
using CarpaClient;

namespace CarpaClient.CreateMenu
{
    class TfrmUpInfo : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            string mode = ExecuteParam.GetValue<string>("mode");
            UpdateOnelyInfo action = new UpdateOnelyInfo();
            action.PageParams["mode"] = mode;
            action.ExecuteMDI();
        }
    
    }
}
