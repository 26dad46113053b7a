/*
 * Runs one bond page for the account number held in webContext. ProcessRequest answers only
 * DisplayPage.BondDetail and binds a BondVM from the request. BondDetailLoad reads the account's
 * bond into text fields. BondDetail_Proceed checks the posted fields and dates, saves, and reports
 * the saved id. Both end in BondDetailPage, which adds the customer header and the four code
 * lists. Dates travel as MM/dd/yyyy text both ways, and oldBondStatus carries the loaded status
 * from one post to the next.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Bond;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.ControllerConstants;

namespace EntMvc.Core.Controllers
{
    /// <summary>
    /// The bond page of a customer (the compiled view BondDetails): the customer of the session
    /// (or of the AccountNo in the link, which becomes the session's) with its latest bond.
    /// Proceed stores the bond, Cancel shows the stored one again, Quit leaves.
    /// </summary>
    public class BondMgmtController : BaseController
    {
        /// <summary>
        /// The route name is "BondMgmt", which is nameof with the Controller suffix removed.
        /// </summary>
        public static string ControllerName { get; } = nameof(BondMgmtController).Replace("Controller", "");

        /// <summary>
        /// Month comes first, so a day-first entry with a day above 12 fails to parse and raises
        /// ENTBOND02.
        /// </summary>
        private const string DateFormat = "MM/dd/yyyy";

        private readonly IEntClientQueryService _entClientQueryService;
        private readonly IMcsBondQueryService _mcsBondQueryService;
        private readonly IMcsBondCommandService _mcsBondCommandService;
        private readonly ICodeTableQueryService _CodeTableQueryService;

        public BondMgmtController(IHttpContextAccessor httpContextAccessor, IEntClientQueryService entClientQueryService,
            IMcsBondQueryService mcsBondQueryService, IMcsBondCommandService mcsBondCommandService, ICodeTableQueryService codeTableQueryService)
            : base(httpContextAccessor)
        {
            _entClientQueryService = entClientQueryService;
            _mcsBondQueryService = mcsBondQueryService;
            _mcsBondCommandService = mcsBondCommandService;
            _CodeTableQueryService = codeTableQueryService;
        }

        public override ActionResult ProcessRequest(IFormCollection form, DisplayPage displayPage)
        {
            // Any other display page gets null, so this controller acts on BondDetail only.
            if (displayPage != DisplayPage.BondDetail)
                return null;
            BondVM model = new BondVM();
            // Blocks on the async binding so the button name and AccountNo are filled before they
            // are read.
            TryUpdateModelAsync(model).Wait();
            if (!IsPostBack)
            {
                // On first entry, an AccountNo that ConvertToInt turns into a positive number
                // becomes the session account; otherwise the current account stays.
                if (StringUtil.ConvertToInt(model.AccountNo) > 0)
                    webContext.AccountNumber = StringUtil.ConvertToInt(model.AccountNo);
                return BondDetailLoad();
            }
            switch (model.form_button_Name)
            {
                case Buttons.Proceed:
                    return BondDetail_Proceed(model);
                case Buttons.Cancel:
                    // Clearing ModelState makes the view show the reloaded values rather than the
                    // posted ones.
                    ModelState.Clear();
                    return BondDetailLoad();
                case Buttons.Quit:
                    return Quit();
                default:
                    return null;
            }
        }

        private ActionResult BondDetailLoad()
        {
            BondVM model = new BondVM();
            // When the account has no bond, the model stays empty and bondUniqueId stays unset.
            McsBondDto bond = _mcsBondQueryService.getMcsBondDtoByCan(webContext.AccountNumber);
            if (bond != null)
            {
                model.bondUniqueId = bond.BondUid.ToString();
                model.LicenseType = bond.LicenseType;
                model.BondType = bond.BondType;
                model.LocNo = bond.LocNbr;
                // oldBondStatus keeps the loaded status so Proceed can tell whether the user
                // changed it.
                model.BondStatus = model.oldBondStatus = bond.BondStatus;
                model.BondStatusDate = ToText(bond.BondStatusDt);
                model.BondAmount = bond.BondAmt;
                model.BondReason = bond.BondReason;
                model.BondEffDate = ToText(bond.BondEffDt);
                model.BondExpDate = ToText(bond.BondExpDt);
                model.BondNbr = bond.BondNbr;
                model.BankName = bond.BankName;
                model.BondPrdFrmDate = ToText(bond.BondPrdFromDt);
                model.BondPrdToDate = ToText(bond.BondPrdToDt);
            }
            return BondDetailPage(model);
        }

        /// <summary>
        /// Licence type, bond type, status, amount and effective date are needed, dates are
        /// MM/dd/yyyy; a changed status without a status date is dated today.
        /// </summary>
        private ActionResult BondDetail_Proceed(BondVM model)
        {
            AppErrors errors = new AppErrors();
            // Each pair names the field an error is attached to; the amount is checked through its
            // text, so a null amount reads as blank.
            foreach ((string field, string value) in new[] { ("LicenseType", model.LicenseType), ("BondType", model.BondType),
                ("BondStatus", model.BondStatus), ("BondAmount", model.BondAmount?.ToString()), ("BondEffDate", model.BondEffDate) })
            {
                if (StringUtil.isBlank(value))
                    errors.addAppError(Required(field));
            }
            // The three arrays run in parallel: 0 status date, 1 effective, 2 expiry, 3 period
            // from, 4 period to. The DTO below reads dates by these indexes, so the order must
            // match in all three.
            DateTime?[] dates = new DateTime?[5];
            string[] dateFields = { "BondStatusDate", "BondEffDate", "BondExpDate", "BondPrdFrmDate", "BondPrdToDate" };
            string[] dateValues = { model.BondStatusDate, model.BondEffDate, model.BondExpDate, model.BondPrdFrmDate, model.BondPrdToDate };
            for (int i = 0; i < dates.Length; i++)
            {
                // A blank date stays null and is not an error here; the effective date is required
                // only through the check above.
                if (StringUtil.isBlank(dateValues[i]))
                    continue;
                DateTime date;
                // The text is trimmed but must match MM/dd/yyyy exactly. The loop goes on after a
                // failure, so every bad date is reported together.
                if (DateTime.TryParseExact(dateValues[i].Trim(), DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                    dates[i] = date;
                else
                    errors.addAppError(new AppError(dateFields[i], Constants.UtilSettings.ApplicationMessages("ENTBOND02", new[] { dateFields[i] }).getMessage(), true, false));
            }
            // With any error, the posted model comes back with the messages and nothing is saved.
            if (errors.size() > 0)
            {
                SetErrors(errors);
                return BondDetailPage(model);
            }
            // If the status changed from the loaded one and no status date was given, the date is
            // set to today; an unchanged status leaves a blank date blank.
            if (!dates[0].HasValue && model.BondStatus != model.oldBondStatus)
                dates[0] = DateTime.Today;
            McsBondDto bond = new McsBondDto
            {
                BondUid = StringUtil.ConvertToInt(model.bondUniqueId),
                Can = webContext.AccountNumber,
                LicenseType = model.LicenseType,
                BondType = model.BondType,
                LocNbr = model.LocNo,
                BondStatus = model.BondStatus,
                BondStatusDt = dates[0],
                BondAmt = model.BondAmount.Value,
                BondReason = model.BondReason,
                BondEffDt = dates[1],
                BondExpDt = dates[2],
                BondNbr = model.BondNbr,
                BankName = model.BankName,
                BondPrdFromDt = dates[3],
                BondPrdToDt = dates[4],
            };
            // The save returns the bond's id, which goes back into the model so the next Proceed
            // sends it as BondUid.
            int bondUid = _mcsBondCommandService.saveMcsBondDto(bond, webContext.ToSessionContext());
            // Clearing ModelState lets the new id and status date render instead of the posted
            // values.
            ModelState.Clear();
            model.bondUniqueId = bondUid.ToString();
            model.oldBondStatus = model.BondStatus;
            // The status date shown is the one saved, including a today stamp set above.
            model.BondStatusDate = ToText(dates[0]);
            // The ENTBOND03 message with the saved id goes through SetErrors as the confirmation.
            SetErrors(ToErrors(Constants.UtilSettings.ApplicationMessages("ENTBOND03", new[] { model.bondUniqueId })));
            return BondDetailPage(model);
        }

        /// <summary>The page with the customer header and the code lists.</summary>
        private ActionResult BondDetailPage(BondVM model)
        {
            // The header is read on every render from the session account, not from the posted
            // AccountNo.
            EntClientDto client = _entClientQueryService.getEntDetalsByCAN(webContext.AccountNumber);
            // An account number of 0 means none is set, so the field shows blank.
            model.AccountNo = webContext.AccountNumber == 0 ? null : webContext.AccountNumber.ToString();
            model.LegalName = client?.bussClient?.BussName;
            model.DBA = client?.bussClient?.dbaName;
            // The TIN is zero-padded to nine digits, so 12345 shows as 000012345; 0 counts as no
            // TIN.
            model.TIN = client == null || client.tin == 0 ? null : client.tin.ToString("000000000");
            model.USDOTNo = client == null || client.usdotNo == 0 ? null : client.usdotNo.ToString();
            model.LicenseTypeList = Options("BONDLIC");
            model.BondTypeList = Options("BONDTYP");
            model.BondStatusList = Options("BONDSTS");
            model.BondReasonList = Options("BONDRSN");
            // A missing customer still renders the page, with ENTBOND01 as its error.
            if (client == null)
                SetErrors(ToErrors(Constants.UtilSettings.ApplicationMessages("ENTBOND01")));
            return View("BondDetails", model);
        }

        private List<SelectListItem> Options(string table)
        {
            // Each list starts with an empty choice. Entries show "key - text" and post the key,
            // in the user's language, with "E" when none is set.
            List<SelectListItem> options = new List<SelectListItem> { new SelectListItem(string.Empty, string.Empty) };
            options.AddRange(_CodeTableQueryService.getAllCodeTable(table, webContext.UserLanguagePref ?? "E").Select(c => new SelectListItem(c.Key + " - " + c.Value, c.Key)));
            return options;
        }

        private static AppError Required(string field)
        {
            // Builds the required-field error from ENTBOND04 with the field name, attached to that
            // field, using the same flags as the date errors.
            return new AppError(field, Constants.UtilSettings.ApplicationMessages("ENTBOND04", new[] { field }).getMessage(), true, false);
        }

        private static AppErrors ToErrors(AppError error)
        {
            // Wraps a single error so it can go to SetErrors.
            AppErrors errors = new AppErrors();
            errors.addAppError(error);
            return errors;
        }

        private static string ToText(DateTime? date)
        {
            // A null date stays null, so its field renders blank.
            return date?.ToString(DateFormat, CultureInfo.InvariantCulture);
        }
    }
}
