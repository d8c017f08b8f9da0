using System;
using System.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
namespace CarpaClient.WdShop
{
  public class ProductInfoSyncQueryForm : Galbenia.Windows.Controls.Form
  {
    public ProductInfoSyncQueryForm()
    {
    }

    #region Action
    [System.Diagnostics.DebuggerNonUserCode()]
    protected  override void InitializeAction()
    {
      this.schemePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
      this.SchemeGrid = this.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
      this.saveAsScheme = this.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
      this.delectScheme = this.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
      this.showScheme = this.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
      this.ptypeselectedinfo = this.GetControl<Galbenia.Windows.Controls.VPanel>("ptypeselectedinfo");
      this.ptypeinfo = this.GetControl<Galbenia.Windows.Controls.VPanel>("ptypeinfo");
      this.fullnameCheck = this.GetControl<Galbenia.Windows.Controls.CheckBox>("fullnameCheck");
      this.edUserCode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("edUserCode");
      this.usercodeCheck = this.GetControl<Galbenia.Windows.Controls.CheckBox>("usercodeCheck");
      this.edentrycode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("edentrycode");
      this.entrycodeCheck = this.GetControl<Galbenia.Windows.Controls.CheckBox>("entrycodeCheck");
      this.uploadState = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("uploadState");
      this.uploadStateCheck = this.GetControl<Galbenia.Windows.Controls.CheckBox>("uploadStateCheck");
      this.freeitem = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("freeitem");
      this.freeitemCheck = this.GetControl<Galbenia.Windows.Controls.CheckBox>("freeitemCheck");
      Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
      this.defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
      Galbenia.Windows.Controls.Button button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
      Galbenia.Windows.Controls.Button button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
      ProductInfoSyncQueryAction actionObject = ((ProductInfoSyncQueryAction)(this.Action));
      button1.Click += new System.EventHandler(actionObject.doClear);
      button2.Click += new System.EventHandler(actionObject.doCancel);
      button3.Click += new System.EventHandler(actionObject.doQuery);
    }
    #endregion Action

    #region Controls
    internal Galbenia.Windows.Controls.VPanel schemePanel;
    internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
    internal Galbenia.Windows.Controls.Button saveAsScheme;
    internal Galbenia.Windows.Controls.Button delectScheme;
    internal Galbenia.Windows.Controls.SpeedButton showScheme;
    internal Galbenia.Windows.Controls.VPanel ptypeselectedinfo;
    internal Galbenia.Windows.Controls.VPanel ptypeinfo;
    internal Galbenia.Windows.Controls.CheckBox fullnameCheck;
    internal Galbenia.Windows.Controls.TextEdit edUserCode;
    internal Galbenia.Windows.Controls.CheckBox usercodeCheck;
    internal Galbenia.Windows.Controls.TextEdit edentrycode;
    internal Galbenia.Windows.Controls.CheckBox entrycodeCheck;
    internal Galbenia.Windows.Controls.DropDownEdit uploadState;
    internal Galbenia.Windows.Controls.CheckBox uploadStateCheck;
    internal Galbenia.Windows.Controls.XWSelectorEdit freeitem;
    internal Galbenia.Windows.Controls.CheckBox freeitemCheck;
    internal Galbenia.Windows.Controls.Button defaultScheme;
    #endregion Controls
  }
}
