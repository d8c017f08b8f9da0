/*
 * Reuses the generic operation edit page for return types. It changes only the title it sets and
 * overrides the control-visibility step with an empty body, so that step shows or hides nothing.
 */
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Windows;
using CarpaServer.Base.Proxy;
using Galbenia.Windows;
using CarpaClient;
using CarpaClient.Vip;
using CarpaClient.vch;
using CarpaClient.Base;

namespace CarpaClient.Base {
    public class OperationReturnEdit : OperationEditAction {

        //********************server************************************

        public override void Initialize() {
            base.Initialize();
        }

        //********************client***********************************

        public override void InitialEditTitle() {
            PageParams["title"] = "退货类型管理";
        }

        public override void InitialEditControlVisible() {
        }
        
    }
}
