/*
 * Builds the condition dialogs behind several report menu entries, and opens a report page once
 * the user confirms. Each class overrides ExecuteCreatPage the same way. It creates a condition
 * page action and fills an InputMode that lists the selector inputs (Units) and their labels
 * (Lable). It puts that mode and any captions into PageParams, attaches a Form.Ok handler and then
 * calls ExecuteModal. The Ok handler takes action.result, may add fixed keys, sets it as
 * PageParams of a report class and calls ExecuteMDI, so the report opens only from the confirmed
 * dialog.
 */
namespace CarpaClient.CreateMenu
{
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using CarpaClient;

    /// <summary>
    /// Asks for a date range and for employee, trading-unit and product conditions, then opens the
    /// AskQuotePriceUnit report with the caller's vchmode carried through.
    /// </summary>
    internal class TVchAskQuotePrice : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // vchmode is read once from the menu's ExecuteParam. The Ok delegate captures it, so
            // the same value goes to the condition page and is written back into the result.
            string mode = ExecuteParam.GetValue<string>("vchmode");
            CarpaClient.Common.TBrCondSaleAnalyAction action = new CarpaClient.Common.TBrCondSaleAnalyAction();
            // EI_LoginOnly is the data mode every class in this file uses. Lable starts with
            // EN_KTYPEID and then repeats the three Units in the same order, the pairing the other
            // menus here also follow.
            CarpaClientScheme.Input.InputMode mode1 = new CarpaClientScheme.Input.InputMode {
                DataMode = CarpaClientScheme.Input.InputDataMode.EI_LoginOnly
            };
            mode1.Units.Add(CarpaClientScheme.Input.InputUnit.EN_ETYPE);
            mode1.Units.Add(CarpaClientScheme.Input.InputUnit.EN_BTYPE);
            mode1.Units.Add(CarpaClientScheme.Input.InputUnit.EN_PTYPE);
            mode1.Lable.Add(CarpaClientScheme.Input.InputUnit.EN_KTYPEID);
            mode1.Lable.Add(CarpaClientScheme.Input.InputUnit.EN_ETYPE);
            mode1.Lable.Add(CarpaClientScheme.Input.InputUnit.EN_BTYPE);
            mode1.Lable.Add(CarpaClientScheme.Input.InputUnit.EN_PTYPE);
            // Besides the mode, PageParams carries vchmode and one caption per selector. There is
            // no ktypelable key here, which matches EN_KTYPE being absent from Units.
            action.PageParams["vchmode"] = mode;
            action.PageParams["mode"] = mode1;
            action.PageParams["btypelable"] = "往来单位";
            action.PageParams["etypelable"] = "职员全名";
            action.PageParams["ptypelable"] = "商    品";
            action.Form.Title = "条件选择";
            action.Form.Lable.Text = "条件选择";
            action.Form.BaseTypePanel.Caption = "查询条件";
            // The form has two date panels, and each is captioned separately. DataPanel is for the
            // entry date and DataPanel2 for the second date range.
            action.Form.DataPanel.Caption = "录单日期选择";
            action.Form.DataPanel2.Caption = "有效日期选择";
            // The handler is attached before ExecuteModal so it is in place when the dialog is
            // shown. It adds vchmode to the dialog's result object and passes that object on as
            // the report's PageParams.
            action.Form.Ok += delegate (object sender1, System.ComponentModel.CancelEventArgs e1) {
                IHashObject result = action.result;
                result["vchmode"] = mode;
                new CarpaClient.Report.AskQuotePriceUnit { PageParams = result }.ExecuteMDI();
            };
            // Nothing outside the Ok handler opens the report, so closing the dialog without
            // confirming opens no page.
            action.ExecuteModal();
        }
    }

    /// <summary>
    /// Sets up the same selectors, captions and billprom flag as TQryPromotionManagement. It
    /// differs only in the DataPanel2 caption and in opening QrySalePromotionManagement.
    /// </summary>
    internal class TQrySalePromotionManagement : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            CarpaClient.Common.TBrCondSaleAnalyAction action = new CarpaClient.Common.TBrCondSaleAnalyAction();
            CarpaClientScheme.Input.InputMode mode = new CarpaClientScheme.Input.InputMode {
                DataMode = CarpaClientScheme.Input.InputDataMode.EI_LoginOnly
            };
            mode.Units.Add(CarpaClientScheme.Input.InputUnit.EN_ETYPE);
            mode.Units.Add(CarpaClientScheme.Input.InputUnit.EN_KTYPE);
            mode.Units.Add(CarpaClientScheme.Input.InputUnit.EN_PTYPE);
            mode.Lable.Add(CarpaClientScheme.Input.InputUnit.EN_KTYPEID);
            mode.Lable.Add(CarpaClientScheme.Input.InputUnit.EN_ETYPE);
            mode.Lable.Add(CarpaClientScheme.Input.InputUnit.EN_KTYPE);
            mode.Lable.Add(CarpaClientScheme.Input.InputUnit.EN_PTYPE);
            action.PageParams["mode"] = mode;
            action.PageParams["btypelable"] = "适用客户";
            action.PageParams["ktypelable"] = "适用仓库";
            action.PageParams["ptypelable"] = "商    品";
            // billprom is set to true only by the two promotion menus in this file.
            action.PageParams["billprom"] = true;
            action.Form.Title = "条件选择";
            action.Form.Lable.Text = "条件选择";
            action.Form.BaseTypePanel.Caption = "查询条件";
            action.Form.DataPanel.Caption = "录单日期选择";
            action.Form.DataPanel2.Caption = "促销日期选择";
            // The result is handed to the report as it is, with no keys added.
            action.Form.Ok += delegate (object sender1, System.ComponentModel.CancelEventArgs e1) {
                IHashObject result = action.result;
                new CarpaClient.Report.QrySalePromotionManagement { PageParams = result }.ExecuteMDI();
            };
            action.ExecuteModal();
        }
    }

    /// <summary>
    /// Uses the plain InputBasePageAction with a single employee selector and sets no captions.
    /// </summary>
    internal class TGet_EType : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            CarpaClientScheme.Input.InputBasePageAction action = new CarpaClientScheme.Input.InputBasePageAction();
            CarpaClientScheme.Input.InputMode mode = new CarpaClientScheme.Input.InputMode {
                DataMode = CarpaClientScheme.Input.InputDataMode.EI_LoginOnly
            };
            mode.Units.Add(CarpaClientScheme.Input.InputUnit.EN_ETYPE);
            mode.Lable.Add(CarpaClientScheme.Input.InputUnit.EN_KTYPEID);
            mode.Lable.Add(CarpaClientScheme.Input.InputUnit.EN_ETYPE);
            action.PageParams["mode"] = mode;
            // The four TGet_ menus build the same result: typeid is emptied, operator is the
            // current UserInfo.UserID, and cmode is one letter. The letters are E, B, D and R, and
            // each menu opens a different report class.
            action.Form.Ok += delegate (object sender1, System.ComponentModel.CancelEventArgs e1) {
                IHashObject result = action.result;
                result["typeid"] = string.Empty;
                result["cmode"] = "E";
                result["operator"] = UserInfo.UserID;
                new CarpaClient.Report.GetEType { PageParams = result }.ExecuteMDI();
            };
            action.ExecuteModal();
        }
    }

    internal class TGet_BType : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            CarpaClientScheme.Input.InputBasePageAction action = new CarpaClientScheme.Input.InputBasePageAction();
            CarpaClientScheme.Input.InputMode mode = new CarpaClientScheme.Input.InputMode {
                DataMode = CarpaClientScheme.Input.InputDataMode.EI_LoginOnly
            };
            mode.Units.Add(CarpaClientScheme.Input.InputUnit.EN_BTYPE);
            mode.Lable.Add(CarpaClientScheme.Input.InputUnit.EN_KTYPEID);
            mode.Lable.Add(CarpaClientScheme.Input.InputUnit.EN_BTYPE);
            action.PageParams["mode"] = mode;
            action.Form.Ok += delegate (object sender1, System.ComponentModel.CancelEventArgs e1) {
                IHashObject result = action.result;
                result["typeid"] = string.Empty;
                result["cmode"] = "B";
                result["operator"] = UserInfo.UserID;
                new CarpaClient.Report.GetBType { PageParams = result }.ExecuteMDI();
            };
            action.ExecuteModal();
        }
    }

    /// <summary>
    /// Adds no selector Units, only the EN_KTYPEID label. The dialog's result plus the three fixed
    /// keys is all the GetDType report receives.
    /// </summary>
    internal class TGet_DType : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            CarpaClientScheme.Input.InputBasePageAction action = new CarpaClientScheme.Input.InputBasePageAction();
            CarpaClientScheme.Input.InputMode mode = new CarpaClientScheme.Input.InputMode {
                DataMode = CarpaClientScheme.Input.InputDataMode.EI_LoginOnly
            };
            mode.Lable.Add(CarpaClientScheme.Input.InputUnit.EN_KTYPEID);
            action.PageParams["mode"] = mode;
            action.Form.Ok += delegate (object sender1, System.ComponentModel.CancelEventArgs e1) {
                IHashObject result = action.result;
                result["typeid"] = string.Empty;
                result["cmode"] = "D";
                result["operator"] = UserInfo.UserID;
                new CarpaClient.Report.GetDType { PageParams = result }.ExecuteMDI();
            };
            action.ExecuteModal();
        }
    }

    /// <summary>
    /// Set up like TGet_DType, with cmode "R" and the GetRType report.
    /// </summary>
    internal class TGet_RType : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            CarpaClientScheme.Input.InputBasePageAction action = new CarpaClientScheme.Input.InputBasePageAction();
            CarpaClientScheme.Input.InputMode mode = new CarpaClientScheme.Input.InputMode {
                DataMode = CarpaClientScheme.Input.InputDataMode.EI_LoginOnly
            };
            mode.Lable.Add(CarpaClientScheme.Input.InputUnit.EN_KTYPEID);
            action.PageParams["mode"] = mode;
            action.Form.Ok += delegate (object sender1, System.ComponentModel.CancelEventArgs e1) {
                IHashObject result = action.result;
                result["typeid"] = string.Empty;
                result["cmode"] = "R";
                result["operator"] = UserInfo.UserID;
                new SelneFen.Report.GetRType { PageParams = result }.ExecuteMDI();
            };
            action.ExecuteModal();
        }
    }

    /// <summary>
    /// Set up like TQrySalePromotionManagement except for the DataPanel2 caption and the report
    /// class that opens.
    /// </summary>
    internal class TQryPromotionManagement : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            CarpaClient.Common.TBrCondSaleAnalyAction action = new CarpaClient.Common.TBrCondSaleAnalyAction();
            CarpaClientScheme.Input.InputMode mode = new CarpaClientScheme.Input.InputMode {
                DataMode = CarpaClientScheme.Input.InputDataMode.EI_LoginOnly
            };
            mode.Units.Add(CarpaClientScheme.Input.InputUnit.EN_ETYPE);
            mode.Units.Add(CarpaClientScheme.Input.InputUnit.EN_KTYPE);
            mode.Units.Add(CarpaClientScheme.Input.InputUnit.EN_PTYPE);
            mode.Lable.Add(CarpaClientScheme.Input.InputUnit.EN_KTYPEID);
            mode.Lable.Add(CarpaClientScheme.Input.InputUnit.EN_ETYPE);
            mode.Lable.Add(CarpaClientScheme.Input.InputUnit.EN_KTYPE);
            mode.Lable.Add(CarpaClientScheme.Input.InputUnit.EN_PTYPE);
            action.PageParams["mode"] = mode;
            action.PageParams["btypelable"] = "适用客户";
            action.PageParams["ktypelable"] = "适用仓库";
            action.PageParams["ptypelable"] = "商    品";
            action.PageParams["billprom"] = true;
            action.Form.Title = "条件选择";
            action.Form.Lable.Text = "条件选择";
            action.Form.BaseTypePanel.Caption = "查询条件";
            action.Form.DataPanel.Caption = "录单日期选择";
            action.Form.DataPanel2.Caption = "促销日期";
            action.Form.Ok += delegate (object sender1, System.ComponentModel.CancelEventArgs e1) {
                IHashObject result = action.result;
                new CarpaClient.Report.QryPromotionManagement { PageParams = result }.ExecuteMDI();
            };
            action.ExecuteModal();
        }
    }
}
