/*
 * Couples two grids and a report action to the action object. The report action gets its master
 * data through DoMasterData and its detail lists through DoInitDetailList. The button calls
 * showexplain. billnumberids is a hidden field fetched together with the grids.
 */
using System;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using System.Windows;
using CarpaClient.Utils;

namespace CarpaClient.Vch
{
    public class ContinuousPrintForm : Form
    {
        /// <summary>
        /// These fields are declared outside the layout region, but InitializeAction fills them
        /// like the others.
        /// </summary>
        internal HiddenField billnumberids;
        internal XWGrid grid;
        internal XWGrid grid2;

        #region 布局

        protected override void InitializeAction()
        {
            billnumberids = this.GetControl<HiddenField>("billnumberids");
            grid = this.GetControl<XWGrid>("grid");
            grid2 = this.GetControl<XWGrid>("grid2");
            ReportAction __reportAction1 = this.GetControl<ReportAction>("__reportAction1");
            Button __button1 = this.GetControl<Button>("__button1");
            ContinuousPrintAction action = (ContinuousPrintAction)this.Action;

            #region 事件挂钩
            __reportAction1.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(action.DoMasterData);
            __reportAction1.InitDetailList += new EventHandler<ReportInitDetailListEventArgs>(action.DoInitDetailList);
            __button1.Click += new EventHandler(action.showexplain);
            #endregion
        }
        #endregion

        public ContinuousPrintForm()
        {

        }


    }
}
