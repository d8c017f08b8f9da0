using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.ShopExchange.Proxy;

namespace CarpaClient.ShopExchange
{
    /// <summary>
    /// 订单下载时上传库存的选项：零库存是否上传（zerocount），按全部仓库（ktypecount 1）或所选仓库
    /// （ktypeSelector）计数。确定后选项在 Data 中（EshopOrderBillDownloadDetailAction 取回）。
    /// </summary>
    public class EshopOrderDownloadAction : PageAction<EshopOrderDownloadForm, EshopOrderDownloadServiceProxy>
    {
        /// <summary>确定时的选项：zerocount、ktypecount、ktypeid</summary>
        public IHashObject Data { get; private set; }

        public override void Initialize()
        {
            base.Initialize();
            ShowStock();
        }

        internal void doSelect(object sender, EventArgs e)
        {
            ShowStock();
        }

        /// <summary>
        /// 只有按所选仓库计数时才显示仓库选择
        /// </summary>
        private void ShowStock()
        {
            Form.vstock.IsVisible = KtypeCount != 1;
        }

        private int KtypeCount
        {
            get { return Form.ktypecount.Value == null || Form.ktypecount.Value.ToString() == string.Empty ? 1 : Convert.ToInt32(Form.ktypecount.Value); }
        }

        internal void DoDownLoad(object sender, EventArgs e)
        {
            IHashObject data = new HashObject();
            data["zerocount"] = Form.zerocount.IsChecked;
            data["ktypecount"] = KtypeCount;
            data["ktypeid"] = KtypeCount == 1 || Form.ktypeSelector.Value == null ? string.Empty : Form.ktypeSelector.Value.ToString();
            UIUtils.CheckError(KtypeCount != 1 && data.GetValue<string>("ktypeid") == string.Empty, "请选择仓库！");
            // A8：所选仓库须隶属于配置中的分支机构（1 未配置分支机构，2 通过，3 有仓库不隶属）
            if (KtypeCount != 1 && AppUtilsClient.produceName.Equals("A8"))
            {
                Service.VerifyStock(data.GetValue<string>("ktypeid"), result =>
                {
                    if (result == 1)
                        MessageBox.Show("请在配置中选择分支机构与店账通对应!");
                    else if (result == 2)
                        Confirm(data);
                    else if (result == 3)
                        MessageBox.Show("所选择的仓库不都隶属于配置中的分支机构，请重新选择!");
                });
            }
            else
            {
                Confirm(data);
            }
        }

        private void Confirm(IHashObject data)
        {
            Data = data;
            Form.DoOk();
        }

        public EshopOrderDownloadAction(EshopOrderDownloadForm form) : base(form) { }

        public EshopOrderDownloadAction() { }

        protected override EshopOrderDownloadForm CreateForm()
        {
            return GamlReader.LoadForm<EshopOrderDownloadForm>("ShopExchange/EshopOrderDownload.gaml");
        }
    }
}
