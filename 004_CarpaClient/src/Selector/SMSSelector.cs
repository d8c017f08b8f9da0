/*
 * Lets a grid cell pick SMS recipients, either by typing text and pressing Enter or by opening the
 * search page named by RequirePageName. The radio button radsenduser0 on the owning form picks
 * recipient kind 1 or 2, and that kind is used both for the direct server lookup and for the page.
 * A single match from Enter is written straight into the selected grid row. Otherwise the typed
 * text becomes the page's filter, and the flag field tells the next button click to keep it. Rows
 * picked on the page are checked against the grid by fullname and then appended.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Carpa;
using Carpa.Collections;
using CarpaClient;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Net;
using Galbenia.Windows;
using CarpaServer;
using CarpaServer.Common;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Selector
{
    public class SMSSelector : XWSelector
    {
        ReportTypeSeletorServiceProxy Service = new ReportTypeSeletorServiceProxy();
        /// <summary>
        /// Set to 1 when an Enter press opens the search page, so the following DoButtonClick keeps
        /// the typed filter. DoButtonClick always resets it to 0.
        /// </summary>
        int flag = 0;
        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            //获取 接受者
            int user = 1;
            Galbenia.Windows.Controls.RadioButton rad = (Galbenia.Windows.Controls.RadioButton)this.OwningEdit.Form.FindControl("radsenduser0");
            // A checked radsenduser0 means kind 1 and anything else means kind 2. IsChecked is
            // cast straight to bool, so the radio button must not be in an undetermined state.
            if ((bool)rad.IsChecked)
            { user = 1; }
            else
            { user = 2; }
            //XWSelector中文本值
            XWSelectorEdit edit = this.OwningEdit;
            // Empty text skips the server query and goes straight to opening the search page with
            // an empty filter.
            var List = string.IsNullOrEmpty(edit.Text) ? null : Service.QuerySMSUserInfo(user, edit.Text);
            if (List!= null)
            {
                //判断 是否已经有相同的选项
                if (List.Count == 1)
                {
                    // Only an exact single match is filled in directly; zero or several matches
                    // fall through to the search page. Only typeid, usercode and fullname are
                    // copied into the new row.
                    IHashObject x1 = (IHashObject)List[0];
                    HashObject rowdata = new HashObject();
                    rowdata["typeid"] = x1["typeid"].ToString();
                    rowdata["usercode"] = x1["usercode"].ToString();
                    rowdata["fullname"] = x1["fullname"].ToString();


                    //获得行的个数和行的数据
                    var listrowdata = this.OwningGrid.SaveData();
                    foreach (IHashObject tmprow in listrowdata)
                    {
                        // Duplicates are judged by fullname alone, so two recipients with the same
                        // name but different codes also count as the same.
                        if (tmprow.GetValue<string>("fullname") == rowdata.GetValue<string>("fullname"))
                        {
                            e.Cancel = true;
                            UIUtils.CheckError(true, string.Format("接收人{0}已经存在！", rowdata.GetValue<string>("fullname")));
                        }
                    }
                    
                    // The match overwrites the currently selected row. Cancelling the event keeps
                    // the selector page from opening.
                    this.OwningGrid.ModifyRowData(this.OwningGrid.SelectedRowIndex, rowdata, true);
                    e.Cancel = true;
                    return;
                }
            }
            HashObject pageParams = new HashObject();
            pageParams["user"] = user;
            // The filter key always exists, set to the trimmed text or left empty; for example, "
            // abc " is sent as "abc".
            if (!pageParams.ContainsKey("filter")) pageParams.Add("filter", "");
            if (edit.Text.Trim() != "")
            {
                pageParams["filter"] = edit.Text.Trim();
            }
            flag = 1;

            pageParams.CopyTo(edit.SelectorPageParams);
            edit.SelectorPage = RequirePageName();
        }
        public virtual string RequirePageName()
        {
            return "~/Base/SearchSmsUser.gaml";
        }
        //按钮事件
        protected override void DoButtonClick()
        {
            
            XWSelectorEdit edit = this.OwningEdit;

            HashObject pageParams = new HashObject();
            
            //进入后仍然保持
            Galbenia.Windows.Controls.RadioButton rad = (Galbenia.Windows.Controls.RadioButton)this.OwningEdit.Form.FindControl("radsenduser0");
            if ((bool)rad.IsChecked)
            { pageParams["user"] = 1; }
            else
            { pageParams["user"] = 2; }
            // Unless the previous Enter press set flag, a filter left in the edit's page params is
            // blanked, so a plain button click opens the page unfiltered.
            if (flag == 0)
                if (edit.SelectorPageParams.ContainsKey("filter")) edit.SelectorPageParams["filter"] = "";
            flag = 0;
            pageParams.CopyTo(edit.SelectorPageParams);
            edit.SelectorPage =RequirePageName();
        }
        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            base.DoSelectorSelected(e);
            IHashObject vRow = e.Form.SaveData();

            // The cast requires the selector form's action to be SearchSmsUserAction; its
            // selectedData holds the rows chosen on that page.
            var List = ((CarpaClient.Base.SearchSmsUserAction)e.Form.Action).selectedData;


            XWSelectorEdit edit = this.OwningEdit;
            
            
            //获得行的个数
            var listrowdata = this.OwningGrid.SaveData();
            // Each existing grid row is compared with each picked row by fullname, the same rule
            // as on the Enter path.
            foreach (IHashObject tmprow in listrowdata)
            {
                foreach (IHashObject tmp in List)
                {
                    if (tmprow.GetValue<string>("fullname") == tmp.GetValue<string>("fullname"))
                    {
                        e.Cancel = true;
                        UIUtils.CheckError(true, string.Format("接收人{0}已经存在！", tmp.GetValue<string>("fullname")));
                    }
                }
            }
            // Picked rows are appended as new rows rather than written into the selected row.
            foreach (IHashObject tmp in List)
            {
                this.OwningGrid.AppendRowData(tmp);
            }
            return vRow;
        }
    }
}
