// Stand-in for the Quarovel platform sign-in service (IAuthenticationService) that
// AuthenticationServiceClient calls: a plain WCF service over BasicHttpBinding. It checks
// credentials against the accounts it is given and issues certificates (one hour) and tokens,
// which it keeps and validates.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Quarovel.Platform.Security.Authentication.Server;

namespace Quarovel
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public class AuthenticationService : IAuthenticationService
    {
        readonly List<Dictionary<string, object>> _accounts;
        readonly Dictionary<string, Tuple<string, DateTime>> _certificates = new Dictionary<string, Tuple<string, DateTime>>();
        readonly Dictionary<string, string> _tokens = new Dictionary<string, string>();

        /// <param name="accounts">Bags with UserName, Password and ShopId.</param>
        public AuthenticationService(List<Dictionary<string, object>> accounts)
        {
            _accounts = accounts;
        }

        public static ServiceHost Host(string address, List<Dictionary<string, object>> accounts)
        {
            var host = new ServiceHost(new AuthenticationService(accounts));
            host.AddServiceEndpoint(typeof(IAuthenticationService), new BasicHttpBinding(), address);
            return host;
        }

        Dictionary<string, object> Account(CredentialsRequest credentials)
        {
            return credentials == null ? null : _accounts.FirstOrDefault(a =>
                (string)a["UserName"] == credentials.UserName && (string)a["Password"] == credentials.Password);
        }

        string UserOf(CertificateRequest request)
        {
            Tuple<string, DateTime> certificate;
            return request != null && request.Certificate != null && _certificates.TryGetValue(request.Certificate, out certificate)
                && certificate.Item2 > DateTime.UtcNow ? certificate.Item1 : null;
        }

        CertificateResponse Issue(string userName)
        {
            var response = new CertificateResponse();
            if (userName != null)
            {
                response.Certificate = Guid.NewGuid().ToString("N");
                response.ExpiresOn = DateTime.UtcNow.AddHours(1);
                _certificates[response.Certificate] = Tuple.Create(userName, response.ExpiresOn);
            }
            return response;
        }

        public CredentialsMessage Acquire(CredentialsMessage request)
        {
            var account = Account(request.Request);
            request.Response = Issue(account == null ? null : (string)account["UserName"]);
            return request;
        }

        public CredentialsMessage AuthenticateWithCredentials(CredentialsMessage request)
        {
            return Acquire(request);
        }

        public CertificateMessage Renew(CertificateMessage request)
        {
            var user = UserOf(request.Request);
            if (user != null)
                _certificates.Remove(request.Request.Certificate);
            request.Response = Issue(user);
            return request;
        }

        public CertificateMessage Authenticate(CertificateMessage request)
        {
            var user = UserOf(request.Request);
            request.Response = user == null ? new CertificateResponse()
                : new CertificateResponse { Certificate = request.Request.Certificate, ExpiresOn = _certificates[request.Request.Certificate].Item2 };
            return request;
        }

        public GenerateTokenMessage GenerateToken(GenerateTokenMessage request)
        {
            var user = UserOf(new CertificateRequest { Certificate = request.Request == null ? null : request.Request.Certificate });
            request.Response = new GenerateTokenResponse();
            if (user != null)
            {
                request.Response.Token = Guid.NewGuid().ToString("N");
                _tokens[request.Response.Token] = user;
            }
            return request;
        }

        public ValidateTokenMessage ValidateToken(ValidateTokenMessage request)
        {
            string user = null;
            request.Response = new ValidateTokenResponse
            {
                IsValid = request.Request != null && request.Request.Token != null && _tokens.TryGetValue(request.Request.Token, out user),
                UserName = user
            };
            return request;
        }

        public UserInfoMessage GetUserInfo(UserInfoMessage request)
        {
            var account = Account(request.Request);
            request.Response = account == null ? new UserInfoResponse()
                : new UserInfoResponse { UserName = (string)account["UserName"], ShopId = (string)account["ShopId"] };
            return request;
        }
    }
}
