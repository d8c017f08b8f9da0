/*
 * Shows a paged list of price-name settings, with export and print allowed by the Limit flags.
 * doSave refuses to save when two rows share a setname, then saves the whole grid source and
 * refreshes the pager. dochange undoes any edit that leaves a name empty.
 */
using System;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Base
{
    public class PriceNameSetListAction : ReportBasePager<PriceNameSetListForm, ZalmeZa.Base.Proxy.PriceNameSetListServiceProxy>
    {
        #region InitializeForm

        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion InitializeForm
        #region Limit
        //导出
        public override bool ExportLimit()
        {
            return Limit.LIMIT_PRICENAMESET_EXPORT;
        }
        //打印
        public override bool PrintLimit()
        {
            return Limit.LIMIT_PRICENAMESET_PRINT;
        }
        #endregion Limit

        #region Operation
        public void doSave(object sender, EventArgs e)
        {
            var dt = Form.grid.DataSource;
            var flag = false;
            var i = 0;
            var j = i + 1;
            // Pairwise scan that stops at the first duplicate, leaving i and j on the two rows:
            // for names "A", "B", "A" it stops at i = 0, j = 2, and the message reports rows 1 and
            // 3. Row numbers in the message are 1-based.
            for (i = 0; i < dt.Count - 1; i++)
            {
                IHashObject data = (HashObject)dt[i];
                j = i + 1;
                for (; j < dt.Count; j++)
                {
                    IHashObject data2 = (HashObject)dt[j];
                    if (data.GetValue<string>("setname") == data2.GetValue<string>("setname"))
                    {
                        flag = true;
                        break;
                    }
                }
                if (flag)
                    break;
            }
            if (flag)
                UIUtils.CheckError(flag, string.Format("第{0}行的显示名称【{1}】与第{2}行的相同，请重新设置！",
                    (i + 1).ToString(), ((IHashObject)dt[i]).GetValue<string>("setname"), (j + 1).ToString()));
            // The pager is refreshed with the page parameters after the save whether it succeeded
            // or failed.
            Service.Save(dt, delegate(bool result)
            {
                if (result)
                    MessageBox.Show("保存成功");
                else
                    MessageBox.Show("保存失败");
                Form.grid.Pager.Refresh(this.PageParams);
            });
        }
        public void dochange(object sender, ColumnChangeEventArgs e)
        {
            // Appending "" turns null into an empty string, so null and empty values are both
            // refused and the old value is restored; whitespace-only names are not caught here.
            if (string.IsNullOrEmpty(e.Value + ""))
            {
                MessageBox.Show("设置名称不能为空");
                e.Value = e.OldValue;
            }
        }
        #endregion Operation

        #region Constructors
        public PriceNameSetListAction(PriceNameSetListForm form)
            : base(form)
        {
        }


        public PriceNameSetListAction()
        {
        }
        protected override PriceNameSetListForm CreateForm()
        {
            return GamlReader.LoadForm<PriceNameSetListForm>("Base/PriceNameSetList.gaml");
        }
        #endregion Constructors
    }
}
