namespace CarpaClient.Coupon{
    public class CouponbillReportShowForm : Galbenia.Windows.Controls.Form {

        #region 控件声明。

        /// <summary>
        /// 隐藏单据类型编码
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField vouchertype;

        /// <summary>
        /// 填写单据查询的结果，显示查询单据列表
        /// </summary>
        internal CarpaClient.Controls.RFGrid grid;

        /// <summary>
        /// 打印表
        /// </summary>
        internal Galbenia.Windows.Controls.HSpacer printPannel;

        internal Galbenia.Windows.Controls.Button btnCreateVoucher;

        internal Galbenia.Windows.Controls.Button btnCreateVoucherOneByOne;

        internal Galbenia.Windows.Controls.Button btnRedWord;

        /// <summary>
        /// 删除单据
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnDelete;

        /// <summary>
        /// 跳转单据修改网页
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnModify;

        /// <summary>
        /// 审核单据
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnPass;

        /// <summary>
        /// 查看单据详细信息
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnShowBill;

        /// <summary>
        /// 全部选择，并计合计。
        /// </summary>
        internal Galbenia.Windows.Controls.Button selall;
        #endregion

        #region 动作绑定声明。

        /// <summary>
        /// 初始化时执行的动作。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.vouchertype = this.GetControl<Galbenia.Windows.Controls.HiddenField>("vouchertype");
            this.grid = this.GetControl<CarpaClient.Controls.RFGrid>("grid");
            this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            Galbenia.Windows.Controls.Button _button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.btnCreateVoucher = this.GetControl<Galbenia.Windows.Controls.Button>("btnCreateVoucher");
            this.btnCreateVoucherOneByOne = this.GetControl<Galbenia.Windows.Controls.Button>("btnCreateVoucherOneByOne");
            this.btnRedWord = this.GetControl<Galbenia.Windows.Controls.Button>("btnRedWord");
            this.btnDelete = this.GetControl<Galbenia.Windows.Controls.Button>("btnDelete");
            this.btnModify = this.GetControl<Galbenia.Windows.Controls.Button>("btnModify");
            this.btnPass = this.GetControl<Galbenia.Windows.Controls.Button>("btnPass");
            this.btnShowBill = this.GetControl<Galbenia.Windows.Controls.Button>("btnShowBill");
            this.selall = this.GetControl<Galbenia.Windows.Controls.Button>("selall");

            SelneFen.Coupon.CouponbillReportShowAction action = ((SelneFen.Coupon.CouponbillReportShowAction)(this.Action));
            this.grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRowRendering);
            this.grid.RowDoubleClick += new System.EventHandler(action.ModifyBill);
            _button1.Click += new System.EventHandler(action.doInput);
            this.btnCreateVoucher.Click += new System.EventHandler(action.doCreateVoucher);
            this.btnCreateVoucherOneByOne.Click += new System.EventHandler(action.doCreateVoucherOneByOne);
            this.btnRedWord.Click += new System.EventHandler(action.DoRedWord);
            this.btnDelete.Click += new System.EventHandler(action.DeleteBill);
            this.btnModify.Click += new System.EventHandler(action.ModifyBill);
            this.btnPass.Click += new System.EventHandler(action.doBatchPass);
            this.btnShowBill.Click += new System.EventHandler(action.ModifyBill);
            this.selall.Click += new System.EventHandler(action.doSelAll);
        }
        #endregion
    }
}
