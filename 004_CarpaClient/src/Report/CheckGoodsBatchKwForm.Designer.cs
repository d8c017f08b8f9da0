using System;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using GraspControls;

namespace CarpaClient.Report
{
  public partial class CheckGoodsBatchKWForm : Form
  {
    /// <summary>
    /// 限制类型
    /// </summary>
    internal HiddenField limit;
    /// <summary>
    /// 限制列值
    /// </summary>
    internal HiddenField limittype;
    /// <summary>
    /// 标题
    /// </summary>
    internal Label PageTitle;
    /// <summary>
    /// 类型标题
    /// </summary>
    internal TextLabel Ptype;
    /// <summary>
    /// 类型标题
    /// </summary>
    internal TextLabel Ktype;
    /// <summary>
    /// 类型标题
    /// </summary>
    internal TextLabel SLtype;
    /// <summary>
    /// 类型类表
    /// </summary>
    internal ListBox Kwtype;
    /// <summary>
    /// 主表
    /// </summary>
    internal GraspGrid MainGrid;
    /// <summary>
    /// 选择商品
    /// </summary>
    internal GraspButton Selected;
    /// <summary>
    /// 增加
    /// </summary>
    internal GraspButton Add;
    /// <summary>
    /// 删除
    /// </summary>
    internal GraspButton Delete;
    /// <summary>
    /// 修改
    /// </summary>
    internal GraspButton Modify;
    /// <summary>
    /// 转现
    /// </summary>
    internal GraspButton ChangeSL;
    /// <summary>
    /// 打印按钮
    /// </summary>
    internal GraspXWPrintButton Print;
    /// <summary>
    /// 区分功能按钮
    /// </summary>
    internal ReportAction PrintReport;
    /// <summary>
    /// 确定按钮
    /// </summary>
    internal GraspButton Confirm;
    /// <summary>
    /// 取消
    /// </summary>
    internal CancelButton Cancel;
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    protected override void InitializeAction()
    {
      this.limit = this.GetControl<HiddenField>("limit");
      this.limittype = this.GetControl<HiddenField>("limittype");
      this.PageTitle = this.GetControl<Label>("PageTitle");
      this.Ptype = this.GetControl<TextLabel>("Ptype");
      this.Ktype = this.GetControl<TextLabel>("Ktype");
      this.SLtype = this.GetControl<TextLabel>("SLtype");
      this.Kwtype = this.GetControl<ListBox>("Kwtype");
      this.MainGrid = this.GetControl<GraspGrid>("MainGrid");
      this.Selected = this.GetControl<GraspButton>("Selected");
      this.Add = this.GetControl<GraspButton>("Add");
      this.Delete = this.GetControl<GraspButton>("Delete");
      this.Modify = this.GetControl<GraspButton>("Modify");
      this.ChangeSL = this.GetControl<GraspButton>("ChangeSL");
      this.Print = this.GetControl<GraspXWPrintButton>("Print");
      this.PrintReport = this.GetControl<ReportAction>("PrintReport");
      this.Confirm = this.GetControl<GraspButton>("Confirm");
      this.Cancel = this.GetControl<CancelButton>("Cancel");
      Hotkey hotkey1 = this.GetControl<Hotkey>("__hotkey1");
      CheckGoodsBatchKWAction action = (CheckGoodsBatchKWAction) this.Action;
      this.Loading += new System.EventHandler(action.DoLoading);
      this.Loaded += new System.EventHandler(action.DoFormLoaded);
      this.Kwtype.Change += new System.EventHandler(action.DoKwtypeChange);
      this.Selected.Click += new System.EventHandler(action.DoSelect);
      this.Add.Click += new System.EventHandler(action.DoAdd);
      this.Delete.Click += new System.EventHandler(action.DoDelete);
      this.Modify.Click += new System.EventHandler(action.DoModify);
      this.ChangeSL.Click += new System.EventHandler(action.DoChangeSL);
      this.Confirm.Click += new System.EventHandler(action.DoConfirmClick);
      this.Cancel.Click += new System.EventHandler(action.DoConfirmClick);
      hotkey1.Execute += new System.EventHandler(action.DoConfirmClick);
    }
  }
}
