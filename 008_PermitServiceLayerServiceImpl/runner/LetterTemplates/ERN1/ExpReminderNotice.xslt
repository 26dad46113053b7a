<?xml version="1.0" encoding="utf-8"?>
<!-- EXP_REMINDER_NOTICE: expiration reminder, the reminder PDF attached (expiration-reminder job). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="text" encoding="utf-8" />
  <xsl:template match="/EmailVo">Dear <xsl:value-of select="LegalName" />,

Your <xsl:value-of select="PermitType" /> permits <xsl:value-of select="PermitNumber" /> (account <xsl:value-of select="AccountNbr" />) expire soon; the reminder is attached.
Sign in at <xsl:value-of select="ApplUrl" /> or call <xsl:value-of select="JALROTORContactNo" />.
</xsl:template>
</xsl:stylesheet>
