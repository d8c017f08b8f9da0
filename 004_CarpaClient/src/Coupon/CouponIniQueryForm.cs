using System;
using Galbenia.Windows.Controls;
namespace CarpaClient.Coupon
{
    // <summary>
    // 优惠券期初单查询
    // </summary>
    public class CouponIniQueryForm : Form
    {
        #region AUTO GENERATED CODE. DO NOT EDIT OR REMOVE THIS COMMENT!
    
        // field declaration
        internal Galbenia.Windows.Controls.TextLabel kfullnametext;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.HiddenField KType;
        internal Galbenia.Windows.Controls.HiddenField SType;

        // initialize UI
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
        
            this.kfullnametext = GetControl<Galbenia.Windows.Controls.TextLabel>("kfullnametext");
            this.grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            Galbenia.Windows.Controls.Button btnSearch = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button btnAdd = GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button btnEdit = GetControl<Galbenia.Windows.Controls.Button>("__button3");
            this.KType = GetControl<Galbenia.Windows.Controls.HiddenField>("KType");
            this.SType = GetControl<Galbenia.Windows.Controls.HiddenField>("SType");
    
            // cast action
            CouponIniQueryAction realAction = (CouponIniQueryAction) this.Action;
            
            // attach events
            this.grid.RowDoubleClick += new System.EventHandler(realAction.DoModifyByDBClick);
            btnSearch.Click += new System.EventHandler(realAction.QueryCoupon);
            btnAdd.Click += new System.EventHandler(realAction.doInput);
            btnEdit.Click += new System.EventHandler(realAction.DoModify);
        }
        #endregion
    }

}
