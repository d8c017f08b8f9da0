using System;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Other.VIPProj
{
  public partial class VipProjCondForm : Form
  {
    /// <summary>
    /// CardId
    /// </summary>
    internal HiddenField CardId;
    /// <summary>
    /// TitlePanel
    /// </summary>
    internal VPanel TitlePanel;
    /// <summary>
    /// CondPanel
    /// </summary>
    internal VPanel CondPanel;
    /// <summary>
    /// 卡 号
    /// </summary>
    internal ButtonEdit Cardno;
    /// <summary>
    /// 姓 名
    /// </summary>
    internal ButtonEdit HolderName;
    /// <summary>
    /// 电话
    /// </summary>
    internal GraspTextEdit Phone;
    /// <summary>
    /// 卡类型
    /// </summary>
    internal GraspDropDownEdit VipCardType;
    /// <summary>
    /// 商品分类
    /// </summary>
    internal GraspXWSelectorEdit Ptype;
    /// <summary>
    /// 确定按钮
    /// </summary>
    internal GraspOkButton BtnOk;
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    protected override void InitializeAction()
    {
      this.CardId = this.GetControl<HiddenField>("CardId");
      this.TitlePanel = this.GetControl<VPanel>("TitlePanel");
      this.CondPanel = this.GetControl<VPanel>("CondPanel");
      this.Cardno = this.GetControl<ButtonEdit>("Cardno");
      this.HolderName = this.GetControl<ButtonEdit>("HolderName");
      this.Phone = this.GetControl<GraspTextEdit>("Phone");
      this.VipCardType = this.GetControl<GraspDropDownEdit>("VipCardType");
      this.Ptype = this.GetControl<GraspXWSelectorEdit>("Ptype");
      this.BtnOk = this.GetControl<GraspOkButton>("BtnOk");
      GraspCancelButton button8 = this.GetControl<GraspCancelButton>("__graspCancelButton1");
      VipProjCondAction action = (VipProjCondAction) this.Action;
      this.Cardno.ButtonClick += new System.EventHandler(action.DoButtonClickCardno);
      this.Cardno.KeyDown += new System.EventHandler<System.Windows.Input.KeyEventArgs>(action.DoKeyDownCardno);
      this.Cardno.LostFocus += new System.EventHandler(action.OnLostFocusCardno);
      this.HolderName.ButtonClick += new System.EventHandler(action.DoButtonClickHolderName);
      this.HolderName.KeyDown += new System.EventHandler<System.Windows.Input.KeyEventArgs>(action.DoKeyDownHolderName);
      this.HolderName.LostFocus += new System.EventHandler(action.OnLostFocusHolderName);
      this.VipCardType.Change += new System.EventHandler(action.OnChangeVipCardType);
      this.BtnOk.Click += new System.EventHandler(action.DoOK);
      button8.Click += new System.EventHandler(action.DoCancle);
    }
  }
}
