/*
 * Runs its body when the enclosing Switch's value equals this case's evaluated value, or when an
 * earlier block chose to fall through. It then records a match on the Switch and sets whether the
 * next case falls through.
 */
using System;

namespace Galbenia.Web.Script.Core
{
    /// <summary>
    /// The &lt;jstl:case&gt; tag
    /// </summary>
    public class CaseTag : Tag
    {
        private IExpression value;
        private bool fallThru;

        /// <summary>
        /// 处理节点功能
        /// </summary>
        /// <param name="writer">启动脚本逻辑的输出流</param>
        public override void DoTag(HtmlTextWriter writer)
        {
            if ( null == value )
            {
                throw new MissingAttributeException("Value");
            }

            // The nearest Switch ancestor supplies the value, the match flag and the fall-through
            // state.
            SwitchTag switchTag = (SwitchTag)FindAncestorWithType(typeof(SwitchTag));
            if (null == switchTag)
            {
                throw new ScriptTagException(
                    "This tag must be enclosed inside a <Switch> tag");
            }

            // A Case after Default is rejected, so Default has to come last.
            if (switchTag.HasDefaultEncountered)
            {
                throw new ScriptTagException(
                    "<Default> should be the last tag within a <Switch>");
            }
            object otherValue = value.Evaluate( context );
            // Two nulls count as equal; otherwise the Switch value's Equals decides, so an int 1
            // and a string "1" do not match. A Switch that is falling through skips the
            // comparison.
            bool mismatch = ( ! switchTag.IsFallingThru )
                  && ( ! ( (switchTag.Value==null && otherValue==null)
                           || (switchTag.Value!=null && switchTag.Value.Equals(otherValue))
                         )
                     );
            if (!mismatch)
            {
                switchTag.CaseMatched();
                // This case's own FallThru replaces the Switch flag, so false here stops the
                // chain.
                switchTag.IsFallingThru = fallThru;
                InvokeBody(writer);
            }
        }

        /// <summary>
        /// the value to use in this case
        /// </summary>
        public IExpression Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }
        /// <summary>
        /// Whether flow should go in to the next Case 
        /// labels, regardless of their match attempts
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
