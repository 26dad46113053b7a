/*
 * Holds the values an e-mail template fills in: XmlSerializer writes each public property as an
 * element named after it, and the template's XSLT selects those elements. Renaming a property
 * therefore breaks any template that reads the old name. A property left null is not written out.
 */
using System.Collections.Generic;
using GenUtil.Dto.OO.Vo;

namespace GenUtil.Util.Email
{
    /// <summary>
    /// The values an e-mail template fills in (MailSender serializes it to XML for the template).
    /// </summary>
    public class EmailVo
    {
        /// <summary>
        /// Null falls back to the template file's name; an empty string is kept as an empty
        /// subject.
        /// </summary>
        public string Subject { get; set; }
        public int AccountNbr { get; set; }
        public int ApplicationNbr { get; set; }
        public string LegalName { get; set; }
        public string PermitType { get; set; }
        public string PermitNumber { get; set; }
        public string ApplUrl { get; set; }
        public string JALROTORContactNo { get; set; }
        public string JALROTORContactNo_Fr { get; set; }
        public string AllowableHeight { get; set; }
        public string AllowableLength { get; set; }
        public string AllowableWidthMultiLane { get; set; }
        public string AllowableWidthTwoLane { get; set; }
        public string GroupWeight { get; set; }
        /// <summary>
        /// Written as nested RestrictionLocationVo elements for templates that walk the list.
        /// </summary>
        public List<RestrictionLocationVo> RestrictionLocations { get; set; }
        public string ExtIntUserName { get; set; }
        public string HighwayName { get; set; }
        public string Reason { get; set; }
        public string EffDt { get; set; }
        public string ExpDt { get; set; }
        public string OverallHeight { get; set; }
        public string OverallLength { get; set; }
        public string OverallWeight { get; set; }
        public string OverallWidth { get; set; }
        public string Message { get; set; }
        public string Comments { get; set; }
    }
}
