/*
 * A selection dialog for one grid row. doConfirm stores the selected row in ReturnData and then
 * accepts the form through DoOk. ReturnData stays null until confirm runs with a row selected.
 */
using System.Collections.Generic; using System; using CarpaServer.Base.Proxy; using Galbenia.Windows.Controls; using System.ComponentModel;using Carpa.Collections; using Carpa.Net; using CarpaClient;using CarpaClient.Plug;using CarpaClient.Utils; using System.Text; using System.Windows; using Galbenia.Windows.Common; using Galbenia.Windows; using Carpa.Silverlight;using CarpaClient.ImportOCX;using System.Windows.Controls;using Galbenia.Windows.Gaml;using System.Xml.Serialization;using CarpaClient.Bill; namespace CarpaClient.Base{
[CommonAttribute.ExtendMap]
public class PosInfoSelectAction :
        PageAction<PosInfoSelectForm, PosInfoSelectServiceProxy>
        {
    private IHashObject _ReturnData;    public IHashObject ReturnData    {        get { return _ReturnData; }        set { _ReturnData = value; }    }
    
    public override void Initialize()
    {
        base.Initialize();
    }
    public void doConfirm(object sender, EventArgs e)
    {
        IHashObject row = this.Form.grid.SelectedRowData;
        // With no selection, confirm does nothing and the dialog stays open.
        if(row == null) return;
        // ReturnData is assigned before DoOk, so the chosen row is already available when the form
        // is accepted.
        ReturnData = row;
        this.Form.DoOk();
    }    public PosInfoSelectAction(PosInfoSelectForm form):base(form)
    {
    }
    public PosInfoSelectAction():base()
    {
    }
    protected override PosInfoSelectForm CreateForm()
    {
        return GamlReader.LoadForm<PosInfoSelectForm>("Base/PosInfoSelect.gaml");
    }
}}
