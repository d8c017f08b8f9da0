/*
 * Lets the user pick an employee from a grid and return it to the caller. Only a row whose
 * "sonnum" is zero or less can be picked: it is stored in ReturnRowData, copied into PageParams,
 * and the form closes with OK. The filter box reloads the grid from the top level with the typed
 * text.
 */
using System;
using System.Collections.Generic;


using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;


using CarpaServer.SalePlan.Proxy;
using Carpa.Collections;
using Carpa.Net;
using CarpaClient.Base;

namespace CarpaClient.SalePlan
{
    public class SalePlanEtypeSeletorAction : 
        PageAction<SalePlanEtypeSeletorForm, SalePlanEtypeSeletorServiceProxy>
    {
        /// <summary>
        /// Holds the row last accepted by doRowDblClick; it stays null until a leaf row is chosen.
        /// </summary>
        IHashObject _retRow;
        public IHashObject ReturnRowData
        {
            get
            {
                return this._retRow;
            }
            set
            {
                this._retRow = value;
            }
        }

        public override void Initialize()
        {
            base.Initialize();
            string Filter = PageParams.GetValue<string>("FilterStr");
            bool isFilter = string.IsNullOrEmpty(Filter);
            bool isShow= Limit.LIMIT_EMPLOYEE_BASE_ADDNEW;
            // The add-employee area is shown only with the employee add-new permission.
            Form.HSpacerAdd.IsVisible = isShow;
        }

        public void doRowDblClick(object sender, EventArgs e)
        {
            IHashObject item = Form.grid.SelectedRowData;
            if (item == null) return;

            int num = item.GetValue<int>("sonnum");
            // Rows with child entries ("sonnum" above zero) are ignored, so only leaf rows can be
            // returned.
            if (num <= 0)
            {
                this.ReturnRowData = item;
                item.CopyTo(PageParams);
                Form.DoOk();
            }
        }

        public void doBtnSelectClick(object sender, EventArgs e)
        {
            // The select button uses the double-click path, so the same leaf-only rule applies.
            doRowDblClick(sender,e);
        }

        public void doAddEtype(object sender, EventArgs e)
        {
            BaseUtilsClient.doAddBaseInfo(Form, Form.grid.SelectedRowData, "Employee");
        }

        public void doFilter(object sender, EventArgs e)
        {
            string filterStr = Convert.ToString(Form.filter.Value);
            // An empty filter clears the grid's layer first; the pager is then refreshed either
            // way.
            if (string.IsNullOrEmpty(filterStr))
                Form.grid.ClearLayer();

            IHashObject QueryParams = new HashObject();
            // The empty "parid" makes the query start from the top level instead of the group
            // currently open.
            QueryParams["parid"] = string.Empty;
            QueryParams["filter"] = filterStr;

            Form.grid.Pager.Refresh(QueryParams);

        }      

        #region .ctor

        public SalePlanEtypeSeletorAction(SalePlanEtypeSeletorForm form) : base(form) { }
        public SalePlanEtypeSeletorAction() : base() { }
        protected override SalePlanEtypeSeletorForm CreateForm()
        {
            return GamlReader.LoadForm<SalePlanEtypeSeletorForm>("SalePlan/SalePlanEtypeSeletor.gaml");
        }

        #endregion
    }
}
