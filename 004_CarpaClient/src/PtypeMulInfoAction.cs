/*
 * A multi-unit product report. Initialize creates a BaseUtilsClient and seeds enableEdit from the
 * edit limit. It also masks each preset, top, low and retail price column with "****" when the
 * matching price limit is not granted. doConfirm opens PtypeMulInfoConditionAction with the
 * current form values. When that dialog returns OK, the chosen conditions are merged into
 * PageParams and the grid is refreshed. Double-click and edit open the selected product through
 * baseClient, using the edit flag held in enableEdit.
 */
using System.Collections.Generic; using System; using CarpaServer.Base.Proxy; using Galbenia.Windows.Controls; using System.ComponentModel;using Carpa.Collections; using Carpa.Net; using CarpaClient;using CarpaClient.Plug;using CarpaClient.Utils; using System.Text; using System.Windows; using Galbenia.Windows.Common; using Galbenia.Windows; using Carpa.Silverlight;using CarpaClient.ImportOCX;using System.Windows.Controls;using Galbenia.Windows.Gaml;using System.Xml.Serialization;using CarpaClient.Bill; namespace CarpaClient.Base{
public class PtypeMulInfoAction :
        ReportBasePager<PtypeMulInfoForm, PtypeMulInfoServiceProxy>
        ,BaseIntf{
    private BaseUtilsClient baseClient;

    public override void Initialize()
    {
        base.Initialize();
        // doEdit calls through this helper, so editing works only after Initialize.
        baseClient = new BaseUtilsClient(this,
                                        this.Form
                                        );
        // doEdit later casts enableEdit.Value to bool, so this must hold a bool. Each price column
        // below gets ReplaceText "****" when its limit is not granted, and is cleared otherwise.
        this.Form.enableEdit.Value = Limit.LIMIT_GOODS_BASE_EDIT;
        (this.Form.grid.Columns["presaleprice1"]).ReplaceText =  (Limit.LIMIT_DEFAULT_SALEPRICE1 == true)? "":"****";
        (this.Form.grid.Columns["presaleprice2"]).ReplaceText =  (Limit.LIMIT_DEFAULT_SALEPRICE2 == true)? "":"****";
        (this.Form.grid.Columns["presaleprice3"]).ReplaceText =  (Limit.LIMIT_DEFAULT_SALEPRICE3 == true)? "":"****";
        (this.Form.grid.Columns["presaleprice4"]).ReplaceText =  (Limit.LIMIT_DEFAULT_SALEPRICE4 == true)? "":"****";
        (this.Form.grid.Columns["presaleprice5"]).ReplaceText =  (Limit.LIMIT_DEFAULT_SALEPRICE5 == true)? "":"****";
        (this.Form.grid.Columns["presaleprice6"]).ReplaceText =  (Limit.LIMIT_DEFAULT_SALEPRICE6 == true)? "":"****";
        (this.Form.grid.Columns["presaleprice7"]).ReplaceText =  (Limit.LIMIT_DEFAULT_SALEPRICE7 == true)? "":"****";
        (this.Form.grid.Columns["presaleprice8"]).ReplaceText =  (Limit.LIMIT_DEFAULT_SALEPRICE8 == true)? "":"****";
        (this.Form.grid.Columns["presaleprice9"]).ReplaceText =  (Limit.LIMIT_DEFAULT_SALEPRICE9 == true)? "":"****";
        (this.Form.grid.Columns["presaleprice10"]).ReplaceText = (Limit.LIMIT_DEFAULT_SALEPRICE10 == true)?"":"****";
        (this.Form.grid.Columns["prebuyprice1"]).ReplaceText = (Limit.LIMIT_DEFAULT_BUYPRICE1 == true)?"":"****";
        (this.Form.grid.Columns["prebuyprice2"]).ReplaceText = (Limit.LIMIT_DEFAULT_BUYPRICE2 == true)?"":"****";
        (this.Form.grid.Columns["prebuyprice3"]).ReplaceText = (Limit.LIMIT_DEFAULT_BUYPRICE3 == true)?"":"****";
        (this.Form.grid.Columns["prebuyprice4"]).ReplaceText = (Limit.LIMIT_DEFAULT_BUYPRICE4 == true)?"":"****";
        (this.Form.grid.Columns["prebuyprice5"]).ReplaceText = (Limit.LIMIT_DEFAULT_BUYPRICE5 == true)?"":"****";
        (this.Form.grid.Columns["topbuyprice"]).ReplaceText =  (Limit.LIMIT_DEFAULT_TOPBUYPRICE == true)?"":"****";
        (this.Form.grid.Columns["retailprice"]).ReplaceText =  (Limit.LIMIT_DEFAULT_RETAILPRICE == true)?"":"****";
        (this.Form.grid.Columns["topsaleprice"]).ReplaceText = (Limit.LIMIT_DEFAULT_TOPSALEPRICE == true)?"":"****";
        (this.Form.grid.Columns["lowsaleprice"]).ReplaceText = (Limit.LIMIT_DEFAULT_LOWSALEPRICE == true)?"":"****";
    }    public override bool ExportLimit(){        return Limit.LIMIT_PTYPE_MULUNITINFO_EXPORT;    }
    /// <summary>
    /// Print availability comes from the multi-unit print flag, just as export comes from the
    /// export flag.
    /// </summary>
    public override bool PrintLimit(){        return Limit.LIMIT_PTYPE_MULUNITINFO_PRINT;    }


    internal void doRowMouseEnter(
            object sender,
            DataGridRowMouseEnterEventArgs e)
    {
        // The tooltip helper always receives true here, whatever the edit limit.
        new SetTipBaseTraveler(true).SetTipBase(sender, e);
    }

    internal void doShowBill(object sender,EventArgs e)
    {
        new ShowBillTraveler(EShowBillModel.AuditBill)
            .ShowBill(this.Form.grid, 0);
    }

    internal void doConfirm(object sender, EventArgs e)
    {
        // The form's current values, plus "flag" set to 1, become the condition dialog's
        // parameters.
        IHashObject pagerdata = this.Form.SaveData();

        var action = ObjectFactory.Create<PageAction>(typeof(PtypeMulInfoConditionAction));
        action.PageParams.Add("flag", 1);
        pagerdata.CopyTo(action.PageParams);

        #region ActionFormEvent()
        action.ExecuteModal();
        action.Form.Ok += (sender1, e1) =>
        {
            IHashObject pagerdata1 = action.Form.SaveData();

            #region PageActionDataExchange(1)

            // The chosen conditions go into PageParams, and the whole PageParams is then copied
            // back. This way the refresh request carries the page's other parameters along with
            // the new conditions.
            pagerdata1.CopyTo(this.PageParams);
            this.PageParams.CopyTo(pagerdata1);

            #endregion

            // The grid is refreshed only on OK. Cancelling the dialog leaves the grid and
            // PageParams unchanged.
            GridPagerRefresh.doGridPagerRefresh(pagerdata1, null, null, this.Form.grid);
        };

        #endregion
    }    
    public void doRowDbClick(object sender, EventArgs e)
    {
        IHashObject obj = this.Form.grid.SelectedRowData;
        if(obj == null) return;
        doEdit(sender, e);
    }    
    public void doEdit(object sender, EventArgs e)
    {
        IHashObject obj = this.Form.grid.SelectedRowData;
        if(obj == null) return;
        string typeid = obj["typeid"].ToString();
        // The cast throws if enableEdit holds something other than a bool, which is why Initialize
        // stores a bool there.
        bool isEdit = (bool)this.Form.enableEdit.Value;
        // Opens the product under the "P" key by its typeid. Editing is enabled or read-only
        // according to isEdit.
        baseClient.doEdit(this.Form, "P", typeid, isEdit, "", "2");
    }





    public void BaseDelete(IHashObject obj, string pagerId,
                           WebServiceSucceedEventHandler<bool> onSuccess)
    {
    }

    public void BaseStop(IHashObject obj, string pagerId, bool showStopped,
                         WebServiceSucceedEventHandler<bool> onSuccess)
    {
    }

    public void BaseStart(IHashObject obj, string pagerId,
                          WebServiceSucceedEventHandler<bool> onSuccess)
    {
    }

    public void CheckView(string parid,
                          WebServiceSucceedEventHandler<IHashObject> result)
    {
    }

    public void getAtypesLimits(string parid, string type,
                                WebServiceSucceedEventHandler<IHashObject> result)
    {
    }    
    internal void doFormLoading(object sender, EventArgs e)
    {      	
        String str = "usercode,fullname,standard,entrycode,Rate";       
        // The display list grows with the tax limits. With both limits granted it becomes
        // "usercode,fullname,standard,entrycode,Rate,SaleDefaultRate,BuyDefaultRate".
        if (Limit.LIMIT_EXPANSION_PTYPE_SALETAXRATE)            
            str = str+",SaleDefaultRate";       
        if (Limit.LIMIT_EXPANSION_PTYPE_BUYTAXRATE)           
            str = str + ",BuyDefaultRate";

        (this.Form.grid.Columns["typeid"] as XWBaseInfoColumn).DisplayFields = str;	
	}     
    public PtypeMulInfoAction(PtypeMulInfoForm form):base(form)
    {
    }
    public PtypeMulInfoAction():base()
    {
    }
    protected override PtypeMulInfoForm CreateForm()
    {
        return GamlReader.LoadForm<PtypeMulInfoForm>("Base/PtypeMulInfo.gaml");
    }

    private static bool showStopped = false;}}
