using System;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Vch
{
  public partial class FoldBillSearchForm : Form
  {
    /// <summary>
    /// 单据编号
    /// </summary>
    internal TextEdit Number;
    /// <summary>
    /// 客户名称
    /// </summary>
    internal GraspXWSelectorEdit Btype;
    /// <summary>
    /// 制单员
    /// </summary>
    internal GraspXWSelectorEdit Mdtype;
    /// <summary>
    /// 单据类型
    /// </summary>
    internal DropDownEdit BillVchType;
    /// <summary>
    /// 部门
    /// </summary>
    internal GraspXWSelectorEdit Etype;
    /// <summary>
    /// 区域
    /// </summary>
    internal GraspXWSelectorEdit Dtype;
    /// <summary>
    /// 商品名称
    /// </summary>
    internal GraspXWSelectorEdit Ptype;
    /// <summary>
    /// 仓库
    /// </summary>
    internal GraspXWSelectorEdit Ktype;
    /// <summary>
    /// 摘要
    /// </summary>
    internal TextEdit Summary;
    /// <summary>
    /// 经手人
    /// </summary>
    internal GraspXWSelectorEdit Mtype;
    /// <summary>
    /// 账户ID
    /// </summary>
    internal TextEdit Comment;
    /// <summary>
    /// 账户
    /// </summary>
    internal GraspXWSelectorEdit Zctype;
    /// <summary>
    /// 查询时间
    /// </summary>
    internal VPanel SeachTimePanel;
    /// <summary>
    /// 是否按时间查
    /// </summary>
    internal CheckBox SerchTime;
    /// <summary>
    /// 查询时间
    /// </summary>
    internal HPanel TiemSpace;
    /// <summary>
    /// 查询开始日期
    /// </summary>
    internal GraspDateEdit BeginDate;
    /// <summary>
    /// 结束日期
    /// </summary>
    internal GraspDateEdit EndDate;
    /// <summary>
    /// 开始查询时间
    /// </summary>
    internal GraspTimeEdit BeginTime;
    /// <summary>
    /// 结束时间
    /// </summary>
    internal GraspTimeEdit EndTime;
    internal HSpacer SaveSpace;
    /// <summary>
    /// 自动保存设置
    /// </summary>
    internal CheckBox SaveData;
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    protected override void InitializeAction()
    {
      this.Number = this.GetControl<TextEdit>("Number");
      this.Btype = this.GetControl<GraspXWSelectorEdit>("Btype");
      this.Mdtype = this.GetControl<GraspXWSelectorEdit>("Mdtype");
      this.BillVchType = this.GetControl<DropDownEdit>("BillVchType");
      this.Etype = this.GetControl<GraspXWSelectorEdit>("Etype");
      this.Dtype = this.GetControl<GraspXWSelectorEdit>("Dtype");
      this.Ptype = this.GetControl<GraspXWSelectorEdit>("Ptype");
      this.Ktype = this.GetControl<GraspXWSelectorEdit>("Ktype");
      this.Summary = this.GetControl<TextEdit>("Summary");
      this.Mtype = this.GetControl<GraspXWSelectorEdit>("Mtype");
      this.Comment = this.GetControl<TextEdit>("Comment");
      this.Zctype = this.GetControl<GraspXWSelectorEdit>("Zctype");
      this.SeachTimePanel = this.GetControl<VPanel>("SeachTimePanel");
      this.SerchTime = this.GetControl<CheckBox>("SerchTime");
      this.TiemSpace = this.GetControl<HPanel>("TiemSpace");
      this.BeginDate = this.GetControl<GraspDateEdit>("BeginDate");
      this.EndDate = this.GetControl<GraspDateEdit>("EndDate");
      this.BeginTime = this.GetControl<GraspTimeEdit>("BeginTime");
      this.EndTime = this.GetControl<GraspTimeEdit>("EndTime");
      this.SaveSpace = this.GetControl<HSpacer>("SaveSpace");
      this.SaveData = this.GetControl<CheckBox>("SaveData");
      GraspButton button6 = this.GetControl<GraspButton>("__graspButton1");
      FoldBillSearchAction action = (FoldBillSearchAction) this.Action;
      button6.Click += new System.EventHandler(action.DoOK);
    }
  }
}
