<?xml version="1.0" encoding="utf-8"?>
<!-- HOLDQUEUE: a held application was released (hold-queue job). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="text" encoding="utf-8" />
  <xsl:template match="/EmailVo">Dear <xsl:value-of select="LegalName" />,

Your application <xsl:value-of select="ApplicationNbr" /> (<xsl:value-of select="PermitType" />, account <xsl:value-of select="AccountNbr" />) has been released from hold.
Sign in at <xsl:value-of select="ApplUrl" /> or call <xsl:value-of select="JALROTORContactNo" /> (en français : <xsl:value-of select="JALROTORContactNo_Fr" />).
</xsl:template>
</xsl:stylesheet>
