<?xml version="1.0" encoding="utf-8"?>
<!-- UpcRestrictionExp: a temporary restriction expires soon (upcoming-restriction-expiration job). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="text" encoding="utf-8" />
  <xsl:template match="/EmailVo">Dear <xsl:value-of select="ExtIntUserName" />,

The temporary restriction you created on <xsl:value-of select="HighwayName" /> (<xsl:value-of select="Reason" />, <xsl:value-of select="EffDt" /> to <xsl:value-of select="ExpDt" />) expires soon.
Height <xsl:value-of select="OverallHeight" />, length <xsl:value-of select="OverallLength" />, width <xsl:value-of select="OverallWidth" />, weight <xsl:value-of select="OverallWeight" />.
<xsl:value-of select="Message" /> <xsl:value-of select="Comments" />
Sign in at <xsl:value-of select="ApplUrl" />.
</xsl:template>
</xsl:stylesheet>
