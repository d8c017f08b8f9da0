/*
 * Search page for business-partner records (往来单位) that delegates edit, delete, save and group-path
 * work to a BaseUtilsClient under mode code "B". Handlers take ids from the selected grid row, or
 * from the pager's query parameters when no row is selected. Initialize creates the helper with
 * this action, whose BaseIntf and BaseFzPathIntf members forward to the server proxy, so
 * Initialize must run before any handler.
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
    public class BtypeSearchAction : PageAction<BtypeSearchForm, BtypeSearchServiceProxy>, BaseIntf, BaseFzPathIntf
    {
        /// <summary>
        /// Shared helper, null until Initialize assigns it.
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
            // No selection means no edit.
            if (selData == null) return;
            string typeid = selData["typeid"].ToString();
            // The current enabled state of the edit button is passed on as the download flag.
            bool IsDownLoad = Form.btnEdit.IsEnabled;
            baseClient.doEdit(Form, "B", typeid, IsDownLoad, 0);
        }

        #region 删除

        internal void doDelete(object sender, System.EventArgs e)
        {
            baseClient.doDelete(Form.grid, "btype");
        }
        #endregion

        #region 保存

        internal void doConfirm(object sender, System.EventArgs e)
        {
            IHashObject aData = Form.SaveData();
            // Only the form goes to the helper's confirm step.
            baseClient.doConfirm1(Form);
        }

        #endregion

        #region 分组
        internal void doFzGetPath(object sender, System.EventArgs e)
        {
            // With a selected row, its typeid and fullname become the parent. Otherwise the pager
            // query's typeid is used and the name stays "". Example: query typeid "002" with no
            // selection gives parid "002", parname "".
            IHashObject selData = Form.grid.SelectedRowData;
            IHashObject queryData = Form.grid.Pager.QueryParams;
            string queryParentId = queryData.GetValue<string>("typeid");

            string parid = "";
            string parname = "";
            if (selData != null)
            {
                parid = selData.GetValue<string>("typeid", "");
                parname = selData.GetValue<string>("fullname", "");
            }
            else
            {
                parid = queryParentId;
            }

            // Unlike the account page, no branch id is passed.
            baseClient.FzGetPath(Form, "B", parid, parname, "往来单位");
        }
        #endregion

        #region DataGrid的GetRowNo
        internal void doGetNoRows(object sender, DataGridGetRowNoEventArgs e)
        {
            // A fresh traveler fills the row number for each call.
            GetRowNoTraveler t = new GetRowNoTraveler();
            t.GetRowNo(sender,e);
        }
        #endregion

        #region 列表 MouseEnter
        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // The hover tooltip takes its edit state from enableEdit cast to bool, with no per-row
            // exception.
            bool btnenabled = (bool)Form.enableEdit.Value;
            SetTipBaseTraveler t = new SetTipBaseTraveler(btnenabled);

            t.SetTipBase(sender, e);
        }
        #endregion
        #endregion

        #region Web Method


        /// <summary>
        /// BaseFzPathIntf member: the lookup goes to the proxy, and the result returns via
        /// onSuccess.
        /// </summary>
        public void FzGetPath(string mode, string typeid, WebServiceSucceedEventHandler<string> onSuccess)
        {
            Service.FzGetPath(mode, typeid, onSuccess);
        }

        public void BaseDelete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // Forwards deletion of obj for pagerId to the proxy's Delete.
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

        public void BranchType(string BaseType, string typeid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // Passes the branch-type query straight to the proxy.
            Service.BranchType(BaseType, typeid, onSuccess);
        }
        #endregion
        public BtypeSearchAction(BtypeSearchForm form) : base(form) { }

        public BtypeSearchAction(){}

        protected override BtypeSearchForm CreateForm()
        {
            // Builds the form from Base/BtypeSearch.gaml.
            return GamlReader.LoadForm<BtypeSearchForm>("Base/BtypeSearch.gaml");
        }
    }
}
