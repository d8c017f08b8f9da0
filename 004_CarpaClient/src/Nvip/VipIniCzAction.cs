/*
 * Report page listing opening stored-value balances (one of the bill types this dialog screens is
 * a member's starting stored value), with filter, edit and import actions. Buttons and the stype
 * field are enabled or shown from permission flags and SysData in Initialize. doGridPagerRefresh
 * opens a modal input page; on OK, its data becomes the grid query and the stype label is
 * refreshed through the service. Edits go through doModify, also used by row double-click, and
 * both reload the current grid page after the child page confirms.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using CarpaServer.Nvip.Proxy;
using CarpaClient.Report;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using ImportUtils = CarpaClient.ImportOCX.ImportUtils;
using CarpaClient.Plug;
using Carpa.Net;

namespace CarpaClient.Nvip
{
    public class VipIniCzAction : ReportBasePager<VipIniCzForm, VipIniCzServiceProxy>
    {
        public VipIniCzAction(VipIniCzForm form)
            : base(form)
        {

        }

        public VipIniCzAction()
            : base()
        {

        }

        protected override VipIniCzForm CreateForm()
        {
            return GamlReader.LoadForm<VipIniCzForm>("Nvip/VipIniCz.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // The stype filter only shows when SysData.IfSType is set; the edit and import buttons
            // follow their own permission flags.
            this.Form.stype.IsVisible = SysData.IfSType;
            this.Form.btnEdit.IsEnabled = Limit.LIMIT_VIP_INISTORED_EDIT;
            this.Form.btnImport.IsEnabled = Limit.LIMIT_VIP_INISTORED_IMPORT;
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_INI_STORED_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_INI_STORED_PRINT;
        }


        /// <summary>
        /// The Ok handler is attached after ExecuteModal returns, so the grid refresh runs whenever
        /// the input page's form raises Ok.
        /// </summary>
        public void doGridPagerRefresh(object sender, System.EventArgs e)
        {
            IHashObject po = new HashObject();
            po["notre"] = 1;
            var action = ObjectFactory.Create<PageAction>(typeof(VipIniCzInputAction));
            action.PageParams = po;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                // typename from the input page is copied to vipcardtype so the query carries the
                // card type under the key the grid query uses.
                IHashObject data = action.Form.SaveData(false, true);
                data["vipcardtype"] = data.GetValue<string>("typename", "");
                doStypeTextChanged(data.GetValue<string>("stypeid", ""));
                GridPagerRefresh.doGridPagerRefresh(data, null, null, this.Form.grid);
            };
        }


        internal void doModify(object sender, System.EventArgs e)
        {
            // Checked here as well as on the button, because double-click reaches this method
            // without going through the disabled button.
            if (Limit.LIMIT_VIP_INISTORED_EDIT == false) return;
            var row = this.Form.grid.SelectedRowData;
            if (row == null) return;
            var action = ObjectFactory.Create<PageAction>(typeof(VipIniCzEditAction));
            action.PageParams = row;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                this.Form.grid.Pager.RefreshPage();
            };
        }

        /// <summary>
        /// Reports an error when the grid has no records; otherwise sends the import template name
        /// plus the serialized stypeid to ImportUtils, then reloads the grid.
        /// </summary>
        internal void ImportData(object sender, System.EventArgs e)
        {
            UIUtils.CheckError(this.Form.grid.RecordCount == 0, "无任何数据!");
            var jo = new HashObject();
            // When PageParams has no stypeid, the value "00001" is used.
            jo["stypeid"] = PageParams.GetValue<string>("stypeid", "00001");
            var joString = ImportUtils.Add(jo);
            ImportUtils.SendConfigData("会员期初储值余额导入模板.xml", joString);
            this.Form.grid.Pager.Refresh();
        }

        internal void doRowDoubleClick(object sender, System.EventArgs e)
        {
            doModify(sender, e);
        }

        /// <summary>
        /// The service call is asynchronous; the label is set only when the callback returns the
        /// lookup result.
        /// </summary>
        internal void doStypeTextChanged(string stypeid)
        {
            Service.getStypeInfo(stypeid, (resule) =>
            {
                this.Form.stype.Label = resule;
            });
        }
    }
}
