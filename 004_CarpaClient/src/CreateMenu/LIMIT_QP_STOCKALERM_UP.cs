/*
 * Upper-limit counterpart of LIMIT_QP_STOCKALERM_DOWN. The condition page runs with ntype 2, and
 * its Ok handler builds the StockAlermAutoCaoGaoAction parameters, opens that action with
 * ExecuteMDI and closes the menu's _Form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaClient.Stock;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_QP_STOCKALERM_UP : BaseMenu
    {
        /*--- 所有子类的菜单创建都必须做这个事情 ---*/
        public override void ExecuteCreatPage()
        {
            PageAction upAction = ObjectFactory.Create<PageAction>(typeof(StockAlermConditionInputAction));
            upAction.PageParams["ntype"] = "2";
            upAction.PageParams["inputtype"] = "ShangXian2";

            upAction.ExecuteModal();

            upAction.Form.Ok += (sender1, e1) =>
            {
                Carpa.Collections.IHashObject upFrmObject = new Carpa.Collections.HashObject();
                Carpa.Collections.IHashObject form = upAction.Form.SaveData();

                upFrmObject["ntype"] = "2";
                upAction.PageParams["inputtype"] = "ShangXian2";
                upFrmObject["etypeid"] = form["etypeid"];
                upFrmObject["ptypeid"] = form["ptypeid"];
                // A blank ktypeid becomes the code 00000 and kname a fixed label. ToString needs
                // ktypeid to be present in the saved form.
                upFrmObject["ktypeid"] = form["ktypeid"].ToString() == "" ? "00000" : form["ktypeid"];
                upFrmObject["kname"] = form["ktypeid"].ToString() == "" ? "全部仓库" : form["kname"];
                // Only rad1 is tested: checked gives "1", anything else gives "2". No virtual
                // stock keys are passed, unlike the lower-limit path.
                upFrmObject["rtype"] = Convert.ToBoolean(form["rad1"]) ? "1" : "2"; //供上限类型 1代表实际库存2代表可用量
                // If rad2 is checked and sx is null, the result is 0. If rad2 is unchecked, the
                // result is 0 even when sx holds a value.
                upFrmObject["numvalue"] = Convert.ToBoolean(form["rad2"]) ? (form["sx"] == null ? 0 : form["sx"]) : 0; //库存上限数

                PageAction act = ObjectFactory.Create<PageAction>(typeof(StockAlermAutoCaoGaoAction));
                upFrmObject.CopyTo(act.PageParams);
                act.ExecuteMDI();
                _Form.Close();
            };
        }
        

    }


}
