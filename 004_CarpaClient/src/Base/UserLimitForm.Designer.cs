using System;
using Galbenia.Windows.Controls;
using GraspControls;
using Carpa.Silverlight;

namespace CarpaClient.Base
{
  public partial class UserLimitForm : Form
  {
    /// <summary>
    /// 用户名
    /// </summary>
    internal Label UserName;
    /// <summary>
    /// 人员选择
    /// </summary>
    internal ButtonEdit Located;
    /// <summary>
    /// 系统用户列表
    /// </summary>
    internal XWGrid GridEmploye;
    /// <summary>
    /// 单据权限列表
    /// </summary>
    internal PageControl LimitClass;
    /// <summary>
    /// 单据权限
    /// </summary>
    internal TabPage BillTabPage;
    /// <summary>
    /// 单据列表
    /// </summary>
    internal ListBox BillListBox;
    /// <summary>
    /// 权限列表
    /// </summary>
    internal XWGrid BillGrid;
    /// <summary>
    /// 报表权限
    /// </summary>
    internal TabPage ReportTabPage;
    /// <summary>
    /// 报表列表
    /// </summary>
    internal ListBox RepListBox;
    /// <summary>
    /// 权限列表
    /// </summary>
    internal XWGrid ReportGrid;
    /// <summary>
    /// 其他权限
    /// </summary>
    internal TabPage OtherTabPage;
    /// <summary>
    /// 其他列表
    /// </summary>
    internal ListBox OtherListBox;
    /// <summary>
    /// 权限列表
    /// </summary>
    internal XWGrid OtherGrid;
    /// <summary>
    /// 财务权限
    /// </summary>
    internal TabPage FinanceTabPage;
    /// <summary>
    /// 财务列表
    /// </summary>
    internal ListBox FinanceListBox;
    /// <summary>
    /// 权限列表
    /// </summary>
    internal XWGrid FinanceGrid;
    /// <summary>
    /// 增加
    /// </summary>
    internal GraspButton Add;
    /// <summary>
    /// 删除
    /// </summary>
    internal GraspButton Delete;
    /// <summary>
    /// 修改密码
    /// </summary>
    internal GraspButton Password;
    /// <summary>
    /// 用户重命名
    /// </summary>
    internal GraspButton Rename;
    /// <summary>
    /// 复制权限
    /// </summary>
    internal GraspButton Copy;
    /// <summary>
    /// 连锁店权限
    /// </summary>
    internal GraspButton btnRENRILOR;
    /// <summary>
    /// 登录方式限制
    /// </summary>
    internal GraspButton LoginLimit;
    /// <summary>
    /// 绑定钥匙/取消钥匙（Tag 0 绑定，1 取消；UserLimitAction.DobtnBDYSClick）
    /// </summary>
    internal GraspButton btnBDYS;
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    protected override void InitializeAction()
    {
      Hotkey hotkey1 = this.GetControl<Hotkey>("__hotkey1");
      this.UserName = this.GetControl<Label>("UserName");
      this.Located = this.GetControl<ButtonEdit>("Located");
      this.GridEmploye = this.GetControl<XWGrid>("GridEmploye");
      this.LimitClass = this.GetControl<PageControl>("LimitClass");
      this.BillTabPage = this.GetControl<TabPage>("BillTabPage");
      this.BillListBox = this.GetControl<ListBox>("BillListBox");
      this.BillGrid = this.GetControl<XWGrid>("BillGrid");
      this.ReportTabPage = this.GetControl<TabPage>("ReportTabPage");
      this.RepListBox = this.GetControl<ListBox>("RepListBox");
      this.ReportGrid = this.GetControl<XWGrid>("ReportGrid");
      this.OtherTabPage = this.GetControl<TabPage>("OtherTabPage");
      this.OtherListBox = this.GetControl<ListBox>("OtherListBox");
      this.OtherGrid = this.GetControl<XWGrid>("OtherGrid");
      this.FinanceTabPage = this.GetControl<TabPage>("FinanceTabPage");
      this.FinanceListBox = this.GetControl<ListBox>("FinanceListBox");
      this.FinanceGrid = this.GetControl<XWGrid>("FinanceGrid");
      this.Add = this.GetControl<GraspButton>("Add");
      this.Delete = this.GetControl<GraspButton>("Delete");
      this.Password = this.GetControl<GraspButton>("Password");
      this.Rename = this.GetControl<GraspButton>("Rename");
      this.Copy = this.GetControl<GraspButton>("Copy");
      this.btnRENRILOR = this.GetControl<GraspButton>("btnRENRILOR");
      this.LoginLimit = this.GetControl<GraspButton>("LoginLimit");
      this.btnBDYS = this.GetControl<GraspButton>("btnBDYS");
      GraspButton button8 = this.GetControl<GraspButton>("__graspButton1");
      UserLimitAction action = (UserLimitAction) this.Action;
      this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.DoFormClosing);
      this.KeyPress += new System.EventHandler<Galbenia.Windows.Controls.KeyPressEventArgs>(action.DoKeyPress);
      hotkey1.Execute += new System.EventHandler(action.DoClose);
      this.Located.ButtonClick += new System.EventHandler(action.DoLocatedClick);
      this.GridEmploye.SelectionChanged += new System.EventHandler(action.DoSelectChange);
      this.GridEmploye.RowDoubleClick += new System.EventHandler(action.DoRowDoubleClick);
      this.LimitClass.Selected += new System.EventHandler(action.DoTabSelect);
      this.BillListBox.Change += new System.EventHandler(action.DoListSelectedChange);
      this.BillGrid.AfterDataBind += new System.EventHandler(action.DoBillGridAfterDataBind);
      this.BillGrid.RowDoubleClick += new System.EventHandler(action.DoBillGridDoubleClick);
      this.RepListBox.Change += new System.EventHandler(action.DoListSelectedChange);
      this.ReportGrid.AfterDataBind += new System.EventHandler(action.DoBillGridAfterDataBind);
      this.ReportGrid.RowDoubleClick += new System.EventHandler(action.DoBillGridDoubleClick);
      this.OtherListBox.Change += new System.EventHandler(action.DoListSelectedChange);
      this.OtherGrid.AfterDataBind += new System.EventHandler(action.DoBillGridAfterDataBind);
      this.OtherGrid.RowDoubleClick += new System.EventHandler(action.DoBillGridDoubleClick);
      this.FinanceListBox.Change += new System.EventHandler(action.DoListSelectedChange);
      this.FinanceGrid.AfterDataBind += new System.EventHandler(action.DoBillGridAfterDataBind);
      this.FinanceGrid.RowDoubleClick += new System.EventHandler(action.DoBillGridDoubleClick);
      this.Add.Click += new System.EventHandler(action.DoAddClick);
      this.Delete.Click += new System.EventHandler(action.DoDeleteClick);
      this.Password.Click += new System.EventHandler(action.DoPasswordClick);
      this.Rename.Click += new System.EventHandler(action.DoRenameClick);
      this.Copy.Click += new System.EventHandler(action.DoCopyClick);
      this.btnRENRILOR.Click += new System.EventHandler(action.DobtnRENRILORClick);
      this.LoginLimit.Click += new System.EventHandler(action.DoLoginLimit);
      this.btnBDYS.Click += new System.EventHandler(action.DobtnBDYSClick);
      button8.Click += new System.EventHandler(action.DoHelp);
    }
  }
}
