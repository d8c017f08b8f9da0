/*
 * Drives the multi-barcode mapping page for products. Initialize reads eight assist-type entries
 * from the server context to set up the eight selectors, and it hides the Customer column. The
 * flag field connects ShowData and grid_ConfigResetted: the Customer column can only be shown
 * again after a query has run and the server reports that multiple barcodes exist. Editing and
 * priority changes open other actions as modal pages and refresh the grid when those pages close,
 * while the clear actions call the service and refresh the pager only when the result is 0.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Proxy;
using CarpaServer.Base.Proxy;
using Carpa.Net;
using CarpaClient.Common;
using Galbenia.Windows;
using CarpaClient.Selector;
using System.Collections;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Base
{
    public class USetPtypeMutliBarCodeAction : PageAction<USetPtypeMutliBarCodeForm, USetPtypeMutliBarCodeServiceProxy>
    {
        /// <summary>
        /// Stays false until ShowData runs a query. It is never reset afterwards.
        /// </summary>
        private bool flag = false;

        public override void Initialize()
        {
            base.Initialize();
            InitAttribType();

            Form.grid.ConfigResetted += grid_ConfigResetted;
            // The Customer column is expanded and then hidden right away, so it exists in the grid
            // before any query. grid_ConfigResetted decides later whether it is shown.
            Form.grid.ExpandColumn("Customer", new HashObject());
            Form.grid.FindColumn("Customer").IsVisible = false;
            // Sets the characters that the barcode entry field filters out.
            Form.EntryCode.FilterChars = "'\"~$%^&<>?|`×[]§";
        }

        private void grid_ConfigResetted(object sender, EventArgs e)
        {
            // isMultiBarExist is called synchronously each time the grid configuration is reset.
            // The column is shown only when it returns true and a query has already run.
            if (Service.isMultiBarExist())
            {
                if (flag)
                {
                    Form.grid.FindColumn("Customer").IsVisible = true;
                }
                else
                {
                    Form.grid.FindColumn("Customer").IsVisible = false;
                }
            }
            else
            {
                Form.grid.FindColumn("Customer").IsVisible = false;
            }

        }

        /// <summary>
        /// Expects at least eight entries in the server context's AssisttypeList, each with
        /// readonly, fullname and typeid keys; with fewer entries, or a missing key, this method
        /// throws. Selector n takes its enabled state, label and parent id from entry n-1.
        /// </summary>
        private void InitAttribType()
        {
            IList typeList = ServerContext["AssisttypeList"] as IList;
            IHashObject Atypeao = typeList[0] as IHashObject;
            IHashObject Atypebo = typeList[1] as IHashObject;
            IHashObject Atypeco = typeList[2] as IHashObject;
            IHashObject Atypedo = typeList[3] as IHashObject;
            IHashObject Atypeeo = typeList[4] as IHashObject;
            IHashObject Atypefo = typeList[5] as IHashObject;
            IHashObject Atypego = typeList[6] as IHashObject;
            IHashObject Atypeho = typeList[7] as IHashObject;

            // The readonly value is unboxed directly, so it must be stored as a bool.
            Form.sOtype1.IsEnabled = (bool)Atypeao["readonly"];
            Form.sOtype2.IsEnabled = (bool)Atypebo["readonly"];
            Form.sOtype3.IsEnabled = (bool)Atypeco["readonly"];
            Form.sOtype4.IsEnabled = (bool)Atypedo["readonly"];
            Form.sOtype5.IsEnabled = (bool)Atypeeo["readonly"];
            Form.sOtype6.IsEnabled = (bool)Atypefo["readonly"];
            Form.sOtype7.IsEnabled = (bool)Atypego["readonly"];
            Form.sOtype8.IsEnabled = (bool)Atypeho["readonly"];

            Form.sOtype1.Label = Atypeao["fullname"].ToString();
            Form.sOtype2.Label = Atypebo["fullname"].ToString();
            Form.sOtype3.Label = Atypeco["fullname"].ToString();
            Form.sOtype4.Label = Atypedo["fullname"].ToString();
            Form.sOtype5.Label = Atypeeo["fullname"].ToString();
            Form.sOtype6.Label = Atypefo["fullname"].ToString();
            Form.sOtype7.Label = Atypego["fullname"].ToString();
            Form.sOtype8.Label = Atypeho["fullname"].ToString();

            // The type id is written both to the hidden parent-id field and, below, into the
            // matching selector's parent-id setting.
            Form.otypeParentId1.Value = Atypeao["typeid"].ToString();
            Form.otypeParentId2.Value = Atypebo["typeid"].ToString();
            Form.otypeParentId3.Value = Atypeco["typeid"].ToString();
            Form.otypeParentId4.Value = Atypedo["typeid"].ToString();
            Form.otypeParentId5.Value = Atypeeo["typeid"].ToString();
            Form.otypeParentId6.Value = Atypefo["typeid"].ToString();
            Form.otypeParentId7.Value = Atypego["typeid"].ToString();
            Form.otypeParentId8.Value = Atypeho["typeid"].ToString();

            CarpaClient.Selector.SelectorUtils.SetSelectorEditParentId(Form.sOtype1, Atypeao["typeid"].ToString());
            CarpaClient.Selector.SelectorUtils.SetSelectorEditParentId(Form.sOtype2, Atypebo["typeid"].ToString());
            CarpaClient.Selector.SelectorUtils.SetSelectorEditParentId(Form.sOtype3, Atypeco["typeid"].ToString());
            CarpaClient.Selector.SelectorUtils.SetSelectorEditParentId(Form.sOtype4, Atypedo["typeid"].ToString());
            CarpaClient.Selector.SelectorUtils.SetSelectorEditParentId(Form.sOtype5, Atypeeo["typeid"].ToString());
            CarpaClient.Selector.SelectorUtils.SetSelectorEditParentId(Form.sOtype6, Atypefo["typeid"].ToString());
            CarpaClient.Selector.SelectorUtils.SetSelectorEditParentId(Form.sOtype7, Atypego["typeid"].ToString());
            CarpaClient.Selector.SelectorUtils.SetSelectorEditParentId(Form.sOtype8, Atypeho["typeid"].ToString());
        }

        internal void ShowData(object sender, EventArgs e)
        {
            // Set before the refresh so that any configuration reset that follows can show the
            // Customer column.
            flag = true;
            // The form's current values become the pager's query condition.
            IHashObject condition = Form.SaveData();
            Form.grid.Pager.Refresh(condition);
        }

        internal void doEdit(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null) return;
            // The edit permission is read from the form field bjqx; the value "False" blocks
            // editing without any message.
            if(Form.bjqx.Value.ToString() == "False")
            {
                return; 
            }
            // The guid is captured before the modal opens so that the close handler can find the
            // same row.
            string guid = data["guid"].ToString();
            PageAction pager = new USetPtypeBarCodeAction();
          
            // Passes the row's product, color and size ids together with their display names to
            // the barcode editor page.
            pager.PageParams["ptypeid"] = data["ptypeid"].ToString();
            pager.PageParams["pctypeid"] = data["pctypeid"].ToString();
            pager.PageParams["pstypeid"] = data["pstypeid"].ToString();
            pager.PageParams["ptypeid_pusercode"] = data["ptypeid_pusercode"].ToString();
            pager.PageParams["ptypeid_pfullname"] = data["ptypeid_pfullname"].ToString();
            pager.PageParams["pctypeid_pcfullname"] = data["pctypeid_pcfullname"].ToString();
            pager.PageParams["pstypeid_psfullname"] = data["pstypeid_psfullname"].ToString();
            pager.ExecuteModal();
            Form fm = pager.Form;
            fm.Closed += (sender1, e1) =>
            {
                // Only the edited row is reloaded, looked up by guid, rather than the whole page.
                Form.grid.PagerModifyRowData("guid", guid);
            };
        }

        internal void doCurClear(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null) return;
            IHashObject p = new HashObject();
            p["ptypeid"] = data["ptypeid"].ToString();
            // The color and size ids are converted to integers, so a non-numeric value throws a
            // FormatException before any service call.
            p["colorid"] = Convert.ToInt32(data["pctypeid"].ToString());
            p["sizeid"] = Convert.ToInt32(data["pstypeid"].ToString());

            Service.CurClear(p, result =>
            {
                // A result of 0 means the clear succeeded. Any other result leaves the grid as it
                // is.
                if (result == 0)
                {
                    this.Form.GetControl<DataGrid>("grid").Pager.Refresh();
                }
            });
        }
        internal void doClear(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null) return;
            string ptypeid = data["ptypeid"].ToString();
            // Asks for confirmation before clearing every mapping code of the selected product;
            // the service is called only if the user confirms.
            MessageBoxConfirm.ConfirmOk("确认清除本商品的所有对照码吗？", () =>
            {
                Service.PtypeClear(ptypeid, result =>
                {
                    if (result == 0)
                    {
                        this.Form.GetControl<DataGrid>("grid").Pager.Refresh();
                    }
                });
            });
        }
        internal void doEditPrecedence(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null) return;
            string ptypeid = data["ptypeid"].ToString();
            string ptypeid_pusercode = data["ptypeid_pusercode"].ToString();
            string ptypeid_pfullname = data["ptypeid_pfullname"].ToString();
            PageAction pager = new UUpdateBarCodePRIAction();
            pager.PageParams["ptypeid"] = data["ptypeid"].ToString();
            pager.PageParams["ptypeid_pusercode"] = data["ptypeid_pusercode"].ToString();
            pager.PageParams["ptypeid_pfullname"] = data["ptypeid_pfullname"].ToString();

            pager.ExecuteModal();
            Form fm = pager.Form;
            fm.Closed += (sender1, e1) =>
            {
                // The priority editor can change several rows, so the whole page is refreshed
                // instead of a single row.
                Form.grid.Pager.Refresh();
            };
        }
        internal void doEditAllPrecedence(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null) return;
          
            // Opens the page that edits priorities for all products. A grid row must be selected
            // for this to run, but no row data is passed to the page.
            PageAction pager = new UUpdateBarCodePRIAllAction();
            pager.ExecuteModal();
            Form fm = pager.Form;
            fm.Closed += (sender1, e1) =>
            {
                Form.grid.Pager.Refresh();
            };
        }
        internal void doImport(object sender, EventArgs e)
        {
            MessageBox.Show("优先级和打印优先还等讨论");
        }
        internal void doInport(object sender, EventArgs e)
        {
            // Passes a comma-separated list of two import template file names, with an empty
            // string as the second argument.
            CommonUtils.RunImport(Form.acReport, "", "系统码+对照码名称+对照码条码.xml,商品编号+商品名称+颜色+尺码+对照码名称+对照码条码模板.xml");
        }
        public USetPtypeMutliBarCodeAction(USetPtypeMutliBarCodeForm form)
            : base(form)
        {

        }

        public USetPtypeMutliBarCodeAction()
        {

        }

        protected override USetPtypeMutliBarCodeForm CreateForm()
        {
            return GamlReader.LoadForm<USetPtypeMutliBarCodeForm>("Base/USetPtypeMutliBarCode.gaml");
        }

    }
}
