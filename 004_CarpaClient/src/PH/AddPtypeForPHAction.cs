/*
 * Runs a product picker dialog. Initialize sets up eight auxiliary-type selectors from the
 * AssisttypeList in the server context. ShowData reloads the grid with the saved form data plus a
 * _stat flag. doOk warns when nothing is selected. Otherwise it puts the selected grid items into
 * PageParams and closes the form with OK.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Selector;
using CarpaServer.PH.Proxy;
using Galbenia.Windows;
using Galbenia.Windows.Common;

namespace CarpaClient.PH
{
    public class AddPtypeForPHAction : PageAction<AddPtypeForPHForm, AddPtypeForPHServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            InitAttribType();
        }

        /// <summary>
        /// Requires AssisttypeList to be an IList with at least eight entries. If it is not an
        /// IList, the as cast yields null and the indexing fails. Entry i drives the i+1-th
        /// selector, so index 0 feeds sOtype1 and index 7 feeds sOtype8. Each entry must supply
        /// readonly, fullname and typeid.
        /// </summary>
        private void InitAttribType()
        {
            System.Collections.IList AssisttypeList = ((GamlContext)ServerContext)["AssisttypeList"] as System.Collections.IList;

            IHashObject ext01 = (IHashObject)AssisttypeList[0];
            IHashObject ext02 = (IHashObject)AssisttypeList[1];
            IHashObject ext03 = (IHashObject)AssisttypeList[2];
            IHashObject ext04 = (IHashObject)AssisttypeList[3];
            IHashObject ext05 = (IHashObject)AssisttypeList[4];
            IHashObject ext06 = (IHashObject)AssisttypeList[5];
            IHashObject ext07 = (IHashObject)AssisttypeList[6];
            IHashObject ext08 = (IHashObject)AssisttypeList[7];
            
            // Each entry's readonly value, which must be a boolean for the cast, is assigned as-is
            // to the matching selector's IsEnabled.
            this.Form.sOtype1.IsEnabled = (bool)ext01["readonly"];
            this.Form.sOtype2.IsEnabled = (bool)ext02["readonly"];
            this.Form.sOtype3.IsEnabled = (bool)ext03["readonly"];
            this.Form.sOtype4.IsEnabled = (bool)ext04["readonly"];
            this.Form.sOtype5.IsEnabled = (bool)ext05["readonly"];
            this.Form.sOtype6.IsEnabled = (bool)ext06["readonly"];
            this.Form.sOtype7.IsEnabled = (bool)ext07["readonly"];
            this.Form.sOtype8.IsEnabled = (bool)ext08["readonly"];

            // The selector captions come from each entry's fullname.
            this.Form.sOtype1.Label = ext01["fullname"].ToString();
            this.Form.sOtype2.Label = ext02["fullname"].ToString();
            this.Form.sOtype3.Label = ext03["fullname"].ToString();
            this.Form.sOtype4.Label = ext04["fullname"].ToString();
            this.Form.sOtype5.Label = ext05["fullname"].ToString();
            this.Form.sOtype6.Label = ext06["fullname"].ToString();
            this.Form.sOtype7.Label = ext07["fullname"].ToString();
            this.Form.sOtype8.Label = ext08["fullname"].ToString();

            // The same typeid goes into the otypeParentId field here and into the selector's edit
            // parent id below. This keeps the saved form data and the selector using one parent.
            this.Form.otypeParentId1.Value = ext01["typeid"].ToString();
            this.Form.otypeParentId2.Value = ext02["typeid"].ToString();
            this.Form.otypeParentId3.Value = ext03["typeid"].ToString();
            this.Form.otypeParentId4.Value = ext04["typeid"].ToString();
            this.Form.otypeParentId5.Value = ext05["typeid"].ToString();
            this.Form.otypeParentId6.Value = ext06["typeid"].ToString();
            this.Form.otypeParentId7.Value = ext07["typeid"].ToString();
            this.Form.otypeParentId8.Value = ext08["typeid"].ToString();

            SelectorUtils.SetSelectorEditParentId(this.Form.sOtype1, ext01["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(this.Form.sOtype2, ext02["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(this.Form.sOtype3, ext03["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(this.Form.sOtype4, ext04["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(this.Form.sOtype5, ext05["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(this.Form.sOtype6, ext06["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(this.Form.sOtype7, ext07["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(this.Form.sOtype8, ext08["typeid"].ToString());
        }
        
        internal void ShowData(object sender, EventArgs e)
        {
            // Sets _stat to true in the query data on every reload.
            IHashObject cdata = this.Form.SaveData().Clone();
           
            cdata["_stat"] = true; 
            this.Form.GetControl<DataGrid>("grid").Pager.Refresh(cdata);
        }

        /// <summary>
        /// If no grid item is selected, the dialog shows a warning and stays open. Otherwise
        /// SelectItems is stored in PageParams before DoOk, so it is in place once the form closes
        /// with OK.
        /// </summary>
        internal void doOk(object sender, EventArgs e)
        {
            if (this.Form.grid.SelectedItems.Count == 0)
            {
                MessageBox.Show("请选择需要添加的商品！");
            }
            else
            {
                this.PageParams["SelectItems"] = this.Form.grid.SelectedItems;
                this.Form.DoOk();
            }
        }
        
        #region  构造函数和CreateForm

        /// <summary>
        /// Wraps a form that has already been built.
        /// </summary>
        public AddPtypeForPHAction(AddPtypeForPHForm form) : base(form)
        {
        }

        public AddPtypeForPHAction()
        {
        }

        /// <summary>
        /// Builds the form from its GAML layout file.
        /// </summary>
        protected override AddPtypeForPHForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<AddPtypeForPHForm>("PH/AddPtypeForPH.gaml");
        }

        #endregion
    }
}
