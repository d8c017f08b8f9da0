using System;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using GraspControls;

namespace CarpaClient
{
  public partial class AccountManageForm : Form
  {
    /// <summary>
    /// 初始户号网页跳转标识
    /// </summary>
    internal HiddenField IsSucess;
    /// <summary>
    /// 虚拟目录路径
    /// </summary>
    internal HiddenField VirPath;
    /// <summary>
    /// 帐套列表展示
    /// </summary>
    internal GraspGrid Grid;
    /// <summary>
    /// 设置Spacer
    /// </summary>
    internal VSpacer SoftDogSpacer;
    /// <summary>
    /// 设置GraspBtn
    /// </summary>
    internal GraspButton SoftDog;
    internal VSpacer DogSpacer;
    /// <summary>
    /// 设置GraspBtn
    /// </summary>
    internal GraspButton Cloud;
    internal GraspButton Active;
    internal VSpacer LoginTypeSpacer;
    /// <summary>
    /// 设置GraspBtn
    /// </summary>
    internal GraspButton LoginType;
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    protected override void InitializeAction()
    {
      this.IsSucess = this.GetControl<HiddenField>("IsSucess");
      this.VirPath = this.GetControl<HiddenField>("VirPath");
      this.Grid = this.GetControl<GraspGrid>("Grid");
      GraspButton button6 = this.GetControl<GraspButton>("__graspButton1");
      GraspButton button7 = this.GetControl<GraspButton>("__graspButton2");
      GraspButton button8 = this.GetControl<GraspButton>("__graspButton3");
      GraspButton button9 = this.GetControl<GraspButton>("__graspButton4");
      this.SoftDogSpacer = this.GetControl<VSpacer>("SoftDogSpacer");
      this.SoftDog = this.GetControl<GraspButton>("SoftDog");
      this.DogSpacer = this.GetControl<VSpacer>("DogSpacer");
      this.Cloud = this.GetControl<GraspButton>("Cloud");
      this.Active = this.GetControl<GraspButton>("Active");
      this.LoginTypeSpacer = this.GetControl<VSpacer>("LoginTypeSpacer");
      this.LoginType = this.GetControl<GraspButton>("LoginType");
      AccountManageAction action = (AccountManageAction) this.Action;
      this.Grid.SelectionChanged += new System.EventHandler(action.DoSelectionChanged);
      button6.Click += new System.EventHandler(action.DoCreate);
      button7.Click += new System.EventHandler(action.DoDelete);
      button8.Click += new System.EventHandler(action.DoCreateShow);
      button9.Click += new System.EventHandler(action.DoUpgradeByTrade);
      this.SoftDog.Click += new System.EventHandler(action.DoSoftDog);
      this.Cloud.Click += new System.EventHandler(action.DoCloud);
      this.Active.Click += new System.EventHandler(action.DoActive);
      this.LoginType.Click += new System.EventHandler(action.DoSetLoginType);
    }
  }
}
