/*
 * Menu command that, after the activation check, runs an import chosen by the documents entry of
 * ExecuteParam.
 */
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Other;
using CarpaClient.Common;
using CarpaClient;

namespace CarpaClient.CreateMenu
{
    class TfrmEduceExcel1 : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            string documents = ExecuteParam.GetValue<string>("documents", string.Empty);
            // Only vip and bill do anything. A missing entry reads as empty and, like any other
            // value, falls through with no action.
            switch (documents)
            {
                case "vip":
                    ImportOcx.RunImport(string.Empty, "会员卡信息.xml");
                    break; 
                case "bill":
                    ExpBillOcx.RunImpExpBill("Imp");
                    break; 
            }
        }
    }
}
