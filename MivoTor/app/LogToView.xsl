<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" />
  <xsl:template match="/LogEntries">
    <html>
      <head><title>Encoder protocol</title></head>
      <body>
        <h1>Encoder protocol</h1>
        <table border="1" cellpadding="3">
          <tr>
            <th>Number</th><th>Date</th><th>Encoder Type</th><th>Firmware</th><th>Serial Number</th><th>Article Number</th>
            <th>Pulses A</th><th>Pulses B</th><th>Output Level</th><th>Pulse Sequence</th><th>Reference Pulse</th>
            <th>Editor</th><th>Individual 1</th><th>Individual 2</th>
          </tr>
          <xsl:for-each select="Log">
            <tr>
              <td><xsl:value-of select="Number" /></td><td><xsl:value-of select="Timestamp" /></td>
              <td><xsl:value-of select="Encoder_Type" /></td><td><xsl:value-of select="Firmware_version" /></td>
              <td><xsl:value-of select="Serial_number" /></td><td><xsl:value-of select="Article_number" /></td>
              <td><xsl:value-of select="Pulses_revA" /></td><td><xsl:value-of select="Pulses_revB" /></td>
              <td><xsl:value-of select="Output_level" /></td><td><xsl:value-of select="Pulse_sequence" /></td>
              <td><xsl:value-of select="Referenrce_pulse" /></td><td><xsl:value-of select="User_name" /></td>
              <td><xsl:value-of select="Individual_1" /></td><td><xsl:value-of select="Individual_2" /></td>
            </tr>
          </xsl:for-each>
        </table>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
