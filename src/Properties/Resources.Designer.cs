namespace ConversacionAvisos_VerArchivos.Properties
{
    /// <summary>
    /// A strongly-typed resource class over Properties/Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("ConversacionAvisos_VerArchivos.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap RELOJ
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("RELOJ"); }
        }

        internal static global::System.Drawing.Bitmap descargar
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("descargar"); }
        }

        internal static global::System.Drawing.Bitmap siguiente
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("siguiente"); }
        }

        internal static global::System.Drawing.Bitmap anterior
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("anterior"); }
        }
    }
}
