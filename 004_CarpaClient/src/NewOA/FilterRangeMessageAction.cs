/*
 * Provides a small dialog that collects a user id, user name and content. Pressing confirm copies
 * the three field values into ReturnRowData and closes the form through DoOk, so the caller reads
 * the result after the dialog's Ok.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.NewOA.Proxy;
using Carpa.Collections;
using System;
using CarpaClient.Plug;


namespace CarpaClient.NewOA
{
    [CommonAttribute.ExtendMap]
    public class FilterRangeMessageAction : PageAction<FilterRangeMessageForm, FilterRangeMessageServiceProxy>
    {       

        /// <summary>
        /// Null until doConfirm runs, so a caller that reads it after a cancel gets null.
        /// </summary>
        private IHashObject _ReturnRowData;
        public IHashObject ReturnRowData
        {
            get { return _ReturnRowData; }
            set { _ReturnRowData = value; }
        }

        public FilterRangeMessageAction(FilterRangeMessageForm form)
            : base(form)
        {
        }

        public FilterRangeMessageAction()
        {
        }

        protected override FilterRangeMessageForm CreateForm()
        {
            return GamlReader.LoadForm<FilterRangeMessageForm>("NewOA/FilterRangeMessage.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();         
        }

        public void doConfirm(object sender, EventArgs e)
        {
            // The keys userid, username and content are what callers read from ReturnRowData. The
            // values are taken as they stand in the controls, so empty fields give empty entries,
            // not missing keys.
            IHashObject hashObj = new HashObject();
            hashObj["userid"] = Form.userid.Value;
            hashObj["username"] = Form.username.Value;
            hashObj["content"] = Form.content.Value;
            ReturnRowData = hashObj;
            // ReturnRowData is set before DoOk so any Ok handler already sees the new data.
            Form.DoOk();
        }

    }
}
