/*
 * Lets the user pick currency rows from a grid and hands the joined selection back to the caller.
 * doFilter reloads the grid's pager with the search text. doConfirm joins the selected rows' cid
 * values with commas and their fullname values with semicolons, stores both in ReturnValue and
 * closes the form with DoOk; pressing Enter on a row leads to the same path. CreateForm loads the
 * form from a GAML file.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;
using System.Text;
using Galbenia.Windows.Common;

namespace CarpaClient.Common
{
    public class AcCurrencyDSelectorAction : PageAction<AcCurrencyDSelectorForm, AcCurrencyDSelectorServiceProxy>
    {
        /// <summary>
        /// Set only by doConfirm, just before DoOk; it holds "cid" and "fullname" as joined
        /// strings, so rows with cid 3 and 7 give "3,7".
        /// </summary>
        public IHashObject ReturnValue { get; private set; }

        public override void Initialize()
        {
            base.Initialize();
        }

        public void doFilter(object sender, EventArgs e)
        {
            var map = new HashObject();
            // A null search value is sent as an empty string.
            map["search"] = Convert.ToString(this.Form.search.Value);
            this.Form.grid.Pager.Refresh(map);
        }

        public void doConfirm(object sender, EventArgs e)
        {
            var obj = new HashObject();
            StringBuilder sbid = new StringBuilder();
            StringBuilder sbName = new StringBuilder();
            var list = Form.grid.SelectedItems;
            for (int i = 0; i < list.Count; i++)
            {
                obj = list[i] as HashObject;
                // Each cid gets a trailing comma and each fullname a trailing semicolon, so rows A
                // and B give names "A;B;" until the last separator is trimmed below.
                sbid.AppendFormat("{0},", obj["cid"]);
                sbName.AppendFormat("{0};", obj["fullname"]);
            }
            var id = sbid.ToString();
            var names = sbName.ToString();

            // With no row selected the loop adds nothing and id is empty, which is the case this
            // check catches.
            UIUtils.CheckError(id == null || id == "", "请选择基本信息！");

            // Only id is tested, but names is trimmed too, because both strings get exactly one
            // separator per selected row.
            if (id != "" && id.Substring(id.Length - 1, 1) == ",")
            {
                id = id.ToString().Substring(0, id.Length - 1);
                names = names.Substring(0, names.Length - 1);
            }
            obj = new HashObject();
            obj["cid"] = id;
            obj["fullname"] = names;
            // The count limit applies only when the page was opened with Tag "MuCheck": more than
            // five comma-separated ids fail the check.
            if (this.Form.PageParams.ContainsKey("Tag") && this.Form.PageParams["Tag"].ToString() == "MuCheck")
                UIUtils.CheckError((id.ToString().Split(',').Length > 5), "最多只能选择5个币种，请确认");

            ReturnValue = obj;

            Form.DoOk();
        }

        public void doRowEnterClick(object sender, CancelEventArgs e)
        {
            // Cancels the grid's own Enter handling, so the Enter key only confirms the current
            // selection.
            e.Cancel = true;
            this.doConfirm(sender, e);
        }

        #region 构造函数

        public AcCurrencyDSelectorAction(AcCurrencyDSelectorForm form)
            : base(form)
        {

        }

        public AcCurrencyDSelectorAction()
        {

        }

        #endregion

        #region IPageSource 成员

        protected override AcCurrencyDSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<AcCurrencyDSelectorForm>("Common/AcCurrencyDSelector.gaml");
        }

        #endregion
    }
}
