/*
 * Runs a two-step modal flow. A BatchDeletePtypeQueryAction opens with a preset query hash. When
 * its form raises Ok, that action's RowData becomes the PageParams of a modal
 * BatchDeletePtypeAction.
 */
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Service;
using CarpaClient.Base;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_SYSMENU_BATCHDELPTYPE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            #region hash
            // These are the query defaults. typeid is 00000 with isnext "1" and flag "0". isson,
            // isstop and islimit are integers, while the code, name, standard, type and entrycode
            // filters are empty strings.
            IHashObject hash = new HashObject();
            hash["isson"] = 0;
            hash["isstop"] = 1;
            hash["islimit"] = 1;
            hash["usercode"] = "";
            hash["fullname"] = "";
            hash["standard"] = "";
            hash["type"] = "";
            hash["entrycode"] = "";

            hash["typeid"] = "00000";
            hash["isnext"] = "1";
            hash["flag"] = "0";
            #endregion

            PageAction action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(BatchDeletePtypeQueryAction), new object[0]);
            // The hash replaces PageParams before ExecuteModal so the query page opens with these
            // values.
            action.PageParams = hash;
            action.ExecuteModal();

            // The handler closes over action and reads RowData through an as-cast to
            // BatchDeletePtypeQueryAction. It passes that hash, unmodified, as the delete page's
            // parameters.
            action.Form.Ok += delegate(object ok, System.ComponentModel.CancelEventArgs cance)
            {
                IHashObject rowdata = ((action as BatchDeletePtypeQueryAction).RowData);
                PageAction comaction = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Base.BatchDeletePtypeAction), new object[0]);
                comaction.PageParams = rowdata;
                comaction.ExecuteModal();
            };
        }
    }
}
