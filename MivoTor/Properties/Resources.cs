using System.Drawing;
using System.Globalization;
using System.Resources;

namespace MivoTor.Properties
{
    /// <summary>
    /// Typed access to the pictures and texts in Resources.resx.
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// Built on first use by the ResourceManager getter and reused for every lookup after that.
        /// </summary>
        private static ResourceManager resourceMan;
        /// <summary>
        /// Never assigned here, so every lookup passes null and the resource manager uses the
        /// current UI culture.
        /// </summary>
        private static CultureInfo resourceCulture;

        /// <summary>
        /// The base name must match the embedded resource name, namespace plus class, or every
        /// property below fails to find its entry.
        /// </summary>
        internal static ResourceManager ResourceManager
        {
            get
            {
                // There is no lock, so two threads on first access may each build a manager; both
                // read the same resources.
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("MivoTor.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Returns null when no culture, including the neutral one, holds this key.
        /// </summary>
        internal static string Applicationname
        {
            get { return ResourceManager.GetString("Applicationname", resourceCulture); }
        }

        internal static string Employer
        {
            get { return ResourceManager.GetString("Employer", resourceCulture); }
        }

        internal static Bitmap addButton
        {
            // The cast throws if the entry exists but is not a Bitmap, and a missing key gives
            // null.
            get { return (Bitmap)ResourceManager.GetObject("addButton", resourceCulture); }
        }

        internal static Bitmap arrowShort
        {
            get { return (Bitmap)ResourceManager.GetObject("arrowShort", resourceCulture); }
        }

        internal static Bitmap bg_mivotor
        {
            get { return (Bitmap)ResourceManager.GetObject("bg_mivotor", resourceCulture); }
        }

        internal static Bitmap ccwIcon
        {
            get { return (Bitmap)ResourceManager.GetObject("ccwIcon", resourceCulture); }
        }

        internal static Bitmap chain
        {
            get { return (Bitmap)ResourceManager.GetObject("chain", resourceCulture); }
        }

        internal static Bitmap chainOpen
        {
            get { return (Bitmap)ResourceManager.GetObject("chainOpen", resourceCulture); }
        }

        internal static Bitmap cwIcon
        {
            get { return (Bitmap)ResourceManager.GetObject("cwIcon", resourceCulture); }
        }

        internal static Bitmap deleteLabelFormat
        {
            get { return (Bitmap)ResourceManager.GetObject("deleteLabelFormat", resourceCulture); }
        }

        internal static Bitmap deleteQL
        {
            get { return (Bitmap)ResourceManager.GetObject("deleteQL", resourceCulture); }
        }

        internal static Bitmap editLabelFormat
        {
            get { return (Bitmap)ResourceManager.GetObject("editLabelFormat", resourceCulture); }
        }

        internal static Bitmap editQL
        {
            get { return (Bitmap)ResourceManager.GetObject("editQL", resourceCulture); }
        }

        internal static Bitmap encoder_in
        {
            get { return (Bitmap)ResourceManager.GetObject("encoder_in", resourceCulture); }
        }

        internal static Bitmap encoder_out
        {
            get { return (Bitmap)ResourceManager.GetObject("encoder_out", resourceCulture); }
        }

        internal static Bitmap grayOut
        {
            get { return (Bitmap)ResourceManager.GetObject("grayOut", resourceCulture); }
        }

        internal static Bitmap img_process_failure
        {
            get { return (Bitmap)ResourceManager.GetObject("img_process_failure", resourceCulture); }
        }

        internal static Bitmap img_process_pending
        {
            get { return (Bitmap)ResourceManager.GetObject("img_process_pending", resourceCulture); }
        }

        /// <summary>
        /// The key string must match the resource entry exactly, so keep it as it is when renaming
        /// the property.
        /// </summary>
        internal static Bitmap img_process_succes
        {
            get { return (Bitmap)ResourceManager.GetObject("img_process_succes", resourceCulture); }
        }

        internal static Bitmap logo
        {
            get { return (Bitmap)ResourceManager.GetObject("logo", resourceCulture); }
        }

        internal static Bitmap newLabelFormat
        {
            get { return (Bitmap)ResourceManager.GetObject("newLabelFormat", resourceCulture); }
        }

        internal static Bitmap openFolder
        {
            get { return (Bitmap)ResourceManager.GetObject("openFolder", resourceCulture); }
        }

        internal static Bitmap redLight
        {
            get { return (Bitmap)ResourceManager.GetObject("redLight", resourceCulture); }
        }

        internal static Bitmap skala
        {
            get { return (Bitmap)ResourceManager.GetObject("skala", resourceCulture); }
        }

        internal static Bitmap usb_box_in
        {
            get { return (Bitmap)ResourceManager.GetObject("usb_box_in", resourceCulture); }
        }

        internal static Bitmap usb_box_out
        {
            get { return (Bitmap)ResourceManager.GetObject("usb_box_out", resourceCulture); }
        }

        internal static Bitmap usb_pc_in
        {
            get { return (Bitmap)ResourceManager.GetObject("usb_pc_in", resourceCulture); }
        }

        internal static Bitmap usb_pc_out
        {
            get { return (Bitmap)ResourceManager.GetObject("usb_pc_out", resourceCulture); }
        }

        internal static Bitmap zero
        {
            get { return (Bitmap)ResourceManager.GetObject("zero", resourceCulture); }
        }
    }
}
