namespace ImportAX.Properties
{
    /// <summary>
    /// 强类型资源类(Resources.resx)
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("ImportAX.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap background
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("background");
            }
        }
    }
}
