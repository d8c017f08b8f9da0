/*
 * Edits SMS templates. Initialize loads the template rows from the service into the grid and
 * builds Messagearray, an in-memory list of message texts in grid row order, before any selection
 * handler reads it. Selecting a row shows its text and the insert buttons that fit its id. Typing,
 * inserting a button caption or restoring the default writes back into the list and sets SaveFlag.
 * OkBtnClick sends every row with its list text to the service and clears the flag, and
 * Form_Closing asks whether to save while the flag is set.
 */
using CarpaServer.SMS.Proxy;
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using System.Json;
using Carpa.Collections;
using System.Windows.Controls;
using GraspControls;
using System.Windows;
using CarpaServer.Common.Proxy;
using CarpaClient;

namespace CarpaClient.SMS
{
    /// <summary>
    /// Slots in Messagearray are addressed by template id: an id above 1 is lowered by 3, and the
    /// result minus 1 is the index, so id 1 maps to index 0 and id 5 to index 1. SaveFlag is 1
    /// while edits are unsaved and 0 otherwise.
    /// </summary>
    public class SMSTemplateSetAction : PageAction<SMSTemplateSetForm, SMSTemplateSetServiceProxy>
    {
        /// <summary>
        /// 存储短信内容
        /// </summary>
        private IList<String> Messagearray = new List<string>();

        /// <summary>
        /// 是否修改状态
        /// </summary>
        private int SaveFlag = 0;

        public SMSTemplateSetAction(SMSTemplateSetForm form)
            : base(form)
        {
        }

        public SMSTemplateSetAction()
            : base()
        {
        }

        public override void Initialize()
        {
            base.Initialize();
            // The list must be built right after the data source is set, so that its order matches
            // the rows SaveData returns.
            Form.SMSGrid.DataSource = Service.LoadSMSTemplateSet();
            IniMessagearray();
            Form.Notice.Text = "注：1、发送短信前，请确认设置有效了的短信账户和短信签名！\n\t\t2、发送内容超过70汉字将被分拆发送。";
        }

        /// <summary>
        /// Runs while the form loads: adds the columns, then wires the row, selection, closing and
        /// text-change handlers.
        /// </summary>
        internal void DoLoading(object sender, EventArgs e)
        {
            InitGrid();
            Form.SMSGrid.RowDoubleClick += new EventHandler(DoDoubleClick);
            Form.Loaded += new EventHandler(Form_Loaded);
            Form.SMSGrid.SelectionChanged += new EventHandler(Grid_SelectionChanged);
            Form.Closing += new EventHandler<System.ComponentModel.CancelEventArgs>(Form_Closing);
            Form.Messages.TextChanged += new EventHandler(Messages_LostFocus);
        }

        /// <summary>
        ///  初始化表头设置
        /// </summary>
        public void InitGrid()
        {
            Form.SMSGrid.Columns.Add(CarpaClient.Common.HHColumn.TextColumn("模板名称", "setname", true, true, HorizontalAlignment.Left, 0));
            DropDownColumn dropDown = new DropDownColumn();
            dropDown.Width = new DataGridLength(120);
            dropDown.DataField = "isset";
            dropDown.Caption = "自动发送";
            // The auto-send dropdown shows 0 as blank and 1 as a tick, the same two values
            // DoDoubleClick toggles between.
            dropDown.Items.Add(new ListItem { Text = "", Value = 0 });
            dropDown.Items.Add(new ListItem { Text = "√", Value = 1 });
            Form.SMSGrid.Columns.Add(dropDown);
        }

        /// <summary>
        /// Shows the buttons and message for whichever row is selected when the form loads; with no
        /// selection nothing changes.
        /// </summary>
        internal void Form_Loaded(object sender, EventArgs e)
        {
            IHashObject item = Form.SMSGrid.SelectedRowData;
            if (item == null)
                return;
            int id = item.GetValue<int>("id", 0);
            SetBtnState(id);
            LoadMessage(id);
        }

        /// <summary>
        /// Falls back to defmessage when setmessage is missing or empty, giving one entry per row.
        /// </summary>
        public void IniMessagearray()
        {
            IList items = Form.SMSGrid.SaveData();
            foreach (IHashObject item in items)
            {
                string message = item.GetValue<string>("setmessage", "");
                this.Messagearray.Add(message == "" ? item.GetValue<string>("defmessage", "") : message);
            }
        }

        /// <summary>
        /// Every case sets all eight insert buttons, so switching rows never leaves stale
        /// visibility; an id outside 1 to 9 leaves them as they were.
        /// </summary>
        public void SetBtnState(int id)
        {
            switch (id)
            {
                //体检通知
                case 1:
                    Form.CurSaveBtn.IsVisible = Form.SaveConsumeTotalBtn.IsVisible = Form.WeiNoBtn.IsVisible = Form.ConsumeDateBtn.IsVisible = true;
                    Form.IntegralBtn.IsVisible = Form.WcljfBtn.IsVisible = Form.totalBtn.IsVisible = Form.ValiBtn.IsVisible = false;
                    break;
                //生日祝福
                case 2:
                    Form.WeiNoBtn.IsVisible = Form.ConsumeDateBtn.IsVisible = Form.IntegralBtn.IsVisible = Form.WcljfBtn.IsVisible = Form.totalBtn.IsVisible = true;
                    Form.SaveConsumeTotalBtn.IsVisible = Form.CurSaveBtn.IsVisible = Form.ValiBtn.IsVisible = false;
                    break;
                //会员加入门店
                case 3:
                    Form.WeiNoBtn.IsVisible = Form.ConsumeDateBtn.IsVisible = Form.CurSaveBtn.IsVisible = Form.SaveConsumeTotalBtn.IsVisible = true; ;
                    Form.IntegralBtn.IsVisible = Form.WcljfBtn.IsVisible = false;
                    Form.totalBtn.IsVisible = true;
                    Form.ValiBtn.IsVisible=false;
                    break;
                //消费积分
                case 4:
                    Form.WeiNoBtn.IsVisible = Form.ConsumeDateBtn.IsVisible = Form.IntegralBtn.IsVisible = Form.WcljfBtn.IsVisible = Form.totalBtn.IsVisible = true;
                    Form.SaveConsumeTotalBtn.IsVisible = Form.CurSaveBtn.IsVisible = true;
                    Form.ValiBtn.IsVisible=false;
                    break;
                //储值充值
                case 5:
                    Form.WeiNoBtn.IsVisible = Form.ConsumeDateBtn.IsVisible = Form.IntegralBtn.IsVisible = Form.WcljfBtn.IsVisible = true;
                    Form.SaveConsumeTotalBtn.IsVisible = Form.CurSaveBtn.IsVisible = Form.totalBtn.IsVisible = Form.ValiBtn.IsVisible = false;
                    break;
                //储值消费
                case 6:
                    Form.WeiNoBtn.IsVisible = Form.ConsumeDateBtn.IsVisible = Form.IntegralBtn.IsVisible = Form.WcljfBtn.IsVisible = Form.SaveConsumeTotalBtn.IsVisible = Form.CurSaveBtn.IsVisible = true;
                    Form.totalBtn.IsVisible=Form.ValiBtn.IsVisible=false;
                    break;
                //缺货提醒
                case 7:
                    Form.CurSaveBtn.IsVisible = Form.SaveConsumeTotalBtn.IsVisible = Form.WeiNoBtn.IsVisible = Form.IntegralBtn.IsVisible = 
                        Form.WcljfBtn.IsVisible = Form.totalBtn.IsVisible = Form.ValiBtn.IsVisible = Form.ConsumeDateBtn.IsVisible= false;
                    break;
                //验证码发送
                case 8:
                    Form.WeiNoBtn.IsVisible = Form.totalBtn.IsVisible = Form.ValiBtn.IsVisible = true;
                    Form.ConsumeDateBtn.IsVisible = Form.IntegralBtn.IsVisible = Form.WcljfBtn.IsVisible = Form.SaveConsumeTotalBtn.IsVisible = Form.CurSaveBtn.IsVisible = false;
                    break;
                //兑换通知
                case 9:
                    Form.WeiNoBtn.IsVisible = Form.ConsumeDateBtn.IsVisible = Form.WcljfBtn.IsVisible = Form.totalBtn.IsVisible = true;
                    Form.CurSaveBtn.IsVisible = true;
                    Form.IntegralBtn.IsVisible=Form.SaveConsumeTotalBtn.IsVisible=Form.ValiBtn.IsVisible=false;
                    break;
            }
        }

        /// <summary>
        /// Wired to TextChanged. The flag is raised only when the text differs from the stored
        /// slot, so when LoadMessage writes the stored text back, selecting a row does not mark the
        /// page as changed; the slot is then overwritten with the current text.
        /// </summary>
        internal void Messages_LostFocus(object sender, EventArgs e)
        {
            IHashObject item = Form.SMSGrid.SelectedRowData;
            if (item == null)
                return;
            int id = item.GetValue<int>("id", 0);
            if (id > 1)
                id = id - 3;
            this.SaveFlag = this.Messagearray[id - 1] == Form.Messages.Text ? this.SaveFlag : 1;
            this.Messagearray[id - 1] = Form.Messages.Text;
        }

        internal void Grid_SelectionChanged(object sender, EventArgs e)
        {
            IHashObject item = Form.SMSGrid.SelectedRowData;
            if (item == null)
                return; int id = item.GetValue<int>("id", 0);
            SetBtnState(id);
            LoadMessage(id);
        }

        /// <summary>
        /// Appends the clicked button's caption, so sender must be a GraspButton; the text changes
        /// even with no row selected, but only a selected row's slot is updated and flagged.
        /// </summary>
        internal void HolderBtnClick(object sender, EventArgs e)
        {
            string message = Form.Messages.Text + ((GraspButton)sender).Text;
            Form.Messages.Text = message;
            IHashObject item = Form.SMSGrid.SelectedRowData;
            if (item == null)
                return;
            int id = item.GetValue<int>("id", 0);
            if (id > 1)
                id = id - 3;
            Messagearray[id - 1] =  Form.Messages.Text;
            this.SaveFlag = 1;
        }

        /// <summary>
        /// Opens the account settings dialog modally with smstype 0.
        /// </summary>
        internal void BtnSMSAccSetClick(object sender, EventArgs e)
        {
            SMSAccountSetAction action = new SMSAccountSetAction();
            action.PageParams["smstype"] = 0;
            action.ExecuteModal();
        }

        internal void RdefaultBtnClick(object sender, EventArgs e)
        {
            IHashObject item = Form.SMSGrid.SelectedRowData;
            if (item == null)
                return;
            // The slot index is computed before the confirmation, so the callback writes to the
            // row that was selected when the question was asked.
            int id = item.GetValue<int>("id", 0);
            if (id > 1)
                id = id - 3;
            CarpaClient.GraspMessageBox.Confirm("是否恢复" + item.GetValue<string>("setname", "") + "的默认设置？",
                (OK) =>
                {
                    if (OK)
                    {
                        Form.Messages.Text = item.GetValue<string>("defmessage", "");
                        this.Messagearray[id - 1] = Form.Messages.Text;
                        this.SaveFlag = 1;
                    }
                }
            );
        }

        /// <summary>
        /// Pairs row i with Messagearray[i], relying on the row order captured by IniMessagearray;
        /// each row's isset and text are sent in a separate service call.
        /// </summary>
        internal void OkBtnClick(object sender, EventArgs e)
        {
            IList items = Form.SMSGrid.SaveData();
            for (int i = 0; i < items.Count; i++)
            {
                IHashObject item = (IHashObject)items[i];
                int id = item.GetValue<int>("id", 0);
                int isset = item.GetValue<int>("isset", 0);
                Service.SaveSMSTemplate(isset, Messagearray[i], id);
            }
            this.SaveFlag = 0;
            CarpaClient.GraspMessageBox.Show("消息设置保存完成！");
        }

        protected override SMSTemplateSetForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<SMSTemplateSetForm>("SMS/SMSTemplateSet.gaml");
        }

        /// <summary>
        /// Cancels the first close while changes are unsaved; either answer then closes with
        /// Close(true), after saving if the user agrees.
        /// </summary>
        internal void Form_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.SaveFlag == 1)
            {
                e.Cancel = true;
                CarpaClient.GraspMessageBox.Confirm("设置信息已被修改，是否保存？", (OK)
                    =>
                {
                    if (OK)
                    {
                        // OkBtnClick is also reached from here with null arguments, which it does
                        // not use.
                        OkBtnClick(null, null);
                        Form.Close(true);
                        return;
                    }
                    Form.Close(true);
                }
                );
            }
        }

        internal void DoDoubleClick(object sender, EventArgs e)
        {
            IHashObject item = Form.SMSGrid.SelectedRowData;
            // A double click does nothing without a selection or on the template with id 8; the
            // index check runs first, so item is not read when nothing is selected.
            if (Form.SMSGrid.SelectedRowIndex==-1||item.GetValue<int>("id", 0) == 8)
                return;
            if (Form.SMSGrid.FocusedColumn.DataField == "isset")
            {
                int old = item.GetValue<int>("isset", 0);
                // Flips isset between 0 and 1 only when the focused column is isset;
                // ModifySelectedRowData pushes the change back into the grid.
                item["isset"] = (old == 0) ? 1 : 0;
                Form.SMSGrid.ModifySelectedRowData(item);
            }
        }

        /// <summary>
        /// Example: id 7 becomes 4, so the text in slot index 3 is shown.
        /// </summary>
        public void LoadMessage(int id)
        {
            if (id > 1)
                id = id - 3;
            Form.Messages.Text = Messagearray[id - 1];
        }
    }
}
