/*
 * Stores the user's print choices (label design, label format, printer name, matrix size, matrix
 * selections and copy count) through ApplicationSettingsBase. Each property reads and writes the
 * base indexer using one of the key constants below. The private constructor and the static field
 * make Default the one instance that callers get. When an instance is serialized, GetObjectData
 * writes only a substitute type and none of the setting values.
 */
namespace LabelPrinting
{
    using System;
    using System.ComponentModel;
    using System.Configuration;
    using System.Drawing;
    using System.Runtime.Serialization;
    using System.Security.Permissions;

    /// <summary>
    /// GetObjectData records this empty type in place of AutoprintSettings, so a serialized
    /// settings object carries no data and rebuilds as an instance of this class.
    /// </summary>
    internal class SingletonSerializationHelper
    {
        public SingletonSerializationHelper()
        {
        }
    }

    [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.Xml)]
    public sealed class AutoprintSettings : 
        global::System.Configuration.ApplicationSettingsBase, INotifyPropertyChanged, ISerializable
    {
        
        /// <summary>
        /// ApplicationSettingsBase looks a setting up by its property name, so each key used by a
        /// getter or setter must match the name of the property it backs. Otherwise the indexer
        /// throws because it cannot find the setting.
        /// </summary>
        private const string LabelDesignProperty = "LabelDesign";
        private const string LabelFormatProperty = "LabelFormat";
        private const string PrinterNameProperty = "PrinterName";
        private const string LabelMatrixProperty = "LabelMatrixProperty";
        private const string LabelMatrixSelectionsProperty = "LabelMatrixSelections";
        private const string MatrixSizeProperty = "MatrixSize";
        private const string CopiesProperty = "Copies";

        /// <summary>
        /// Only SetType is called and no AddValue follows, so the stream holds a type name and
        /// nothing else.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)] 
       void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.SetType(typeof(LabelPrinting.SingletonSerializationHelper));
        }

        /// <summary>
        /// Built once when the type is first used. Every call to Default returns this same object,
        /// so a change made through one caller is seen by all callers.
        /// </summary>
        private static readonly AutoprintSettings defaultInstance = new AutoprintSettings();

        private AutoprintSettings()
            : base()
        {
        }

        public static AutoprintSettings Default
        {
            get
            {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// The default is an empty string, so a user who has not chosen a design reads "" rather
        /// than null.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LabelDesign
        {
            get
            {
                return ((string)(this[LabelDesignProperty]));
            }
            set
            {
                this[LabelDesignProperty] = value;
            }
        }

        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("")]
        public string LabelFormat 
        {
            get {return((string)(this[LabelFormatProperty])); }
            set {this[LabelFormatProperty] = value;}
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PrinterName
        {
            get
            {
                return ((string)(this[PrinterNameProperty]));
            }
            set
            {
                this[PrinterNameProperty] = value;
            }
        }

        /// <summary>
        /// The default text gives a width and height of 300 each. The getter casts the stored
        /// object straight to Size.
        /// </summary>
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("300, 300")]
        public Size MatrixSize
        {
            get {return((Size)(this[MatrixSizeProperty])); }
            set {this[MatrixSizeProperty] = value;}
        }



        /// <summary>
        /// The selections are kept as raw text with a default of "0,0". No parsing happens in this
        /// class, so any check on the format falls to the code that reads the value.
        /// </summary>
        [global::System.Configuration.DefaultSettingValueAttribute("0,0")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string LabelMatrixSelections
        {
            get
            {
                return ((string)(this[LabelMatrixSelectionsProperty]));
            }
            set
            {
                this[LabelMatrixSelectionsProperty] = value;
            }
        }

        /// <summary>
        /// The copy count is stored as a string with a default of "1". Callers must convert it to a
        /// number themselves.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public string Copies
        {
            get
            {
                return ((string)(this[CopiesProperty]));
            }
            set
            {
                this[CopiesProperty] = value;
            }
        }
    }
}
