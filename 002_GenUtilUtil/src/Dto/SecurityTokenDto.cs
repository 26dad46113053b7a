/*
 * Holds the token's fields behind private setters, so code outside the class changes them only
 * through the set methods, each a plain assignment.
 */
using System;

namespace GenUtil.Dto
{
    /// <summary>A security token (dbo.MCS_SECURITY_TOKEN) handing a signed-in user over to another application.</summary>
    public class SecurityTokenDto
    {
        public string TokenId { get; private set; }
        public string UserId { get; private set; }
        public string StatusInd { get; private set; }
        public string OfficeId { get; private set; }
        public string LastUpdUserId { get; private set; }
        /// <summary>
        /// DateTime.MinValue until setLastUpdTs is called.
        /// </summary>
        public DateTime LastUpdTs { get; private set; }

        /// <summary>
        /// Each set method overwrites its field unchecked; null strings are stored as given.
        /// </summary>
        public void setTokenId(string tokenId) { TokenId = tokenId; }
        public void setUserId(string userId) { UserId = userId; }
        public void setStatusInd(string statusInd) { StatusInd = statusInd; }
        public void setOfficeId(string officeId) { OfficeId = officeId; }
        public void setLastUpdUserId(string lastUpdUserId) { LastUpdUserId = lastUpdUserId; }
        public void setLastUpdTs(DateTime lastUpdTs) { LastUpdTs = lastUpdTs; }
    }
}
