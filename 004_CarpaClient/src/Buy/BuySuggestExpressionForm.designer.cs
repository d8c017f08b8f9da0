namespace CarpaClient.Buy
{
    public class BuySuggestExpressionForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.VPanel bianliang;
        internal Galbenia.Windows.Controls.Button dzqxl;
        internal Galbenia.Windows.Controls.Button jxl;
        internal Galbenia.Windows.Controls.Button cgsl;
        internal Galbenia.Windows.Controls.Button cgbhl;
        internal Galbenia.Windows.Controls.Button cgdhl;
        internal Galbenia.Windows.Controls.Button xssl;
        internal Galbenia.Windows.Controls.Button xsbhl;
        internal Galbenia.Windows.Controls.Button xsdhl;
        internal Galbenia.Windows.Controls.Button phdhl;
        internal Galbenia.Windows.Controls.Button zdkcl;
        internal Galbenia.Windows.Controls.Button xsthl;
        internal Galbenia.Windows.Controls.Button kcyl;
        internal Galbenia.Windows.Controls.Button phthsql;
        internal Galbenia.Windows.Controls.HPanel yunsuanfu;
        internal Galbenia.Windows.Controls.Button jia;
        internal Galbenia.Windows.Controls.Button jian;
        internal Galbenia.Windows.Controls.Button cheng;
        internal Galbenia.Windows.Controls.Button chu;
        internal Galbenia.Windows.Controls.Button zuokh;
        internal Galbenia.Windows.Controls.Button youkh;
        internal Galbenia.Windows.Controls.NumberEdit txtNumber;
        internal Galbenia.Windows.Controls.Button btnSetIn;
        internal Galbenia.Windows.Controls.MemoEdit ExpressionContent;
        internal Galbenia.Windows.Controls.Button btnDefault;
        internal Galbenia.Windows.Controls.Button btnOK;
        internal Galbenia.Windows.Controls.Button btnClear;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.bianliang = base.GetControl<Galbenia.Windows.Controls.VPanel>("bianliang");
            this.dzqxl = base.GetControl<Galbenia.Windows.Controls.Button>("dzqxl");
            this.jxl = base.GetControl<Galbenia.Windows.Controls.Button>("jxl");
            this.cgsl = base.GetControl<Galbenia.Windows.Controls.Button>("cgsl");
            this.cgbhl = base.GetControl<Galbenia.Windows.Controls.Button>("cgbhl");
            this.cgdhl = base.GetControl<Galbenia.Windows.Controls.Button>("cgdhl");
            this.xssl = base.GetControl<Galbenia.Windows.Controls.Button>("xssl");
            this.xsbhl = base.GetControl<Galbenia.Windows.Controls.Button>("xsbhl");
            this.xsdhl = base.GetControl<Galbenia.Windows.Controls.Button>("xsdhl");
            this.phdhl = base.GetControl<Galbenia.Windows.Controls.Button>("phdhl");
            this.zdkcl = base.GetControl<Galbenia.Windows.Controls.Button>("zdkcl");
            this.xsthl = base.GetControl<Galbenia.Windows.Controls.Button>("xsthl");
            this.kcyl = base.GetControl<Galbenia.Windows.Controls.Button>("kcyl");
            this.phthsql = base.GetControl<Galbenia.Windows.Controls.Button>("phthsql");
            this.yunsuanfu = base.GetControl<Galbenia.Windows.Controls.HPanel>("yunsuanfu");
            this.jia = base.GetControl<Galbenia.Windows.Controls.Button>("jia");
            this.jian = base.GetControl<Galbenia.Windows.Controls.Button>("jian");
            this.cheng = base.GetControl<Galbenia.Windows.Controls.Button>("cheng");
            this.chu = base.GetControl<Galbenia.Windows.Controls.Button>("chu");
            this.zuokh = base.GetControl<Galbenia.Windows.Controls.Button>("zuokh");
            this.youkh = base.GetControl<Galbenia.Windows.Controls.Button>("youkh");
            this.txtNumber = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("txtNumber");
            this.btnSetIn = base.GetControl<Galbenia.Windows.Controls.Button>("btnSetIn");
            this.ExpressionContent = base.GetControl<Galbenia.Windows.Controls.MemoEdit>("ExpressionContent");
            this.btnDefault = base.GetControl<Galbenia.Windows.Controls.Button>("btnDefault");
            this.btnOK = base.GetControl<Galbenia.Windows.Controls.Button>("btnOK");
            this.btnClear = base.GetControl<Galbenia.Windows.Controls.Button>("btnClear");
            BuySuggestExpressionAction theAction = ((BuySuggestExpressionAction)(this.Action));
            this.dzqxl.Click += new System.EventHandler(theAction.doBianliang);
            this.jxl.Click += new System.EventHandler(theAction.doBianliang);
            this.cgsl.Click += new System.EventHandler(theAction.doBianliang);
            this.cgbhl.Click += new System.EventHandler(theAction.doBianliang);
            this.cgdhl.Click += new System.EventHandler(theAction.doBianliang);
            this.xssl.Click += new System.EventHandler(theAction.doBianliang);
            this.xsbhl.Click += new System.EventHandler(theAction.doBianliang);
            this.xsdhl.Click += new System.EventHandler(theAction.doBianliang);
            this.phdhl.Click += new System.EventHandler(theAction.doBianliang);
            this.zdkcl.Click += new System.EventHandler(theAction.doBianliang);
            this.xsthl.Click += new System.EventHandler(theAction.doBianliang);
            this.kcyl.Click += new System.EventHandler(theAction.doBianliang);
            this.phthsql.Click += new System.EventHandler(theAction.doBianliang);
            this.jia.Click += new System.EventHandler(theAction.doYunsuanfu);
            this.jian.Click += new System.EventHandler(theAction.doYunsuanfu);
            this.cheng.Click += new System.EventHandler(theAction.doYunsuanfu);
            this.chu.Click += new System.EventHandler(theAction.doYunsuanfu);
            this.zuokh.Click += new System.EventHandler(theAction.doYunsuanfu);
            this.youkh.Click += new System.EventHandler(theAction.doYunsuanfu);
            this.btnSetIn.Click += new System.EventHandler(theAction.doSetIn);
            this.btnDefault.Click += new System.EventHandler(theAction.doDefault);
            this.btnOK.Click += new System.EventHandler(theAction.doSave);
            this.btnClear.Click += new System.EventHandler(theAction.doClear);
        }
    }
}
