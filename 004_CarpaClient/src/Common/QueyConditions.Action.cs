/*
 * Fills a read-only form that lists the active query conditions from the page parameters, showing
 * "全部" for any condition that was left unset. Initialize runs the base setup and then
 * ShowQueryConditions. That method reads each condition's display name from PageParams and writes
 * it into the matching edit through ShowName. The stype and atype edits are made visible only
 * under conditions: stype when the current version is in A8VersionList, atype when inputType is
 * "A". An inputType of "S" relabels the etype edit instead. CreateForm loads the form layout from
 * its gaml file.
 */
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Common
{
    public class QueyConditionsAction : PageAction<QueyConditionsForm, QueyConditionsServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            ShowQueryConditions();
        }

        /// <summary>
        /// 显示查询条件，未选择的条件显示为“全部”
        /// </summary>
        private void ShowQueryConditions()
        {
            string sfullname = PageParams.GetValue<string>("sfullname", "");
            string pfullname = PageParams.GetValue<string>("pfullname", "");
            string dealbfullname = PageParams.GetValue<string>("dealbfullname", "");
            string bfullname = PageParams.GetValue<string>("bfullname", "");
            string efullname = PageParams.GetValue<string>("efullname", "");
            string kfullname = PageParams.GetValue<string>("kfullname", "");
            string dfullname = PageParams.GetValue<string>("dfullname", "");
            string areafullname = PageParams.GetValue<string>("areafullname", "");
            // inputType is only compared for equality below: any value other than "A" or "S"
            // leaves atype hidden and the etype label as the form defines it.
            string inputType = PageParams.GetValue<string>("inputType");

            // When the current version is not in the list, stype keeps whatever visibility the
            // form gives it and its text is not set.
            if (AppUtilsClient.A8VersionList.Contains(AppUtilsClient.CruVer))
            {
                Form.stype.IsVisible = true;
                ShowName(Form.stype, sfullname);
            }

            ShowName(Form.ptype, pfullname);
            ShowName(Form.dealbtype, dealbfullname);
            ShowName(Form.btype, bfullname);
            ShowName(Form.ktype, kfullname);
            ShowName(Form.dtype, dfullname);
            ShowName(Form.etype, efullname);

            // "A" and "S" are checked separately, so each adds its own change to the form.
            if (inputType == "A")
            {
                Form.atype.IsVisible = true;
                ShowName(Form.atype, areafullname);
            }

            if (inputType == "S")
            {
                Form.etype.Label = "业务员:";
            }
        }

        private static void ShowName(EditBase edit, string fullname)
        {
            // Null and empty both count as unselected: "" becomes "全部", while "X" is shown
            // unchanged.
            edit.Text = string.IsNullOrEmpty(fullname) ? "全部" : fullname;
        }

        #region "========【构造函数】========"

        public QueyConditionsAction(QueyConditionsForm form) : base(form) { }
        public QueyConditionsAction() { }

        #endregion

        protected override QueyConditionsForm CreateForm()
        {
            return GamlReader.LoadForm<QueyConditionsForm>("Common/QueyConditions.gaml");
        }
    }
}
