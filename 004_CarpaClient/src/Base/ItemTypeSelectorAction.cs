/*
 * Lets the user pick one row in a grid form and hands it back: doOk copies the grid's selected row
 * into the public itemTypeData field and only then calls Form.DoOk, so code reacting to the form's
 * OK can read the chosen row there.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Common;

namespace CarpaClient.Base
{
    public class ItemTypeSelectorAction : PageAction<ItemTypeSelectorForm, ItemTypeSelectorServiceProxy>
    {
        #region Initialize
        /// <summary>
        /// Null until doOk finds a selected row.
        /// </summary>
        public IHashObject itemTypeData;
        public override void Initialize()
        {
            base.Initialize();
        }

        #endregion

        #region binding
        public void doOk(object sender, System.EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            // With no selection the form stays open and itemTypeData keeps its earlier value.
            if (data == null)
            {
                MessageBox.Show("未选择项目类别！");
                return;
            }
            itemTypeData = data;
            Form.DoOk();
        }
        #endregion

        #region constructor

        public ItemTypeSelectorAction(ItemTypeSelectorForm form)
            : base(form)
        {
        }

        public ItemTypeSelectorAction()
        {
        }

        #endregion

        protected override ItemTypeSelectorForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<ItemTypeSelectorForm>("Base/ItemTypeSelector.gaml");
        }
    }
}
