/*
 * Search page for branch records (分支机构) with the same helper-driven structure as the other base
 * search pages, using mode code "BC". Two branch ids, 00001 and 00004, are handled as system
 * records. The edit and delete handlers check for them before calling the helper, and the hover
 * tooltip shows them as not editable. BaseUtilsClient is created in Initialize with this action,
 * whose BaseIntf and BaseFzPathIntf members forward to the server proxy, so Initialize must run
 * before any handler.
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
    public class BranchSearchAction : PageAction<BranchSearchForm, BranchSearchServiceProxy>, BaseIntf, BaseFzPathIntf
    {
        /// <summary>
        /// Helper built in Initialize with this action as owner; every event handler below depends
        /// on it.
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
            // Nothing happens when no row is selected.
            if (selData == null) return;
            string bctypeid = selData["bctypeid"].ToString();
            // CheckError receives a condition that is true for ids 00001 and 00004, together with
            // the message that system information cannot be modified. doDelete and doRowMouseEnter
            // test the same pair of ids.
            UIUtils.CheckError(bctypeid == "00001" || bctypeid == "00004", "系统信息，不能修改");
            bool IsDownLoad = Form.btnEdit.IsEnabled;

            // BC is the mode code, and the record's bctypeid is passed as the id.
            baseClient.doEdit(Form, "BC", bctypeid, IsDownLoad, 0);
        }

        #region 删除

        internal void doDelete(object sender, System.EventArgs e)
        {
            //选中行数据
            IHashObject seldata = Form.grid.SelectedRowData;
            // With no selection there is nothing to check or delete.
            if (seldata == null) return;

            //是否系统分店
            string bctypeid = seldata["bctypeid"].ToString();
            // The same system-id test as in doEdit, here with the message that system information
            // cannot be deleted, runs before the helper is called.
            UIUtils.CheckError(bctypeid == "00001" || bctypeid == "00004", "系统信息，不能删除");

            // The helper deletes the grid's selected record under the key branch.
            baseClient.doDelete(Form.grid, "branch");
        }
        #endregion

        #region 保存

        internal void doConfirm(object sender, System.EventArgs e)
        {
            IHashObject aData = Form.SaveData();
            // Unlike the account page, confirm passes only the form to the helper.
            baseClient.doConfirm1(Form);
        }

        #endregion

        #region 分组
        internal void doFzGetPath(object sender, System.EventArgs e)
        {
            IHashObject selData = Form.grid.SelectedRowData;
            IHashObject queryData = Form.grid.Pager.QueryParams;
            string queryParentId = queryData.GetValue<string>("typeid");

            string parid = "";
            string parname = "";
            if (selData != null)
            {
                // fullname is read without a default value, unlike typeid.
                parid = selData.GetValue<string>("typeid", "");
                parname = selData.GetValue<string>("fullname");
            }
            else
            {
                parid = queryParentId;
            }

            // No branch id argument is passed, unlike the account page.
            baseClient.FzGetPath(Form, "BC", parid, parname, "分支机构");
        }
        #endregion

        #region DataGrid的GetRowNo
        internal void doGetNoRows(object sender, DataGridGetRowNoEventArgs e)
        {
            GetRowNoTraveler t = new GetRowNoTraveler();
            t.GetRowNo(sender, e);
        }
        #endregion

        #region 列表 MouseEnter
        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            bool btnenabled = (bool)Form.enableEdit.Value;
            // RowData is cast to HashObject. When it is null, the system-id test is skipped and
            // enableEdit decides alone.
            Carpa.Collections.HashObject rowData = (Carpa.Collections.HashObject)e.RowData;

            string strBctypeId = "";
            if (rowData != null)
            {
                strBctypeId = rowData.GetValue<string>("bctypeid", "");
                // System rows force the tooltip's edit state to false, and other rows keep
                // enableEdit. Example: enableEdit true with bctypeid 00004 gives false, and with
                // 00002 gives true.
                btnenabled = (strBctypeId == "00001" || strBctypeId == "00004") ? false : btnenabled;
            }

            SetTipBaseTraveler t = new SetTipBaseTraveler(btnenabled);
            t.SetTipBase(sender, e);
        }
        #endregion
        #endregion

        #region Web Method


        /// <summary>
        /// BaseFzPathIntf member: passes the path lookup to the proxy, with the result returned
        /// through onSuccess.
        /// </summary>
        public void FzGetPath(string mode, string typeid, WebServiceSucceedEventHandler<string> onSuccess)
        {
            Service.FzGetPath(mode, typeid, onSuccess);
        }

        public void BaseDelete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // Forwards deletion of obj for the given pager id to the proxy.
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
            // Forwards the branch-type query to the proxy unchanged.
            Service.BranchType(BaseType, typeid, onSuccess);
        }
        #endregion
        public BranchSearchAction(BranchSearchForm form) : base(form) { }

        public BranchSearchAction() { }

        protected override BranchSearchForm CreateForm()
        {
            // Loads the form from the Base/BranchSearch.gaml layout.
            return GamlReader.LoadForm<BranchSearchForm>("Base/BranchSearch.gaml");
        }
    }
}
