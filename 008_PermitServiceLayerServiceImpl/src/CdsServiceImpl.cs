/*
 * Answers reference-data lookups for address combinations, counties, holidays, quarters,
 * jurisdictions, years, city and county codes, and comment codes by passing each request to the
 * DAO returned by odowDaoFactory.getCdsDao(). Every method follows the same pattern: log entry at
 * debug level, record its arguments in a name/value dictionary, and call the DAO inside a try
 * block. On any exception it logs a fatal message with the rendered arguments, then rethrows a
 * BusinessException that keeps the original as its inner exception. Only GiveCurrentQtr adds logic
 * of its own, scanning the year's quarters for the one whose date range holds a given day.
 */
using GenUtil;
using GenUtil.Util;
using System;
using System.Collections.Generic;
using PermitDataLayer.Dao;
using GenUtil.Dto;
using GenUtil.Dto.OO;

namespace PermitServiceLayer.Service.Impl
{
    public class CdsServiceImpl : CdsService
    {
        /// <summary>
        /// Static, so one logger is shared by every instance; debug lines mark each method's entry
        /// and exit, and fatal lines record failed DAO calls.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(CdsServiceImpl));
                
		#region
		
		/// <summary>
		/// There are no instance fields to set up, because each method fetches the DAO from the
		/// factory on every call.
		/// </summary>
		public CdsServiceImpl()
		{
		}
		
		/// <summary>
        /// This method is used to check valid Zip, City and County combination.
        /// </summary>
        public bool CheckAddValidity(string zip, string city, string county)
        {
			logger.debug("Entering in  CdsServiceImpl.CheckAddValidity()");
            // This dictionary is only used to describe the arguments in the fatal log line if the
            // DAO call fails; it plays no part in the lookup itself. Dictionary.Add throws on a
            // duplicate key, so each name added here must stay unique.
            Dictionary<string, Object> data = new Dictionary<string, Object>();
            data.Add("zip", zip);
            data.Add("city", city);
            data.Add("county", county);
            // The initial false is never returned, because the method either returns the DAO's
            // answer or throws.
            bool isValid = false;
            try
            {
                isValid = odowDaoFactory.getCdsDao().CheckAddValidity(zip, city, county);
			
			}
			catch (Exception exc)
			{
                // The arguments and the exception message are written into the text, and the
                // exception itself is passed as well so its stack trace is logged.
                logger.fatal("Exception in fetching CdsServiceImpl().CheckAddValidity() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + exc.Message, exc);
                // Callers see a BusinessException instead of the raw data-access error; the
                // original exception is kept as the inner exception and its message is appended.
                throw new BusinessException("Exception while fetching CdsServiceImpl.CheckAddValidity() from database." + exc.Message, exc);
			}
			logger.debug("Ending CdsServiceImpl().CheckAddValidity() ");
            return isValid;
		}
        /// <summary>
        /// This method will check if a passed county is valid or not
        /// </summary>
        public bool GetValiCounty(string county)
        {
            logger.debug("Entering in  CdsServiceImpl.GetValiCounty()");
            Dictionary<string, Object> data = new Dictionary<string, Object>();
            data.Add("county", county);
            bool isCountyValid = false;
            try
            {
                // The county string reaches the DAO exactly as given, with no trimming or case
                // change here.
                isCountyValid = odowDaoFactory.getCdsDao().IsValidCounty(county);

            }
            catch (Exception exc)
            {
                logger.fatal("Exception in fetching CdsServiceImpl.GetValiCounty() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + exc.Message, exc);
                throw new BusinessException("Exception while fetching CdsServiceImpl.GetValiCounty() from database." + exc.Message, exc);
            }
            logger.debug("Ending CdsServiceImpl().GetValiCounty() ");
            return isCountyValid;
        }
        /// <summary>
        /// To get the holiday status in CD_HOLIDAY table
        /// </summary>
        public PermitCdHolidayDto GetHolidayStatus(string jur, DateTime holiday, DateTime currentdate)
        {
            logger.debug("Entering in CdsServiceImpl.GetHolidayStatus()");
            Dictionary<string, Object> data = new Dictionary<string, Object>();
            data.Add("jur", jur);
            data.Add("holiday", holiday);
            data.Add("currentdate", currentdate);
            PermitCdHolidayDto permitCdHolidayDto = null;
            try
            {
                // Both dates are passed unchanged, including any time-of-day part they carry, and
                // whatever the DAO returns is handed back with no null check.
                permitCdHolidayDto = odowDaoFactory.getCdsDao().GetCdHolidayDto(jur, holiday, currentdate);
            }
            catch (Exception exc)
            {
                logger.fatal("Exception in fetching CdsServiceImpl().GetHolidayStatus() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + exc.Message, exc);
                throw new BusinessException("Exception while fetching CdsServiceImpl.GetHolidayStatus() from database." + exc.Message, exc);
            }
            logger.debug("Ending CdsServiceImpl().GetHolidayStatus() ");
            return permitCdHolidayDto;
        }
			
		/// <summary>
        /// This method gets the quaters of the passed in year
        /// </summary>
        public List<CdQuaterDto> GetQuaters(int year)
        {
			logger.debug("Entering in  CdsServiceImpl.GetQuaters()");
            Dictionary<string, Object> data = new Dictionary<string, Object>();
            data.Add("year", year);
            List<CdQuaterDto> lstCdQuaters = null;
            try
            {
                // No null or empty check is made here, so callers receive the DAO's list as it
                // comes.
                lstCdQuaters = odowDaoFactory.getCdsDao().GetQuaters(year);

			}
			catch (Exception exc)
			{
                logger.fatal("Exception in fetching CdsServiceImpl.GetQuaters() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + exc.Message, exc);
                throw new BusinessException("Exception while fetching CdsServiceImpl.GetQuaters() from database." + exc.Message, exc);
			}
			logger.debug("Ending CdsServiceImpl().GetQuaters() ");
			return lstCdQuaters;
		}
		/// <summary>
        /// This method gets the current quarter #
        /// </summary>
        public CdQuaterDto GiveCurrentQtr(DateTime currentdate)
        {
			logger.debug("Entering in  CdsServiceImpl.GiveCurrentQtr()");
            Dictionary<string, Object> data = new Dictionary<string, Object>();
            data.Add("currentdate", currentdate);
            CdQuaterDto cdQuaterDto = null;
            try
            {
                // Only quarters the DAO returns for the calendar year of currentdate are examined.
                // A null list makes the foreach throw, and that surfaces as the BusinessException
                // below.
                List<CdQuaterDto> lstCdQuaters = odowDaoFactory.getCdsDao().GetQuaters(currentdate.Year);
                // Quarters are tested in the order the DAO returns them, and the first one whose
                // range holds the day wins.
                foreach (CdQuaterDto quaterDto in lstCdQuaters)
                {
                    // The quarter's begin month-day is joined to its return year to give the
                    // quarter's start date.
                    DateTime startDate = CdQuaterDto.getCompleteDate(quaterDto.getBeginMonthDay(), quaterDto.getReturnYear());
                    // Quarter 4's end month-day is placed in the year after the return year, so
                    // its range runs past the year end. For example, return year 2023 with quarter
                    // number " 4 " gets an end date in 2024, while quarter 2 of 2023 ends in 2023.
                    // A quarter number that does not parse as an integer makes Convert.ToInt32
                    // throw, which ends in the BusinessException below.
                    DateTime endDate = CdQuaterDto.getCompleteDate(quaterDto.getEndMonthDay(), Convert.ToInt32(quaterDto.getQuaterNo().Trim()) == 4 ? quaterDto.getReturnYear() + 1 : quaterDto.getReturnYear());
                    // Only the date parts are compared, so the time of day is ignored and both
                    // ends are inclusive: a currentdate equal to startDate or endDate counts as
                    // inside the quarter.
                    if (currentdate.Date >= startDate.Date && currentdate.Date <= endDate.Date)
                    {
                        cdQuaterDto = quaterDto;
                        break;
                    }
                }
			}
			catch (Exception exc)
			{
                logger.fatal("Exception in fetching CdsServiceImpl().GiveCurrentQtr()-Data[" + StringUtil.GiveStringOfParas(data) + "]" + exc.Message, exc);
                throw new BusinessException("Exception while fetching CdsServiceImpl.GiveCurrentQtr() from database." + exc.Message, exc);
			}
			logger.debug("Ending CdsServiceImpl().GiveCurrentQtr() ");
			// This is null when no examined quarter's range contains currentdate.
			return cdQuaterDto;
		}
		/// <summary>
        /// This method get the juris
        /// </summary>
        public IfCdIfJurDto GetJuris(string jurCode)
        {
			logger.debug("Entering in CdsServiceImpl.GetJuris()");
            Dictionary<string, Object> data = new Dictionary<string, Object>();
            data.Add("jurCode", jurCode);
            IfCdIfJurDto cdIfJurDto = null;
            try
            {
                // The jurisdiction code is passed unchanged, and the DAO's result, possibly null,
                // is returned as is.
                cdIfJurDto = odowDaoFactory.getCdsDao().GetJuris(jurCode);

            }
            catch (Exception exc)
			{
                logger.fatal("Exception in fetching CdsServiceImpl.GetJuris() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + exc.Message, exc);
				throw new BusinessException("Exception while fetching CdsServiceImpl.GetJuris() from database." + exc.Message, exc);
			}
			logger.debug("Ending CdsServiceImpl().GetJuris() ");
			return cdIfJurDto;
		}
		/// <summary>
        /// This method gets the available years in database
        /// </summary>
        public List<short> GetYear()
        {
			logger.debug("Entering in CdsServiceImpl.GetYear()");
            // GetYear takes no arguments, so no dictionary is built and the fatal log below
            // carries only the exception message.
            List<short> yearCollection = null;
            try
            {
                yearCollection = odowDaoFactory.getCdsDao().GetYear();

            }
            catch (Exception exc)
			{
                logger.fatal("Exception in fetching CdsServiceImpl().GetYear() from database." + exc.Message, exc);
				throw new BusinessException("Exception while fetching CdsServiceImpl.GetYear() from database." + exc.Message, exc);
			}
			logger.debug("Ending CdsServiceImpl().GetYear() ");
			return yearCollection;
		}
		/// <summary>
        /// This method returns the County and City codes as per the City description passed
        /// </summary>
        public CdCityDetDto GetCityCntyCd(string cityDesc)
        {
			logger.debug("Entering in CdsServiceImpl.GetCityCntyCd()");
            Dictionary<string, Object> data = new Dictionary<string, Object>();
            data.Add("cityDesc", cityDesc);
            CdCityDetDto cdCityDetDto = null;
            try
            {
                // The city description is passed as given; any trimming or case matching is left
                // to the DAO.
                cdCityDetDto = odowDaoFactory.getCdsDao().GetCityCntyCd(cityDesc);

            }
            catch (Exception exc)
			{
                logger.fatal("Exception in fetching CdsServiceImpl.GetCityCntyCd() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + exc.Message, exc);
				throw new BusinessException("Exception while fetching CdsServiceImpl.GetCityCntyCd() from database." + exc.Message, exc);
			}
			logger.debug("Ending CdsServiceImpl().GetCityCntyCd() ");
			return cdCityDetDto;
		}
		/// <summary>
        /// This method gets the County Code as per the county description
        /// </summary>
        public CdCountyDetDto GetCntyCd(string countyDesc)
        {
			logger.debug("Entering in CdsServiceImpl.GetCntyCd()");
            Dictionary<string, Object> data = new Dictionary<string, Object>();
            data.Add("countyDesc", countyDesc);
            CdCountyDetDto cdCountyDetDto = null;
            try
            {
                // The county description is passed as given; any trimming or case matching is left
                // to the DAO.
                cdCountyDetDto = odowDaoFactory.getCdsDao().GetCntyCd(countyDesc);

            }
            catch (Exception exc)
			{
                logger.fatal("Exception in fetching CdsServiceImpl.GetCntyCd()-Data[" + StringUtil.GiveStringOfParas(data) + "]" + exc.Message, exc);
				throw new BusinessException("Exception while fetching CdsServiceImpl.GetCntyCd() from database." + exc.Message, exc);
			}
			logger.debug("Ending CdsServiceImpl().GetCntyCd() ");
			return cdCountyDetDto;
		}
		/// <summary>
        /// Get the comment code and comment description based on the application
        /// type and comment type. Ex: INA/SN for Statewide notification, DA/RT Denied Application
        /// </summary>
        public List<CdCommentDto> getCdCommentDto(string applicationType, string commentType)
        {
			logger.debug("Entering in CdsServiceImpl.getCdCommentDto()");
            Dictionary<string, Object> data = new Dictionary<string, Object>();
            data.Add("applicationType", applicationType);
            data.Add("commentType", commentType);
            List<CdCommentDto> lstCdCommentDto = null;
            try
            {
                // Both codes go to the DAO together, and its list is returned without filtering or
                // sorting.
                lstCdCommentDto = odowDaoFactory.getCdsDao().getCdCommentDto(applicationType, commentType);

            }
            catch (Exception exc)
			{
                logger.fatal("Exception in fetching CdsServiceImpl.getCdCommentDto() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + exc.Message, exc);
                throw new BusinessException("Exception while fetching CdsServiceImpl.getCdCommentDto() from database." + exc.Message, exc);
			}
			logger.debug("Ending CdsServiceImpl().getCdCommentDto() ");
			return lstCdCommentDto;
		
		}
		#endregion
		
    }
}
