/*
 * Lets the user pick products for barcode printing. When the page parameter isprintno is set,
 * Initialize narrows the product selector with an SQL filter, and it always hides the orderid
 * column. doStat loads the grid through its pager, using the form's values as the query, and warns
 * when nothing comes back. The selection handlers check, clear or invert rows, and doSave closes
 * the form once at least one row is checked.
 */
using System;
using CarpaClient;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Common;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Selector;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Base
{
    /// <summary>
    /// 商品打印尺码选择Action文件
    /// 在此创建事件处理方法及其他方法，并不要手工修改InitializeComponent()方法。
    /// </summary>
    public class UBarPrintSelPtypeAction : PageAction<UBarPrintSelPtypeForm, UBarPrintSelPtypeServiceProxy>
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // With isprintno set, a leaf product (SonNum 0) passes only if a BarCodeItem row with
            // ItemNo '14' exists for its FormatID. A parent passes only if such a row exists for
            // some undeleted leaf whose ParID starts with the parent's TypeID.
            if (PageParams.GetValue<bool>("isprintno", false))
            {
                string sqlforwhere = " AND 1= CASE WHEN SonNum<>0  " +
                                     " THEN ( CASE WHEN EXISTS( SELECT 1 FROM dbo.BarCodeItem ba WHERE ba.ItemNo='14' AND ba.PlanId IN(SELECT FormatID FROM dbo.Ptype pt WHERE pt.SonNum=0 AND pt.Deleted=0 AND pt.ParID LIKE a.TypeID+'%')) THEN 1 ELSE 0 END) " +
                                     " ELSE ( CASE WHEN EXISTS( SELECT 1 FROM dbo.BarCodeItem ba WHERE ba.ItemNo='14' AND ba.planid=FormatID) THEN 1 ELSE 0 END) END ";
                Form.sPtype.SelectorPageParams["sqlforwhere"] = sqlforwhere;
            }
            // Every column named orderid is hidden, not just the first one found.
            for (int i = 0; i < Form.grid.Columns.Count; i++)
            {
                if (Form.grid.Columns[i].Name == "orderid")
                    Form.grid.Columns[i].IsVisible = false;
            }
        }

        #region 事件处理方法
        internal void doStat(object sender, EventArgs e)
        {
            IHashObject en = Form.SaveData();
            // The empty-result check runs in the refresh callback, after the new rows are loaded.
            // The message names the extra requirement only when isprintno is set.
            Form.grid.Pager.Refresh(en, () =>
            {
                if (Form.grid.SaveData().Count <= 0 && !PageParams.GetValue<bool>("isprintno", false))
                {
                    Galbenia.Windows.Common.MessageBox.Show("您选择的商品没有条码，请重新选择。");
                }
                if (Form.grid.SaveData().Count <= 0 && PageParams.GetValue<bool>("isprintno", false))
                {
                    Galbenia.Windows.Common.MessageBox.Show("您选择的商品没有条码或未配置流水码，请重新选择。");
                }
            });
        }
        internal void doSave(object sender, EventArgs e)
        {
            // Closing needs at least one row and at least one checked row; otherwise the click
            // does nothing and shows no message.
            if (Form.grid.RecordCount < 1)
                return;
            if ( Form.grid.SelectedItems.Count < 1 )
                return;
            Form.DoOk();
        }

        internal void doselall(object sender, EventArgs e)
        {
            Form.grid.SelectAll();
        }

        internal void doallclear(object sender, EventArgs e)
        {
            Form.grid.DeselectAll();
        }

        /// <summary>
        /// Inverts every row's selection, e.g. with rows 1 and 3 of 4 selected, rows 2 and 4 end up
        /// selected.
        /// </summary>
        internal void doselchange(object sender, EventArgs e)
        {
            for (int i = 0; i < Form.grid.RecordCount; i++)
            {
                Form.grid.SetRowSelected(i, !Form.grid.GetRowSelected(i));
            }
        }
        /// <summary>
        /// Marks every loaded row as selected, one row at a time.
        /// </summary>
        internal void doAfter(object sender, EventArgs e)
        {
            for (int i = 0; i < Form.grid.RecordCount; i++)
            {
                Form.grid.SetRowSelected(i,true);
            }
        }
        #endregion
        #region 代码生成器生成方法
        /// <summary>
        /// 无参构造函数
        /// </summary>
        public UBarPrintSelPtypeAction(UBarPrintSelPtypeForm form)
            : base(form)
        {
        }

        /// <summary>
        /// 无参构造函数
        /// </summary>
        public UBarPrintSelPtypeAction()
            : base()
        {
        }

        /// <summary>
        /// 创建Form实例
        /// </summary>
        protected override UBarPrintSelPtypeForm CreateForm()
        {
            return GamlReader.LoadForm<UBarPrintSelPtypeForm>("Base/UBarPrintSelPtype.gaml");
        }
        #endregion

        #region Service的回调方法
        /// <summary>
        /// Repeats the empty-result warnings from doStat's refresh callback, choosing the message
        /// by isprintno in the same way.
        /// </summary>
        private void auc()
        {
			if (Form.grid.SaveData().Count <= 0 && !PageParams.GetValue<bool>("isprintno", false))
                    {
                        Galbenia.Windows.Common.MessageBox.Show("您选择的商品没有条码，请重新选择。");
                    }
                    if (Form.grid.SaveData().Count <= 0 && PageParams.GetValue<bool>("isprintno", false))
                    {
                        Galbenia.Windows.Common.MessageBox.Show("您选择的商品没有条码或未配置流水码，请重新选择。");
                    }
        }
        #endregion
    }
}
