// Written after its form (AcMulColumnForm), its caller (AcMulColQueryAction, which opens it with the saved conditions) and the query handler of CountDownAcBalanceAction.
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Account.Proxy;

namespace CarpaClient.Account
{
    /// <summary>
    /// 多栏明细账表（Account/AcMulColumn.gaml）：条件由 AcMulColQueryAction 给出
    /// </summary>
    public class AcMulColumnAction : PageAction<AcMulColumnForm, AcMulColumnServiceProxy>
    {
        /// <summary>
        /// 查询：以条件页（notre，只取条件）重选条件，确定后按新条件重新载入本页
        /// </summary>
        public void DoQuery(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AcMulColQueryAction));
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender2, System.ComponentModel.CancelEventArgs e2)
            {
                IHashObject condition = action.Form.SaveData(false, true);
                PageParams = condition;
                Form.Refresh(Form.Url, condition);
            };
        }

        public AcMulColumnAction(AcMulColumnForm form) : base(form) { }

        public AcMulColumnAction() { }

        protected override AcMulColumnForm CreateForm()
        {
            return GamlReader.LoadForm<AcMulColumnForm>("Account/AcMulColumn.gaml");
        }
    }
}
