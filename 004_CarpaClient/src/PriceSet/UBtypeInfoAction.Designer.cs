namespace CarpaClient.PriceSet
{
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using CarpaClient.PriceSet;
    using System;
    using System.Windows.Controls;

    /// <summary>
    /// 商户参数设置汇总表行为类
    /// </summary>
    public class UBtypeInfoAction : PageAction<UBtypeInfoForm, CarpaServer.PriceSet.Proxy.UBtypeInfoServiceProxy>
    {

        /// <summary>
        /// Initialize方法。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            this.Form.btnModify.IsEnabled = (bool)ServerContext["DWWLXXGLXG"];
            this.Form.btnAllAdjust.IsEnabled = (bool)ServerContext["DWWLXXGLTYDZ"];
        }

        #region Handle Events                                  // 处理事件

        internal void doHistory(object sender, EventArgs e)
        {
            Galbenia.Windows.Controls.PageAction pageAction = new UExchangeHistoryAction();
            pageAction.ExecuteModal();
        }

        internal void doModify(object sender, EventArgs e)
        {
            IHashObject hashRow = this.Form.grid.SelectedRowData;

            if (hashRow == null) return;
            string strBTypeID = hashRow["btypeid"].ToString();
            Galbenia.Windows.Controls.PageAction pageAction = new UWJModifyBInfoAction();
            pageAction.PageParams["btypeid"] = strBTypeID;
            pageAction.PageParams["editmode"] = "One";
            pageAction.ExecuteModal();

            Galbenia.Windows.Controls.Form form = pageAction.Form;

            form.Closed += delegate(object sender1, EventArgs e1)
            {
                Form.grid.Pager.Refresh();
            };
        }

        internal void doAllAdjust(object sender, EventArgs e)
        {
            IHashObject hashRow = this.Form.grid.SelectedRowData;

            if (hashRow == null) return;
            string strBTypeID = hashRow["btypeid"].ToString();
            Galbenia.Windows.Controls.PageAction pageAction = new UWJModifyBInfoAction();
            pageAction.PageParams["btypeid"] = strBTypeID;
            pageAction.PageParams["editmode"] = "All";
            pageAction.ExecuteModal();

            Galbenia.Windows.Controls.Form form = pageAction.Form;

            form.Closed += delegate(object sender1, EventArgs e1)
            {
                Form.grid.Pager.Refresh();
            };
        }

        internal void doStat(object sender, EventArgs e)
        {
            IHashObject hashCondition = this.Form.SaveData();

            this.Form.grid.Pager.Refresh(hashCondition);
        }
        #endregion

        #region Constructors                                    // 构造方法

        /// <summary>
        /// 初始化 UBtypeInfoAction 类的新实例。
        /// </summary>
        public UBtypeInfoAction(UBtypeInfoForm form)
            : base(form)
        {
        }

        /// <summary>
        /// 初始化 UBtypeInfoAction 类的新实例。
        /// </summary>
        public UBtypeInfoAction()
        {
        }

        #endregion

        #region Create Form                                     // 创建窗体

        /// <summary>
        /// 创建窗体。
        /// </summary>
        /// <returns>创建的窗体对象。</returns>
        protected override UBtypeInfoForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<UBtypeInfoForm>("PriceSet/UBtypeInfo.gaml");
        }
        #endregion
    }
}
