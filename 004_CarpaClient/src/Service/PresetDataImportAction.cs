using System;
using System.Collections;
using System.Text;
using Carpa.Collections;
using CarpaClient.Plug;
using CarpaServer.Service.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Service
{
    /// <summary>
    /// 数据导入(新): imports the preset data of the industry chosen in dp_Tables
    /// (PresetDataImportService.Import), the items ticked in selectedItem1 to selectedItem4 going
    /// in as indexes 0 to 3, and shows the answer as Account/AccountTableImportAction, the
    /// template import of its pair, shows its own ("导入结果", ExplainTextDialogAction). Where
    /// branches are used (SysData.IfSType) the data goes to the branches of stypeFullName, else
    /// to 00001 as there. The import type "1" clears the branches' data first (ClearData; no
    /// file numbers the types).
    /// </summary>
    public class PresetDataImportAction : PageAction<PresetDataImportForm, PresetDataImportServiceProxy>
    {
        public PresetDataImportAction(PresetDataImportForm form)
            : base(form)
        {
        }

        public PresetDataImportAction()
        {
        }

        protected override PresetDataImportForm CreateForm()
        {
            return GamlReader.LoadForm<PresetDataImportForm>("Service/PresetDataImport.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            Form.stypepanel.IsVisible = SysData.IfSType;
        }

        /// <summary>
        /// The subid of the industry chosen in dp_Tables, else the page's own subid.
        /// </summary>
        private int GetSubId()
        {
            IHashObject selected = Form.dp_Tables.SelectedItem as IHashObject;
            if (selected != null) return selected.GetValue<int>("subid", 0);
            return Convert.ToInt32(Form.subid.Value ?? 0);
        }

        internal void DoImport(object sender, EventArgs e)
        {
            IList listItem = new ArrayList();
            if (Form.selectedItem1.IsChecked)
                listItem.Add(0);
            if (Form.selectedItem2.IsChecked)
                listItem.Add(1);
            if (Form.selectedItem3.IsChecked)
                listItem.Add(2);
            if (Form.selectedItem4.IsChecked)
                listItem.Add(3);
            string stypeids = SysData.IfSType ? Convert.ToString(Form.stypeFullName.Value) : "00001";
            string sfullname = SysData.IfSType ? Form.stypeFullName.Text : string.Empty;
            int subid = GetSubId();
            if (Convert.ToString(Form.importtype.Value) == "1")
            {
                Service.ClearData(listItem, stypeids, delegate(string cleared) { Import(listItem, stypeids, sfullname, subid); });
            }
            else
            {
                Import(listItem, stypeids, sfullname, subid);
            }
        }

        private void Import(IList listItem, string stypeids, string sfullname, int subid)
        {
            Service.Import(listItem, stypeids, sfullname, subid, delegate(IList result)
            {
                StringBuilder txt = new StringBuilder();
                if (result != null)
                {
                    foreach (object line in result) txt.AppendLine(Convert.ToString(line));
                }
                PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.ExplainTextDialogAction));
                action.PageParams["title"] = "导入结果";
                action.PageParams["txt"] = txt.ToString();
                action.ExecuteModal();
            });
        }
    }
}
