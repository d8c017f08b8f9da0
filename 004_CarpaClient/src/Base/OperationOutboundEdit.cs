/*
 * Configures the outbound type edit page by overriding the setup hooks of OperationEditAction: it
 * sets the page title, the selector type and parent id in PageParams, and the validation for the
 * Atype selector.
 */
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;

namespace CarpaClient.Base
{
    public class OperationOutboundEdit : OperationEditAction
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        #region ICommonEditInit 成员

        public override void InitialEditTitle()
        {
            this.PageParams["title"] = "出库类型管理";
        }

        public override void InitialEditControlVisible()
        {
            
        }

        public override void InitialOhterParameters()
        {
            this.PageParams["SELECTTYPE"] = "11";
            this.PageParams["PARID"] = "0000400002";//硬编码 出库--业务GUID

            // Registers validation on the XWSelectorEdit named Atype with the bounds 1 and 50 and
            // the shown message.
            ValidationRegister(typeof(Galbenia.Windows.Controls.XWSelectorEdit), "Atype", 1, 50, "【科目】不符合要求，请选择一个科目。");
        }

        #endregion
    }
}
