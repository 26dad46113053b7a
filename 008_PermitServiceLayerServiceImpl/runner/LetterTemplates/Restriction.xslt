<?xml version="1.0" encoding="utf-8"?>
<!-- RESTRICTION: new restrictions on the route of a permit (restriction-notification job). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="text" encoding="utf-8" />
  <xsl:template match="/EmailVo">Dear <xsl:value-of select="LegalName" />,

New restrictions apply on the route of your permit <xsl:value-of select="PermitNumber" /> (<xsl:value-of select="PermitType" />, account <xsl:value-of select="AccountNbr" />, application <xsl:value-of select="ApplicationNbr" />).
Allowable height <xsl:value-of select="AllowableHeight" />, length <xsl:value-of select="AllowableLength" />, width two lanes <xsl:value-of select="AllowableWidthTwoLane" />, multi-lane <xsl:value-of select="AllowableWidthMultiLane" />, group weight <xsl:value-of select="GroupWeight" />.
<xsl:for-each select="RestrictionLocations/RestrictionLocationVo">
- <xsl:value-of select="Location" /><xsl:if test="Warning = 1 and CompleteCloser = &apos;0&apos;"> (warning)</xsl:if><xsl:if test="CompleteCloser = &apos;1&apos;"> (closed)</xsl:if></xsl:for-each>
</xsl:template>
</xsl:stylesheet>
