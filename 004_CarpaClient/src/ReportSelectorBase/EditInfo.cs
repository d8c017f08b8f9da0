/*
 * Turns a selector edit's settings into the parameter hash for a stored procedure. The constructor
 * reads TypeName and Params into dataParams straight away. ToIHashObject then copies only the
 * fields named in procedureDataField, adds the procedure name and returns a new hash each call.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;

namespace CarpaClient.ReportSelectorBase
{
    public class EditInfo
    {
        private XWSelectorEdit edit;
        private string procedureName;
        private string[] procedureDataField;
        /// <summary>
        /// Backing value for IsMore: 1 when TypeName starts with "m", else 0.
        /// </summary>
        private int gfr;
        private bool isEnterPress = false;

        public EditInfo(XWSelectorEdit edit, bool isEnterPress, string procedureName, string[] procedureDataField)
        {
            this.isEnterPress = isEnterPress;
            this.edit = edit;
            this.procedureName = procedureName;
            this.procedureDataField = procedureDataField;

            SetParams();
        }

        public int IsMore
        {
            get { return gfr; }
            set { gfr = value; }
        }

        private IHashObject dataParams = new HashObject();

        public IHashObject DataParams
        {
            get { return dataParams; }
            set { dataParams = value; }
        }

        public IHashObject ToIHashObject()
        {
            IHashObject paramsHash = new HashObject();
            CombineHash(paramsHash);
            return paramsHash;
        }

        private void CombineHash(IHashObject hash)
        {
            string[] auditField = new string[2];
            // An entry is either "name" or "name=default". For "ktypeid=0" the value comes from
            // dataParams when it holds "ktypeid", else "0". A plain name with no value in
            // dataParams gets "". Only the text between the first and second "=" is used as the
            // default.
            foreach (string dataField in procedureDataField)
            {
                auditField = dataField.Split('=');
                if (auditField.Length == 1)
                {
                    hash.Add(dataField.ToLower(), dataParams.GetValue<object>(dataField.ToLower(), ""));
                    continue;
                }
                hash.Add(auditField[0].ToLower(),
                         dataParams.ContainsKey(auditField[0].ToLower())
                             ? dataParams.GetValue<object>(auditField[0].ToLower())
                             : auditField[1]);
            }
            // The procedure name is added after the fields, under its own key.
            hash.Add("rsprocedurename", procedureName);
        }

        #region 过程参数设定

        private void SetParams()
        {
            // TypeName is read first, so any same-named key in Params overwrites the values
            // derived from TypeName.
            AnalyzeTypeName();
            AnalyzeParams();
        }

        private void AnalyzeParams()
        {
            // A null parse result becomes an empty hash, so only the defaults apply.
            IHashObject tempParams = XWSelectorEdit.ParseParams(edit.Params);
            if (tempParams == null)
            {
                tempParams = new HashObject();
            }

            var p = tempParams;

            // Defaults when Params omits them: isson 0, islimit 1.
            dataParams["isson"] = p.GetValue<int>("isson", 0);
            dataParams["islimit"] = p.GetValue<int>("islimit", 1);
            // The remaining keys are carried over under lowercase names, so they match the
            // lowercase lookups in CombineHash.
            foreach (var s in p.Keys)
            {
                if (s != "isson" && s != "islimit")
                    dataParams[s.ToLower()] = p[s.ToLower()];
            }
        }

        private void AnalyzeTypeName()
        {
            string typeName = edit.TypeName;

            dataParams["typename"] = typeName;
            // The edit's text is used as a filter only when built from an Enter key press.
            dataParams["filter"] = isEnterPress ? edit.Text : "";
            // TypeName is read by position and needs at least five characters, or Substring
            // throws. For "mfa01": ismore 1, isselectfather 1, isstop 1, selectortype "01".
            dataParams["ismore"] = typeName.Substring(0, 1) == "m" ? 1 : 0;
            dataParams["isselectfather"] = typeName.Substring(1, 1) == "f" ? 1 : 0;
            dataParams["isstop"] = typeName.Substring(2, 1) == "a" ? 1 : 0;
            dataParams["selectortype"] = typeName.Substring(3, 2);

            IsMore = typeName.Substring(0, 1) == "m" ? 1 : 0;
        }

        #endregion
    }
}
