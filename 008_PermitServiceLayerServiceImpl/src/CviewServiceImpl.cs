/*
 * Fetches a carrier's details from a LETS USDOT search SOAP service using the session user's
 * credentials, then converts the XML reply into a CViewDto.
 */
using GenUtil.Dto.OO;
using GenUtil.Util;
using PermitServiceLayer.Service;
using PermitServiceLayer.Util;
using ServiceLayer.LetsUsdotService;
using System;

namespace PermitServiceLayer.Service.Impl
{
    public class CviewServiceImpl : CviewService
    {
        private static AppLogger logger = new AppLogger(typeof(CviewServiceImpl));
        public CViewDto getCarrierDetailsFromCVIEW(SessionContext context)
        {
            // A blank CViewDto is returned when the service reply is empty.
            CViewDto cViewDto = new CViewDto();
            string username = context.getUserId();
            // The session holds the password encrypted, so it is decrypted before it goes into the
            // SOAP header.
            string password = PermitServiceUtil.GiveDecryptedString(context.UserPass);
            int tin = context.getTin();
            int usdotNo = context.getUsdotNo();

            LETSUsdotSearchServiceSoapClient replaceClient = new LETSUsdotSearchServiceSoapClient();
            HeaderCredentials headerCredentials = new HeaderCredentials();
            headerCredentials.UserName = username;
            headerCredentials.Password = password;
            object responceFromLetsUSdot = new object();
            // A positive USDOT number selects the USDOT search; zero or a negative number falls
            // back to the TIN search.
            if (usdotNo > 0)
            {
                responceFromLetsUSdot = replaceClient.GetLetsCarrierUSDOTSearchData(headerCredentials, usdotNo.ToString());
            }
            else
            {
                responceFromLetsUSdot = replaceClient.GetLetsCarrierTINSearchData(headerCredentials, tin.ToString());
            }
           
            if (responceFromLetsUSdot.ToString().Length > 0)
            {
                // Bare ampersands are escaped before the reply is parsed as XML. Exceptions from
                // the client or the parser are not caught here.
                cViewDto = ODXmlToDto.getDetailsFromXMLToCViewDto(responceFromLetsUSdot.ToString().Replace("&", "&amp;"));
            }
            
            return cViewDto;
        }
    }
}
