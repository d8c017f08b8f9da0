/*
 * Lets the user tick employees or warehouses in a grid and sends the checked ones to the server
 * for synchronisation. The Mode page parameter chooses the kind: "E" means employees and any other
 * value means warehouses. Mode also picks the title, the grid column, the validation query, the
 * cache key and the field names. DoLoading builds the columns, the select handlers tick or clear
 * every row, and DoUpload checks each ticked record before sending them all in one call.
 */
using CarpaServer.Other.EShop.Proxy;
using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaClient.Common;

namespace CarpaClient.Other.EShop
{
    public class EshopUpdateKEtypeAction : PageAction<EshopUpdateKEtypeForm, EshopUpdateKEtypeServiceProxy>
    {

        /// <summary>
        /// Upper-cased, so "e" also counts as employee mode. A missing value gives an empty string,
        /// which means warehouse mode.
        /// </summary>
        string Mode
        {
            get
            {
                return this.PageParams.GetValue<string>("Mode", string.Empty).ToUpper();
            }
        }
        public override void Initialize()
        {
            base.Initialize();
            this.Form.PageTitle.Text = this.Form.Title = Mode == "E" ? "同步职员" : "同步仓库";
        }

        internal void DoLoading(object sender, EventArgs e)
        {
            // The checkbox column is bound to "selected", the field that DoUpload reads.
            this.Form.Grid.Columns.Add(HHColumn.MultSelectColumn(false, "选择", "selected", true, false));
            if (Mode == "E")
            {
                this.Form.Grid.Columns.Add(HHColumn.EtypeColumn("eusercode,efullname", string.Empty, "etypeid", true, true, "*@#$%8", false));
            }
            else
            {
                this.Form.Grid.Columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", string.Empty, "ktypeid", true, true, "*@#$%8", false));
            }
        }

        /// <summary>
        /// Ticks every row, but only when a row is currently selected and the grid holds data.
        /// DoCancelSelect uses the same guards to clear every row.
        /// </summary>
        internal void DoAllSelect(object sender, EventArgs e)
        {
            IHashObject data = this.Form.Grid.SelectedRowData;
            if (data == null)
            {
                return;
            }
            if (this.Form.Grid.SaveData().Count == 0)
            {
                return;
            }
            for (int i = 0; i < this.Form.Grid.RowCount; i++)
            {
                this.Form.Grid.SetRowSelected(i, true);
            }
        }

        internal void DoCancelSelect(object sender, EventArgs e)
        {
            IHashObject data = this.Form.Grid.SelectedRowData;
            if (data == null)
            {
                return;
            }
            if (this.Form.Grid.SaveData().Count == 0)
            {
                return;
            }
            for (int i = 0; i < this.Form.Grid.RowCount; i++)
            {
                this.Form.Grid.SetRowSelected(i, false);
            }
        }

        internal void DoUpload(object sender, EventArgs e)
        {
            // The query counts the record when it has children or is deleted or stopped. The {0}
            // placeholder goes to CheckBaseInfo together with the id.
            string sgl = Mode == "E" ? "select COUNT(1) from employee where etypeid = {0} and (esonnum <> 0 or deleted <> 0 or isstop <> 0)" : "select COUNT(1) from stock where ktypeid = {0} and (ksonnum <> 0 or deleted <> 0 or isstop <>0)";
            string cachekey = Mode == "E" ? "etype" : "ktype";
            string cachekey1 = Mode == "E" ? "职员【{0}】被分类或是被删除，请重新选择！" : "仓库【{0}】被分类或是被删除，请重新选择！";
            string name = Mode == "E" ? "efullname" : "kfullname";
            string code = Mode == "E" ? "etypeid" : "ktypeid";
            string usercode = Mode == "E" ? "eusercode" : "kusercode";
            IList sourceList = this.Form.Grid.SaveData();
            IList list = new HashObjectList();
            // Only ticked rows with a non-empty id are checked. A true result from CheckBaseInfo
            // reports the record, by its full name, as classified or deleted. A valid row is
            // copied under the neutral keys typeid, usercode and fullname, so both modes send the
            // same shape.
            foreach (IHashObject data in sourceList)
            {
                string typeid = data.GetValue<string>(code, string.Empty);
                bool selected = data.GetValue<bool>("selected");
                if (selected && !string.IsNullOrEmpty(typeid))
                {
                    string typevalue = data.GetValue<string>(name, string.Empty);
                    UIUtils.CheckError(this.Service.CheckBaseInfo(sgl, typeid), string.Format(cachekey1, typevalue));
                    string displaycode = data.GetValue<string>(usercode, string.Empty);
                    IHashObject s = new HashObject();
                    s["typeid"] = typeid;
                    s["usercode"] = displaycode;
                    s["fullname"] = typevalue;
                    list.Add(s);
                }
            }
            // An empty result is rejected before anything is sent to the server.
            UIUtils.CheckError(list.Count == 0, "没有可以上传的数据！");
            // The form stays disabled while UpdateBaseInfo runs. The callback re-enables it before
            // checking the result, so a failure does not leave it locked. On success the form
            // closes after the success message is dismissed.
            this.Form.IsEnabled = false;
            this.Service.UpdateBaseInfo(list, cachekey, ok =>
            {
                this.Form.IsEnabled = true;
                UIUtils.CheckError(!ok, "同步失败!");
                GraspMessageBox.Show("同步成功!", () =>
                {
                    this.Form.Close();
                });
            });

        }

        public EshopUpdateKEtypeAction(EshopUpdateKEtypeForm form)
            : base(form)
        {
        }

        public EshopUpdateKEtypeAction()
        {
        }

        protected override EshopUpdateKEtypeForm CreateForm()
        {
            return GamlReader.LoadForm<EshopUpdateKEtypeForm>("Other/EShop/EshopUpdateKEtype.gaml");
        }

    }
}
