/*
 * Client-side actions and controls that move form and grid data between users and server proxies.
 * DtypeColumnSelectorByCustom fills the selected grid row's data and display fields in one of two
 * ways: from a typed code looked up through DtypeSelectorByCustomServiceProxy when Enter is
 * pressed, or from the row returned by a picker page. OMBillQueryInputAction and
 * BorrowLendBillDraftInputAction collect query input from their forms. When the "notre" page
 * parameter is 1 they close the form with OK; otherwise they hand the saved row to a follow-on
 * query action. WaitingBox is an overlay that Start shows and configures and Stop hides.
 */
namespace CarpaClient.Selector {
    using System;
    using System.Windows.Controls;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Ink;
    using Carpa.Collections;
    using CarpaServer.Base.Proxy;
    using Galbenia.Windows.Controls;

    public class DtypeColumnSelectorByCustom : XWSelector {
        
        public DtypeColumnSelectorByCustom():
                base() {
        }
        
        /// <summary>
        /// Passes the typed text as the "filterstr" page parameter only when Enter was pressed and
        /// the text changed; in every other case the filter is an empty string. The page name from
        /// RequirePageName is set after the parameter.
        /// </summary>
        protected override void DoButtonClick() {
            SelectorEdit edit = base.OwningEdit;
            string s = string.Empty;
            if (edit.IsEnterPressed == true && edit.IsTextChanged == true) { 
                s = edit.Text;
            } else {
                s = "";
            }
            edit.SelectorPageParams["filterstr"] = s;
            edit.SelectorPage = RequirePageName();
        }
        
        /// <summary>
        /// Virtual, so a subclass can point the selector at a different picker page.
        /// </summary>
        public virtual string RequirePageName(){
             return "~/Base/DtypeSelectorByCustom.gaml"; 
        }

    
        /// <summary>
        /// Resolves the typed code through the proxy. When the text is empty or the lookup returns
        /// null, the row is left unchanged and the key press is not cancelled.
        /// </summary>
        protected override void DoEnterPress(EnterPressEventArgs e) {
            // The as-cast yields null if the owning edit is not an XWSelectorEdit.
            XWSelectorEdit edit = base.OwningEdit as XWSelectorEdit;
            IHashObject oldRow = base.OwningGrid.SelectedRowData;
            string nodetypeid = edit.Text;
            if(nodetypeid =="") return;
            DtypeSelectorByCustomServiceProxy serverProxy = new DtypeSelectorByCustomServiceProxy();
            IHashObject result= serverProxy.GetSingleOne(nodetypeid);
            if(result != null){
                IHashObject row = null;
                // Cloning the selected row keeps its other fields in the row handed to
                // ModifySelectedRowData; with no selected row, an empty HashObject is used
                // instead.
                if (base.OwningGrid.SelectedRowData != null) row = base.OwningGrid.SelectedRowData.Clone();
                else  row = new HashObject();
                row[edit.DataField] = result.GetValue<string>("typeid");
                // A missing fullname is written as an empty string.
                row[edit.DisplayField] = result.GetValue<string>("fullname", "");
                base.OwningGrid.ModifySelectedRowData(row);
                // After a successful lookup, focus moves to the next field and further Enter
                // handling is cancelled.
                e.FocusNext = true;
                e.Cancel = true ;
            }
        }
        
        /// <summary>
        /// Runs the base handling first, then reads ReturnRowData from the picker form's action,
        /// which is cast to DtypeSelectorByCustomAction. Returns the updated row, or null if the
        /// picker returned no row.
        /// </summary>
        protected override object DoSelectorSelected(SelectorSelectedEventArgs e){
            base.DoSelectorSelected(e);
            IHashObject callParams = e.Form.SaveData();
            IHashObject rowdata = (e.Form.Action as CarpaClient.Base.DtypeSelectorByCustomAction).ReturnRowData ;
            if (rowdata != null ){
                IHashObject row = null;
                if (base.OwningGrid.SelectedRowData != null) row = base.OwningGrid.SelectedRowData.Clone();
                else  row = new HashObject();
                // typeid and fullname are written into the same data and display fields that
                // DoEnterPress uses.
                row[base.OwningEdit.DataField] = rowdata.GetValue<string>("typeid");
                row[base.OwningEdit.DisplayField] = rowdata.GetValue<string>("fullname");
                base.OwningGrid.ModifySelectedRowData(row);
                return row;
            } else return null; 
        }
    }
}
namespace CarpaClient.Sale {

    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Plug;
    using CarpaClient.Base;
    using CarpaServer;

    public class OMBillQueryInputAction : ReportBasePager<OMBillQueryInputForm, CarpaServer.Sale.Proxy.OMBillQueryInputServiceProxy> {

        public override void Initialize() {
            base.Initialize();
            // Both dates get today's date through DateTime.Today.ToString(), which includes a
            // midnight time part in the current culture's format.
            Form.startdate.Text =Form.enddate.Text= DateTime.Today.ToString();
        }
    
        public void doConfirm(object sender, EventArgs e) {
            IHashObject row = Form.SaveData(false,true);

            // When UserConfig.saveinput is set, the current input is registered as the default
            // scheme before the form closes.
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
            //新增后直接关闭
            if (PageParams.GetValue<int>("notre") == 1) {
                Form.DoOk();
            }
            else {
                ActionFormEvent p = new ActionFormEvent();
                // The saved row and this form are passed on so that a new OMBillQueryAction can be
                // executed in place of the input form.
                p.doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(OMBillQueryAction)), row, Form);
            }
        }

    public OMBillQueryInputAction(OMBillQueryInputForm form)
            : base(form) { }
        public OMBillQueryInputAction() { }

        
        /// <summary>
        /// Builds the form from its GAML file each time CreateForm is called.
        /// </summary>
        protected override OMBillQueryInputForm CreateForm() {
            return GamlReader.LoadForm<OMBillQueryInputForm>("Sale/OMBillQueryInput.gaml");
        }

    }
}
namespace CarpaClient.Plug {

    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Common;
    using Galbenia.Common;
    /// <summary>
    /// 等待框
    /// </summary>
    public partial class WaitingBox : UserControl , IWaitingControl{

        public WaitingBox() {
            InitializeComponent();
        }

        /// <summary>
        /// 开始运行等待框
        /// </summary>
        /// <param name="title">弹出框标题文本</param>
        public void Start(string status, string title) {
            Start(status, title, true);      
        }

        /// <summary>
        /// 开始运行等待框
        /// </summary>
        /// <param name="title">弹出框标题文本</param>
        public void Start(string status, string title, bool showBorder) {
          
            Visibility = Visibility.Visible;

            // A null or empty status collapses the status label; otherwise the status is shown
            // with "..." appended.
            bool hasStatus = !string.IsNullOrEmpty(status);
            StatusLabel.Visibility = hasStatus ? Visibility.Visible : Visibility.Collapsed;
            if (hasStatus) {
                StatusLabel.Text = status+ "...";
            }

            // showBorder switches all four shader borders, the outer border's thickness and fill,
            // and the inner theme gradient together; without it, the box is just a transparent
            // spinner.
            UIUtils.SetElementVisible(ShaderBorder0, showBorder);
            UIUtils.SetElementVisible(ShaderBorder1, showBorder);
            UIUtils.SetElementVisible(ShaderBorder2, showBorder);
            UIUtils.SetElementVisible(ShaderBorder3, showBorder);
            OuterBorder.BorderThickness = new Thickness(showBorder ? 1 : 0);
            OuterBorder.Background = new SolidColorBrush(showBorder ? Colors.White : Colors.Transparent);
            InnerBorder.Background = showBorder ? Galbenia.Windows.Controls.Theme.Current.GetBrush("PopupForm.BackgroundGradient") : new SolidColorBrush(Colors.Transparent);

            // A title is shown only when the border is shown.
            bool hasTitle = showBorder && !string.IsNullOrEmpty(title);
            TitleBorder.Visibility = hasTitle ? Visibility.Visible : Visibility.Collapsed;
            if (hasTitle) {
                // Titles longer than 22 units by StringUtils.GetByteLength are cut to 20 units
                // plus "..". For example, a 30-unit title becomes its first 20 units followed by
                // "..", while a 22-unit title stays whole.
                if (StringUtils.GetByteLength(title) > 22) {
                    title = StringUtils.SubstringByByte(title, 20) + "..";
                }
                TitleLabel.Text = title;
            }

            LoadingSpin.Start();
        }


        /// <summary>
        /// 停止运行等待框
        /// </summary>
        public void Stop() {

            // Only hides the box and stops the spinner; the next Start resets the label visibility
            // and the borders.
            Visibility = Visibility.Collapsed;

            LoadingSpin.Stop();
        }
    }
}
namespace CarpaClient.LendBorrow {

    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Plug;
    using CarpaClient.Base;

    public class BorrowLendBillDraftInputAction : ReportBasePager<BorrowLendBillDraftInputForm, CarpaServer.LendBorrow.Proxy.BorrowLendBillDraftInputServiceProxy>{
             
        public override void Initialize() {
            base.Initialize();
            // The stypePanel is shown only when SysData.IfSType is true.
            Form.stypePanel.IsVisible = SysData.IfSType;
        }
        
       //保存
        public void doConfirm(object sender , EventArgs e) {

            // Unlike OMBillQueryInputAction, this registers the scheme before the form data is
            // saved.
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
            IHashObject row = Form.SaveData();
            // Missing fullname values become empty strings, so these three keys are always present
            // in the row handed on.
            row["efullname"] = row.GetValue<string>("efullname", "");
            row["bfullname"] = row.GetValue<string>("bfullname", "");
            row["kfullname"] = row.GetValue<string>("kfullname", "");

            //新增后直接关闭
            if (PageParams.GetValue<int>("notre") == 1) {

                Form.DoOk();
            }
            else new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(BorrowLendBillDraftAction)), row, Form);


        }
           
       public BorrowLendBillDraftInputAction(BorrowLendBillDraftInputForm form) : base(form) { }
       public BorrowLendBillDraftInputAction() { }
       /// <summary>
       /// Loads the draft input form from its GAML file.
       /// </summary>
       protected override BorrowLendBillDraftInputForm CreateForm() {
             return GamlReader.LoadForm<BorrowLendBillDraftInputForm>("LendBorrow/BorrowLendBillDraftInput.gaml");
       }
    }
}
