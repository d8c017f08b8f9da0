/*
 * Report page of an employee's lift figures per product, with permission checks for export and
 * print and two drill-downs. Each drill-down clones this page's parameters, adds keys from the
 * selected row, and opens the target action in an MDI window, so the child page starts from this
 * report's filters.
 */
using System;

using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaClient.Stat;
using CarpaClient.Plug;
using CarpaServer.Stat.Proxy;

namespace CarpaClient.Stat
{
    public class EmployeeLiftPtypeDetailBaseAction : ReportBasePager<EmployeeLiftPtypeDetailBaseForm, EmployeeLiftPtypeDetailBaseServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_EMPLOYEE_LIFT_QUERY_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_EMPLOYEE_LIFT_QUERY_PRINT;
        }

        public void doShowDetail(object sender, EventArgs e)
        {
            IHashObject selected = Form.grid.SelectedRowData;
            // With no selected row there is nothing to drill into.
            if (selected == null)
                return;

            IHashObject param = Form.PageParams.Clone();
            // A typeid of TCDSP is sent as an empty ptypeid; any other typeid is passed as is.
            param["ptypeid"] = selected.GetValue<string>("typeid") == "TCDSP" ? "" : selected["typeid"];
            PageAction action = ObjectFactory.Create<PageAction>(typeof(EmployeeLiftBillDetailBaseAction));
            action.PageParams = param;
            action.ExecuteMDI();
        }


        public void doLiftSub(object sender, EventArgs e)
        {
            IHashObject selected = Form.grid.SelectedRowData;
            if (selected == null) return;
            IHashObject param = Form.PageParams.Clone();
            // The employee comes from the etypeid control's current value, and the row's substr is
            // passed under the key subStr.
            param["etypeid"] = Form.etypeid.Value;
            param["subStr"] = selected["substr"];
            PageAction action = ObjectFactory.Create<PageAction>(typeof(EmployeeLiftSubAction));
            action.PageParams = param;
            action.ExecuteMDI();
        }
        public void doMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // Row hover is handed to SetTipLineTraveler, which receives the grid and the event
            // arguments.
            new SetTipLineTraveler().Set(sender, e);
        }

        #region 构造函数

        public EmployeeLiftPtypeDetailBaseAction(EmployeeLiftPtypeDetailBaseForm form)
            : base(form)
        {
        }

        public EmployeeLiftPtypeDetailBaseAction()
        {
        }
        #endregion 构造函数

        #region 方法

        /// <summary>
        /// 创建窗体
        /// </summary>
        protected override EmployeeLiftPtypeDetailBaseForm CreateForm()
        {
            return GamlReader.LoadForm<EmployeeLiftPtypeDetailBaseForm>("Stat/EmployeeLiftPtypeDetailBase.gaml");
        }
        #endregion 方法
    }
}
