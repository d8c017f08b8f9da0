/*
 * Defines the form for the stock batch screen, laid out in Report/CheckGoodsBatchKW.gaml and
 * backed by CheckGoodsBatchKWAction. The handler methods bound in the layout pass sender and
 * arguments straight to the action's method of the same name, so all behaviour and state live in
 * the action.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

using CarpaClient.Common;
using CarpaClient.Report;
using CarpaClient.Init;


using CarpaServer.Report.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;

using Galbenia.Windows.Gaml;

using GraspControls;


using CarpaClient;
using CarpaClient.Common;



using Carpa.Net;


namespace CarpaClient.Report
{
    /// <summary>
    /// 期初库存表，盘点库存表,实物库存表
    /// </summary>
    [GamlForm(Path = "Report/CheckGoodsBatchKW.gaml")]
    public partial class CheckGoodsBatchKWForm : ReportForm<CheckGoodsBatchKWAction, CheckGoodsBatchKWServiceProxy>
    {
        #region 初始化方法
        /// <summary>
        /// 构造函数1
        /// </summary>
        /// <param name="initAction">期初库存录入Action</param>
        public CheckGoodsBatchKWForm(CheckGoodsBatchKWAction initAction)
            : base(initAction)
        {
        }

        /// <summary>
        /// 构造函数2
        /// </summary>
        /// <param name="gaml"></param>
        /// <param name="form"></param>
        public CheckGoodsBatchKWForm(string gaml, CheckGoodsBatchKWForm form)
            : base(gaml, form)
        {

        }

        /// <summary>
        /// 构造函数3
        /// </summary> 
        public CheckGoodsBatchKWForm() { }
        #endregion

        /// <summary>
        /// Opens the location selector; the action updates the location label and reloads the grid.
        /// </summary>
        internal void DoChangeSL(object sender, EventArgs e)
        {
            Action.DoChangeSL(sender, e);
        }

        internal void DoKwtypeChange(object sender, EventArgs e)
        {
            Action.DoKwtypeChange(sender, e);
        }

        internal void DoFormLoaded(object sender, EventArgs e)
        {
            Action.DoFormLoaded(sender, e);
        }

        internal void DoGridPopopMenuLoaded(object sender, XWGridPopopMenuEventArgs e)
        {
            Action.DoGridPopopMenuLoaded(sender, e);
        }

        /// <summary>
        /// Adding, modifying, selecting and confirming all run through the action, which checks the
        /// mode and the operator's rights first.
        /// </summary>
        internal void DoAdd(object sender, EventArgs e)
        {
            Action.DoAdd(sender, e);
        }

        internal void DoConfirmClick(object sender, EventArgs e)
        {
            Action.DoConfirmClick(sender, e);
        }

        internal void DoMainGridRowDoubleClick(object sender, EventArgs e)
        {
            Action.DoMainGridRowDoubleClick(sender, e);
        }

        internal void DoModify(object sender, EventArgs e)
        {
            Action.DoModify(sender, e);
        }

        internal void DoSelect(object sender, EventArgs e)
        {
            Action.DoSelect(sender, e);
        }
    }
}
