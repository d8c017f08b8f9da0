namespace CarpaClient.Stock
{
    using Galbenia.Windows.Controls;

    /// <summary>
    /// Form half of the stock page's in/out stock summary options (Stock/InOutStockTotalConfig.gaml): a
    /// hidden flag plus the checkboxes InOutStockTotalConfigAction reads, one for each bill type, after the
    /// Repair page's form of the same name.
    /// </summary>
    public class InOutStockTotalConfigForm : Form
    {
        internal HiddenField nFlag;

        internal CheckBox Chuku;

        internal CheckBox MaterialBackStock;

        internal CheckBox MaterialOutStock;

        internal CheckBox OtherInStock;

        internal CheckBox OtherOutStock;

        internal CheckBox SendPtypeBack;

        internal CheckBox SendPtypeOutStock;

        internal CheckBox Succor;

        internal CheckBox ZGback;

        internal CheckBox ZGinstock;

        internal CheckBox bjdbck;

        internal CheckBox bjdbrk;

        internal CheckBox bs;

        internal CheckBox by;

        internal CheckBox cg;

        internal CheckBox cghhck;

        internal CheckBox cghhrk;

        internal CheckBox cgth;

        internal CheckBox chpth;

        internal CheckBox cxs;

        internal CheckBox czck;

        internal CheckBox czrk;

        internal CheckBox firstRepair;

        internal CheckBox fzjgdbrk;

        internal CheckBox goodszs;

        internal CheckBox hz;

        internal CheckBox innerInStock;

        internal CheckBox innerOutStock;

        internal CheckBox integralOut;

        internal CheckBox jxchzhz;

        internal CheckBox kcchange;

        internal CheckBox ls;

        internal CheckBox lsth;

        internal CheckBox smwxd;

        internal CheckBox spwxck;

        internal CheckBox spwxrk;

        internal CheckBox stdxsh;

        internal CheckBox stdxth;

        internal CheckBox tjdbck;

        internal CheckBox tjdbrk;

        internal CheckBox wtdxfh;

        internal CheckBox wtdxth;

        internal CheckBox wxchuku;

        internal CheckBox wxd;

        internal CheckBox wxpdbck;

        internal CheckBox wxpdbrk;

        internal CheckBox xs;

        internal CheckBox xshhck;

        internal CheckBox xshhrk;

        internal CheckBox xsje;

        internal CheckBox xssp;

        internal CheckBox xsth;

        internal CheckBox zjghck;

        internal CheckBox zjghck1;

        internal CheckBox zs;

        protected override void InitializeAction()
        {
            this.nFlag = base.GetControl<Galbenia.Windows.Controls.HiddenField>("nFlag");
            this.Chuku = base.GetControl<Galbenia.Windows.Controls.CheckBox>("Chuku");
            this.MaterialBackStock = base.GetControl<Galbenia.Windows.Controls.CheckBox>("MaterialBackStock");
            this.MaterialOutStock = base.GetControl<Galbenia.Windows.Controls.CheckBox>("MaterialOutStock");
            this.OtherInStock = base.GetControl<Galbenia.Windows.Controls.CheckBox>("OtherInStock");
            this.OtherOutStock = base.GetControl<Galbenia.Windows.Controls.CheckBox>("OtherOutStock");
            this.SendPtypeBack = base.GetControl<Galbenia.Windows.Controls.CheckBox>("SendPtypeBack");
            this.SendPtypeOutStock = base.GetControl<Galbenia.Windows.Controls.CheckBox>("SendPtypeOutStock");
            this.Succor = base.GetControl<Galbenia.Windows.Controls.CheckBox>("Succor");
            this.ZGback = base.GetControl<Galbenia.Windows.Controls.CheckBox>("ZGback");
            this.ZGinstock = base.GetControl<Galbenia.Windows.Controls.CheckBox>("ZGinstock");
            this.bjdbck = base.GetControl<Galbenia.Windows.Controls.CheckBox>("bjdbck");
            this.bjdbrk = base.GetControl<Galbenia.Windows.Controls.CheckBox>("bjdbrk");
            this.bs = base.GetControl<Galbenia.Windows.Controls.CheckBox>("bs");
            this.by = base.GetControl<Galbenia.Windows.Controls.CheckBox>("by");
            this.cg = base.GetControl<Galbenia.Windows.Controls.CheckBox>("cg");
            this.cghhck = base.GetControl<Galbenia.Windows.Controls.CheckBox>("cghhck");
            this.cghhrk = base.GetControl<Galbenia.Windows.Controls.CheckBox>("cghhrk");
            this.cgth = base.GetControl<Galbenia.Windows.Controls.CheckBox>("cgth");
            this.chpth = base.GetControl<Galbenia.Windows.Controls.CheckBox>("chpth");
            this.cxs = base.GetControl<Galbenia.Windows.Controls.CheckBox>("cxs");
            this.czck = base.GetControl<Galbenia.Windows.Controls.CheckBox>("czck");
            this.czrk = base.GetControl<Galbenia.Windows.Controls.CheckBox>("czrk");
            this.firstRepair = base.GetControl<Galbenia.Windows.Controls.CheckBox>("firstRepair");
            this.fzjgdbrk = base.GetControl<Galbenia.Windows.Controls.CheckBox>("fzjgdbrk");
            this.goodszs = base.GetControl<Galbenia.Windows.Controls.CheckBox>("goodszs");
            this.hz = base.GetControl<Galbenia.Windows.Controls.CheckBox>("hz");
            this.innerInStock = base.GetControl<Galbenia.Windows.Controls.CheckBox>("innerInStock");
            this.innerOutStock = base.GetControl<Galbenia.Windows.Controls.CheckBox>("innerOutStock");
            this.integralOut = base.GetControl<Galbenia.Windows.Controls.CheckBox>("integralOut");
            this.jxchzhz = base.GetControl<Galbenia.Windows.Controls.CheckBox>("jxchzhz");
            this.kcchange = base.GetControl<Galbenia.Windows.Controls.CheckBox>("kcchange");
            this.ls = base.GetControl<Galbenia.Windows.Controls.CheckBox>("ls");
            this.lsth = base.GetControl<Galbenia.Windows.Controls.CheckBox>("lsth");
            this.smwxd = base.GetControl<Galbenia.Windows.Controls.CheckBox>("smwxd");
            this.spwxck = base.GetControl<Galbenia.Windows.Controls.CheckBox>("spwxck");
            this.spwxrk = base.GetControl<Galbenia.Windows.Controls.CheckBox>("spwxrk");
            this.stdxsh = base.GetControl<Galbenia.Windows.Controls.CheckBox>("stdxsh");
            this.stdxth = base.GetControl<Galbenia.Windows.Controls.CheckBox>("stdxth");
            this.tjdbck = base.GetControl<Galbenia.Windows.Controls.CheckBox>("tjdbck");
            this.tjdbrk = base.GetControl<Galbenia.Windows.Controls.CheckBox>("tjdbrk");
            this.wtdxfh = base.GetControl<Galbenia.Windows.Controls.CheckBox>("wtdxfh");
            this.wtdxth = base.GetControl<Galbenia.Windows.Controls.CheckBox>("wtdxth");
            this.wxchuku = base.GetControl<Galbenia.Windows.Controls.CheckBox>("wxchuku");
            this.wxd = base.GetControl<Galbenia.Windows.Controls.CheckBox>("wxd");
            this.wxpdbck = base.GetControl<Galbenia.Windows.Controls.CheckBox>("wxpdbck");
            this.wxpdbrk = base.GetControl<Galbenia.Windows.Controls.CheckBox>("wxpdbrk");
            this.xs = base.GetControl<Galbenia.Windows.Controls.CheckBox>("xs");
            this.xshhck = base.GetControl<Galbenia.Windows.Controls.CheckBox>("xshhck");
            this.xshhrk = base.GetControl<Galbenia.Windows.Controls.CheckBox>("xshhrk");
            this.xsje = base.GetControl<Galbenia.Windows.Controls.CheckBox>("xsje");
            this.xssp = base.GetControl<Galbenia.Windows.Controls.CheckBox>("xssp");
            this.xsth = base.GetControl<Galbenia.Windows.Controls.CheckBox>("xsth");
            this.zjghck = base.GetControl<Galbenia.Windows.Controls.CheckBox>("zjghck");
            this.zjghck1 = base.GetControl<Galbenia.Windows.Controls.CheckBox>("zjghck1");
            this.zs = base.GetControl<Galbenia.Windows.Controls.CheckBox>("zs");
            Galbenia.Windows.Controls.Button __BUTTON1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            InOutStockTotalConfigAction userAction = ((InOutStockTotalConfigAction)(this.Action));
            __BUTTON1.Click += new System.EventHandler(userAction.doConfirm);
        }
    }
}
