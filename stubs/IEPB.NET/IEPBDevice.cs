// Stand-in for the driver of the USB programming box (IEPB) and the encoder on it.
// The state of both lives in BoxState.txt next to the program (key=value lines):
//   plugged   1 while the box is on the USB bus (read by the WMI stand-in too)
//   answers   1 while the box answers its commands
//   encoder   1 while an encoder is on the box
//   elabel    the encoder's e-label: name,firmware,resolution A,resolution B,date,zero type,driver,rotation
//   serial, article   serial and article number of the encoder
//   position  shaft position in impulses; zeroOffset  the position that counts as zero
// Every command is answered from that file, and every write changes it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace IEPBHandling.IEPB.NET
{
    public class IEPBDevice
    {
        public static string StateFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BoxState.txt");

        private IEPBDevice() { }

        /// <summary>Opens the box; null when no box is plugged in.</summary>
        public static IEPBDevice Open(int iVendorID, int iProductID, string strDescription)
        {
            return read().TryGetValue("plugged", out string strPlugged) && strPlugged == "1" ? new IEPBDevice() : null;
        }

        /// <summary>
        /// Sends one command and returns the box's answer, or null when the box is gone or does
        /// not answer. Commands: PING, ENC?, ELABEL?, SERIAL?, ARTICLE?, CFG, LEAVE, RES=digits,
        /// DRV=n, ROT, p=n or r=n (zero type), POSMODE, POS?, ZERO.
        /// </summary>
        public string Send(string strCommand, int iTimeout)
        {
            Dictionary<string, string> state = read();
            if (get(state, "plugged") != "1" || get(state, "answers") != "1")
                return null;
            bool blnEncoder = get(state, "encoder") == "1";
            string[] cmd = strCommand.Split('=');
            string[] label = get(state, "elabel").Split(',');
            switch (cmd[0])
            {
                case "PING": case "CFG": case "LEAVE":
                    return "OK";
                case "ENC?":
                    return blnEncoder ? "1" : "0";
            }
            if (!blnEncoder || label.Length < 8)
                return null;
            switch (cmd[0])
            {
                case "ELABEL?": return get(state, "elabel");
                case "SERIAL?": return get(state, "serial");
                case "ARTICLE?": return get(state, "article");
                case "POSMODE": return "OK";
                case "POS?":
                    int iResolution = int.Parse(label[2]);
                    long lCount = long.Parse(get(state, "position")) - long.Parse(get(state, "zeroOffset") ?? "0");
                    return (((lCount % iResolution) + iResolution) % iResolution).ToString();
                case "ZERO":
                    state["zeroOffset"] = get(state, "position");
                    break;
                case "RES":
                    string strDigits = cmd[1];
                    if (strDigits.Length % 2 != 0 || !strDigits.All(char.IsDigit)) return "ERR";
                    bool blnSingle = strDigits.Length == 6;
                    label[2] = int.Parse(blnSingle ? strDigits : strDigits.Substring(0, strDigits.Length / 2)).ToString();
                    label[3] = int.Parse(blnSingle ? strDigits : strDigits.Substring(strDigits.Length / 2)).ToString();
                    break;
                case "DRV":
                    label[6] = cmd[1];
                    break;
                case "ROT":
                    label[7] = label[7].Trim() == "0" ? "1" : "0";
                    break;
                case "p": case "r":
                    label[5] = cmd[1];
                    break;
                default:
                    return "ERR";
            }
            state["elabel"] = string.Join(",", label);
            write(state);
            return "OK";
        }

        private static string get(Dictionary<string, string> state, string strKey)
        {
            return state.TryGetValue(strKey, out string strValue) ? strValue : null;
        }

        private static Dictionary<string, string> read()
        {
            Dictionary<string, string> state = new Dictionary<string, string>();
            if (File.Exists(StateFile))
                foreach (string line in File.ReadAllLines(StateFile))
                {
                    string[] parts = line.Split(new[] { '=' }, 2);
                    if (parts.Length == 2 && !line.StartsWith("#")) state[parts[0].Trim()] = parts[1].Trim();
                }
            return state;
        }

        private static void write(Dictionary<string, string> state)
        {
            File.WriteAllLines(StateFile, state.Select(kv => kv.Key + "=" + kv.Value));
        }
    }
}
