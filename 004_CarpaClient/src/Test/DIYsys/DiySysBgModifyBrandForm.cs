/*
 * Connects a brand-editing form to its action: the override looks up four editors and the OK
 * button by name, then routes the button's Click to DiySysBgModifyBrandAction.doModifyBrand.
 */
using System; 
using System.Windows;
using Galbenia.Windows.Controls;
namespace CarpaClient.Test.DIYsys 
{ 
    public class DiySysBgModifyBrandForm : Form
    {
        #region 设计器初始化成员
        internal TextEdit edUserCode;
        internal TextEdit edFullName;
        internal TextEdit edName;
        internal MemoEdit edComment;
        internal Button btnOk;
        protected override void InitializeAction()
        {
            // 查找子控件   
			edUserCode = GetControl<TextEdit>("edUserCode");
			edFullName = GetControl<TextEdit>("edFullName");
			edName = GetControl<TextEdit>("edName");
			edComment = GetControl<MemoEdit>("edComment");
			btnOk = GetControl<Button>("btnOk");
			// 绑定事件处理器   
			DiySysBgModifyBrandAction action = (DiySysBgModifyBrandAction) this.Action;
			btnOk.Click += new EventHandler(action.doModifyBrand);
		}
		#endregion
    } 
}
