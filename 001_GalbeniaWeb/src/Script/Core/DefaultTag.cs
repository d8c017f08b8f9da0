/*
 * Runs its body when no case before it matched or when the previous matching block falls through.
 * It also marks the Switch, so a second Default or any later Case throws.
 */
namespace Galbenia.Web.Script.Core
{
    /// <summary>
    /// The &lt;jstl:default&gt; tag
    /// </summary>
    public class DefaultTag : Tag
    {
        private bool fallThru;

        /// <summary>
        /// 处理节点功能
        /// </summary>
        /// <param name="writer">启动脚本逻辑的输出流</param>
        public override void DoTag(HtmlTextWriter writer)
        {
            SwitchTag switchTag = (SwitchTag)FindAncestorWithType(typeof(SwitchTag));
            if( null == switchTag )
            {
                throw new ScriptTagException(
                    "This tag must be enclosed inside a <Switch> tag");
            }
            if( switchTag.HasDefaultEncountered )
            {
                throw new ScriptTagException(
                    "Only one <Default> tag is allowed per <Switch>." );
            }
            // Set before the match check, so the one-Default rule holds even when the body does
            // not run.
            switchTag.HasDefaultEncountered = true;

            // Example: a Switch on 3 whose cases 1 and 2 did not match leaves HasSomeCaseMatched
            // false, so Default runs.
            if( switchTag.IsFallingThru || !switchTag.HasSomeCaseMatched )
            {
                switchTag.CaseMatched();
                switchTag.IsFallingThru = fallThru;
                InvokeBody(writer);
            }
        }

        /// <summary>
        /// Flow of control -- should the control go in to next Case label?
        /// </summary>
        public bool FallThru
        {
            get
            {
                return fallThru;
            }
            set
            {
                fallThru = value;
            }
        }
    }
}
