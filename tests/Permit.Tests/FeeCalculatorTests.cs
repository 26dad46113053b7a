/*
 * Asks the fee engine for fees the way the Billing page does and checks the amounts per fee type
 * code against the database's permit fee rows. A helper fills a request with one permit, one load,
 * sequence 1 and today's effective date, then lets each test change only the fields its case
 * needs.
 */
using System;
using System.Collections.Generic;
using OdFeeDllProject;
using OdFeeDllProject.dto;
using PermitServiceLayer.Service;
using Xunit;

namespace Permit.Tests
{
    /// <summary>
    /// The OD fee engine (OdFeeDllProject.FeeCalculatorImpl) over the permit types' fee rows of
    /// db/data.sql (coo.CD_PERMIT_DEF_FEE), as the Billing page asks it.
    /// </summary>
    public class FeeCalculatorTests
    {
        private static Dictionary<string, decimal> fees(string permitCd, string function, Action<FeeRequest> set = null)
        {
            FeeRequest request = new FeeRequest { BaseJuris = "ON", PermitCode = permitCd, Function = function, FeeEffDt = DateTime.Now, PermitDefSeqNbr = 1, NoOfLoadsRequested = 1, NoOfPermits = 1 };
            set?.Invoke(request);
            // Only the map from fee type code to amount is returned, so a fee type absent from the
            // map was not charged.
            return new FeeCalculatorImpl().calculateFee(request).FeeMByFeeType;
        }

        [Fact]
        public void ANewPermitIsChargedPerPermitPerLoadAndPerFaxByItsFunctionsRows()
        {
            Dictionary<string, decimal> result = fees("SN20", "NewPermit", r => { r.NoOfLoadsRequested = 3; r.FaxCount = 1; });

            Assert.Equal(2, result.Count);
            Assert.Equal(30.00m, result["NPF"]);
            Assert.Equal(5.00m, result["TXF"]);
            Assert.Equal(new[] { "RNF" }, fees("AN20", "RWC").Keys);
            // An effective date before any in-force fee row gives an empty map rather than an
            // error.
            Assert.Empty(fees("AN20", "NewPermit", r => r.FeeEffDt = new DateTime(1999, 12, 31)));
        }

        [Fact]
        public void AnAmendmentIsChargedOnTheIncreaseOverThePreviousSupplementOnly()
        {
            Assert.Equal(10.00m, fees("SN20", "CPR", r => { r.PrevPermitDefSeqNbr = 1; r.PrevNoOfLoadsRequested = 3; r.NoOfLoadsRequested = 5; })["AMF"]);
            // Going from three to five loads charges the increase of two; going from five down to
            // two charges nothing at all.
            Assert.Empty(fees("SN20", "CPR", r => { r.PrevPermitDefSeqNbr = 1; r.PrevNoOfLoadsRequested = 5; r.NoOfLoadsRequested = 2; }));
        }

        [Fact]
        public void AWeightClassRowIsChargedWhenTheClassIsNewToThePermit()
        {
            Assert.Equal(200.00m, fees("AN21", "NewPermit", r => { r.WeightSpecial_F = "Y"; r.Weight = 20000; })["AFE"]);
            Assert.False(fees("AN21", "NewPermit", r => r.Weight = 20000).ContainsKey("AFE"));
            // The previous permit already had the special weight flag, so the class is not new and
            // no AFE is charged even though the weight rose.
            Assert.False(fees("AN21", "CPR", r => { r.PrevPermitDefSeqNbr = 1; r.WeightSpecial_F = "Y"; r.PreviousPermitWeightSpecial_F = "Y"; r.Weight = 25000; }).ContainsKey("AFE"));
        }

        [Fact]
        public void AFeeTypeGivesItsDescriptionsAndGlAccount()
        {
            var feeType = odowServiceLocator.getPermitDefFeeService().getCdPermitFeeTypeDto("NPF");

            Assert.Equal("New permit fee", feeType.FeeDescE);
            Assert.Equal("4100", feeType.GlAcNbr);
            Assert.Null(odowServiceLocator.getPermitDefFeeService().getCdPermitFeeTypeDto("ZZZ"));
        }
    }
}
