<?xml version="1.0" encoding="utf-8"?>
<!-- The e-mail that carries a permit report as attachment (template PermitAttachment). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="text" />
  <xsl:template match="/EmailVo">The attached report: <xsl:value-of select="Subject" />.
This e-mail was sent by the Oversize/Overweight Permits system; please do not reply.
</xsl:template>
</xsl:stylesheet>
