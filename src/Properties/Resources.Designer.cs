namespace PhotoNormClient.Properties
{
    /// <summary>
    /// Typed access to the resources in Properties\Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("PhotoNormClient.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap logog
        {
            get
            {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("logog");
            }
        }
    }
}
