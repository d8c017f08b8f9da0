using System;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Report.ReportPage
{
  public partial class DlgFormulaForm : Form
  {
    /// <summary>
    /// 提示
    /// </summary>
    internal Label LableTitle;
    /// <summary>
    /// 列表
    /// </summary>
    internal ListBox AbleItems;
    /// <summary>
    /// 公式
    /// </summary>
    internal GraspMemoEdit UserFormual;
    /// <summary>
    /// 加
    /// </summary>
    internal GraspButton Add;
    /// <summary>
    /// 减
    /// </summary>
    internal GraspButton Minus;
    /// <summary>
    /// 乘
    /// </summary>
    internal GraspButton Take;
    /// <summary>
    /// 除
    /// </summary>
    internal GraspButton Divide;
    /// <summary>
    /// 左括号
    /// </summary>
    internal GraspButton LParentheses;
    /// <summary>
    /// 右括号
    /// </summary>
    internal GraspButton RParentheses;
    /// <summary>
    /// 清除
    /// </summary>
    internal GraspButton Clear;
    /// <summary>
    /// 检验
    /// </summary>
    internal GraspButton Check;
    /// <summary>
    /// 快速设置
    /// </summary>
    internal GraspButton QuickSet;
    /// <summary>
    /// 撑开按钮
    /// </summary>
    internal HBlock Hblock;
    /// <summary>
    /// 确定
    /// </summary>
    internal GraspButton Confirm;
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    protected override void InitializeAction()
    {
      this.LableTitle = this.GetControl<Label>("LableTitle");
      this.AbleItems = this.GetControl<ListBox>("AbleItems");
      this.UserFormual = this.GetControl<GraspMemoEdit>("UserFormual");
      this.Add = this.GetControl<GraspButton>("Add");
      this.Minus = this.GetControl<GraspButton>("Minus");
      this.Take = this.GetControl<GraspButton>("Take");
      this.Divide = this.GetControl<GraspButton>("Divide");
      this.LParentheses = this.GetControl<GraspButton>("LParentheses");
      this.RParentheses = this.GetControl<GraspButton>("RParentheses");
      this.Clear = this.GetControl<GraspButton>("Clear");
      this.Check = this.GetControl<GraspButton>("Check");
      this.QuickSet = this.GetControl<GraspButton>("QuickSet");
      this.Hblock = this.GetControl<HBlock>("Hblock");
      this.Confirm = this.GetControl<GraspButton>("Confirm");
      DlgFormulaAction action = (DlgFormulaAction) this.Action;
      this.AbleItems.DoubleClick += new System.EventHandler(action.DoAbleItemsDoubleClick);
      this.Add.Click += new System.EventHandler(action.DoAdd);
      this.Minus.Click += new System.EventHandler(action.DoMinus);
      this.Take.Click += new System.EventHandler(action.DoTake);
      this.Divide.Click += new System.EventHandler(action.DoDivide);
      this.LParentheses.Click += new System.EventHandler(action.DoLParentheses);
      this.RParentheses.Click += new System.EventHandler(action.DoRParentheses);
      this.Clear.Click += new System.EventHandler(action.DoClear);
      this.Check.Click += new System.EventHandler(action.DoCheck);
      this.QuickSet.Click += new System.EventHandler(action.QuickSet);
      this.Confirm.Click += new System.EventHandler(action.DoOK);
    }
  }
}
