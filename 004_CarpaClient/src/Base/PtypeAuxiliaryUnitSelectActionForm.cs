/*
 * Looks up the auxiliary-unit selection grid by name and turns both a row double-click and Enter
 * on a row into a doConfirm call on PtypeAuxiliaryUnitSelectActionAction.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using System.ComponentModel;

namespace CarpaClient.Base
{
    public class PtypeAuxiliaryUnitSelectActionForm : Form
    {

        #region 自动生成变量声明
        internal XWGrid grid;
        #endregion


        #region 自动生成方法
        /// <summary>
        /// 初始化变量 
        /// 使用时先删除下列自动生成样例标志
        /// 以后重新修改Action时要删除有关字段
        /// </summary>
        protected override void InitializeAction()
        {

            //下方为自动生成
            grid = GetControl<XWGrid>("grid");
            PtypeAuxiliaryUnitSelectActionAction act = (PtypeAuxiliaryUnitSelectActionAction)Action;
            // Double-click and Enter on a row both go to doConfirm, but Enter passes
            // CancelEventArgs while double-click passes plain EventArgs.
            grid.RowDoubleClick += new EventHandler(act.doConfirm);
            grid.RowEnterPress += new EventHandler<CancelEventArgs>(act.doConfirm);
        }
        #endregion
    }
}
