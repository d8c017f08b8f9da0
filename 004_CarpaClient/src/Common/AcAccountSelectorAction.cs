/*
 * Provides an account picker dialog with a level tree beside a paged grid. Typing a filter hides
 * the tree and widens the grid. Confirming a leaf row fetches its assist items from the service,
 * stores the row as ReturnValue, closes the dialog through DoOk and refreshes the client base-info
 * cache for accounts. After each data bind, leaf rows flagged islimit 0 have their code and names
 * masked. doAdd opens the account editor modally and reloads the grid when it closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Utils;
using CarpaServer.Common.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.Common
{
    public class AcAccountSelectorAction : PageAction<AcAccountSelectorForm, AcAccountSelectorServiceProxy>
    {
        public AcAccountSelectorAction(AcAccountSelectorForm form)
            : base(form)
        {
        }

        public AcAccountSelectorAction()
        {
        }

        protected override AcAccountSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<AcAccountSelectorForm>("Common/AcAccountSelector.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // The Add button only shows for users holding the new-account permission; doQuery may
            // later show it again for such users whenever the filter is empty.
            Form.Add.IsVisible = Limit.LIMIT_ATYPE_BASE_ADDNEW;
            TreeVisible();
        }

        /// <summary>
        /// Stays null until a leaf row has been confirmed in doBtnSelectClick.
        /// </summary>
        IHashObject _ReturnValue;
        public IHashObject ReturnValue
        {
            get { return _ReturnValue; }
            private set { _ReturnValue = value; }
        }

        public void doBtnSelectClick(object sender, EventArgs e)
        {
            int rowindex = Form.grid.SelectedRowIndex;
            if (rowindex < 0)
            {
                return;
            }
            var rowdata = GetRowData(rowindex);
            // GetRowData yields an empty HashObject when the grid throws, so a failed read leaves
            // the dialog open with nothing returned.
            if (rowdata.Count > 0)
            {
                // Rows with child accounts (sonnum > 0, missing treated as 0) are group nodes and
                // cannot be picked.
                if (rowdata.GetValue("sonnum", 0) > 0)
                {
                    return;
                }
                // The request sent to GetAssistItems is the page parameters plus the chosen
                // typeid.
                ReturnValue = new HashObject();
                PageParams.CopyTo(ReturnValue);
                ReturnValue["typeid"] = rowdata["typeid"];
                Service.GetAssistItems(ReturnValue, delegate(IList result){
                            // Inside the callback the request object is replaced by the row data
                            // itself. It receives asslist when items exist and facnt 0 otherwise;
                            // the cache update after DoOk reads typeid from that row.
                            ReturnValue= rowdata ;
                            if (result.Count >0)
                            {
                                ReturnValue["asslist"] = result;
                            }
                            else
                            {
                                ReturnValue["facnt"] = 0;
                            }

                            Form.DoOk();
                            //更新客户端基本信息选择框的缓存
                            XWClientBaseInfoCache.UpdateCache("account", "typeid", ReturnValue["typeid"]);

                 });
                
            }
        }


        private IHashObject GetRowData(int index)
        {
            try
            {
                return this.Form.grid.GetRowData(index);
            }
            catch
            {
                return new HashObject();//空数据
            }
        }

        public void doTreeViewChange(object sender, EventArgs e)
        {
            TreeNode treenode = Form.tree.SelectedNode;
            // The selected node's Data is cast to IHashObject and its typeid, together with the
            // current filter text, drives the grid refresh.
            IHashObject nodeData = treenode.Data as IHashObject;
            IHashObject searchparams = new HashObject();
            searchparams["typeid"] = nodeData["typeid"];
            searchparams["stypeid"] = PageParams["stypeid"];
            searchparams["datafield"] = "";
            searchparams["filter"] = Form.filter.Value ?? "";
            Form.grid.Pager.Refresh(searchparams, () => { });
        }

        public void doQuery(object sender, EventArgs e)
        {
            TreeNode treenode = Form.tree.SelectedNode;
            IHashObject nodeData = new HashObject();
            if (treenode != null)
            {
                nodeData = (treenode.Data ?? new HashObject()) as IHashObject;//选择的节点层数据
            }
            // With no selected node or empty node data the query falls back to "00001". A
            // non-empty filter sends an empty typeid instead of the node.
            string typeid = nodeData.Count > 0 ? nodeData["typeid"].ToString() : "00001";
            var value = Form.filter.Value ?? "";

            IHashObject parms = new HashObject();
            parms["typeid"] = value.Equals("") ? typeid : "";

            parms["stypeid"] = PageParams["stypeid"];
            parms["datafield"] = "";
            parms["filter"] = value;
            // After the refresh the layout is recomputed, and Add shows only when the filter is
            // empty and the user holds LIMIT_ATYPE_BASE_ADDNEW.
            Form.grid.Pager.Refresh(parms, delegate() { TreeVisible(); Form.Add.IsVisible = value.Equals("") && Limit.LIMIT_ATYPE_BASE_ADDNEW; });
        }

        private void TreeVisible()
        {
            // Empty filter: tree shown and grid 500 wide; any filter text: tree hidden and grid
            // 630 wide. The height is 360 in both cases.
            var value = Form.filter.Value ?? "";
            this.Form.tree.IsVisible = value.ToString().Equals("");
            var width = value.ToString().Equals("") ? 500 : 630;
            Form.grid.Width = width;

            Form.grid.Height = 360;
        }

        public void doAdd(object sender, EventArgs e)
        {
            //增加
            IHashObject rowdata = Form.grid.SelectedRowData;
            UIUtils.CheckError(rowdata == null, "未选中科目，如果没有科目，请在科目表中分配科目！");
            // For one produceName value the selected row's stypeid is forced to "00001". Otherwise
            // a row whose fleveal is 2, or missing and so defaulting to 2, is rejected.
            if (AppUtilsClient.produceName == "V3")
                rowdata["stypeid"] = "00001";
            else
                UIUtils.CheckError(rowdata == null || rowdata.GetValue("fleveal", 2) == 2, "不允许新增一级科目！");

            IHashObject _params = new HashObject();
            _params["action"] = "ACTION_BLANKNEW";
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Base.Ac_AccountEditAction));
            _params.CopyTo(action.PageParams);
            rowdata.CopyTo(action.PageParams);
            // The grid reloads when the editor closes, so a newly added account appears without a
            // manual refresh.
            action.Form.Closed += delegate(object send, EventArgs arg) { Form.grid.Pager.Refresh(); };
            action.ExecuteModal();
        }

        public void doFormLoaded(object sender, EventArgs e)
        {
            // When the dialog loads with filter text already present, Add stays hidden until
            // doQuery re-evaluates it.
            if (Form.filter.Text != "")  Form.Add.IsVisible = false;
        }

        internal void thCloseing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }


        public void doGridAfterDataBind(object sender, EventArgs e)
        {
            var form = Form;
            var lst = form.grid.SaveData();
            if (lst != null)
            {
                for (int i = 0; i < lst.Count; i++)
                {
                    var ret = lst[i] as IHashObject;
                    // islimit defaults to 1 and sonnum to 0, so only leaf rows explicitly flagged
                    // islimit 0 are masked. Each masked row is written back by its index in the
                    // saved list.
                    if (ret.GetValue("islimit", 1).Equals(0) && ret.GetValue("sonnum", 0) <= 0)
                    {
                        ret["keyid_usercode"] = "******";
                        ret["keyid_fullname"] = "******";
                        ret["fullname"] = "******";
                        form.grid.ModifyRowData(i, ret);
                    }
                }
            }
        }
    }
}
