/*
 * Sets up the "overdueGrid" panel for overdue receivables. Execute shows btnQx only with
 * SET_NO_ALERT_DAY and btnStop only with LIMIT_STOPMONEY_GATHING. It gives btnStop the caption
 * "停止收款" and tags both buttons "Ar", where overdueMoneyAp writes "Ap".
 */
using Galbenia.Windows.Controls;
using System.Collections;
using Galbenia.Windows.Common;
using Carpa.Collections;

namespace CarpaClient
{
    /// <summary>
    /// 应收款逾期信息数据类
    /// </summary>
    public class overdueMoneyAr : IndexPageGridBase
    {
        #region //************构造方法

        public overdueMoneyAr(PageAction action) : base(action) { }

        public overdueMoneyAr(Form form) : base(form) { }

        public override System.Collections.IList GetDataSource()
        {            
            return SetDatasource;
        }
        public override string GridName()
        {
            return "overdueGrid";
        }
        #endregion    

        public override void Execute()
        {
            base.Execute();
            Button qx = _form.FindControl("btnQx") as Button;
            qx.IsVisible = Limit.SET_NO_ALERT_DAY;
            qx.Tag = "Ar";

            Button jz = _form.FindControl("btnStop") as Button;
            jz.IsVisible = Limit.LIMIT_STOPMONEY_GATHING;
            jz.Text = "停止收款";
            jz.Tag = "Ar";

            // The replacement text is cleared on both amount columns whatever the permissions,
            // unlike overdueMoneyAp, which masks them without LIMIT_CHECKCOSTPRICE.
            grid.Columns["total"].ReplaceText = "";
            grid.Columns["qktotal"].ReplaceText = "";

        }
    }
}
