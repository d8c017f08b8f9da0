/*
 * Drives the multi-select branch tree page used by VerifyStypeSelector. retData maps each checked
 * row's trimmed typeid to its fullname, and SaveChange updates it from the visible grid whenever a
 * column value changes. Moving into a child layer is allowed only for unchecked parents. That move
 * sets the isshow page parameter so that AfterDataBind re-checks rows already in retData when the
 * new layer binds. Confirm needs at least one selection and closes the form with DoOk, leaving
 * retData for the owning selector to read.
 */
using System;
using System.Windows.Browser;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;
using System.ComponentModel;


namespace CarpaClient.Common
{
    public class VerifyStypeSelectorAction : PageAction<VerifyStypeSelectorForm, VerifyStypeSelectorServiceProxy>
    {
        /// <summary>
        /// This field is public so the owning selector can read the selection after the page
        /// closes. It is replaced with an empty object on each Initialize.
        /// </summary>
        public IHashObject retData;
        public override void Initialize()
        {
            base.Initialize();
            Form.grid.Focus();
            // isshow starts false, so the first binding does not try to restore any checks.
            PageParams["isshow"] = false;
            retData = new HashObject();
            
        }
        void SaveChange()
        {
            XWGrid grid = Form.grid;
            // Only rows in the current grid are visited. Entries for rows on other layers stay in
            // retData, which keeps selections across layer moves.
            for (int i = 0; i < grid.RowCount; i++)
            {
                IHashObject rowData = grid.GetRowData(i);
                string typeid = rowData["typeid"].ToString().Trim();
                if (rowData.GetValue<bool>("selected"))
                {
                    retData[typeid] = rowData["fullname"];
                }
                else
                {
                    // Unchecking a row drops its id; the check avoids removing a key that is
                    // absent.
                    if (retData.ContainsKey(typeid))
                        retData.Remove(typeid);
                }
            }
        }
        internal void DoubleClick(object sender, EventArgs e)
        {
            IHashObject pvalue = Form.grid.SelectedRowData;
            if (pvalue.GetValue<int>("sonnum") > 0)
            {
                // A checked parent may not be entered, because its selection already covers it. An
                // unchecked parent moves down through the next button.
                if (pvalue.GetValue<bool>("selected"))
                    UIUtils.CheckError(true, "父节点已经被选中，不能进入！");
                else
                    Form.btnNext.DoClick();
            }
        }
        internal void AfterDataBind(object sender, EventArgs e)
        {
            // This runs only after a forward layer move. For each stored typeid it finds the
            // matching row, marks it selected, writes it back and stops at the first match.
            if (PageParams.GetValue<bool>("isshow"))
            {
                if (retData == null || retData.Count == 0)
                    return;
                XWGrid grid = Form.grid;
                foreach (var item in retData)
                {
                    for (int i = 0; i < grid.RowCount; i++)
                    {
                        IHashObject temp = grid.GetRowData(i);
                        string typeid = temp["typeid"].ToString().Trim();
                        if (typeid == item.Key)
                        {
                            temp["selected"] = true;
                            grid.ModifyRowData(i, temp, true);
                            break;
                        }
                    }
                }
            }      
              }
        internal void EnterPress(object sender, CancelEventArgs e)
        {
            // With nothing selected, Enter shows a message instead of confirming.
            if (retData == null || retData.Count == 0)
                MessageBox.Show("请选择分支机构!");
            else
                doConfirm(sender, e);
        }
        internal void doConfirm(object sender, EventArgs e)
        {
            UIUtils.CheckError(retData == null || retData.Count == 0, "请选择分支机构!");
            // isshow is reset, so a later binding does not restore checks until another layer move
            // sets it.
            PageParams["isshow"] = false;
            Form.DoOk();
        }
        internal void doFilter(object sender, EventArgs e)
        {
            IHashObject parms1 = new HashObject();
            parms1["search"] = Convert.ToString(Form.txtSearch.Value);
            parms1["operatorid"] = UserInfo.UserID;
            // These are the same parameters as VerifyStypeSelector.DoButtonClick, except that
            // search comes from this page's own text box.
            parms1["type"] = 0;
            parms1["parid"] = "00000";
            Form.grid.Pager.Refresh(parms1);
        }
       
       internal void DoLayerChanging(object sender, XWGridLayerChangingEventArgs e)
       {
           // Only forward moves are checked. A missing selection or a leaf returns without
           // touching e.Cancel.
           if (e.IsNext)
           {
               IHashObject pvalue = Form.grid.SelectedRowData;
               if (pvalue == null || pvalue.GetValue<int>("sonnum") == 0)
                   return;
               if (!pvalue.GetValue<bool>("selected"))
               {
                   PageParams["isshow"] = true;
                   e.Cancel = false;
               }
               else
               {
                   UIUtils.CheckError(true, "父节点已经被选中，不能进入！");
                   e.Cancel = true;
               }
           }
       }
        internal void ckOnChange(object sender, ColumnChangeEventArgs e)
        {
            // Every column change rebuilds the selection from the whole visible grid, not just
            // from the changed row.
            SaveChange();
        }

        #region ToBeAdded Methods and Constructors

        public VerifyStypeSelectorAction(VerifyStypeSelectorForm form)
            : base(form)
        {
        }
        public VerifyStypeSelectorAction()
        {
        }

        #endregion
        protected override VerifyStypeSelectorForm CreateForm()
        {
            return (VerifyStypeSelectorForm)GamlReader.LoadForm<VerifyStypeSelectorForm>("Common/VerifyStypeSelector.gaml");
        }
    }
}
