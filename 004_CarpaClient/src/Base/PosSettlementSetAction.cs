/*
 * Edits POS settlement options: two custom settlement names, each paired with a selector value,
 * and a grid whose rows set the order of payment types. On initialization each row's
 * fullname-to-priority pair is cached. The move handlers swap only the fullname and shortcutkey
 * cells of neighbouring rows and leave priority in place, so a reorder shows up as a changed pair.
 * On closing, that comparison and the grid-change flag decide whether to cancel the close and ask
 * to save. Saving goes through the service, and the form closes after the success message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Base.Proxy;
using Carpa.Net;
using System.ComponentModel;

namespace CarpaClient.Base
{
    public class PosSettlementSetAction : PageAction<PosSettlementSetForm, PosSettlementSetServiceProxy>
    {
        /// <summary>
        /// Maps each row's fullname to its priority as filled by GridDataCache; it stays null when
        /// the grid has no data source or no rows.
        /// </summary>
        IDictionary dic;
        public override void Initialize()
        {
            base.Initialize();
            GridDataCache();
        }
        /// <summary>
        /// 获取GRID的数据，缓存起来和关闭窗口时的判断进行对比，看是否进行了修改
        /// </summary>
        private void GridDataCache()
        {
            if (this.Form.grid.DataSource == null ||
                this.Form.grid.RowCount <= 0)
                return;
            dic = new Dictionary<object, object>();
            for (int i = 0; i < this.Form.grid.RowCount; i++)
            {
                IHashObject current = this.Form.grid.GetRowData(i);
                // Dictionary.Add throws ArgumentException when two rows share a fullname, so
                // fullnames must be unique across the grid.
                dic.Add(current["fullname"], current["priority"]);
            }
        }
        
        /// <summary>
        /// 保存数据
        /// </summary>
        internal void doOk(object sender, EventArgs e)
        {
            IHashObject saveData = new HashObject();
            saveData["dt"] = this.Form.grid.SaveData();
            saveData["customsettle1"] = this.Form.customsettle1.Text;
            saveData["customset1id"] = this.Form.Customset1.Value;
            saveData["customsettle2"] = this.Form.customsettle2.Text;
            saveData["customset2id"] = this.Form.Customset2.Value;
            // Each custom settlement name and its selector must be both empty or both filled. For
            // example, the name Card with an empty selector shows the first message and nothing is
            // saved.
            if ((this.Form.customsettle1.Text == "" && this.Form.Customset1.Value.ToString() != "") ||
                (this.Form.customsettle1.Text != "" && this.Form.Customset1.Value.ToString() == ""))
            {
                MessageBox.Show("自定义结算方式1和对应项目必须同时填写！");
            }
            else if((this.Form.customsettle2.Text == "" && this.Form.Customset2.Value.ToString() != "") ||
                (this.Form.customsettle2.Text != "" && this.Form.Customset2.Value.ToString() == ""))
            {
                MessageBox.Show("自定义结算方式2和对应项目必须同时填写！");
            }
            else
            {
                // The form closes only after the service reports success and the user dismisses
                // the message.
                this.Service.Save(saveData, delegate()
                {
                    //保存成功时，关闭窗口
                    MessageBox.Show("数据保存成功！", delegate()
                    {
                        this.Form.Close(true);
                    });
                });
            }
        }

        /// <summary>
        /// 上移具体操作
        /// </summary>
        internal void doUpLevel(object sender, EventArgs e)
        {
            int selectRow = this.Form.grid.SelectedRowIndex;            
            // For selected row 0, selectRow - 1 is -1, so the top row cannot move up.
            if (selectRow - 1 < 0)
            {
                MessageBox.Show("已经到达第一行，不能再移动！");
                return;
            }

            IHashObject upperRow = this.Form.grid.GetRowData(selectRow - 1);
            IHashObject crrentRow = this.Form.grid.GetRowData(selectRow);
            
            // Only fullname and shortcutkey swap, while priority stays with the position. With A
            // at priority 1 above B at priority 2, moving B up leaves B with 1 and A with 2, which
            // IsModify then reports as changed against the cache.
            object fullname = crrentRow["fullname"];
            object shortcuttey = crrentRow["shortcutkey"];

            crrentRow["fullname"] = upperRow["fullname"];
            crrentRow["shortcutkey"] = upperRow["shortcutkey"];

            upperRow["fullname"] = fullname;
            upperRow["shortcutkey"] = shortcuttey;

            this.Form.grid.ModifyRowData(selectRow, crrentRow, true);
            this.Form.grid.ModifyRowData(selectRow - 1, upperRow, true);

            // The selection follows the moved item, so repeated clicks keep moving the same entry.
            this.Form.grid.SelectedRowIndex = selectRow - 1;

        }

        /// <summary>
        /// 判断是否修改了行的顺序
        /// </summary>
        /// <param name="savedata"></param>
        /// <returns></returns>
        private bool IsModify(IList savedata)
        {
            object fullname;
            object id;
            // Returns true at the first row whose priority differs from the cached priority for
            // its fullname; an unchanged order returns false.
            foreach (IHashObject current in savedata)
            {
                fullname = current["fullname"];
                id = current["priority"];
                if (!dic[fullname.ToString()].Equals(id))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// 下移具体操作
        /// </summary>
        internal void doDownLevel(object sender, EventArgs e)
        {
            int selectRow = this.Form.grid.SelectedRowIndex;
            // A negative index means no row is selected, so nothing moves.
            if (selectRow < 0)
                return;
            // With 5 records, row 4 is the last: 4 + 1 >= 5 blocks the move.
            if (selectRow +1 >= this.Form.grid.RecordCount)
            {
                MessageBox.Show("已经到达最末行，不能再移动！");
                return;
            }

            IHashObject upperRow = this.Form.grid.GetRowData(selectRow + 1);
            IHashObject crrentRow = this.Form.grid.GetRowData(selectRow);

            object fullname = crrentRow["fullname"];
            object shortcuttey = crrentRow["shortcutkey"];

            crrentRow["fullname"] = upperRow["fullname"];
            crrentRow["shortcutkey"] = upperRow["shortcutkey"];

            upperRow["fullname"] = fullname;
            upperRow["shortcutkey"] = shortcuttey;


            this.Form.grid.ModifyRowData(selectRow, crrentRow, true);
            this.Form.grid.ModifyRowData(selectRow + 1, upperRow, true);

            this.Form.grid.SelectedRowIndex = selectRow + 1;

        }

        /// <summary>
        /// Set by doDataChange on any grid change and never reset in this class, so once it is set
        /// every later close prompts.
        /// </summary>
        private bool isModfiyData = false;//判断保存的时候是否有修改
        /// <summary>
        /// 修改表格时触发，标记已修改
        /// </summary>
        internal void doDataChange(object sender, EventArgs e)
        {
            isModfiyData = true;
        }

        /// <summary>
        /// 当修改表格时，关闭框体提示
        /// </summary>
        internal void doFormClose(object sender, CancelEventArgs e)
        {
            // The closing decision is based on the change flag set by doDataChange and on the
            // priority comparison.
            isModfiyData = isModfiyData || IsModify(this.Form.grid.SaveData());
            if (isModfiyData)
            {
                // The close is cancelled before the confirm dialog, because the answer only
                // arrives in the callback after this handler has returned.
                e.Cancel = true;
                string mess = string.Format(
                    "【{0}】数据未保存，是否保存？",
                    this.Form.Title);
                MessageBox.Confirm(mess, delegate(bool confirm)
                {
                    if (confirm)
                    {
                        // Saving runs the same validation as the save button, and the form closes
                        // only if the save succeeds.
                        this.doOk(sender, e);
                    }
                    else
                    {
                        // Declining discards the edits and closes the form.
                        this.Form.Close(true);
                    }
                });
            }
        }

        public PosSettlementSetAction(PosSettlementSetForm form) : base(form)
        {
        }

        public PosSettlementSetAction()
        {
        }

        protected override PosSettlementSetForm CreateForm()
        {
            return GamlReader.LoadForm<PosSettlementSetForm>("Base/PosSettlementSet.gaml");
        }
    }
}
