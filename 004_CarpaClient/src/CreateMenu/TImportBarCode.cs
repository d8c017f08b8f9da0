/*
 * Menu command that asks for confirmation before importing the standard barcode library on the
 * server, then reports success in a message box.
 */
using CarpaClient.Common;
using CarpaServer.Common;
using Galbenia.Windows;
using CarpaClient;
using Galbenia.Windows.Controls;

namespace CarpaClient.CreateMenu
{
    class TImportBarCode : BaseMenu
    {

        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            string[] btn = { "确定(Y)", "取消(N)" };
            GraspMessageBox.Ask("该过程可能会持续几分钟，请确认是否导入商品信息基本条码库？", "商品信息标准条码库导入", btn, CarpaClient.MsgBoxTypeEnum.Ask, 0, true,
                delegate(int result)
                {
                    // 0 is the index of the first button, so only confirming starts the import;
                    // cancelling or any other result does nothing.
                    if (result == 0)
                    {
                        CarpaServer.Other.Proxy.BusinessCommServiceProxy proxy = new CarpaServer.Other.Proxy.BusinessCommServiceProxy();
                        proxy.ImportBarCode(
                            delegate(bool isSuccess)
                            {
                                // A failed import shows no message here.
                                if (isSuccess)
                                    GraspMessageBox.Show("条码库导入成功!");
                            });
                    }
                });
        }
    }
}
