/*
 * Sets up the home page's "overdueGrid" panel for overdue payables. Execute shows btnQx only with
 * LIMIT_OUTDATE_PAYCANCEL and btnStop only with LIMIT_OUTDATE_PAYSTOP. It gives btnStop the
 * caption "停止付款" and tags both buttons "Ap". overdueMoneyAr writes "Ar" and its own caption to
 * buttons of the same names.
 */
using Galbenia.Windows;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using System.Collections;
using Carpa.Collections;

namespace CarpaClient
{
    /// <summary>
    /// 应付款逾期信息数据类
    /// </summary>
    public class overdueMoneyAp : IndexPageGridBase
    {
        #region //************构造函数
        public overdueMoneyAp(PageAction action) : base(action) { }

        public overdueMoneyAp(Form form) : base(form) { }

        /// <summary>
        /// 获取数据源
        /// </summary>
        /// <returns></returns>
        public override System.Collections.IList GetDataSource()
        {            
            return SetDatasource;
        }        
        #endregion     

       

        /// <summary>
        /// 数据执行
        /// </summary>
        public override void Execute()
        {
            base.Execute();
            Button qx = _form.FindControl("btnQx") as Button;
            qx.IsVisible = Limit.LIMIT_OUTDATE_PAYCANCEL;
            qx.Tag = "Ap";            

            Button jz = _form.FindControl("btnStop") as Button;
            jz.IsVisible = Limit.LIMIT_OUTDATE_PAYSTOP;
            jz.Text = "停止付款";
            jz.Tag = "Ap";
            
            // Amounts in total and qktotal show as "****" unless the user has
            // LIMIT_CHECKCOSTPRICE. overdueMoneyAr leaves them unmasked.
            grid.Columns["total"].ReplaceText = (Limit.LIMIT_CHECKCOSTPRICE) ? "" : "****";
            grid.Columns["qktotal"].ReplaceText = (Limit.LIMIT_CHECKCOSTPRICE) ? "" : "****"; 

        }

        public override string GridName()
        {
            return "overdueGrid";
        }
    }


   

 }
