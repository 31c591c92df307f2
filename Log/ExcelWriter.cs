using System.IO;
using System.Text;

namespace Log
{
    /// <summary>
    /// Writes a one-sheet Excel file (BIFF2 .xls) cell by cell.
    /// </summary>
    public class ExcelWriter
    {
        // a BIFF2 file's text is read in the Windows code page
        private static readonly Encoding TextEncoding = Encoding.GetEncoding(1252);
        private readonly BinaryWriter m_writer;

        public ExcelWriter(Stream stream)
        {
            m_writer = new BinaryWriter(stream, TextEncoding);
        }

        private void writeRecord(ushort usType, params ushort[] values)
        {
            m_writer.Write(usType);
            m_writer.Write((ushort)(values.Length * 2));
            foreach (ushort value in values)
            {
                m_writer.Write(value);
            }
        }

        public void BeginWrite()
        {
            // BOF: BIFF2 worksheet
            writeRecord(0x0009, 0x0002, 0x0010);
            // XF: the one cell format the cells name (index 0); some readers skip text cells without it
            writeRecord(0x0043, 0x0000, 0x0000);
        }

        public void EndWrite()
        {
            // EOF
            writeRecord(0x000A);
            m_writer.Flush();
        }

        /// <summary>
        /// Text cell (LABEL record); texts longer than 255 bytes are cut.
        /// </summary>
        public void WriteCell(int iRow, int iCol, string strValue)
        {
            byte[] text = TextEncoding.GetBytes(strValue ?? "");
            int iLength = System.Math.Min(text.Length, 255);
            m_writer.Write((ushort)0x0004);
            m_writer.Write((ushort)(8 + iLength));
            m_writer.Write((ushort)iRow);
            m_writer.Write((ushort)iCol);
            m_writer.Write(new byte[] { 0, 0, 0 });
            m_writer.Write((byte)iLength);
            m_writer.Write(text, 0, iLength);
        }

        /// <summary>
        /// Number cell (NUMBER record).
        /// </summary>
        public void WriteCell(int iRow, int iCol, int iValue)
        {
            m_writer.Write((ushort)0x0003);
            m_writer.Write((ushort)15);
            m_writer.Write((ushort)iRow);
            m_writer.Write((ushort)iCol);
            m_writer.Write(new byte[] { 0, 0, 0 });
            m_writer.Write((double)iValue);
        }
    }
}
