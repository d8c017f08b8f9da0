/*
 * Runs a dialog for choosing voucher types from a grid that can be narrowed by search text. When
 * Form.Type holds "True", every selected row is joined into one result, with ids separated by
 * commas and full names by semicolons. Otherwise only the current row's id and fullname are
 * returned. The result is kept in ReturnValue before the dialog closes.
 */
using System;
using System.Collections;
using System.Text;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaServer.Common.Proxy;


namespace CarpaClient.Common
{
	///<summary>
	///VoucherTypeSelector-ActionClass
	///</summary>
    public class VoucherTypeSelectorAction : PageAction<VoucherTypeSelectorForm, VoucherTypeSelectorServiceProxy>
    {
        /// <summary>
        /// 填充数据
        /// </summary>
        public HashObject ReturnValue { get; private set; }

        public VoucherTypeSelectorAction(VoucherTypeSelectorForm form)
            : base(form)
        {
        }

        public VoucherTypeSelectorAction()
        {
        }

        protected override VoucherTypeSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<VoucherTypeSelectorForm>("Common/VoucherTypeSelector.gaml");
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }        

        /// <summary>
        /// 查询
        /// </summary>
        public void doFilter(object sender, EventArgs e)
        {
            IHashObject param = new HashObject();
            // Convert.ToString gives an empty string for a null search box, so the query then goes
            // out with empty search text.
            param["search"] = Convert.ToString(Form.search.Value);
            Form.grid.Pager.Refresh(param);
        }

        #region 确认按钮动作
        /// <summary>
        /// 确认按钮动作
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            // Any value other than the text "True", including null, selects single mode.
            if (Form.Type.Value != null && Form.Type.Value.ToString() == "True")//多选
            {
                IList selectedlist = Form.grid.SelectedItems;
                // The check needs at least one selected row, which the trimming below relies on.
                UIUtils.CheckError(selectedlist == null || selectedlist.Count <= 0, "请选择基本信息！");
                HashObject data;
                StringBuilder idlist = new StringBuilder();
                StringBuilder fullname = new StringBuilder();
                // Each row adds its id plus a comma and its name plus a semicolon; ids 3 and 7
                // with names A and B give "3,7," and "A;B;".
                for (int i = 0; i < selectedlist.Count; i++)
                {
                    data = selectedlist[i] as HashObject;
                    idlist.AppendFormat("{0},", data["id"]);
                    fullname.AppendFormat("{0};", data["fullname"]);
                }
                // The last character is cut from each builder to remove the trailing separator, so
                // "3,7," becomes "3,7" and "A;B;" becomes "A;B".
                string selectid = idlist.ToString().Substring(0, idlist.Length - 1);
                string selectfullname = fullname.ToString().Substring(0, fullname.Length - 1);
                HashObject dic = new HashObject();
                dic["id"] = selectid;
                dic["fullname"] = selectfullname;
                ReturnValue = dic;
            }
            else
            {
                IHashObject selectedrow = Form.grid.SelectedRowData;
                // With no current row, the method returns and the dialog stays open.
                if (selectedrow == null || selectedrow.Count <= 0)
                    return;
                HashObject dic = new HashObject();
                dic["id"] = selectedrow["id"];
                dic["fullname"] = selectedrow["fullname"];
                ReturnValue = dic;
            }
            // Both branches set ReturnValue before this point, so the caller always finds it
            // filled after OK.
            Form.DoOk();
        }
        #endregion
    }
}
