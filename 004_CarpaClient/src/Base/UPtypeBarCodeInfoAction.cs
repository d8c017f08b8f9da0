/*
 * Shows barcode information for items, filtered by eight assist-type selectors whose labels and
 * parent ids come from the server context. Initialize sets up the selectors once from the
 * AssisttypeList entries. ShowData then sends the form's saved data as the grid pager's query
 * parameters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using CarpaClient.vch;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using CarpaClient.Selector;
using CarpaServer.Base.Proxy;
using System.Windows.Browser;

namespace CarpaClient.Base
{
    public class UPtypeBarCodeInfoAction : PageAction<UPtypeBarCodeInfoForm, UPtypeBarCodeInfoServiceProxy>
    {
        public UPtypeBarCodeInfoAction(UPtypeBarCodeInfoForm form)
            : base(form)
        { 
        }

        public UPtypeBarCodeInfoAction()
        { 
        }

        protected override UPtypeBarCodeInfoForm CreateForm()
        {
            // Builds the form from its gaml layout at this path.
            return GamlReader.LoadForm<UPtypeBarCodeInfoForm>("Base/UPtypeBarCodeInfo.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();

            // The selectors are set up after base initialization, so Form and ServerContext are
            // available.
            InitAttribType();
        }

        #region 编码属性
        private void InitAttribType()
        {
            // AssisttypeList must hold at least eight entries in a fixed order. Entry 0 sets up
            // sOtype1 and otypeParentId1, entry 7 sets up sOtype8 and otypeParentId8. A missing
            // list or fewer entries makes these lookups throw.
            IList glist = ServerContext["AssisttypeList"] as IList;
            IHashObject o1 = (IHashObject)glist[0];
            IHashObject o2 = (IHashObject)glist[1];
            IHashObject o3 = (IHashObject)glist[2];
            IHashObject o4 = (IHashObject)glist[3];
            IHashObject o5 = (IHashObject)glist[4];
            IHashObject o6 = (IHashObject)glist[5];
            IHashObject o7 = (IHashObject)glist[6];
            IHashObject o8 = (IHashObject)glist[7];

            Form.sOtype1.IsEnabled = (Boolean)o1["readonly"];
            Form.sOtype2.IsEnabled = (Boolean)o2["readonly"];
            Form.sOtype3.IsEnabled = (Boolean)o3["readonly"];
            Form.sOtype4.IsEnabled = (Boolean)o4["readonly"];
            Form.sOtype5.IsEnabled = (Boolean)o5["readonly"];
            Form.sOtype6.IsEnabled = (Boolean)o6["readonly"];
            Form.sOtype7.IsEnabled = (Boolean)o7["readonly"];
            Form.sOtype8.IsEnabled = (Boolean)o8["readonly"];

            // Each entry's fullname becomes the caption of its selector, so the labels follow the
            // server list.
            Form.sOtype1.Label = o1["fullname"].ToString();
            Form.sOtype2.Label = o2["fullname"].ToString();
            Form.sOtype3.Label = o3["fullname"].ToString();
            Form.sOtype4.Label = o4["fullname"].ToString();
            Form.sOtype5.Label = o5["fullname"].ToString();
            Form.sOtype6.Label = o6["fullname"].ToString();
            Form.sOtype7.Label = o7["fullname"].ToString();
            Form.sOtype8.Label = o8["fullname"].ToString();

            // Each typeid is stored in the matching otypeParentId field and is also given to its
            // selector below.
            Form.otypeParentId1.Value = o1["typeid"].ToString();
            Form.otypeParentId2.Value = o2["typeid"].ToString();
            Form.otypeParentId3.Value = o3["typeid"].ToString();
            Form.otypeParentId4.Value = o4["typeid"].ToString();
            Form.otypeParentId5.Value = o5["typeid"].ToString();
            Form.otypeParentId6.Value = o6["typeid"].ToString();
            Form.otypeParentId7.Value = o7["typeid"].ToString();
            Form.otypeParentId8.Value = o8["typeid"].ToString();

            // SelectorUtils receives the same typeid for the selector at the same position.
            SelectorUtils.SetSelectorEditParentId(Form.sOtype1, o1["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype2, o2["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype3, o3["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype4, o4["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype5, o5["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype6, o6["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype7, o7["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype8, o8["typeid"].ToString());

        }

        #endregion

        internal void ShowData(object sender, EventArgs e)
        {
            // The saved form data goes to the pager unchanged, so the grid query receives whatever
            // values the form holds.
            IHashObject paras = Form.SaveData();
             
            //刷新表格
            Form.grid.Pager.Refresh(paras);

        }











    }
}
