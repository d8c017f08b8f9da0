/*
 * Search page for a grid of account records (会计科目) that hands edit, delete, save and group-path
 * work to a BaseUtilsClient using mode code "A". Handlers read the selected grid row, or the
 * pager's current query when nothing is selected, and pass the ids to that helper. The helper is
 * built in Initialize with this action, which also implements BaseIntf and BaseFzPathIntf. Those
 * interface methods forward to the server proxy, so Initialize must run before any handler.
 */
using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using CarpaServer.Base.Proxy;
namespace CarpaClient.Base
{
    public class AtypeSearchAction : PageAction<AtypeSearchForm, AtypeSearchServiceProxy>, BaseIntf, BaseFzPathIntf
    {
        /// <summary>
        /// Shared helper created in Initialize with this action as its owner; it stays null until
        /// Initialize runs.
        /// </summary>
        private BaseUtilsClient baseClient;

        public override void Initialize()
        {
            base.Initialize();
            baseClient = new BaseUtilsClient(this);
        }

        #region event

        internal void doEdit(object sender, System.EventArgs e)
        {
            IHashObject selData = Form.grid.SelectedRowData;
            // With no selected row, nothing happens.
            if (selData == null) return;
            string typeid = selData["typeid"].ToString();
            // The edit button's enabled state at the moment of the click is passed on as the
            // download flag.
            bool IsDownLoad = Form.btnEdit.IsEnabled;
            baseClient.doEdit(Form, "A", typeid, IsDownLoad, 0);
        }

        #region 删除

        internal void doDelete(object sender, System.EventArgs e)
        {
            baseClient.doDelete(Form.grid, "Atype");
        }
        #endregion

        #region 保存

        internal void doConfirm(object sender, System.EventArgs e)
        {
            // jmtype and type are read as ints from the saved form data and passed with the form
            // to the helper's confirm step.
            IHashObject aData = Form.SaveData();
            int jmType = aData.GetValue<int>("jmtype");
            int type = aData.GetValue<int>("type");
            baseClient.doConfirm1(Form, jmType, type);
        }

        #endregion

        #region 分组
        internal void doFzGetPath(object sender, System.EventArgs e)
        {
            // The selected row supplies parent id, full name and branch. With no selection, only
            // the pager query's typeid is used. Example: no row selected and the query has typeid
            // "001" gives parid "001", parname "" and branchid "".
            IHashObject selData = Form.grid.SelectedRowData;
            IHashObject queryData = Form.grid.Pager.QueryParams;
            string queryParentId = queryData.GetValue<string>("typeid");

            string parid = "";
            string parname = "";
            string branchid = "";
            if (selData != null)
            {
                parid = selData.GetValue<string>("typeid", "");
                parname = selData.GetValue<string>("fullname", "");
                branchid = selData.GetValue<string>("branchid", "");
            }
            else
            {
                parid = queryParentId;
            }

            baseClient.FzGetPath(Form, "A", parid, parname, "会计科目", branchid);
        }
        #endregion

        #region DataGrid的GetRowNo
        internal void doGetNoRows(object sender, DataGridGetRowNoEventArgs e)
        {
            // A new traveler is created for each call to fill in the row number.
            GetRowNoTraveler t = new GetRowNoTraveler();
            t.GetRowNo(sender, e);
        }
        #endregion

        #region 列表 MouseEnter
        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // enableEdit.Value is cast to bool, so the tooltip shows the same edit state for every
            // row here.
            bool btnenabled = (bool)Form.enableEdit.Value;
            SetTipBaseTraveler t = new SetTipBaseTraveler(btnenabled);

            t.SetTipBase(sender, e);
        }
        #endregion
        #endregion

        #region Web Method


        /// <summary>
        /// BaseFzPathIntf member: forwards the path lookup to the proxy, and the result arrives
        /// through onSuccess.
        /// </summary>
        public void FzGetPath(string mode, string typeid, WebServiceSucceedEventHandler<string> onSuccess)
        {
            Service.FzGetPath(mode, typeid, onSuccess);
        }

        /// <summary>
        /// Forwards deletion of obj for the given pager id to the proxy's Delete.
        /// </summary>
        public void BaseDelete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Service.Delete(obj, pagerId, onSuccess);
        }

        public void BaseStop(IHashObject obj, string pagerId, bool showStopped, WebServiceSucceedEventHandler<bool> onSuccess)
        {
        }

        public void BaseStart(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
        }

        public void getAtypesLimits(string parid, string type, WebServiceSucceedEventHandler<IHashObject> result)
        {

        }

        /// <summary>
        /// Forwards the branch-type query for BaseType and typeid to the proxy.
        /// </summary>
        public void BranchType(string BaseType, string typeid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Service.BranchType(BaseType, typeid, onSuccess);
        }
        #endregion
        public AtypeSearchAction(AtypeSearchForm form) : base(form) { }

        public AtypeSearchAction() { }

        protected override AtypeSearchForm CreateForm()
        {
            // Builds the form from the Base/AtypeSearch.gaml layout.
            return GamlReader.LoadForm<AtypeSearchForm>("Base/AtypeSearch.gaml");
        }
    }
}
