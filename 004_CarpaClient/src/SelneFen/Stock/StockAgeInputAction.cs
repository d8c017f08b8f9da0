using CarpaClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using System.Data;
using Carpa.Collections;
using CarpaClient.SelectScheme;
using CarpaServer.Stock.Proxy;
using Galbenia;



namespace SelneFen.Stock
{
  /// <summary>
	/// 库龄上限维护
	/// </summary>
  public class StockAgeInputAction : ReportBasePager<StockAgeInputForm, StockAgeInputServiceProxy>
  {
    #region 重载函数
    /// <summary>
    /// 初始化
    /// </summary>
    public override void Initialize()
    {
      base.Initialize();
      //基础资料权限
      Form.stypePanel.IsVisible = SysData.IfSType;

      init();

      IHashObject data = this.PageParams;

      //数据初始化
      if (data == null || data.Count <= 0 || data.Count == 1 && data.ContainsKey("notre"))
      {
        Form.rdoByStock.IsChecked = true; //默认按商品
      }
      else
      {
        //绑定数据
        DefaultColumnData(data);
      }

     
      // The "V1" product shows only the by-item grouping.
      if (AppUtilsClient.produceName == "V1")
      {
        Form.rdoByStype.IsVisible = false;
        Form.rdoByCompany.IsVisible = false ;
      }


    }
    #endregion
    /// <summary>
    /// PageParam基础资料带入
    /// </summary>
    private void init()
    {
      // A passed "enddate" takes priority. Otherwise the last value kept in ServerContext is
      // restored.
      if (PageParams.ContainsKey("enddate"))
      {
        Form.enddate.Value = PageParams["enddate"].ToString();
      }
      else
      {
        //恢复上次条件
        Form.enddate.Value = ServerContext["enddate"].ToString();
      }

      // A non-empty id sets the display name from its matching fullname key before setting the
      // value. A present but empty stypeid clears the selection.
      if (PageParams.ContainsKey("stypeid") && !string.IsNullOrEmpty(PageParams["stypeid"].ToString()))
      {
        Form.DataController.SetValue(Form.stypeFullName.DisplayField, PageParams["sfullname"].ToString());
        Form.stypeFullName.Value = PageParams["stypeid"].ToString();
      }

      if (PageParams.ContainsKey("stypeid") && string.IsNullOrEmpty(PageParams["stypeid"].ToString()))
      {
        Form.DataController.SetValue(Form.stypeFullName.DisplayField, "");
        Form.stypeFullName.Value = "";
      }

      if (PageParams.ContainsKey("ktypeid") && !string.IsNullOrEmpty(PageParams["ktypeid"].ToString()))
      {
        Form.DataController.SetValue(Form.ktypeFullName.DisplayField, PageParams["kfullname"].ToString());
        Form.ktypeFullName.Value = PageParams["ktypeid"].ToString();
      }

      if (PageParams.ContainsKey("ptypeid") && !string.IsNullOrEmpty(PageParams["ptypeid"].ToString()))
      {
        Form.DataController.SetValue(Form.ptypeFullName.DisplayField, PageParams["pfullname"].ToString());
        Form.ptypeFullName.Value = PageParams["ptypeid"].ToString();
      }
    }

    protected override void doBeforeSchemeDataBind(SchemeAppEventArgs e)
    {
      base.doBeforeSchemeDataBind(e);

      // Makes sure every day-limit key exists in the scheme data before binding, so fields missing
      // from an older saved scheme bind as empty.
      string fixFields = "d2,d3,d4,d5,d6,d7,d8,d9,d10,d11";
      foreach (string f in fixFields.Split(','))
      {
        if (!e.DataSource.ContainsKey(f))
        {
          e.DataSource[f] = null;
        }
      }

      IHashObject data = e.DataSource;

      DefaultColumnData(data);


    }


    /// <summary>
    /// Order of checks: bystock, then bystype, then bycompany. The first true flag wins. When none
    /// is true, the radios and fields are left as they are.
    /// </summary>
    private void DefaultColumnData(IHashObject data)
    {
      //绑定数据
      //按哪项统计

      if (data.ContainsKey("bystock") && Convert.ToBoolean(data["bystock"]))
      {
        Form.rdoByStock.IsChecked = true;
        Form.stypeFullName.IsEnabled = true;
        Form.ktypeFullName.IsEnabled = true;
      }

      else if (data.ContainsKey("bystype") && Convert.ToBoolean(data["bystype"]))
      {
        Form.rdoByStype.IsChecked = true;
        Form.ktypeFullName.IsEnabled = false;
        Form.ktypeFullName.Text = "";
        Form.ktypeFullName.Value = "";

        Form.DataController.SetValue(Form.ktypeFullName.DataField, "");
        Form.DataController.SetValue(Form.ktypeFullName.DisplayField, "");

        Form.stypeFullName.IsEnabled = true;
      }
      else if (data.ContainsKey("bycompany") && Convert.ToBoolean(data["bycompany"]))
      {
        Form.rdoByCompany.IsChecked = true;
        Form.stypeFullName.IsEnabled = false;
        Form.ktypeFullName.IsEnabled = false;
        Form.stypeFullName.Text = "";
        Form.stypeFullName.Value = "";
        Form.ktypeFullName.Text = "";
        Form.ktypeFullName.Value = "";
        Form.DataController.SetValue(Form.stypeFullName.DataField, "");
        Form.DataController.SetValue(Form.stypeFullName.DisplayField, "");
        Form.DataController.SetValue(Form.ktypeFullName.DataField, "");
        Form.DataController.SetValue(Form.ktypeFullName.DisplayField, "");
      }
    }

    /// <summary>
    /// 修改记录
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public void doConfirm(object sender, EventArgs e)
    {

      //保存一次
      if (UserConfig.saveinput)
        schemeEvent.DefaultSchemeRegClick(true);

      //组织新增的数据
      var data = Form.SaveData(false, true);

      // Grouping code sent with the page data: 1 = by item, 2 = by branch, 3 = company-wide. When
      // no radio is checked the result is 3.
      data["bytype"] = Form.rdoByStock.IsChecked ? 1 : Form.rdoByStype.IsChecked ? 2 : 3;

      // Every value starts at -1, and -1 is what gets saved for a bracket left empty. uid is
      // always sent as "-9999".
      int uid = -9999;
      int df1 = -1;
      int dt1 = -1;
      int df2 = -1;
      int dt2 = -1;
      int df3 = -1;
      int dt3 = -1;
      int df4 = -1;
      int dt4 = -1;
      int df5 = -1;
      int dt5 = -1;


      if (Form.d2.Value != null)
      {
        // The first limit may be 0. Every later limit must be at least 1.
        if (Convert.ToInt32(Form.d2.Value) < 0)
        {
          UIUtils.CheckError(true, "录入数据错误！");
        }
        else
        {
          df1 = Convert.ToInt32(Form.d2.Value);
          // The next bracket starts the day after this limit, so a limit of 30 saves the pair "30"
          // and "31".
          dt1 = df1 + 1;
        }
      }
      if (Form.d4.Value != null)
      {
        if (Convert.ToInt32(Form.d4.Value) < 1)
        {
          UIUtils.CheckError(true, "录入数据错误！");
        }
        else
        {
          df2 = Convert.ToInt32(Form.d4.Value);
          dt2 = df2 + 1;
        }

      }
      if (Form.d6.Value != null)
      {
        if (Convert.ToInt32(Form.d6.Value) < 1)
        {
          UIUtils.CheckError(true, "录入数据错误！");
        }
        else
        {
          df3 = Convert.ToInt32(Form.d6.Value);
          dt3 = df3 + 1;
        }

      }
      if (Form.d8.Value != null)
      {
        if (Convert.ToInt32(Form.d8.Value) < 1)
        {
          UIUtils.CheckError(true, "录入数据错误！");
        }
        else
        {
          df4 = Convert.ToInt32(Form.d8.Value);
          dt4 = df4 + 1;
        }
      }
      if (Form.d10.Value != null)
      {
        if (Convert.ToInt32(Form.d10.Value) < 1)
        {
          UIUtils.CheckError(true, "录入数据错误！");
        }
        else
        {
          df5 = Convert.ToInt32(Form.d10.Value);
          // The last bracket takes its second value from d11 rather than from limit + 1. d11 is
          // the box that doChangeValue fills as d10 + 1.
          dt5 = Convert.ToInt32(Form.d11.Value);
        }
      }

      // The service is called even after CheckError has reported bad input, and every int is
      // passed to it as a string.
      int Result = Service.SaveUserData(uid.ToString(), df1.ToString(), dt1.ToString(), df2.ToString(), dt2.ToString(), df3.ToString(), dt3.ToString(), df4.ToString(), dt4.ToString(), df5.ToString(), dt5.ToString());
        // When the page was opened with notre = 1, it closes through DoOk and Result is not
        // checked. Otherwise a Result of 0 opens the ageing report with the form data, and any
        // other value reports a save error.
        if(PageParams.GetValue<int>("notre")==1)
        Form.DoOk();
       else
        if(Result==0)
        {
          PageAction action = ObjectFactory.Create<PageAction>(typeof(StockAgeLineAction));
          data.CopyTo(action.PageParams);
          action.ExecuteMDI();
          Form.Close();
        }
        else
        UIUtils.CheckError(true, "保存配置出错！");
      

    }

    public void doChangeValue(object sender, EventArgs e)
    {
      // Runs through the limits in order d2, d4, d6, d8, d10. A limit that is empty, negative, or
      // not larger than the one before clears itself and every later box. For a limit that is
      // kept, the box after it is set to limit + 1. So 30, 60, 90 gives starts of 31, 61, 91.
      if (Form.d2.Value == null)
      {
        Form.d2.Value = null;
        Form.d3.Value = null;
        Form.d4.Value = null;
        Form.d5.Value = null;
        Form.d6.Value = null;
        Form.d7.Value = null;
        Form.d8.Value = null;
        Form.d9.Value = null;
        Form.d10.Value = null;
        Form.d11.Value = null;
      }
      else
      {
        if (Convert.ToDecimal(Form.d2.Value) < 0)
        {
          Form.d2.Value = null;
          Form.d3.Value = null;
          Form.d4.Value = null;
          Form.d5.Value = null;
          Form.d6.Value = null;
          Form.d7.Value = null;
          Form.d8.Value = null;
          Form.d9.Value = null;
          Form.d10.Value = null;
          Form.d11.Value = null;
          UIUtils.CheckError(true, "录入数据错误！");
        }
        else
          Form.d3.Value = Convert.ToDecimal(Form.d2.Value) + 1;
      }
      // This test reads d2 after the block above may have cleared it. A null converts to 0, so d4
      // must then be above 0.
      if (Form.d4.Value == null || Convert.ToDecimal(Form.d4.Value) <= Convert.ToDecimal(Form.d2.Value))
      {
        Form.d4.Value = null;
        Form.d5.Value = null;
        Form.d6.Value = null;
        Form.d7.Value = null;
        Form.d8.Value = null;
        Form.d9.Value = null;
        Form.d10.Value = null;
        Form.d11.Value = null;
      }
      else
      {
        // This check is only reached when d4 is already above d2, which is at least 0. So it only
        // catches values between 0 and 1.
        if (Convert.ToDecimal(Form.d4.Value) < 1)
        {
          Form.d4.Value = null;
          Form.d5.Value = null;
          Form.d6.Value = null;
          Form.d7.Value = null;
          Form.d8.Value = null;
          Form.d9.Value = null;
          Form.d10.Value = null;
          Form.d11.Value = null;
          UIUtils.CheckError(true, "录入数据错误！");
        }
        else
          Form.d5.Value = Convert.ToDecimal(Form.d4.Value) + 1;
      }
      if (Form.d6.Value == null || Convert.ToDecimal(Form.d6.Value) <= Convert.ToDecimal(Form.d4.Value))
      {
        Form.d6.Value = null;
        Form.d7.Value = null;
        Form.d8.Value = null;
        Form.d9.Value = null;
        Form.d10.Value = null;
        Form.d11.Value = null;
      }
      else
      {
        if (Convert.ToDecimal(Form.d6.Value) < 1)
        {
          Form.d6.Value = null;
          Form.d7.Value = null;
          Form.d8.Value = null;
          Form.d9.Value = null;
          Form.d10.Value = null;
          Form.d11.Value = null;
          UIUtils.CheckError(true, "录入数据错误！");
        }
        else
          Form.d7.Value = Convert.ToDecimal(Form.d6.Value) + 1;
      }
      if (Form.d8.Value == null || Convert.ToDecimal(Form.d8.Value) <= Convert.ToDecimal(Form.d6.Value))
      {
        Form.d8.Value = null;
        Form.d9.Value = null;
        Form.d10.Value = null;
        Form.d11.Value = null;
      }
      else
      {
        if (Convert.ToDecimal(Form.d8.Value) < 1)
        {
          Form.d8.Value = null;
          Form.d9.Value = null;
          Form.d10.Value = null;
          Form.d11.Value = null;
          UIUtils.CheckError(true, "录入数据错误！");
        }
        else
          Form.d9.Value = Convert.ToDecimal(Form.d8.Value) + 1;
      }
      if (Form.d10.Value == null || Convert.ToDecimal(Form.d10.Value) <= Convert.ToDecimal(Form.d8.Value))
      {
        Form.d10.Value = null;
        Form.d11.Value = null;
      }
      else
      {
        if (Convert.ToDecimal(Form.d10.Value) < 1)
        {
          Form.d10.Value = null;
          Form.d11.Value = null;
          UIUtils.CheckError(true, "录入数据错误！");
        }
        else
          Form.d11.Value = Convert.ToDecimal(Form.d10.Value) + 1;
      }
    }

    #region Action
    /// <summary>
    /// Same enabling rules as DefaultColumnData, except that here only the control text and value
    /// are cleared, not the DataController fields.
    /// </summary>
    internal void doByChange(object sender, EventArgs e)
    {
      if (Form.rdoByStock.IsChecked)
      {
        Form.stypeFullName.IsEnabled = true;
        Form.ktypeFullName.IsEnabled = true;
      }
      else if (Form.rdoByStype.IsChecked)
      {
        Form.ktypeFullName.IsEnabled = false;
        Form.ktypeFullName.Text = "";
        Form.ktypeFullName.Value = "";
        Form.stypeFullName.IsEnabled = true;
      }
      else if (Form.rdoByCompany.IsChecked)
      {
        Form.stypeFullName.IsEnabled = false;
        Form.ktypeFullName.IsEnabled = false;
        Form.stypeFullName.Text = "";
        Form.stypeFullName.Value = "";
        Form.ktypeFullName.Text = "";
        Form.ktypeFullName.Value = "";
      }
    }
    #endregion
    public StockAgeInputAction(StockAgeInputForm form)
      : base(form)
    {
    }
    public StockAgeInputAction()
    {
    }

    protected override StockAgeInputForm CreateForm()
    {
      return GamlReader.LoadForm<StockAgeInputForm>("Stock/StockAgeInput.gaml");
    }
  }
}
