/*
 * Implements a currency picker dialog. doFilter reloads the grid with the search text. Confirm,
 * the Enter key and a double-click all store the selected row in ReturnValue and close the dialog
 * with OK, so the caller reads ReturnValue after the dialog closes.
 */
using System;

using System.Windows.Controls;

using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaClient.Plug;
using CarpaServer.Common;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Common
{
    public class AcCurrencySelectorAction : PageAction<AcCurrencySelectorForm, AcCurrencySelectorServiceProxy>
   {
    /// <summary>
    /// 选择结果
    /// </summary>
    public IHashObject ReturnValue { get; private set; }

    public AcCurrencySelectorAction(AcCurrencySelectorForm form)
    : base(form)
    {
    }
   
    public AcCurrencySelectorAction()
    {
    }
   
    protected override AcCurrencySelectorForm CreateForm()
    {
    return GamlReader.LoadForm<AcCurrencySelectorForm>("Common/AcCurrencySelector.gaml");
    }
   public override void Initialize()
   {
   
   base.Initialize();
   
   }   
    #region 事件区域

        //过滤
    public void doFilter(object sender, EventArgs e)
    {
        IHashObject Data = new HashObject();

        // Convert.ToString turns a null field value into an empty string, so an empty search box
        // sends "" rather than null.
        Data["search"] = Convert.ToString(Form.search.Value);

        // Refresh reloads the grid from the page with only the "search" key set.
        Form.grid.Pager.Refresh(Data);
   
    }

    //确定
    public void doConfirm(object sender , EventArgs e) 
    {
        // With no row selected, result is null and ReturnValue is null even though the dialog
        // still closes with OK.
        IHashObject result = Form.grid.SelectedRowData;
        ReturnValue = result;
        Form.DoOk();
    }

    public void doRowEnterClick(object sender, System.ComponentModel.CancelEventArgs e)
    {
        // Enter and double-click share doConfirm, so all three ways of choosing behave the same.
        doConfirm(sender, e);
    }


        public void doRowDbClick(object sender, EventArgs e)
        {
            doConfirm(sender, e);
        }

    #endregion
    }
}
