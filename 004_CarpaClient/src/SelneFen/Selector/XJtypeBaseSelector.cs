using Carpa.Collections;
using Carpa.Net;
using Galbenia.Thirdparty.JSON;
using Galbenia.Utils;
using Galbenia.Windows.Controls;
using SelneFen.Base;
using SelneFen.Tc;
using SelneFen.Common;
using SelneFenCommon.Tc;
using GalbeniaServer.Common.Tc.Proxy;
using System.Windows.Controls;
using System.Windows.Browser;
using Galbenia.Windows.Controls.Extensions;
using Galbenia.Utils.Json;
using System.Windows.Controls.Primitives;

namespace SelneFen.Selector
{
    public class XJtypeBaseSelector : GraspSelector
    {       
        protected override void Initialize()
        {
            base.Initialize();
            // The selector binds xjtypeid as its value and shows xjfullname, paired with type name
            // "xj".
            this.DefaultDataField = "xjtypeid";
            this.DefaultDisplayField = "xjfullname";
        }

        protected override string GetTypeName()
        {
            return "xj";
        }
    }
}
