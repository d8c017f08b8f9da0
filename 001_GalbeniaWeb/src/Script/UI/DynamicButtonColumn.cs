/*
 * Button column with filtering turned off and ReadOnly forced on. It sends its layoutDirection,
 * vertical by default, to the client script.
 */
using System.Web;
using Galbenia.Web.Script;

namespace Galbenia.Web.Script.UI
{
    public class DynamicButtonColumn : ButtonColumn
    {
        public DynamicButtonColumn()
        {
            this.AllowFilter = false;
        }

        protected override string GetScriptTypeName()
        {
            return "DynamicButtonColumn";
        }

        protected override void InitScript()
        {
            // Set before base.InitScript, so anything the base reads already sees the column as
            // read-only, whatever the markup said.
            this.ReadOnly = true;

            base.InitScript();
            this.AddScriptProperty("layoutDirection", layoutDirection);
        }
        private LayoutDirection layoutDirection = LayoutDirection.Vert;
        /// <summary>
        /// 串接方向
        /// </summary>
        public LayoutDirection LayoutDirection
        {
            get
            {
                return layoutDirection;
            }
            set
            {
                layoutDirection = value;
            }
        }
    }
}
