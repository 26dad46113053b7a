/*
 * Holds one client address as public properties, with get and set methods that read or write the
 * same properties, so callers can mix the two styles freely. The date properties are non-nullable
 * DateTime, so an address built without them carries DateTime.MinValue rather than null.
 */
using System;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>An address of a client (dbo.MCS_CLIENT_ADDR); addrType P physical, M mailing, S shipping.</summary>
    public class EntClientAddressDto
    {
        public string addrType { get; set; }
        public string addrlineOne { get; set; }
        public string addrlineTwo { get; set; }
        public string juris { get; set; }
        public string city { get; set; }
        public string cityCd { get; set; }
        public string zip { get; set; }
        public string country { get; set; }
        /// <summary>
        /// County name and county code are separate fields; setting one leaves the other unchanged.
        /// </summary>
        public string county { get; set; }
        public string countyCd { get; set; }
        public string AttnTo { get; set; }
        public string ValidAddressInd { get; set; }
        /// <summary>
        /// Unset effective and expiry dates read as DateTime.MinValue, so code testing for a
        /// missing date must compare against that value.
        /// </summary>
        public DateTime addEffDate { get; set; }
        public DateTime addExpDate { get; set; }

        public string getAddrType() { return addrType; }
        public void setAddrType(string value) { addrType = value; }
        public string getAddrlineOne() { return addrlineOne; }
        public void setAddrlineOne(string value) { addrlineOne = value; }
        public string getAddrlineTwo() { return addrlineTwo; }
        public void setAddrlineTwo(string value) { addrlineTwo = value; }
        public string getJuris() { return juris; }
        public void setJuris(string value) { juris = value; }
        public string getZip() { return zip; }
        public void setZip(string value) { zip = value; }
        public string getCity() { return city; }
        public void setCity(string value) { city = value; }
        public string getCountry() { return country; }
        public void setCountry(string value) { country = value; }
        /// <summary>
        /// Only the code has a getter; the county name, city code, attention line, validity flag
        /// and both dates are read through the properties.
        /// </summary>
        public string getCountyCd() { return countyCd; }
        public void setCountyCd(string value) { countyCd = value; }
        public void setCounty(string value) { county = value; }
        public void setAddEffDate(DateTime value) { addEffDate = value; }
        public void setAddExpDate(DateTime value) { addExpDate = value; }
    }
}
