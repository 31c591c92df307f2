using System.Configuration;
using System.Drawing;
using System.Windows.Forms;

namespace MivoTor.Properties
{
    /// <summary>
    /// User settings kept between two starts of the program.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized serializes reads and writes on this one shared instance, so callers on
        /// other threads see the same values.
        /// </summary>
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Values are kept per user and reach the disk only when Save is called on this object.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool AutoPrintEnabled
        {
            get { return (bool)this["AutoPrintEnabled"]; }
            set { this["AutoPrintEnabled"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool CustomLogEnabled
        {
            get { return (bool)this["CustomLogEnabled"]; }
            set { this["CustomLogEnabled"] = value; }
        }

        /// <summary>
        /// Defaults to one copy; the setter accepts zero or negative counts unchanged.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int ChoosenCopieCount
        {
            get { return (int)this["ChoosenCopieCount"]; }
            set { this["ChoosenCopieCount"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int ChoosenLabelDesign
        {
            get { return (int)this["ChoosenLabelDesign"]; }
            set { this["ChoosenLabelDesign"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ChoosenLabelFile
        {
            get { return (string)this["ChoosenLabelFile"]; }
            set { this["ChoosenLabelFile"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ChoosenPrinter
        {
            get { return (string)this["ChoosenPrinter"]; }
            set { this["ChoosenPrinter"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int ClosedInTab
        {
            get { return (int)this["ClosedInTab"]; }
            set { this["ClosedInTab"] = value; }
        }

        /// <summary>
        /// The default text is read by the Point converter, so it must stay in the "x, y" form.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0, 0")]
        public Point WindowLocation
        {
            get { return (Point)this["WindowLocation"]; }
            set { this["WindowLocation"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1049, 836")]
        public Size WindowSize
        {
            get { return (Size)this["WindowSize"]; }
            set { this["WindowSize"] = value; }
        }

        /// <summary>
        /// Stored by enum name, so the default text must be a valid FormWindowState member.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("Normal")]
        public FormWindowState WindowState
        {
            get { return (FormWindowState)this["WindowState"]; }
            set { this["WindowState"] = value; }
        }
    }
}
