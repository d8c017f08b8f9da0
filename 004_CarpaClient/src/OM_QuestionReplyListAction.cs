/*
 * A page action for a list of question replies. It loads its form from the
 * "Base/OM_QuestionReplyList.gaml" layout. Initialize creates a BaseUtilsClient helper bound to
 * this action and its form. The reply button passes the grid's selected row to that helper, which
 * opens the row for editing.
 */
using System.Collections.Generic; using System; using CarpaServer.Base.Proxy; using Galbenia.Windows.Controls; using System.ComponentModel;using Carpa.Collections; using Carpa.Net; using CarpaClient;using CarpaClient.Plug;using CarpaClient.Utils; using System.Text; using System.Windows; using Galbenia.Windows.Common; using Galbenia.Windows; using Carpa.Silverlight;using CarpaClient.ImportOCX;using System.Windows.Controls;using Galbenia.Windows.Gaml;using System.Xml.Serialization;using CarpaClient.Bill; namespace CarpaClient.Base{/// <summary>
///回复的工作表
/// </summary>
public class OM_QuestionReplyListAction :
        PageAction<OM_QuestionReplyListForm, OM_QuestionReplyListServiceProxy>
        ,BaseIntf{
    private BaseUtilsClient baseClient;

    public override void Initialize()
    {
        base.Initialize();
       // btnReply calls through this field, so the reply button only works once Initialize has
       // run.
       baseClient = new BaseUtilsClient(this, this.Form);
    }
    #region OM_QuestionReplyList/回复按钮
    /// <summary>
    ///回复按钮
    /// </summary>
    internal void btnReply(object sender, EventArgs e)
    {
        IHashObject data = this.Form.grid.SelectedRowData;
        // With no selected row the button does nothing, and no edit page opens.
        if (data == null) return;
        string id = data.GetValue<string>("id");
        // Opens the record under the "QuestionReply" key using the row's "id" value, with editing
        // enabled.
        baseClient.doEdit(this.Form, "QuestionReply", id, true, "", "2");
        
    }
    #endregion




    void BaseIntf.BaseDelete(IHashObject obj, string pagerId,
                           WebServiceSucceedEventHandler<bool> onSuccess)
    {
    }

    void BaseIntf.BaseStop(IHashObject obj, string pagerId, bool showStopped,
                         WebServiceSucceedEventHandler<bool> onSuccess)
    {
    }

    void BaseIntf.BaseStart(IHashObject obj, string pagerId,
                          WebServiceSucceedEventHandler<bool> onSuccess)
    {
    }

    void BaseIntf.getAtypesLimits(string parid, string type,
                                WebServiceSucceedEventHandler<IHashObject> result)
    {
    }    public OM_QuestionReplyListAction(OM_QuestionReplyListForm form):base(form)
    {
    }
    public OM_QuestionReplyListAction():base()
    {
    }
    protected override OM_QuestionReplyListForm CreateForm()
    {
        return GamlReader.LoadForm<OM_QuestionReplyListForm>("Base/OM_QuestionReplyList.gaml");
    }

    public void BaseBatchDelete(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess)
    {
    }
}}
