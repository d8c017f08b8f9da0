/*
 * IMStatusColumn is a read-only grid column whose header and text are centred. It sends the client
 * a table of IM HTML templates, one entry per embedded IM, plus the names of the data fields that
 * hold each account and the hint. The table is built once through RunEmbeddedIM with no tag and
 * kept in a static weak reference, so every column shares it until it is collected, after which
 * the next InitScript rebuilds it.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;

namespace Galbenia.Web.Script.UI
{
    [ChildType(new Type[] { }, TypeName = "Column")]
    public class IMStatusColumn : Column
    {
        public IMStatusColumn()
        {
            // Forces ReadOnly at construction; a later tag attribute can still set it.
            this.ReadOnly = true;
        }
        #region Properties
        private string dataHintField;

        public string DataHintField
        {
            get { return dataHintField; }
            set { dataHintField = value; }
        }

        private string _qqField;

        public string QQField
        {
            get { return _qqField; }
            set { _qqField = value; }
        }

        private string _aliIMField;

        public string AliIMField
        {
            get { return _aliIMField; }
            set { _aliIMField = value; }
        }


        #endregion

        protected override string GetHeaderAlign()
        {
            return "center";
        }

        protected override string GetTextAlign()
        {
            return "center";
        }

        protected override string GetScriptTypeName()
        {
            return "IMStatusColumn";
        }

        protected override void InitScript()
        {
            base.InitScript();
            // A null target means the table was never built or has been collected. Passing a null
            // tag makes RunEmbeddedIM produce every IM.
            if (null == templateHash.Target)
            {
                RunEmbeddedIM tempRunIM = new RunEmbeddedIM(null);
                templateHash.Target = tempRunIM.GetIMHash();
            }
            // The cast relies on the target being the dictionary stored just above or on an
            // earlier call.
            Dictionary<string, string> dic = (Dictionary<string, string>)templateHash.Target;
            AddScriptProperty("items", dic);
            AddScriptProperty("qqField", QQField);
			AddScriptProperty("aliIMField", AliIMField);
			AddScriptProperty("dataHintField", dataHintField);
        }
        private static WeakReference templateHash = new WeakReference(null);
    }
}
