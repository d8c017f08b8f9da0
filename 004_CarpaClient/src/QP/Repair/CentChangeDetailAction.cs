/*
 * Shows the paged report defined in CentChangeDetail.gaml. Initialize hides the stypeid column
 * unless SysData.IfSType is set. Export and print each follow their own permission flag. The grid
 * handlers open the bill behind a row and show row tooltips.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaClient.Utils;
using CarpaServer.QP.Repair.Proxy;
using Carpa.Silverlight.Framework;

namespace CarpaClient.QP.Repair
{
	public class CentChangeDetailAction : ReportBasePager<CentChangeDetailForm, CentChangeDetailServiceProxy>
	{
        #region Event

        public CentChangeDetailAction(CentChangeDetailForm form)
            : base(form)
		{
		}

        public CentChangeDetailAction()
        {
        }

        #endregion

        #region override function

        public override void Initialize()
        {
 	        base.Initialize();
            // Assumes the gaml grid defines a column named stypeid.
            Form.grid.Columns["stypeid"].IsVisible = SysData.IfSType;
        }

        public override bool ExportLimit()
        {
            // Export is tied to the LIMIT_QP_JFDHCX_EXPORT permission, separate from printing.
            return Limit.LIMIT_QP_JFDHCX_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_QP_JFDHCX_PRINT;
        }

        #endregion

        #region doEvent

        /// <summary>
        /// 单据查看功能。
        /// </summary>
        public void doShowBill(object sender, EventArgs e)
        {
            // Opens the bill for the current row of Form.grid in AuditBill mode.
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }

        /// <summary>
        /// 鼠标在DataGrid的单元上移动事件处理程序
        /// 适用于附带表格消息栏目的表格,可根据鼠标所在列动态显示行信息.
        /// </summary>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // Tooltip content comes from SetTipDetailTraveler, using the row under the mouse.
            new SetTipDetailTraveler().Set(sender, e);
        }

        #endregion

        protected override CentChangeDetailForm CreateForm()
        {
            return GamlReader.LoadForm<CentChangeDetailForm>("QP/Repair/CentChangeDetail.gaml");
        }
    }
}
