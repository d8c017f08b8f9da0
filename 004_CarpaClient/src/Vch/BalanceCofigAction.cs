/*
 * Edits a barcode configuration template made of a title and a grid of rows, each row holding a
 * code, an optional zwcode and a code length. Initialize seeds the form from the "id" page
 * parameter. The grid handlers fill default lengths as cells change. doSave checks the title and
 * every row, folds each grid column into a "¤"-terminated string, and sends the form data to the
 * service, handling the reply string in a callback.
 */
using System;
using System.Collections;
using Carpa;
using Galbenia.Common;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;


namespace CarpaClient.Vch
{
    public class BalanceCofigAction : PageAction<BalanceCofigForm, BalanceCofigServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Falls back to an empty string when the page carries no "id" parameter.
            this.Form.ids.Value = PageParams.GetValue<string>("id","");
        }

        public void onCodeSelected(object sender, SelectorSelectedEventArgs e)
        {
            // The selector's form action is cast to BalanceSelectAction; the "name" of its
            // selected row becomes the grid row's "code".
            BalanceSelectAction selectAction = (BalanceSelectAction)((SelectorEventArgs)e).Form.Action;
            IHashObject data = selectAction.SelectedData;
            IHashObject tempdata = Form.grid.SelectedRowData;
            // With no row selected, a fresh object is built and still handed to
            // ModifySelectedRowData.
            if (tempdata == null)
            {
                tempdata = new HashObject();
            }
            //更新字符位数
            if (tempdata.GetValue<string>("codelength", "") == "")
            {
                ((IHashObject)tempdata)["codelength"] = 0;
            }
            //更新字符码
            ((IHashObject)tempdata)["code"] = data["name"];
            // codelength is set to 0 only when it is blank, so a length already entered is kept.
            Form.grid.ModifySelectedRowData(tempdata);
        }

        /// <summary>
        /// 保存模板配置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSave(object sender, System.EventArgs e)
        {
            UIUtils.CheckError(Form.title.Text.Trim() == "", "请输入模板配置名称");
            // Rejects any title containing < > , / ] [ . or a single quote. A blank or
            // whitespace-only title has already been stopped by the check above.
            if (Form.title.Text.Contains("<") || Form.title.Text.Contains(">") || Form.title.Text.Contains(",") ||
                Form.title.Text.Contains("/") || Form.title.Text.Contains("]") || Form.title.Text.Contains("[") ||
                Form.title.Text.Contains(".") || Form.title.Text.Contains("'"))
            {
                UIUtils.CheckError(true, "模板配置名称 含有特殊非法字符！\r\n不能包含非法字符(< > , ' / ] [ . ')");
            }
            // These are three parallel strings: for each row, its code, zwcode and codelength are
            // appended, each followed by "¤", so the n-th piece of every string belongs to row n.
            // For example, rows (A, empty, 2) and (B, X, 3) give "A¤B¤", "¤X¤" and "2¤3¤".
            System.Text.StringBuilder codeString =new System.Text.StringBuilder();
            System.Text.StringBuilder zwcodeString = new System.Text.StringBuilder();
            System.Text.StringBuilder codeLength = new System.Text.StringBuilder();
            IList dd = Form.grid.SaveData();
            UIUtils.CheckError(dd.Count == 0, "你还没有配置信息！");
            for (int i = 0; i < dd.Count; i++)
            {
                IHashObject data = dd[i] as HashObject;
                // Row numbers in the messages are 1-based. zwcode is not checked and may be empty.
                UIUtils.CheckError(string.IsNullOrEmpty(data.GetValue<string>("code", "")), "请输入第" + (i + 1) + "行的字符码！");
                UIUtils.CheckError(string.IsNullOrEmpty(data.GetValue<string>("codelength", "")), "请输入第" + (i + 1) + "行的字符位数！");

                string fk = data.GetValue<string>("code", "");
                codeString.Append(fk + "¤");
                zwcodeString.Append(data.GetValue<string>("zwcode", "") + "¤");
                codeLength.Append(data.GetValue<string>("codelength", "") + "¤");
            }
            IHashObject tdata = Form.SaveData();
            ((IHashObject)tdata)["codeString"] = codeString.ToString();
            ((IHashObject)tdata)["zwcodeString"] = zwcodeString.ToString();
            ((IHashObject)tdata)["codeLength"] = codeLength.ToString();
            // A reply of "1" means the name already exists and raises an error. A reply of "true"
            // shows a success message and closes the form. Any other reply leaves the form open
            // with no message.
            Service.save(tdata, b =>
             {
                 if (b.ToLower() == "1")
                 {
                     UIUtils.CheckError(true, "条码配置名称已存在，请重新输入！");
                 }
                 if (b.ToLower() == "true")
                 {
                     // An empty "id" selects the created message; any other value selects the
                     // modified message.
                     if (string.IsNullOrEmpty(((IHashObject)tdata)["id"].ToString()))
                         UIUtils.CheckAlert(true, "电子秤条码配置成功！");
                     else
                         UIUtils.CheckAlert(true, "修改电子秤条码配置成功！");
                     Form.DoOk();
                 }
             });

        }

        public void doChange(object sender, ColumnChangeEventArgs e)
        {
            DataGrid grid = ((Column)sender).OwningGrid;
            int index = grid.SelectedRowIndex;
            IHashObject data = grid.GetRowData(index);
            // After a column edit, a blank codelength on the selected row is replaced with 0.
            if (string.IsNullOrEmpty(data.GetValue<string>("codelength")))
            {
                ((IHashObject)data)["codelength"] = 0;
            }
            grid.ModifyRowData(index, data, true);
        }

        public void doChangeNumber(object sender, ColumnChangeEventArgs e)
        {
            DataGrid grid = ((Column)sender).OwningGrid;
            int index = grid.SelectedRowIndex;
            IHashObject data = grid.GetRowData(index);
            try
            {
                // Any codelength whose trimmed text has three or more characters is replaced with
                // 50. For example, "120" becomes 50 while "12" stays. If reading the value throws,
                // the length is reset to 0 instead.
                if (data.GetValue<string>("codelength", string.Empty).Trim().Length >= 3)
                    ((IHashObject)data)["codelength"] = 50;
            }
            catch
            {
                ((IHashObject)data)["codelength"] = 0;
            }
            grid.ModifyRowData(index, data, true);

        }

        #region 构造方法

        public BalanceCofigAction(BalanceCofigForm form)
            : base(form)
        {
        }

        public BalanceCofigAction()
            : base()
        {
        }

        protected override BalanceCofigForm CreateForm()
        {
            return GamlReader.LoadForm<BalanceCofigForm>("Vch/BalanceCofig.gaml");
        }
        #endregion
    }
}
