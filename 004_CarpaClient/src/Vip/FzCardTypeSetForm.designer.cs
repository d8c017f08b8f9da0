using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Galbenia.Windows.Controls;
namespace CarpaClient.Vip
{
	public class FzCardTypeSetForm : Galbenia.Windows.Controls.Form
	{
	
	    internal Galbenia.Windows.Controls.PageControl pControl;
	    internal Galbenia.Windows.Controls.TabPage CardType;
	    internal Galbenia.Windows.Controls.DropDownEdit type;
	    internal Galbenia.Windows.Controls.DropDownEdit priceType;
	    internal Galbenia.Windows.Controls.DropDownEdit priceType1;
	    internal Galbenia.Windows.Controls.DropDownEdit discountmode;
	    internal Galbenia.Windows.Controls.DropDownEdit isstop;
	    internal Galbenia.Windows.Controls.XWSelectorEdit Branch;
	    internal Galbenia.Windows.Controls.CheckBox cbxmMustinputpw;
	    internal Galbenia.Windows.Controls.CheckBox cbxIsAllowAdd;
	    internal Galbenia.Windows.Controls.VPanel hp_Money;
	    internal Galbenia.Windows.Controls.XWSelectorEdit Atype2;
	    internal Galbenia.Windows.Controls.XWGrid gridMoney;
	    internal Galbenia.Windows.Controls.TabPage CardMoney;
	    internal Galbenia.Windows.Controls.CheckBox TicketFlag;
	    internal Galbenia.Windows.Controls.CheckBox IsAdd;
	    internal Galbenia.Windows.Controls.CheckBox BirthdayFlag;
	    internal Galbenia.Windows.Controls.NumberEdit BirthdayNum;
	    internal Galbenia.Windows.Controls.NumberEdit defaultscore;
	    internal Galbenia.Windows.Controls.NumberEdit defaultmoney;
	    internal Galbenia.Windows.Controls.XWSelectorEdit Atype;
	    internal Galbenia.Windows.Controls.HPanel hp_dancixiaofeijifen;
	    internal Galbenia.Windows.Controls.RadioButton IntegralType1;
	    internal Galbenia.Windows.Controls.NumberEdit allConsume;
	    internal Galbenia.Windows.Controls.NumberEdit integral2;
	    internal Galbenia.Windows.Controls.HPanel hp_shangpinjifen;
	    internal Galbenia.Windows.Controls.RadioButton IntegralType2;
	    internal Galbenia.Windows.Controls.RadioButtonList rbtnPtypeType;
	    internal Galbenia.Windows.Controls.XWSelectorEdit rsOtype;
	    internal Galbenia.Windows.Controls.HiddenField hdOtype;
	    internal Galbenia.Windows.Controls.XWGrid gridPtype;
	    internal Galbenia.Windows.Controls.NumberEdit otherAllConsume;
	    internal Galbenia.Windows.Controls.NumberEdit otherIntegral;
	    internal Galbenia.Windows.Controls.PageControl pControl1;
	    internal Galbenia.Windows.Controls.XWGrid grid1;
	    internal Galbenia.Windows.Controls.XWGrid grid2;
	    internal Galbenia.Windows.Controls.XWGrid grid3;
	    internal Galbenia.Windows.Controls.Button btnOk;
	
	    [DebuggerNonUserCode()]
	    protected override void InitializeAction() 
	    {
	        this.pControl = this.GetControl<Galbenia.Windows.Controls.PageControl>("pControl");
	        this.CardType = this.GetControl<Galbenia.Windows.Controls.TabPage>("CardType");
	        this.type = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("type");
	        this.priceType = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("priceType");
	        this.priceType1 = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("priceType1");
	        this.discountmode = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("discountmode");
	        this.isstop = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("isstop");
	        this.Branch = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
	        this.cbxmMustinputpw = this.GetControl<Galbenia.Windows.Controls.CheckBox>("cbxmMustinputpw");
	        this.cbxIsAllowAdd = this.GetControl<Galbenia.Windows.Controls.CheckBox>("cbxIsAllowAdd");
	        this.hp_Money = this.GetControl<Galbenia.Windows.Controls.VPanel>("hp_Money");
	        this.Atype2 = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Atype2");
	        this.gridMoney = this.GetControl<Galbenia.Windows.Controls.XWGrid>("gridMoney");
	        Galbenia.Windows.Controls.XWNumberColumn xWNumberColumn1 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>(@"__卍gridMoney卍xWNumberColumn1");
	        Galbenia.Windows.Controls.RowDeleteColumn rowDeleteColumn1 = this.GetControl<Galbenia.Windows.Controls.RowDeleteColumn>(@"__卍gridMoney卍rowDeleteColumn1");
	        this.CardMoney = this.GetControl<Galbenia.Windows.Controls.TabPage>("CardMoney");
	        this.TicketFlag = this.GetControl<Galbenia.Windows.Controls.CheckBox>("TicketFlag");
	        this.IsAdd = this.GetControl<Galbenia.Windows.Controls.CheckBox>("IsAdd");
	        this.BirthdayFlag = this.GetControl<Galbenia.Windows.Controls.CheckBox>("BirthdayFlag");
	        this.BirthdayNum = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("BirthdayNum");
	        this.defaultscore = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("defaultscore");
	        this.defaultmoney = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("defaultmoney");
	        this.Atype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Atype");
	        this.hp_dancixiaofeijifen = this.GetControl<Galbenia.Windows.Controls.HPanel>("hp_dancixiaofeijifen");
	        this.IntegralType1 = this.GetControl<Galbenia.Windows.Controls.RadioButton>("IntegralType1");
	        this.allConsume = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("allConsume");
	        this.integral2 = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("integral2");
	        this.hp_shangpinjifen = this.GetControl<Galbenia.Windows.Controls.HPanel>("hp_shangpinjifen");
	        this.IntegralType2 = this.GetControl<Galbenia.Windows.Controls.RadioButton>("IntegralType2");
	        this.rbtnPtypeType = this.GetControl<Galbenia.Windows.Controls.RadioButtonList>("rbtnPtypeType");
	        this.rsOtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("rsOtype");
	        this.hdOtype = this.GetControl<Galbenia.Windows.Controls.HiddenField>("hdOtype");
	        this.gridPtype = this.GetControl<Galbenia.Windows.Controls.XWGrid>("gridPtype");
	        Galbenia.Windows.Controls.SelectorColumn selectorColumn1 = this.GetControl<Galbenia.Windows.Controls.SelectorColumn>(@"__卍gridPtype卍selectorColumn1");
	        Galbenia.Windows.Controls.SelectorColumn selectorColumn2 = this.GetControl<Galbenia.Windows.Controls.SelectorColumn>(@"__卍gridPtype卍selectorColumn2");
	        this.otherAllConsume = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("otherAllConsume");
	        this.otherIntegral = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("otherIntegral");
	        this.pControl1 = this.GetControl<Galbenia.Windows.Controls.PageControl>("pControl1");
	        this.grid1 = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid1");
	        this.grid2 = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid2");
	        this.grid3 = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid3");
	        this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
	        CarpaClient.Vip.FzCardTypeSetAction FzCardTypeSetActionInstance = ((CarpaClient.Vip.FzCardTypeSetAction)(this.Action));
	        this.type.Change += new System.EventHandler(FzCardTypeSetActionInstance.doChange);
	        this.cbxIsAllowAdd.Change += new System.EventHandler(FzCardTypeSetActionInstance.doIsAllowOnChange);
	        
	        this.gridMoney.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(FzCardTypeSetActionInstance.doGridMoneyCellIsReadOnly);
	        
	        this.gridMoney.CellRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(FzCardTypeSetActionInstance.doGridMoneyCellRendering);
	        
	        this.gridMoney.SelectionChanged += new System.EventHandler(FzCardTypeSetActionInstance.doGridMoneySelectionChanged);
	        
	        xWNumberColumn1.LostFocus += new System.EventHandler(FzCardTypeSetActionInstance.doGridMoneyLostFocus);
	        
	        rowDeleteColumn1.Click += new System.EventHandler<Galbenia.Windows.Controls.RowDeleteColumnClickEventArgs>(FzCardTypeSetActionInstance.doGridMoneyDelete);
	        this.BirthdayFlag.Change += new System.EventHandler(FzCardTypeSetActionInstance.doBirthdayFlagChange);
	        this.IntegralType1.Change += new System.EventHandler(FzCardTypeSetActionInstance.doIntegralType);
	        this.IntegralType2.Change += new System.EventHandler(FzCardTypeSetActionInstance.doIntegralType);
	        this.rbtnPtypeType.Change += new System.EventHandler(FzCardTypeSetActionInstance.doPtypeTypeChange);
	        this.rsOtype.Change += new System.EventHandler(FzCardTypeSetActionInstance.doOtypeChanage);
	        
	        this.gridPtype.SelectionChanged += new System.EventHandler(FzCardTypeSetActionInstance.doGridPtypeSelectionChanged);
	        
	        this.gridPtype.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(FzCardTypeSetActionInstance.doGridPtypeBeginCellEdit);
	        
	        selectorColumn1.ButtonClick += new System.EventHandler<Galbenia.Windows.Controls.SelectorButtonClickEventArgs>(FzCardTypeSetActionInstance.doPtypeButtonClick);
	        
	        selectorColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(FzCardTypeSetActionInstance.doPtypeChange);
	        
	        selectorColumn2.ButtonClick += new System.EventHandler<Galbenia.Windows.Controls.SelectorButtonClickEventArgs>(FzCardTypeSetActionInstance.doPtypeButtonClick);
	        
	        selectorColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(FzCardTypeSetActionInstance.doPtypeChange);
	        
	        this.btnOk.Click += new System.EventHandler(FzCardTypeSetActionInstance.doConfirm);
	        
	    }
	}
}
