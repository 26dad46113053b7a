/*
 * Declares one command, run for an operation code and fleet type, that builds the permit CVIEW
 * baseline.
 */
using System.Text;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.ICommand
{
    /// <summary>
    /// The caller supplies the StringBuilders and the batch record.
    /// </summary>
    public interface IPermitBaselineCommandService
    {
        /// <summary>Writes the CVIEW baseline file; returns a Constants.ReturnCode.</summary>
        int executePermitCVIEWBaseLine(string operationCode, StringBuilder cview, StringBuilder completed, OnlineBatchProcessDto batch, SessionContext context, string fleetType);
    }
}
