/*
 * Issues and stores security tokens. The factory returns a new implementation on each call, which
 * draws token ids from random GUIDs and passes token rows unchanged to the security-token DAO.
 */
using System;
using GenDataLayer.Dao;
using GenUtil.Dto;

namespace GenServiceLayer.service
{
    /// <summary>Security tokens handing a signed-in user over to another application (the routing application).</summary>
    public interface SecurityTokenService
    {
        /// <summary>A new token id (unguessable).</summary>
        string generateToken();

        void insertSecurityTokenDto(SecurityTokenDto dto);
    }

    public partial class GenServiceFactory
    {
        public static SecurityTokenService getSecurityTokenService()
        {
            // The implementation keeps no fields, so separate instances share nothing and none
            // needs to be cached.
            return new Impl.SecurityTokenServiceImpl();
        }
    }
}

namespace GenServiceLayer.service.Impl
{
    public class SecurityTokenServiceImpl : SecurityTokenService
    {
        public string generateToken()
        {
            // Format "N" writes the GUID as 32 hex digits with no hyphens or braces.
            return Guid.NewGuid().ToString("N");
        }

        public void insertSecurityTokenDto(SecurityTokenDto dto)
        {
            GenDaoFactory.getSecurityTokenDao().insertSecurityTokenDto(dto);
        }
    }
}
