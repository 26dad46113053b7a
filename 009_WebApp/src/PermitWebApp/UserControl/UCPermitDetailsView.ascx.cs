/*
 * Fills the read-only confirmation panel of a permit from its permit, supplement and client
 * records, showing most values as text and the comments and special fields only as counts.
 */
using System;
using System.Collections.Generic;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.vo;
using GenUtil.Util;

namespace PermitWebApp.UserControl
{
    /// <summary>
    /// The permit details as entered, read-only, for the user to confirm before they are saved.
    /// </summary>
    public partial class UCPermitDetailsView : System.Web.UI.UserControl
    {
        /// <summary>
        /// Read by fillConfmPanel, so it must be set before that call; left unset it shows as the
        /// default DateTime.
        /// </summary>
        public DateTime EndDate { get; set; }

        /// <summary>
        /// Only clientDto may be null (the account and legal name then show blank); permitDto,
        /// supplementDto, comments and specialFieldValues are read without a null check.
        /// </summary>
        public void fillConfmPanel(ODPermitDto permitDto, ODSupplementDto supplementDto, EntClientDto clientDto, List<CommentDtoVO> comments,
            List<McsPermitSpecialFieldValueDto> specialFieldValues, List<BulkTransactionPermitsVO> bulkPermits, List<McsOdowBulkTransactionDto> bulkTransactions)
        {
            lblAccountNo.Text = clientDto == null ? "" : clientDto.can.ToString();
            lblLegalName.Text = clientDto == null || clientDto.bussClient == null ? "" : clientDto.bussClient.BussName;
            lblPermitCode.Text = supplementDto.PermitCode;
            lblStartDate.Text = StringUtil.DateToString(permitDto.PermitEffDT);
            lblEndDate.Text = StringUtil.DateToString(EndDate);
            lblNoOfPermits.Text = permitDto.IdenticalPermits.ToString();
            lblExemptionCode.Text = permitDto.ExemptionCode;
            lblBilingual.Text = permitDto.BilingualF;
            lblFarmPlatedVeh.Text = permitDto.FarmPltVehF;
            // The panel shows how many comments and special-field values there are, not their
            // text; e.g. two comments show "2".
            lblComments.Text = comments.Count.ToString();
            lblSpecialFields.Text = specialFieldValues.Count.ToString();
        }
    }
}
