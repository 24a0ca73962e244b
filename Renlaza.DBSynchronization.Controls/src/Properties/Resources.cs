/*
 * Gives typed access to the Controls resources. The manager is created on first use and cached in
 * a static field, and each property looks up its object by name through that manager.
 */
namespace Renlaza.DBSynchronization.Controls.Properties
{
    /// <summary>
    /// Resources of the Controls part (Properties/Resources.resx).
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("Renlaza.DBSynchronization.Controls.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>Image of the button that tests a connection.</summary>
        internal static System.Drawing.Bitmap comprobar
        {
            // GetObject returns null when no resource has this name, and the cast then passes the
            // null on.
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("comprobar"); }
        }
    }
}
