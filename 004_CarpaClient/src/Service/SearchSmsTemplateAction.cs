/*
 * Lets the user pick exactly one SMS template from a grid and set the send options with four radio
 * buttons, then returns the result in the public res field. DoLoad sets the radio buttons from the
 * flag and smsbilltype page parameters. doRad1Change, doRad2Change and doRadInfoChange keep the
 * radio buttons consistent with each other. DoChange wipes a grid row whose code or name has been
 * blanked. DoSave checks that one row is selected, merges it with the form data, turns the
 * corinfo1, corinfo2 and cor2 options into a flag of 0, 1 or 2, stores the result and calls
 * Form.DoOk.
 */
using System;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using CarpaServer.Service.Proxy;
using Carpa.Collections;
using System.Windows.Controls;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Windows.Common;

namespace CarpaClient.Service
{
    /// <summary>
    /// 短信模板选择
    /// </summary>
    public class SearchSmsTemplateAction : PageAction<SearchSmsTemplateForm, SearchSmsTemplateServiceProxy>
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="form">表单窗体</param>
        public SearchSmsTemplateAction(SearchSmsTemplateForm form) : base(form) { }

        /// <summary>
        /// 构造函数
        /// </summary>
        public SearchSmsTemplateAction() { }

        /// <summary>
        /// 创建窗体
        /// </summary>
        /// <returns></returns>
        protected override SearchSmsTemplateForm CreateForm()
        {
            return GamlReader.LoadForm<SearchSmsTemplateForm>("Service/SearchSmsTemplate.gaml");
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // A missing smsbillname leaves only the label prefix.
            Form.lblbillname.Text = "单据类型：" + PageParams.GetValue<string>("smsbillname");
            // Value and Text are both set from the same user setting so the control and its
            // displayed text agree.
            Form.SendTime.Value = UserConfig.SMSSendTime;
            Form.SendTime.Text = UserConfig.SMSSendTime;
        }

        /// <summary>
        /// 保存并返回
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoSave(object sender, EventArgs e)
        {
            //选择的模板
            IHashObjectList model = new HashObjectList();
            //判断是否有选择模板
            IList list = Form.grid.SaveData();
            // A row counts as selected only when it is non-null and its smstemplatecode is neither
            // null nor empty; all other rows are skipped.
            for (int i = 0; i < list.Count; i++)
            {
                //单条记录
                IHashObject rowdata = (IHashObject)list[i];
                if (rowdata != null)
                {
                    if(rowdata.GetValue<string>("smstemplatecode") != "" && rowdata.GetValue<string>("smstemplatecode") != null)
                        model.Add(rowdata);
                }
            }
            // These two checks guard model[0] below: exactly one selected row is the case meant to
            // reach it.
            UIUtils.CheckError(model.Count == 0, "请先选择模板！");
            UIUtils.CheckError(model.Count > 1,"模板只能选择一个！");
            //选择的Data
            IHashObject Data = Form.SaveData();
            // The chosen template's fields are merged into the form data, so the returned hash
            // carries both the template and the options.
            model[0].CopyTo(Data);
            Data["smsbilltype"] = PageParams.GetValue<string>("smsbilltype");
            // Later checks win: with corinfo1 and cor2 both true the flag ends as 2. If none of
            // the three is true, this method sets no flag.
            if(Data.GetValue<bool>("corinfo1"))
                Data["flag"] = 0;
            if(Data.GetValue<bool>("corinfo2"))
                Data["flag"] = 1;
            if(Data.GetValue<bool>("cor2"))
                Data["flag"] = 2;
            // For bill types "300" and "301", corinfo1 forces flag 1 and overrides any earlier
            // result; for example, corinfo1 and cor2 both true gives 1, not 2.
            if (PageParams.GetValue<string>("smsbilltype") == "300" || PageParams.GetValue<string>("smsbilltype") == "301")
            {
                if(Data.GetValue<bool>("corinfo1"))
                    Data["flag"] = 1;
            }
            // Callers read res after the form closes with OK.
            res=Data;
            Form.DoOk();
        }
        /// <summary>
        /// 只有一个模板选中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoChange(object sender, ColumnChangeEventArgs e)
        {
            // The currently selected row is taken as the row that was edited.
            IHashObject temp = Form.grid.SelectedRowData;
            // Cleanup runs only when the new cell value differs from the old one, compared as
            // objects.
            if (e.OldValue != e.Value)
            {
                // If either the code or the name is null or empty, every template field of the
                // row, including id, is cleared, so DoSave will not count that row as selected.
                if (temp.GetValue<string>("smstemplatecode", "") == null || temp.GetValue<string>("smstemplatecode", "") == "" || temp.GetValue<string>("smstemplatename", "") == null || temp.GetValue<string>("smstemplatename", "") == "")
                {
                    temp["smstemplatecode"] = null;
                    temp["smstemplatename"] = null;
                    temp["smstemplatecontent"] = null;
                    temp["smsbeizhu"] = null;
                    temp["id"] = null;
                    Form.grid.ModifySelectedRowData(temp);
                }
            }
        }

        /// <summary>
        /// Checking rad1 also checks rad2; unchecking rad1 clears both rad2 and rad3.
        /// </summary>
        internal void doRad1Change(object sender, EventArgs e)
        {
            if (Form.rad1.IsChecked)
                Form.rad2.IsChecked = true;
            else
            {
                Form.rad2.IsChecked = false;
                Form.rad3.IsChecked = false;
            }
        }

        /// <summary>
        /// 返回
        /// </summary>
        public IHashObject res = new HashObject();

        /// <summary>
        /// Maps flag to the radio buttons. "0" checks rad1 and rad2. "1" checks rad1 and rad3. Any
        /// other non-empty value checks only rad4. A null or empty flag checks rad1 and rad2 and
        /// leaves the rest unchanged.
        /// </summary>
        internal void DoLoad(object sender, EventArgs e)
        {
            if (PageParams.GetValue<string>("flag") != "" && PageParams.GetValue<string>("flag") != null)
            {
                if (PageParams.GetValue<string>("flag") == "0")
                {
                    Form.rad1.IsChecked = true;
                    Form.rad2.IsChecked = true;
                    Form.rad3.IsChecked = false;
                    Form.rad4.IsChecked = false;
                }
                else if (PageParams.GetValue<string>("flag") == "1")
                {
                    Form.rad1.IsChecked = true;
                    Form.rad2.IsChecked = false;
                    Form.rad3.IsChecked = true;
                    Form.rad4.IsChecked = false;
                }
                else
                {
                    Form.rad1.IsChecked = false;
                    Form.rad2.IsChecked = false;
                    Form.rad3.IsChecked = false;
                    Form.rad4.IsChecked = true;
                }
                // For bill types "300" and "301", flag "1" is shown as rad1 plus rad2, the same as
                // "0".
                if (PageParams.GetValue<string>("smsbilltype") == "300" || PageParams.GetValue<string>("smsbilltype") == "301")
                {
                    if (PageParams.GetValue<string>("flag") == "1")
                    {
                        Form.rad1.IsChecked = true;
                        Form.rad2.IsChecked = true;
                        Form.rad3.IsChecked = false;
                        Form.rad4.IsChecked = false;
                    }
                }
            }
            else
            {
                Form.rad1.IsChecked = true;
                Form.rad2.IsChecked = true;
            }
            // rad3 is hidden for these bill types whatever the flag is.
            if (PageParams.GetValue<string>("smsbilltype") == "300" || PageParams.GetValue<string>("smsbilltype") == "301")
            {
                
                Form.rad3.IsVisible = false;
            }
            
        }

        /// <summary>
        /// Works from rad4: once rad4 is checked, rad2 and rad3 are cleared.
        /// </summary>
        internal void doRad2Change(object sender, EventArgs e)
        {
            if (Form.rad4.IsChecked)
            {
                Form.rad2.IsChecked = false;
                Form.rad3.IsChecked = false;
            }
        }

        /// <summary>
        /// Checking rad2 or rad3 clears rad4 and checks rad1, which undoes the state doRad2Change
        /// sets.
        /// </summary>
        internal void doRadInfoChange(object sender, EventArgs e)
        {
            if (Form.rad2.IsChecked||Form.rad3.IsChecked)
            {
                Form.rad4.IsChecked = false;
                Form.rad1.IsChecked = true;
            }
        }
    }
}
