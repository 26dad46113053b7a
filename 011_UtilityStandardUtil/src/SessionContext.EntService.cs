/*
 * Adds the payment and report state, such as cart, invoice numbers and fleet data, to
 * SessionContext, plus Java-style get and set methods over properties from both halves of the
 * partial class.
 */
using System.Collections.Generic;

namespace Utility.Standard.Util
{
    /// <summary>The state that the payment and report services keep in the context.</summary>
    public partial class SessionContext
    {
        /// <summary>
        /// Starts as an empty AppErrors, so it is not null unless a caller sets it to null.
        /// </summary>
        public AppErrors AppErrors { get; set; } = new AppErrors();
        public int CartId { get; set; }
        public List<int> InvoiceNbrs { get; set; }
        public bool IsLastInvRecord { get; set; }
        public string MainFrameUserId { get; set; }
        public List<string> Reports { get; set; }
        /// <summary>The service transaction the trans-log rows belong to.</summary>
        public long TransectionId { get; set; }
        public short FleetNumber { get; set; }
        public short FleetExpMm { get; set; }

        public string getUserId() => UserId;
        public long getTransectionId() => TransectionId;
        public void setTransectionId(long value) => TransectionId = value;
        public void setSessionNbr(int value) => SessionNbr = value;
        public short getFleetNumber() => FleetNumber;
        /// <summary>
        /// FleetExpCcYy and SupplementNbr are declared in SessionContext.cs; these getters only
        /// read them.
        /// </summary>
        public short getFleetExpCcYy() => FleetExpCcYy;
        public short getFleetExpMm() => FleetExpMm;
        public short getSupplementNbr() => SupplementNbr;
    }
}
