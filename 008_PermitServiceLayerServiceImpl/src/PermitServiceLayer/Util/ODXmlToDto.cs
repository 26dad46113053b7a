using System.Xml;
using GenUtil.Dto.OO;

namespace PermitServiceLayer.Util
{
    /// <summary>
    /// Reads the carrier XML of the CVIEW (LETS USDOT search) service.
    /// </summary>
    public static class ODXmlToDto
    {
        /// <summary>
        /// The carrier of &lt;Carrier&gt;&lt;USDOT/&gt;&lt;TIN/&gt;&lt;LegalName/&gt;&lt;DBAName/&gt;&lt;Address/&gt;&lt;/Carrier&gt;.
        /// </summary>
        public static CViewDto getDetailsFromXMLToCViewDto(string xml)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(xml);
            XmlElement carrier = document.DocumentElement;
            return new CViewDto
            {
                UsdotNbr = carrier["USDOT"]?.InnerText,
                Tin = carrier["TIN"]?.InnerText,
                LegalName = carrier["LegalName"]?.InnerText,
                DbaName = carrier["DBAName"]?.InnerText,
                Address = carrier["Address"]?.InnerText
            };
        }
    }
}
