using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Common
{
    /// <summary>
    /// Single pick of an asset business type (AssetBusinessTypeSelector's page); ReturnData holds
    /// the id and name of the chosen row. D_AssetBusinessTypeSelectorAction is its multi-pick twin.
    /// </summary>
    public class AssetBusinessTypeSelectorAction : PageAction<AssetBusinessTypeSelectorForm, AssetBusinessTypeSelectorServiceProxy>
    {
        public IHashObject ReturnData { get; private set; }

        public AssetBusinessTypeSelectorAction(AssetBusinessTypeSelectorForm form) : base(form) { }
        public AssetBusinessTypeSelectorAction() { }

        protected override AssetBusinessTypeSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<AssetBusinessTypeSelectorForm>("Common/AssetBusinessTypeSelector.gaml");
        }

        public void doFilter(object sender, EventArgs e)
        {
            IHashObject parameters = new HashObject();
            parameters["search"] = Convert.ToString(Form.search.Value);
            Form.grid.Pager.Refresh(parameters);
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            UIUtils.CheckError(row == null, "请选择基本信息！");
            IHashObject returnData = new HashObject();
            returnData["id"] = row["id"];
            returnData["fullname"] = row["fullname"];
            ReturnData = returnData;
            Form.DoOk();
        }
    }
}
