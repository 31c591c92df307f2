using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Globalization;
using System.IO;

namespace Log {
    /// <summary>
    /// One configured device as written to or read from a "Log" element. Every text field starts as
    /// an empty string so it can be written without null checks, except timestamp, which stays null
    /// until set.
    /// </summary>
    public class LogEntry {
        /// <summary>
        /// -1 marks an entry not yet numbered. Only getLogEntryFromXMLNode sets it, from the Number
        /// element. The add methods number the XML element themselves.
        /// </summary>
        int number = -1;
        string userName = "";
        string individual_1 = "";
        string individual_2 = "";
        string encoderType = "";
        string firmware_version = "";
        string serial_number = "";
        string article_number = "";
        string pulses_revA = "";
        string pulses_revB = "";
        string output_level = "";
        string pulse_sequence = "";
        string timestamp;
        string referenrce_pulse = "";

        public int Number {
            get { return number; }
            set { number = value; }
        }

        public string Timestamp {
            get { return timestamp; }
            set { timestamp = value; }
        }
        public string User_name {
            get { return userName; }
            set { userName = value; }
        }
        public string Individual_1 {
            get { return individual_1; }
            set { individual_1 = value; }
        }
        public string Individual_2 {
            get { return individual_2; }
            set { individual_2 = value; }
        }

        public string EncoderType {
            get { return encoderType; }
            set { encoderType = value; }
        }

        public string Firmware_version {
            get { return firmware_version; }
            set { firmware_version = value; }
        }

        public string Serial_number {
            get { return serial_number; }
            set { serial_number = value; }
        }

        public string Article_number {
            get { return article_number; }
            set { article_number = value; }
        }


        public string Pulses_revA {
            get { return pulses_revA; }
            set { pulses_revA = value; }
        }

        public string Pulses_revB {
            get { return pulses_revB; }
            set { pulses_revB = value; }
        }


        public string Output_level {
            get { return output_level; }
            set { output_level = value; }
        }


        public string Pulse_sequence {
            get { return pulse_sequence; }
            set { pulse_sequence = value; }
        }

        public string Referenrce_pulse {
            get { return referenrce_pulse; }
            set { referenrce_pulse = value; }
        }

    }

    /// <summary>
    /// Holds the log file state for the whole process: one path set, one in-memory document and a
    /// running entry counter. These are shared statics with no locking.
    /// </summary>
    public static class LogMain {
        /// <summary>
        /// The number given to the most recent Log element. The next add writes logCount + 1.
        /// </summary>
        private static int logCount = 0;
        static XmlDocument m_xDoc;
        private static List<LogEntry> logList = new List<LogEntry>();

        private static string m_logFilePath { get; set; }
        private static string m_xslFilePath { get; set; }
        private static string m_dtdFilePath { get; set; }

        public static List<LogEntry> LogList {
            get { return logList; }
        }

        /// <summary>
        /// Drops the counter and the loaded document. Until checkLog runs again, the add methods
        /// fail inside their try and return false, and getLogFromXml throws.
        /// </summary>
        public static void clearLogChache() {
            logCount = 0;
            m_xDoc = null;
        }







        
        /// <summary>
        /// Makes sure the log file and stylesheet exist, then loads the log and restores the entry
        /// counter. It does nothing beyond replacing m_xDoc until all three paths are set through
        /// the overload. Every failure is swallowed, so the counter can keep its old value.
        /// </summary>
        public static void checkLog() {
            m_xDoc = new XmlDocument();
            // With no resolver, loading never fetches external resources such as the DTD named by
            // m_dtdFilePath.
            m_xDoc.XmlResolver = null;
            try {
                if( m_logFilePath == null || m_xslFilePath == null ||
                    m_dtdFilePath == null) {
                    return;
                }
                // Log file doesn´t exist, create new one with the xml namespace information
                if( !File.Exists( m_logFilePath ) ) {
                    if(!Directory.Exists(Path.GetDirectoryName(m_logFilePath))) {
                        Directory.CreateDirectory(Path.GetDirectoryName(m_logFilePath));
                    }
                    XmlWriterSettings settings = new XmlWriterSettings();
                    settings.Indent = true;
                    using( XmlWriter writer = XmlWriter.Create( m_logFilePath, settings ) ) {
                        writer.WriteStartDocument();
                        // The stylesheet is referenced by file name only, so a browser viewing the
                        // log looks for it next to the log file. That is why it is copied to
                        // m_xslFilePath below.
                        string commentStatement = "type=\"text/xsl\" href=\"" + Path.GetFileName(m_xslFilePath) + "\"";
                        writer.WriteProcessingInstruction( "xml-stylesheet", commentStatement );
                        writer.WriteStartElement( "LogEntries" );
                        writer.WriteEndElement();
                        writer.WriteEndDocument();
                    }
                }// if

                // xsl file wasn´t found, copy it from the dtd file´s directory
                if( !File.Exists( m_xslFilePath ) ) {
                    // The fallback stylesheet comes from the DTD's folder under the same file
                    // name; when that is missing too, the log is still loaded below.
                    string path = Path.Combine(Path.GetDirectoryName(m_dtdFilePath), Path.GetFileName(m_xslFilePath));
                    if (File.Exists(path)) {
                        File.Copy(path, m_xslFilePath);
                    }
                }
                // Load XML file in memory
                m_xDoc.Load( m_logFilePath );
                // get amount of existing log entities
                if(m_xDoc.SelectSingleNode("LogEntries")!=null && m_xDoc.SelectSingleNode("LogEntries").LastChild != null) {
                    // The counter continues from the last entry's Number. For example, a last
                    // Number of "17" makes the next entry 18. A non-numeric value throws, and the
                    // catch leaves logCount unchanged.
                    logCount = Convert.ToInt32( m_xDoc.SelectSingleNode("LogEntries").LastChild.SelectSingleNode("Number").InnerText );
                } else {
                    logCount = 0;
                }
                
            } catch(Exception) {
            }
        }

        /// <summary>
        /// Sets the three paths used by every later call, then runs the check. Call this before any
        /// add or read.
        /// </summary>
        public static void checkLog(string path_logFile, string path_xslFile, string path_dtdFile) {
            m_logFilePath = path_logFile;
            m_xslFilePath = path_xslFile;
            m_dtdFilePath = path_dtdFile;
            checkLog();
        }



        /// <summary>
        /// Appends the newest session entry with the given user name and two notes. The values are
        /// also stored into that entry, so getIndividuals finds them without rereading the file.
        /// Returns false when no log path is set, the root is missing, or anything throws,
        /// including an empty LogList.
        /// </summary>
        public static bool AddLogWithIndividualsToXml(string name, string indv1, string indv2) {
            if( string.IsNullOrEmpty( m_logFilePath ) ) { return false; }
            try {
                // Load XML file in memory
                m_xDoc.Load( m_logFilePath );
                // an entity added ->  logCounter+1
                logCount++;
                // Create log node
                XmlNode newNode = m_xDoc.CreateElement( "Log" );
                // The file is reloaded just above, so entries written by another call since
                // checkLog are kept rather than overwritten.
                XmlNode rootNode = m_xDoc.DocumentElement;// xml root node
                if( rootNode != null ) {
                    rootNode.AppendChild( newNode );
                } else {
                    return false;
                }

                /* Add normal Log entry: */
                // Now Create Number element and add it as a child to Log node
                XmlNode numberNode = m_xDoc.CreateElement( "Number" );
                // The counter is advanced before the root check. A return of false there still
                // leaves it one higher.
                numberNode.InnerText = "" + logCount;
                newNode.AppendChild( numberNode );

                // Now Create Time element and add it as a child to Log node
                XmlNode timestampNode = m_xDoc.CreateElement( "Timestamp" );
                timestampNode.InnerText = LogList.Last().Timestamp.ToString(CultureInfo.InvariantCulture);
                newNode.AppendChild( timestampNode );


                // Now Create EncoderType element and add it as a child to Log node
                XmlNode enc_typNode = m_xDoc.CreateElement( "Encoder_Type" );
                enc_typNode.InnerText = LogList.Last().EncoderType;
                newNode.AppendChild( enc_typNode );

                // Now Create Firmware_version element and add it as a child to Log node
                XmlNode fvNode = m_xDoc.CreateElement( "Firmware_version" );
                fvNode.InnerText = LogList.Last().Firmware_version;
                newNode.AppendChild( fvNode );

                // Now Create Serial_number element and add it as a child to Log node
                XmlNode snNode = m_xDoc.CreateElement( "Serial_number" );
                snNode.InnerText = LogList.Last().Serial_number;
                newNode.AppendChild( snNode );

                // Now Create Article_number element and add it as a child to Log node
                XmlNode anNode = m_xDoc.CreateElement( "Article_number" );
                anNode.InnerText = LogList.Last().Article_number;
                newNode.AppendChild( anNode );

                // Now Create Pulses_revA element and add it as a child to Log node
                XmlNode ascNode = m_xDoc.CreateElement( "Pulses_revA" );
                ascNode.InnerText = LogList.Last().Pulses_revA;
                newNode.AppendChild( ascNode );

                // Now Create Pulses_revB element and add it as a child to Log node
                XmlNode dscNode = m_xDoc.CreateElement( "Pulses_revB" );
                dscNode.InnerText = LogList.Last().Pulses_revB;
                newNode.AppendChild( dscNode );

                // Now Create Output_level element and add it as a child to Log node
                XmlNode outputlevelNode = m_xDoc.CreateElement( "Output_level" );
                outputlevelNode.InnerText = LogList.Last().Output_level;
                newNode.AppendChild( outputlevelNode );

                // Now Create Pulse_sequence element and add it as a child to Log node
                XmlNode pulseSeqNode = m_xDoc.CreateElement( "Pulse_sequence" );
                pulseSeqNode.InnerText = LogList.Last().Pulse_sequence;
                newNode.AppendChild( pulseSeqNode );

                XmlNode referenrce_pulseNode = m_xDoc.CreateElement("Referenrce_pulse");
                referenrce_pulseNode.InnerText = LogList.Last().Referenrce_pulse;
                newNode.AppendChild(referenrce_pulseNode);

                XmlNode userNameNode = m_xDoc.CreateElement( "User_name" );
                // The entry is updated first so that memory and file hold the same text.
                LogList.Last().User_name = name;
                userNameNode.InnerText = LogList.Last().User_name;
                newNode.AppendChild( userNameNode );

                XmlNode individualNode1 = m_xDoc.CreateElement( "Individual_1" );
                LogList.Last().Individual_1 = indv1;
                individualNode1.InnerText = LogList.Last().Individual_1;
                newNode.AppendChild( individualNode1 );

                XmlNode individualNode2 = m_xDoc.CreateElement( "Individual_2" );
                LogList.Last().Individual_2 = indv2;
                individualNode2.InnerText = LogList.Last().Individual_2;
                newNode.AppendChild( individualNode2 );
                // Save the document to a file and auto-indent the output.
                m_xDoc.Save( m_logFilePath );
            } catch(Exception ) {
                return false;
            }
            return true;
        }



        /// <summary>
        /// Same as AddLogWithIndividualsToXml, but it writes the user name and notes already held
        /// in the last LogList entry. The element names and order here must match that method and
        /// getLogEntryFromXMLNode.
        /// </summary>
        public static bool AddLogToXml() {
            if( string.IsNullOrEmpty( m_logFilePath ) ) { return false; }
            try {
                // Load XML file in memory
                m_xDoc.Load( m_logFilePath );
                // an entity added ->  logCounter+1
                logCount++;
                // Create log node
                XmlNode newNode = m_xDoc.CreateElement( "Log" );
                XmlNode rootNode = m_xDoc.DocumentElement;// xml root node
                if( rootNode != null ) {
                    rootNode.AppendChild( newNode );
                } else {
                    return false;
                }

                /* Add normal Log entry: */
                // Now Create Number element and add it as a child to Log node
                XmlNode numberNode = m_xDoc.CreateElement( "Number" );
                numberNode.InnerText = "" + logCount;
                newNode.AppendChild( numberNode );

                // Now Create Time element and add it as a child to Log node
                XmlNode timestampNode = m_xDoc.CreateElement( "Timestamp" );
                timestampNode.InnerText = LogList.Last().Timestamp.ToString();
                newNode.AppendChild( timestampNode );


                // Now Create EncoderType element and add it as a child to Log node
                XmlNode enc_typNode = m_xDoc.CreateElement( "Encoder_Type" );
                enc_typNode.InnerText = LogList.Last().EncoderType;
                newNode.AppendChild( enc_typNode );

                // Now Create Firmware_version element and add it as a child to Log node
                XmlNode fvNode = m_xDoc.CreateElement( "Firmware_version" );
                fvNode.InnerText = LogList.Last().Firmware_version;
                newNode.AppendChild( fvNode );

                // Now Create Serial_number element and add it as a child to Log node
                XmlNode snNode = m_xDoc.CreateElement( "Serial_number" );
                snNode.InnerText = LogList.Last().Serial_number;
                newNode.AppendChild( snNode );

                // Now Create Article_number element and add it as a child to Log node
                XmlNode anNode = m_xDoc.CreateElement( "Article_number" );
                anNode.InnerText = LogList.Last().Article_number;
                newNode.AppendChild( anNode );

                // Now Create Pulses_revA element and add it as a child to Log node
                XmlNode ascNode = m_xDoc.CreateElement( "Pulses_revA" );
                ascNode.InnerText = LogList.Last().Pulses_revA;
                newNode.AppendChild( ascNode );

                // Now Create Pulses_revB element and add it as a child to Log node
                XmlNode dscNode = m_xDoc.CreateElement( "Pulses_revB" );
                dscNode.InnerText = LogList.Last().Pulses_revB;
                newNode.AppendChild( dscNode );

                // Now Create Output_level element and add it as a child to Log node
                XmlNode outputlevelNode = m_xDoc.CreateElement( "Output_level" );
                outputlevelNode.InnerText = LogList.Last().Output_level;
                newNode.AppendChild( outputlevelNode );

                // Now Create Pulse_sequence element and add it as a child to Log node
                XmlNode pulseSeqNode = m_xDoc.CreateElement( "Pulse_sequence" );
                pulseSeqNode.InnerText = LogList.Last().Pulse_sequence;
                newNode.AppendChild( pulseSeqNode );

                XmlNode referenrce_pulseNode = m_xDoc.CreateElement("Referenrce_pulse");
                referenrce_pulseNode.InnerText = LogList.Last().Referenrce_pulse;
                newNode.AppendChild(referenrce_pulseNode);

                XmlNode userNameNode = m_xDoc.CreateElement( "User_name" );
                userNameNode.InnerText = LogList.Last().User_name;
                newNode.AppendChild( userNameNode );

                XmlNode individualNode1 = m_xDoc.CreateElement( "Individual_1" );
                individualNode1.InnerText = LogList.Last().Individual_1;
                newNode.AppendChild( individualNode1 );

                XmlNode individualNode2 = m_xDoc.CreateElement( "Individual_2" );
                individualNode2.InnerText = LogList.Last().Individual_2;
                newNode.AppendChild( individualNode2 );
                // Save the document to a file and auto-indent the output.
                m_xDoc.Save( m_logFilePath );
            } catch(Exception ) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Rereads the whole file and returns every Log element as a new list, leaving LogList
        /// untouched. Nothing is caught here: a missing file, a missing root or a malformed entry
        /// throws to the caller.
        /// </summary>
        public static List<LogEntry> getLogFromXml() {
            List<LogEntry> lst = new List<LogEntry>();
            m_xDoc.Load( m_logFilePath );
            XmlNode rootNode = m_xDoc.SelectSingleNode( "LogEntries" );
            XmlNodeList logNodes = rootNode.SelectNodes( "Log" );
            foreach( XmlNode nd in logNodes ) {
                lst.Add( getLogEntryFromXMLNode( nd ) );
            }
            return lst;
        }

        /// <summary>
        /// Every listed element must exist. A Log element without one of them makes
        /// SelectSingleNode return null and throws NullReferenceException.
        /// </summary>
        private static LogEntry getLogEntryFromXMLNode(XmlNode node) {
            if(node == null) { return null; }
            LogEntry lEntry = new LogEntry();
            lEntry.User_name = node.SelectSingleNode( "User_name" ).InnerText;
            lEntry.Timestamp = node.SelectSingleNode( "Timestamp" ).InnerText;
            lEntry.Serial_number = node.SelectSingleNode( "Serial_number" ).InnerText;
            lEntry.Referenrce_pulse = node.SelectSingleNode( "Referenrce_pulse" ).InnerText;
            lEntry.Pulses_revB = node.SelectSingleNode( "Pulses_revB" ).InnerText;
            lEntry.Pulses_revA = node.SelectSingleNode( "Pulses_revA" ).InnerText;
            lEntry.Pulse_sequence = node.SelectSingleNode( "Pulse_sequence" ).InnerText;
            lEntry.Output_level = node.SelectSingleNode( "Output_level" ).InnerText;
            lEntry.Number = Convert.ToInt32(  node.SelectSingleNode( "Number" ).InnerText );
            lEntry.Individual_2 = node.SelectSingleNode( "Individual_2" ).InnerText;
            lEntry.Individual_1 = node.SelectSingleNode( "Individual_1" ).InnerText;
            lEntry.Firmware_version = node.SelectSingleNode( "Firmware_version" ).InnerText;
            lEntry.Article_number = node.SelectSingleNode( "Article_number" ).InnerText;
            lEntry.EncoderType = node.SelectSingleNode( "Encoder_Type" ).InnerText;
            return lEntry;
        }

        /// <summary>
        ///  returns saved indiviudals for a specific encoder(identified by serial number), firstly looks for encoder in the current log list,
        /// if not found then goes back and searches in the log.xml (if exists) if not found returns empty strings
        /// </summary>
        public static void getIndividuals(string serialNumber, out string individual1, out string individual2) {
            individual1 = "";
            individual2 = "";
            
            //search for encoder´s a current session log list
            if( logList.Count != 0 && LogList.Last().Serial_number.Equals( serialNumber ) ) {
                individual1 = LogList.Last().Individual_1;
                individual2 = LogList.Last().Individual_2;
                return;
            }

            //search for encoder in the loaded log.xml
            if(File.Exists(m_logFilePath) && m_xDoc!=null && m_xDoc.SelectSingleNode("LogEntries")!=null && m_xDoc.SelectSingleNode("LogEntries").LastChild!=null) {               
                XmlNode findNode = null;
                XmlNodeList lst = m_xDoc.DocumentElement.ChildNodes;
                int i = lst.Count;
                // Walks from the end, so the newest entry for a serial number wins when it appears
                // more than once.
                while(i-- > 0) {
                    if( lst[i].SelectSingleNode( "Serial_number" ).InnerText.Equals( serialNumber ) ) {
                        findNode = lst[i];
                        break;
                    }
                }
                if( findNode != null ) {
                    individual1 = findNode.SelectSingleNode( "Individual_1" ).InnerText;
                    individual2 = findNode.SelectSingleNode( "Individual_2" ).InnerText;
                }
            } 
            
            //if nothing found in current session and saved log.xml returns empty strings
        }

        /// <summary>
        /// Starts a new session entry. Callers fill in LogList.Last() and then call one of the add
        /// methods, which read from that last entry.
        /// </summary>
        public static void createLog() {
            LogEntry lEntry = new LogEntry();
            logList.Add( lEntry );
        }
        
    }
}
