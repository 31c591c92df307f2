/*
 * Loads the XML configuration file from a given start-up directory into one shared instance,
 * exposes its values as properties, and writes a few of them back. Instance creates the object
 * lazily, and init must run before the properties hold file values. init sets the start-up path,
 * keeps the parsed XmlDocument and fills the fields section by section. Relative paths found in
 * the file are resolved against the start-up path. serialize reuses the document kept by init and
 * saves only the language, the auto-update flag and three directory attributes, writing them to
 * the same file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace Settings
{
	/// <summary>
	/// Konfiguration öffnen, lesen, schreiben
	/// </summary>
	public class Configuration
	{
		#region "Const"

		/// <summary>
		/// Joined with the directory passed to init to form the file that is loaded and later
		/// saved.
		/// </summary>
		private const string C_STR_CONFIG_FILE_NAME = "Config.xml";

		/// <summary>
		/// Name of the root element; the other section paths are XPath relative to the document, so
		/// "settings/IEBP" selects the IEBP child of this root.
		/// </summary>
		private const string C_STR_SETTINGS = "settings";
		private const string C_STR_LANGUAGE = "lang";
		/// <summary>
		/// Attribute value "1" maps to true and any other value to false; serialize writes "1" or
		/// "0".
		/// </summary>
		private const string C_STR_AUTOUPDATE = "autoupdate";
		private const string C_STR_MANUAL = "manual";
		private const string C_STR_VERSION = "version";
		private const string C_STR_CHM_HELP = "help";
		/// <summary>
		/// Trace output is on only when this attribute equals C_STR_TRACE_ACTIVE exactly, with case
		/// kept.
		/// </summary>
		private const string C_STR_TRACE = "trace";
		private const string C_STR_TRACE_ACTIVE = "active";
		private const string C_STR_SOFTWARE_NAME = "name";

		//IEPB-Settings
		private const string C_STR_IEPB_SETTINGS = "settings/IEBP";
		/// <summary>
		/// Vendor and product attributes are read as hexadecimal text, not decimal.
		/// </summary>
		private const string C_STR_VENDOR_ID = "vendor";
		private const string C_STR_PRODUCT_ID = "product";
		private const string C_STR_DESCRIPTION = "desc";

		private const string C_STR_LABEL_SETTINGS = "settings/Label";
		private const string C_STR_LABEL_DEFINITIONS = "definitions";
		private const string C_STR_LABEL_DEFAULT = "default";

		private const string C_STR_LANGUAGES = "settings/languages";

        /// <summary>
        /// Element looked up directly under the root; init appends it with an empty dir attribute
        /// when it is absent.
        /// </summary>
        private const string C_STR_LOG = "Logfile";
        private const string C_STR_DIR = "dir";

        #region "Update"
        /// <summary>
        /// Every attribute of the update element is read without a null check, so each one must
        /// exist in the file.
        /// </summary>
        private const string C_STR_UPDATE = "settings/update";
        private const string C_STR_UPDATE_METHOD = "method";
        private const string C_STR_UPDATE_VERSION = "url";
        private const string C_STR_UPDATE_SOURCE = "source";
        private const string C_STR_UPDATE_USER = "user";
        private const string C_STR_UPDATE_PWD = "pwd";
        private const string C_STR_UPDATE_HOST = "host"; 
        #endregion

        /// <summary>
        /// Like Logfile, these elements are created with an empty dir when absent, so serialize can
        /// find all three afterwards.
        /// </summary>
        private const string C_STR_PATH_LABELS = "LabelFiles";
        private const string C_STR_PATH_QBSETTINGS = "QBSettingsfile";

        /// <summary>
        /// Returned unchanged by the Log*Name properties, as bare file names without any directory.
        /// </summary>
        private const string C_STR_LOG_FILE_NAME = "Log.xml";
        private const string C_STR_LOG_XSL_NAME = "LogToView.xsl";
        private const string C_STR_LOG_DTD_NAME = "Log.dtd";

		#endregion

		#region "Membervariables"

		/// <summary>
		/// Created on the first read of Instance and shared afterwards.
		/// </summary>
		private static Configuration m_theInstance;

		/// <summary>
		/// Set by init; the base for every relative path in the file and for the fallback label and
		/// QuickBoard directories.
		/// </summary>
		private string m_strStartUpPath;

		private int m_iIEPBVendorID;
		private int m_iIEPBProductID;
		private string m_strBoxDescription;

		private string m_strLabelDefinitions;
		private string m_strDefaultLabelDefinition;

		private string m_strLanguageShort;

		private bool m_blnAutoUpdate;

		/// <summary>
		/// Rebuilt as a new list on each init, and left empty when the languages element is
		/// missing.
		/// </summary>
		List<Language> m_liLanguages;

		private string m_strManualFile;
		private string m_strCHMHelp;
		private string m_strVersion;

        #region "Update"

		private string m_strUpdateMethod;
		private string m_strUpdateVersion;
		private string m_strUpdateSource;
		private string m_strUpdateUser;
		/// <summary>
		/// Holds the value returned by ValueCoding.dekryptPWD for the pwd attribute, not the raw
		/// attribute text.
		/// </summary>
		private string m_strUpdatePWD;
        private string m_strUpdateHost;  
        #endregion

        /// <summary>
        /// XMLDocument object of config.xml
        /// </summary>
		private XmlDocument m_xDoc;
		/// <summary>
		/// Full path of Config.xml, kept so that elements added during init and the values written
		/// by serialize go to the same file.
		/// </summary>
		private string m_strFileName;

        /// <summary>
        /// Determines whether a trace output should be added to software output
        /// according to config settings
        /// </summary>
		private bool m_blnTraceActive;
		private string m_strSoftwareName;

        /// <summary>
        /// Stays at its previous value when the Logfile element had to be created; serialize writes
        /// this value back.
        /// </summary>
        private string m_logDir;

        /// <summary>
        /// directory of label files
        /// </summary>
        private string m_LabelFilesDir;

        /// <summary>
        /// directory of QuickBoards Settings files (*.xml)
        /// </summary>
        private string m_QB_SettingsDir;

		#endregion

		//private that no other instance can be made
		private Configuration()
		{
		}

		#region "Properties"

        public string Path_QB_Settings
        {
            // When no directory is configured and QuickBoardSave.xml lies in the start-up
            // directory, that directory is returned; otherwise the stored value is returned even
            // if it is empty or null.
            get 
            {
                if (string.IsNullOrEmpty(m_QB_SettingsDir) && File.Exists(Path.Combine(m_strStartUpPath, "QuickBoardSave.xml")))
                    return Path.Combine( m_strStartUpPath);
                else
                    return m_QB_SettingsDir; 
            }
            set { m_QB_SettingsDir = value; }
        }

        /// <summary>
        /// directory of label files
        /// </summary>
        public string PathLabelFiles
        {
            // An empty or null value falls back to a Labels folder under the start-up path, so
            // "C:\App" gives "C:\App\Labels".
            get
            {
                if (string.IsNullOrEmpty(m_LabelFilesDir))
                    return Path.Combine(m_strStartUpPath, "Labels");
                else
                    return m_LabelFilesDir;
            }
            set { m_LabelFilesDir = value; }
        }


		/// <summary>
		/// LogFileName (Software legt immer Datei in Anwendungsverzeichnis)
		/// </summary>
		public string LogFileName
		{
			// Fixed name with no directory; the directory read from the Logfile element is held
			// separately in LogDir.
			get
			{
				return C_STR_LOG_FILE_NAME;
			}
		}

        public string LogXslName
		{
			get
			{
				return C_STR_LOG_XSL_NAME;
			}
		}

        public string LogDTDName
		{
			get
			{
                return C_STR_LOG_DTD_NAME;
			}
		}

        public string LogDir
        {
            get { return m_logDir; }
            set { m_logDir = value; }
        }
	
		/// <summary>
		/// IEPB-Vendor_ID
		/// </summary>
		public int IEPBVendorID
		{
			get
			{
				return m_iIEPBVendorID;
			}
			set
			{
				m_iIEPBVendorID = value;
			}
		}

		/// <summary>
		/// IEPB-Product-ID
		/// </summary>
		public int IEPBProductID
		{
			get
			{
				return m_iIEPBProductID;
			}
			set
			{
				m_iIEPBProductID = value;
			}
		}

		/// <summary>
		/// Description of Machine
		/// </summary>
		public string BoxDescription
		{
			get
			{
				return m_strBoxDescription;
			}
			set
			{
				m_strBoxDescription = value;
			}
		}

		/// <summary>
		/// relativer Pfad
		/// </summary>
		public string LabelDefinitionsPath
		{
			get
			{
				return m_strLabelDefinitions;
			}
			set
			{
				m_strLabelDefinitions = value;
			}
		}

		/// <summary>
		/// relativer Pfad
		/// </summary>
		public string DefaultLabelDefinition
		{
			get
			{
				return m_strDefaultLabelDefinition;
			}
			set
			{
				m_strDefaultLabelDefinition = value;
			}
		}

		/// <summary>
		/// Kurzbezeichnung der Sprache
		/// </summary>
		public string LanguageShort
		{
			get
			{
                return m_strLanguageShort;
			}
			set
			{
				m_strLanguageShort = value;
			}
		}

		/// <summary>
		/// verfügbare Sprachen
		/// </summary>
		public List<Language> Languages
		{
			get
			{
				return m_liLanguages;
			}
			set
			{
				m_liLanguages = value;
			}
		}

		public bool AutoUpdate
		{
			get
			{
				return m_blnAutoUpdate;
			}
			set
			{
				m_blnAutoUpdate = value;
			}
		}

		/// <summary>
		/// relativer Pfad zur Benutzeranleitung
		/// </summary>
		public string Manual
		{
			get
			{
				return m_strManualFile;
			}
			set
			{
				m_strManualFile = value;
			}
		}

		public string Version
		{
			get
			{
				return m_strVersion;
			}
			set
			{
				m_strVersion = value;
			}
		}

		public string CHMHelp
		{
			get
			{
				return m_strCHMHelp;
			}
			set
			{
				m_strCHMHelp = value;
			}
		}

        #region "Update"

		public string UpdateMethod
		{
			get
			{
				return m_strUpdateMethod;
			}
			set
			{
				m_strUpdateMethod = value;
			}
		}

		public string UpdateVersion
		{
			get
			{
				return m_strUpdateVersion;
			}
			set
			{
				m_strUpdateVersion = value;
			}
		}

		public string UpdateSource
		{
			get
			{
				return m_strUpdateSource;
			}
			set
			{
				m_strUpdateSource = value;
			}
		}

		public string UpdateUser
		{
			get
			{
				return m_strUpdateUser;
			}
			set
			{
				m_strUpdateUser = value;
			}
		}

		public string UpdatePWD
		{
			get
			{
				return m_strUpdatePWD;
			}
			set
			{
				m_strUpdatePWD = value;
			}
        }

        public string UpdateHost
        {
            get
            {
                return m_strUpdateHost;
            }
            set
            {
                m_strUpdateHost = value;
            }
        } 
        #endregion

        /// <summary>
        /// Determines whether trace output is active
        /// </summary>
        public bool TraceActive
        {
            get
            {
                return m_blnTraceActive;
            }
            set
            {
                m_blnTraceActive = value;
            }
        }

        /// <summary>
        /// name of the software (config.xml)
        /// </summary>
        public string SoftwareName
        {
            get { 
                return m_strSoftwareName; 
            }
            set { m_strSoftwareName = value; }
        }

		#endregion

        /// <summary>
        /// Singelton-Instanz
        /// </summary>
        public static Configuration Instance
		{
			get
			{
				// The constructor does no loading, so init must still be called on the new
				// instance.
				if (m_theInstance == null)
				{
					m_theInstance = new Configuration();
				}

				return m_theInstance;
			}
		}

		#region Functions 

		/// <summary>
		/// loading the config.xml from relative path
		/// DEBUG-Directory
		/// </summary>
		/// <param name="strPath"></param>
		/// <returns></returns>
		public bool init(string strPath, out string strError)
		{
			// Stored first because initLabelSettings and the path properties read it.
			m_strStartUpPath = strPath;

			// Stays null on success; on failure it receives the collected messages, one line per
			// failing step.
			strError = null;

			bool retVal = true;

			StringBuilder oInternalError = new StringBuilder();

			// A fresh document replaces any earlier one, so a second init reloads the file.
			m_xDoc = new XmlDocument();

			// Any element or attribute that is read without a check and is missing throws a
			// NullReferenceException, which lands in the catch below and skips every later step.
			try
			{
				m_strFileName = Path.Combine(strPath, C_STR_CONFIG_FILE_NAME);

				// Clears attributes such as read-only so the later Save calls can write the file;
				// a missing file throws here and is handled by the catch below.
				File.SetAttributes(Path.Combine(strPath, C_STR_CONFIG_FILE_NAME), FileAttributes.Normal);

				m_xDoc.Load(m_strFileName);

				string strItems;

				//_______________________________________________________________________________
				
				XmlNode settings = m_xDoc.SelectSingleNode(Configuration.C_STR_SETTINGS);

                //[Language]
				m_strLanguageShort = settings.Attributes[Configuration.C_STR_LANGUAGE].Value;
				
				//[Language-Autoupdate]
				m_blnAutoUpdate = settings.Attributes[Configuration.C_STR_AUTOUPDATE].Value == "1";
				
				//[Manual]
				strItems = settings.Attributes[Configuration.C_STR_MANUAL].Value;
				// A colon marks a path as absolute: "C:\Docs\m.pdf" is kept as it is, while
				// "doc\m.pdf" with start-up path "C:\App" becomes "C:\App\doc\m.pdf".
				if(strItems.Contains(":"))
				{
					m_strManualFile = strItems;
				}
				else
				{
					m_strManualFile = Path.Combine(strPath, strItems);
				}

				//[SoftwareName]
				strItems = settings.Attributes[Configuration.C_STR_SOFTWARE_NAME].Value;
				m_strSoftwareName = strItems;

				//[CHM-Help]
				strItems = settings.Attributes[Configuration.C_STR_CHM_HELP].Value;
				// Same absolute-path rule as the manual; the value may carry a $lang$ marker that
				// getHelpFile replaces.
				if(strItems.Contains(":"))
				{
					m_strCHMHelp = strItems;
				}
				else
				{
					m_strCHMHelp = Path.Combine(strPath, strItems);
				}


				//[Trace-active]
				strItems = settings.Attributes[Configuration.C_STR_TRACE].Value;
                // Compared with "active" case-sensitively, so "Active" leaves tracing off.
                m_blnTraceActive = strItems.Equals(Configuration.C_STR_TRACE_ACTIVE);
				
				//[VersionName]
				m_strVersion = settings.Attributes[Configuration.C_STR_VERSION].Value;


				//_______________________________________________________________________________

				//Einlesen der IEPB-spezifischen Einstellungen
				if(!this.initIEPBSettings(m_xDoc, out strItems))
				{
					// Each section reader runs even if an earlier one returned false; its message
					// is appended and the overall result becomes false.
					oInternalError.AppendLine(strItems);
					retVal = false;
				}

				//Einlesen der Labelspezifischen Einstellungen
				if(!this.initLabelSettings(m_xDoc, out strItems))
				{
					oInternalError.AppendLine(strItems);
					retVal = false;
				}

				//Einlesen der Verfügbaren Sprachen
				if(!this.initLanguages(m_xDoc, out strItems))
				{
					oInternalError.AppendLine(strItems);
					retVal = false;
				}

                //Einlesen der Updates Settings
                if (!this.initUpdateSettings(m_xDoc, out strItems))
                {
                    oInternalError.AppendLine(strItems);
                    retVal = false;
                }

                //Einlesen der Logfile Settings
				if(!this.initLogFile(m_xDoc, out strItems))
				{
					oInternalError.AppendLine(strItems);
					retVal = false;
                }

                // These two readers, like initLogFile, may add an element and save the file while
                // init is still running.
                if (!this.initLabelFilesPath(m_xDoc, out strItems))
                {
                    oInternalError.AppendLine(strItems);
                    retVal = false;
                }

                if (!this.initQB_SettingsPath(m_xDoc, out strItems))
                {
                    oInternalError.AppendLine(strItems);
                    retVal = false;
                }
			}
			catch(Exception e)
			{
				// An exception stops the remaining sections, so fields from later steps keep their
				// previous values.
				retVal = false;
				oInternalError.AppendLine(e.Message);
			}

			if(!retVal)
			{
				// Only filled on failure, so a null message goes together with a true result.
				strError = oInternalError.ToString();
			}
				 
			return retVal;
		}

		/// <summary>
        /// Einlesen des Update Abschnitts
		/// </summary>
		/// <param name="xDoc"></param>
		/// <returns></returns>
        private bool initUpdateSettings(XmlDocument xDoc, out string strError)
		{
			// Starts false and becomes true only when the update element exists.
			bool retVal = false;

			strError = null;

            XmlNode update = xDoc.SelectSingleNode(C_STR_UPDATE);

			if(update != null)
			{
				retVal = true;

                // Each attribute is read without a check, so a missing one throws out to init's
                // catch.
                m_strUpdateMethod = update.Attributes[C_STR_UPDATE_METHOD].Value;
                m_strUpdateVersion = update.Attributes[C_STR_UPDATE_VERSION].Value;
                m_strUpdateSource = update.Attributes[C_STR_UPDATE_SOURCE].Value;
				
				//[Update-User/-PWD]
				//Decryption needs hardcoded key
                m_strUpdateUser = update.Attributes[C_STR_UPDATE_USER].Value;
                // The pwd text is Base64 data decrypted by ValueCoding; an empty attribute yields
                // an empty string, and text that is not Base64 yields null.
                m_strUpdatePWD = ValueCoding.Instance.dekryptPWD(update.Attributes[C_STR_UPDATE_PWD].Value);
                m_strUpdateHost = update.Attributes[C_STR_UPDATE_HOST].Value;
			}
			else
			{
                strError = "Missing Node UPDATE";
				retVal = false;
			}



			return retVal;
		}

		/// <summary>
		/// initialisieren der Variablen
		/// </summary>
		/// <param name="xDoc"></param>
		/// <returns></returns>
		private bool initIEPBSettings(XmlDocument xDoc, out string strError)
		{
			bool retVal = true;

			strError = null;

			XmlNode iepbSettings = xDoc.SelectSingleNode(C_STR_IEPB_SETTINGS);

			if(iepbSettings != null)
			{
				m_strBoxDescription = iepbSettings.Attributes[C_STR_DESCRIPTION].Value;

				int iHelpParameter;

				string strParameter = iepbSettings.Attributes[C_STR_VENDOR_ID].Value;
				// HexNumber parsing reads "04D8" as 1240; a "0x" prefix or a non-hex character
				// fails and leaves the old field value in place.
				if(int.TryParse(strParameter, System.Globalization.NumberStyles.HexNumber, null, out iHelpParameter))
				{
					m_iIEPBVendorID = iHelpParameter;
				}
				else
				{
					strError = "Wrong format: IEPB-VendorID";
					retVal = false;
				}

				strParameter = iepbSettings.Attributes[C_STR_PRODUCT_ID].Value;
				if(int.TryParse(strParameter, System.Globalization.NumberStyles.HexNumber, null, out iHelpParameter))
				{
					m_iIEPBProductID = iHelpParameter;
				}
				else
				{
					// When both IDs fail, this message overwrites the vendor one, so only the
					// product error is reported.
					strError = "Wrong format: IEPB-ProductID";
					retVal = false;
				}
			}
			else
			{
				// A missing IEBP element returns false with strError left null.
				retVal = false;
			}

			return retVal;
		}

		/// <summary>
		/// initialisieren der Variablen
		/// </summary>
		/// <param name="xDoc"></param>
		/// <returns></returns>
		private bool initLabelSettings(XmlDocument xDoc, out string strError)
		{
			// Returns true whether or not the Label element exists; when it is missing, both label
			// paths keep their old values.
			bool retVal = true;

			strError = null;

			XmlNode labelSettings = xDoc.SelectSingleNode(C_STR_LABEL_SETTINGS);

			if(labelSettings != null)
			{
				string strHelpString = labelSettings.Attributes[C_STR_LABEL_DEFINITIONS].Value;

				//if path is absolute use only given value
				if(strHelpString.Contains(":"))
				{
					m_strLabelDefinitions = strHelpString;
				}
				else
				{
					// Relative definitions are placed under the start-up path.
					m_strLabelDefinitions = Path.Combine(m_strStartUpPath, strHelpString);
				}

				strHelpString = labelSettings.Attributes[C_STR_LABEL_DEFAULT].Value;
				//if path is absolute use only given value
				if(strHelpString.Contains(":"))
				{
					m_strDefaultLabelDefinition = strHelpString;
				}
				else
				{
					// A relative default is placed under the resolved definitions path, not the
					// start-up path: "Labels" and "std.lbl" with start-up path "C:\App" give
					// "C:\App\Labels\std.lbl".
					m_strDefaultLabelDefinition = Path.Combine(m_strLabelDefinitions, strHelpString);
				}
			}
			
			return retVal;
		}

		/// <summary>
		/// initialisieren der Sprachen
		/// </summary>
		/// <param name="xDoc"></param>
		/// <returns></returns>
		private bool initLanguages(XmlDocument xDoc, out string strError)
		{
			bool retVal = true;

			// Replaced before the lookup, so a missing languages element leaves an empty list and
			// the method still returns true.
			m_liLanguages = new List<Language>();

			strError = null;

			XmlNode languages = xDoc.SelectSingleNode(C_STR_LANGUAGES);

			if(languages != null)
			{
				if(languages.ChildNodes.Count > 0)
				{
					for(int i=0; i < languages.ChildNodes.Count; i++)
					{
						// comments and text between the language entries are no languages
						if(languages.ChildNodes[i].NodeType != XmlNodeType.Element)
							continue;
						Language languageEntry = new Language();
						// The element's own name becomes the short code and its name attribute the
						// display name, so <deu name="Deutsch"/> gives Short "deu" and Name
						// "Deutsch".
						languageEntry.Short = languages.ChildNodes[i].Name;							
                        // An element without a name attribute throws out to init's catch.
                        languageEntry.Name = languages.ChildNodes[i].Attributes[C_STR_SOFTWARE_NAME].Value;

						m_liLanguages.Add(languageEntry);
					}
				}
			}


			return retVal; 
		}

        private bool initLabelFilesPath(XmlDocument xDoc, out string strError)
        {
            bool retVal = true;

            strError = null;

            //<LabelFiles dir="">
            XmlNode labelFilesPath = xDoc.DocumentElement.SelectSingleNode(C_STR_PATH_LABELS);

            // When the element is absent, it is appended under the root with dir="" and the file
            // is saved at once, so serialize later finds it; the field keeps its old value.
            if (labelFilesPath == null)
            {
                XmlNode xmlRoot = xDoc.DocumentElement;
                XmlElement element1 = xDoc.CreateElement(Configuration.C_STR_PATH_LABELS);
                element1.SetAttribute(Configuration.C_STR_DIR, "");
                xmlRoot.AppendChild(element1);
                xDoc.Save(m_strFileName);
            }
            else
            {
                // A null value is stored as empty text.
                m_LabelFilesDir = (labelFilesPath.Attributes[Configuration.C_STR_DIR].Value) ?? "";
            }

            return retVal;
        }

        private bool initQB_SettingsPath(XmlDocument xDoc, out string strError)
        {
            bool retVal = true;

            strError = null;

            //<QBSettingsfile dir="">
            XmlNode QBSettingsfile = xDoc.DocumentElement.SelectSingleNode(C_STR_PATH_QBSETTINGS);

            // Same create-and-save step as for LabelFiles, for the QuickBoard settings directory.
            if (QBSettingsfile == null)
            {
                XmlNode xmlRoot = xDoc.DocumentElement;
                XmlElement element1 = xDoc.CreateElement(Configuration.C_STR_PATH_QBSETTINGS);
                element1.SetAttribute(Configuration.C_STR_DIR, "");
                xmlRoot.AppendChild(element1);
                xDoc.Save(m_strFileName);
            }
            else
            {
                m_QB_SettingsDir = (QBSettingsfile.Attributes[Configuration.C_STR_DIR].Value) ?? "";
            }

            return retVal;
        }

        private bool initLogFile(XmlDocument xDoc, out string strError)
		{
			bool retVal = true;

			strError = null;

			XmlNode log = xDoc.DocumentElement.SelectSingleNode(C_STR_LOG);

			// Same create-and-save step, here for the Logfile element.
			if(log == null)
			{
				XmlNode xmlRoot = xDoc.DocumentElement;
				XmlElement element1 = xDoc.CreateElement(Configuration.C_STR_LOG);
                element1.SetAttribute(Configuration.C_STR_DIR, "");
				xmlRoot.AppendChild(element1);
				xDoc.Save(m_strFileName);
			}
            else
            {
                m_logDir = (log.Attributes[Configuration.C_STR_DIR].Value) ?? "";
            }

			return retVal;
		}

		/// <summary>
		/// schreibt alle Variablen zurück in die Konfigurationdatei
		/// </summary>
		public void serialize()
		{
			try
			{

				// Does nothing before init has loaded a document.
				if(m_xDoc != null)
				{
					// Only the language and auto-update attributes of the root and the three dir
					// attributes are written; every other property change stays in memory.
					XmlNode settings = m_xDoc.SelectSingleNode(C_STR_SETTINGS);
					
					//[Language]
					settings.Attributes[C_STR_LANGUAGE].Value = m_strLanguageShort;
					
					//[Language-Autoupdate]
					if(m_blnAutoUpdate)
					{
						settings.Attributes[C_STR_AUTOUPDATE].Value = "1";
					}
					else
					{
						settings.Attributes[C_STR_AUTOUPDATE].Value = "0";
					}

					


					//Log-Config
					XmlNode logConfig = m_xDoc.DocumentElement.SelectSingleNode(C_STR_LOG);
                    logConfig.Attributes[C_STR_DIR].Value = m_logDir;

                    logConfig = m_xDoc.DocumentElement.SelectSingleNode(C_STR_PATH_LABELS);
                    logConfig.Attributes[C_STR_DIR].Value = m_LabelFilesDir;

                    logConfig = m_xDoc.DocumentElement.SelectSingleNode(C_STR_PATH_QBSETTINGS);
                    logConfig.Attributes[C_STR_DIR].Value = m_QB_SettingsDir;
					// Saves over the file that init loaded; any exception, whether from a missing
					// node or a failed write, is caught and not reported to the caller.
					m_xDoc.Save(m_strFileName);
				}	

			}
			catch
			{
			}

			return;	
		}

        /// <summary>
        /// sets the path of the help file depending on language
        /// </summary>
        /// <param name="strLanguage"></param>
        /// <returns></returns>
        public string getHelpFile(string strLanguage)
        {
            // The check is trimmed and case-insensitive; anything other than deu or eng becomes
            // "eng", while an accepted value keeps its original form, so " DEU" is inserted with
            // its space and capitals.
            if (strLanguage.Trim().ToLower() != "deu"
                && strLanguage.Trim().ToLower() != "eng")
                strLanguage = "eng";

            // With CHMHelp "C:\App\help_$lang$.chm" and "fra", this returns "C:\App\help_eng.chm";
            // without a $lang$ marker the path is returned unchanged.
            return CHMHelp.Replace("$lang$", strLanguage);
        }
		#endregion

	}
}
