/*
 * Backs a message search dialog whose choices are handed back through PageParams. doLoaded selects
 * the first message type and send type and adds an "ALL" entry to the person list. doConfirm
 * copies the three selected values into PageParams and closes the form, and doChange passes the
 * chosen message type to the service's IniMsgPerson call.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Net;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaServer.NewOA.Proxy;
using Galbenia.Windows.Common;
using CarpaClient.Plug;

namespace CarpaClient.NewOA
{
    public class BBS_MessageSearchAction : PageAction<BBS_MessageSearchForm, BBS_MessageSearchServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public void doLoaded(object sender, EventArgs e)
        {
            Form.msgtype.SelectedIndex = 0;
            Form.sendtype.SelectedIndex = 0;
            ListItem item = new ListItem();
            item.Value = "ALL";
            item.Text = "全部";
            Form.msgperson.Items.Add(item);
            // The new item was just appended, so ItemCount - 1 selects it and makes "ALL" the
            // default person.
            Form.msgperson.SelectedIndex = Form.msgperson.ItemCount - 1;
        }

        public void doConfirm(object sender, EventArgs e)
        {

            // The values are written before Close so that PageParams already holds all three when
            // the form closes.
            PageParams["szmessagelevel"] = Form.msgtype.Value;
            PageParams["szmessagetype"] = Form.sendtype.Value;
            PageParams["szmessagertypeid"] = Form.msgperson.Value;
            Form.Close();
        }

        public void doChange(object sender, EventArgs e)
        {
            Service.IniMsgPerson(Form.msgtype.Value.ToString(), delegate
            {
            });

        }

        public BBS_MessageSearchAction(BBS_MessageSearchForm form)
            : base(form)
        {
        }

        public BBS_MessageSearchAction()
            : base()
        {
        }

        protected override BBS_MessageSearchForm CreateForm()
        {
            return GamlReader.LoadForm<BBS_MessageSearchForm>("NewOA/BBS_MessageSearch.gaml");
        }

    }
}
