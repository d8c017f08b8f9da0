namespace CarpaClient.vch {
    using System;
    using System.Windows.Browser;
    using Galbenia.Windows.Controls;
    using CarpaServer.Proxy;


    public class OperationConfigForm: Form {
        internal TabPage tpSysConfig;

        internal VPanel QtyConfig;

        internal HPanel BranchGroup;

        internal CheckBox MoreUnallowedSave;

        internal CheckBox LessUnallowedSave;

        internal VSpacer s2;

        internal RadioButtonList rdoList;

        internal CheckBox cboNullSizePrint;

        internal CheckBox cboCanPrintAfterPost;

        internal CheckBox cboCanPrintAfterSave;

        internal CheckBox cboQuickPrint;

        internal CheckBox cboPrintAfterPost;

        internal HPanel hpPriceTrack;

        internal CheckBox cboPriceTrack;

        internal CheckBox cboPriceTrackByBranch;

        internal CheckBox cboGZSDJRQBXYDQRQXT;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.tpSysConfig = this.GetControl<TabPage>("tpSysConfig");
            this.QtyConfig = this.GetControl<VPanel>("QtyConfig");
            this.BranchGroup = this.GetControl<HPanel>("BranchGroup");
            this.MoreUnallowedSave = this.GetControl<CheckBox>("MoreUnallowedSave");
            this.LessUnallowedSave = this.GetControl<CheckBox>("LessUnallowedSave");
            this.s2 = this.GetControl<VSpacer>("s2");
            this.rdoList = this.GetControl<RadioButtonList>("rdoList");
            this.cboNullSizePrint = this.GetControl<CheckBox>("cboNullSizePrint");
            this.cboCanPrintAfterPost = this.GetControl<CheckBox>("cboCanPrintAfterPost");
            this.cboCanPrintAfterSave = this.GetControl<CheckBox>("cboCanPrintAfterSave");
            this.cboQuickPrint = this.GetControl<CheckBox>("cboQuickPrint");
            this.cboPrintAfterPost = this.GetControl<CheckBox>("cboPrintAfterPost");
            this.hpPriceTrack = this.GetControl<HPanel>("hpPriceTrack");
            this.cboPriceTrack = this.GetControl<CheckBox>("cboPriceTrack");
            this.cboPriceTrackByBranch = this.GetControl<CheckBox>("cboPriceTrackByBranch");
            this.cboGZSDJRQBXYDQRQXT = this.GetControl<CheckBox>("cboGZSDJRQBXYDQRQXT");
            OperationConfigAction action = ((OperationConfigAction)(this.Action));
            this.MoreUnallowedSave.Change += new System.EventHandler(action.DoChangeConfig);
            this.LessUnallowedSave.Change += new System.EventHandler(action.DoChangeConfig);
            this.rdoList.Change += new System.EventHandler(action.DoChangConfigRdoList);
            this.cboNullSizePrint.Change += new System.EventHandler(action.DoChangConfigCBO);
            this.cboCanPrintAfterPost.Change += new System.EventHandler(action.DoChangConfigCBO);
            this.cboCanPrintAfterSave.Change += new System.EventHandler(action.DoChangConfigCBO);
            this.cboQuickPrint.Change += new System.EventHandler(action.DoChangConfigCBO);
            this.cboPrintAfterPost.Change += new System.EventHandler(action.DoChangConfigCBO);
            this.cboPriceTrack.Change += new System.EventHandler(action.DoChangConfigCBO);
            this.cboPriceTrackByBranch.Change += new System.EventHandler(action.DoChangConfigCBO);
            this.cboGZSDJRQBXYDQRQXT.Change += new System.EventHandler(action.DoChangConfigCBO);
        }
    }
}
