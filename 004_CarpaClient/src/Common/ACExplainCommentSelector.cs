/*
 * Chooses a basic-data selector page from the owning edit's TypeName, fills its page parameters
 * and writes the chosen entry's fullname back into the grid row or text box. DoButtonClick derives
 * strflag from TypeName, routes to one of several pages and lets RequirePageName replace the
 * result. DoEnterPress stores the typed text directly, while DoSelectorSelected stores the
 * fullname picked on the page. All the private fields except strflag are only set where they are
 * declared, so every click sends the same values for them.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Collections;

namespace CarpaClient.Common{
    public class ACExplainCommentSelector : XWSelector {
        private string strflag ="B";
        private string btypelx = "3";
        private string durl = string.Empty;
        private string filterstr = string.Empty;
        private string dbilltypeflag = "0";
        private string hClear = "1";

        public ACExplainCommentSelector(){
            this.DefaultCacheSelectorPage = true;
        }
        protected override void DoButtonClick() {
            Galbenia.Windows.Controls.XWSelectorEdit edit = this.OwningEdit;
            //确保选择器能够与基础资料类别匹配
            if (edit.TypeName.Length == 11)
                this.strflag = edit.TypeName.Substring(2, 5).ToUpper();
            else if (edit.TypeName.Length == 10)
                 this.strflag = edit.TypeName.Substring(2, 4).ToUpper();
            else if (edit.TypeName.Length == 9)
                    this.strflag = edit.TypeName.Substring(2, 3).ToUpper();
            else if (edit.TypeName.Length == 8)
                            this.strflag = edit.TypeName.Substring(2, 2).ToUpper();
            else this.strflag = edit.TypeName.Substring(2, 1).ToUpper();
            edit.SelectorPageParams["strflag"] = strflag;
            edit.SelectorPageParams["btypelx"] = btypelx;
            edit.SelectorPageParams["durl"] = durl;
            edit.SelectorPageParams["filterstr"] = filterstr;
            edit.SelectorPageParams["dbilltypeflag"] = dbilltypeflag;
            edit.SelectorPageParams["hClear"] = hClear;
            //主业务类别
            edit.SelectorPageParams["tag"] = edit.Tag==null?"":edit.Tag;    
                    

            //如果是往来对象选择单选
            if (strflag.ToLower() == "exp" || strflag.ToLower() == "com"){
                edit.SelectorPage = "~/Common/SearchExpOrComSingle.gaml";
            }else if(strflag.ToLower()=="fy"){
                edit.SelectorPageParams["ifmult"] = false;
                edit.SelectorPageParams["filter"] = filterstr;
                edit.SelectorPageParams["billtype"] = 36;
                edit.SelectorPageParams["parid"] = "";
                edit.SelectorPage = "~/Common/NewAtypeSelector.gaml";
            }else
                edit.SelectorPage = (OwningEdit.TypeName.Substring(1, 1) == "m" ? "~/Common/SearchMoreInfo.gaml" : OwningEdit.TypeName.Substring(1, 1) == "s" ? "~/Common/SearchOne.gaml" : "~/Common/SearchOneTreeSingle.gaml");
            // Runs after every branch, so an override sees whichever page was chosen and may
            // replace it.
            edit.SelectorPage = this.RequirePageName(edit.SelectorPage);
        }

        //外围方法，重写，用于设置SelectorPage
        public virtual string RequirePageName(string url){
            return url;
        }

        //获取选择的数据
        protected override void DoEnterPress(EnterPressEventArgs e) {
            // Enter bypasses the selector page. The raw typed text is stored under DataField and
            // the box is cleared; without an owning grid the text is cleared and this method
            // stores it nowhere.
            HashObject data = new HashObject();
            data[OwningEdit.DataField] = OwningEdit.Text;
            OwningEdit.Text = "";
            if(OwningGrid != null){
                TakeData(OwningGrid, data);
            }
        }
        protected override object DoSelectorSelected(Galbenia.Windows.Controls.SelectorSelectedEventArgs e) {
            IHashObject hash = e.Form.SaveData();
            HashObject result = new HashObject();
            // The picked fullname, not an id, becomes the value under DataField.
            result[OwningEdit.DataField] = hash["fullname"];
            if (OwningGrid != null){
                TakeData(OwningGrid, result);
            }else{
                    this.OwningEdit.Text = hash.GetValue<string>("fullname");
                    OwningEdit.FocusNext();//直接文本框录入数据到文本框，而不是数据表格，必须选择后跳转到下一个控件
            }
            return null;
        }
        protected void TakeData(Galbenia.Windows.Controls.DataGrid grid, IHashObject data) {
            int index = grid.SelectedRowIndex;
            IHashObject old = grid.SelectedRowData;
            // With no selected row, CheckCanAppend must pass before the data is appended; any
            // exception it throws propagates. Otherwise the data is copied over the selected row
            // and written back at its index.
            if (old == null) {
                try {
                    grid.CheckCanAppend();//检查是否可以append，如果不行这里会抛出异常的
                }
                catch (System.Exception) {
                    throw;
                }
                OwningGrid.AppendRowData(data);
            } else {
                data.CopyTo(old);
                OwningGrid.ModifyRowData(index, old);
            }
        }
    }
}
