namespace Galbenia.Web.Script.Core
{
    /// <summary>
    /// The &lt;jstl:switch&gt; tag
    /// </summary>
    public class SwitchTag : Tag
    {
        private IExpression on;
        private object value;
        private bool someCaseMatched;
        private bool fallingThru;
        private bool defaultEncountered;

        /// <summary>
        /// 处理节点功能
        /// </summary>
        /// <param name="writer">启动脚本逻辑的输出流</param>
        public override void DoTag(HtmlTextWriter writer)
        {
            // State is reset on each run so a Switch inside a loop starts afresh.
            this.defaultEncountered = false;
            this.someCaseMatched = false;
            this.fallingThru = false;

            if( null == on )
            {
                throw new MissingAttributeException("On");
            }
            // The value is evaluated once and shared by every Case, so side effects in On happen
            // once per run.
            value = on.Evaluate( context );

            InvokeBody(writer);
        }

        /// <summary>
        /// tell this switch that some Case has matched the value
        /// </summary>
        internal void CaseMatched()
        {
            this.someCaseMatched = true;
        }
        /// <summary>
        /// This is the value to switch on
        /// </summary>
        public IExpression On
        {
            get
            {
                return on;
            }
            set
            {
                on = value;
            }
        }
        /// <summary>
        /// Returns the Value
        /// </summary>
        internal object Value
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
        /// Whether some case statement has successfully
        ///   found the value
        /// </summary>
        internal bool HasSomeCaseMatched
        {
            get { return this.someCaseMatched; }
            set { this.someCaseMatched = value; }
        }
        /// <summary>
        /// If someCase matches or Default is encountered, whether script 
        /// should continue to evaluate rest of the Case statements
        /// </summary>
        internal bool IsFallingThru
        {
            get { return this.fallingThru; }
            set { this.fallingThru = value; }
        }
        /// <summary>
        /// Had Default tag been encountered
        /// </summary>
        internal bool HasDefaultEncountered
        {
            get { return this.defaultEncountered; }
            set { this.defaultEncountered = value; }
        }
    }
}
