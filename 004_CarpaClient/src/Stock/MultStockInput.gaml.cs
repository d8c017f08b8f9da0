/*
 * Drives a stock query input page. On confirm it saves the form's values and ends in one of two
 * ways. If the page params carry notre = 1, it closes itself with DoOk so a modal caller can read
 * the values. Otherwise it opens MultStockLineAction with the data and closes this form.
 */
using System.Windows.Controls;

using CarpaServer.Stock.Proxy;

using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.Selector;
using CarpaClient;

namespace CarpaClient.Stock {

  public class MultStockInputAction : ReportBasePager<MultStockInputForm,MultStockInputServiceProxy>
  {
    public override void Initialize()
    {

      base.Initialize();

      // The stype panel is shown only when SysData.IfSType is true.
      Form.stypePanel.IsVisible = SysData.IfSType;

    }

    public void doConfirm(object sender, System.EventArgs e)
    {
      IHashObject data = Form.SaveData();
      if (UserConfig.saveinput)
      {
        // Stores the current inputs as the default scheme when the user config asks to keep
        // inputs.
        this.schemeEvent.DefaultSchemeRegClick(true);
      }
      if (this.PageParams.GetValue<int>("notre") == 1)
      {
        Form.DoOk();
      }
      else
      {
        var newAction =  ObjectFactory.Create<PageAction>(typeof(MultStockLineAction));
        var ActionEvent = new ActionFormEvent();
        ActionEvent.doExecuteMdiClose(newAction, data, Form);
      }

    }
    public MultStockInputAction(MultStockInputForm form) : base(form)
    {

    }

    public MultStockInputAction()
    {
    }
    protected override MultStockInputForm CreateForm()
    {
      return GamlReader.LoadForm<MultStockInputForm>("Stock/MultStockInput.gaml");
    }
  }
}
