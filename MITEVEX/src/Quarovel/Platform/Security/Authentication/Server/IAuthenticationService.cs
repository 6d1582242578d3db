/*
 * Declares a WCF sign-in contract with its message and data contracts. Credentials buy a
 * certificate; a certificate can be renewed, checked or exchanged for a token; and a token can be
 * validated back to a user name. The request types chain these calls, since the Certificate string
 * of a CertificateResponse is what CertificateRequest and GenerateTokenRequest carry, and the
 * Token of GenerateTokenResponse is what ValidateTokenRequest carries.
 */
namespace Quarovel.Platform.Security.Authentication.Server {
    using System;
    using System.Runtime.Serialization;
    using System.ServiceModel;

    // The sign-in service contract AuthenticationServiceClient talks to. Each operation sends one
    // message holding a request and a response part and gets the same message back filled in.

    [ServiceContract]
    public interface IAuthenticationService {
        /// <summary>
        /// Acquire and AuthenticateWithCredentials take the same message type, so both send a user
        /// name and password and expect a certificate with its expiry in Response.
        /// </summary>
        [OperationContract]
        CredentialsMessage Acquire(CredentialsMessage request);

        [OperationContract]
        CertificateMessage Renew(CertificateMessage request);

        /// <summary>
        /// Authenticate and Renew share CertificateMessage: the certificate goes in Request and the
        /// answer comes back in Response.
        /// </summary>
        [OperationContract]
        CertificateMessage Authenticate(CertificateMessage request);

        [OperationContract]
        CredentialsMessage AuthenticateWithCredentials(CredentialsMessage request);

        [OperationContract]
        GenerateTokenMessage GenerateToken(GenerateTokenMessage request);

        [OperationContract]
        ValidateTokenMessage ValidateToken(ValidateTokenMessage request);

        /// <summary>
        /// GetUserInfo reuses CredentialsRequest, so it is sent a user name and password, and it
        /// answers with a user name and shop id.
        /// </summary>
        [OperationContract]
        UserInfoMessage GetUserInfo(UserInfoMessage request);
    }

    [MessageContract]
    public class CredentialsMessage {
        /// <summary>
        /// Order fixes where each part sits in the message body, request first and response second;
        /// both ends must agree on it.
        /// </summary>
        [MessageBodyMember(Order = 0)]
        public CredentialsRequest Request;
        [MessageBodyMember(Order = 1)]
        public CertificateResponse Response;
    }

    [MessageContract]
    public class CertificateMessage {
        [MessageBodyMember(Order = 0)]
        public CertificateRequest Request;
        [MessageBodyMember(Order = 1)]
        public CertificateResponse Response;
    }

    [MessageContract]
    public class GenerateTokenMessage {
        [MessageBodyMember(Order = 0)]
        public GenerateTokenRequest Request;
        [MessageBodyMember(Order = 1)]
        public GenerateTokenResponse Response;
    }

    [MessageContract]
    public class ValidateTokenMessage {
        [MessageBodyMember(Order = 0)]
        public ValidateTokenRequest Request;
        [MessageBodyMember(Order = 1)]
        public ValidateTokenResponse Response;
    }

    [MessageContract]
    public class UserInfoMessage {
        [MessageBodyMember(Order = 0)]
        public CredentialsRequest Request;
        [MessageBodyMember(Order = 1)]
        public UserInfoResponse Response;
    }

    /// <summary>
    /// Data members are serialized under their property names by default, so renaming one changes
    /// what goes on the wire.
    /// </summary>
    [DataContract]
    public class CredentialsRequest {
        [DataMember] public string UserName { get; set; }
        [DataMember] public string Password { get; set; }
    }

    /// <summary>
    /// A certificate identifies a signed-in user until it expires; Renew extends it.
    /// </summary>
    [DataContract]
    public class CertificateRequest {
        [DataMember] public string Certificate { get; set; }
    }

    /// <summary>
    /// Certificate is null when the credentials or the certificate sent were refused.
    /// </summary>
    [DataContract]
    public class CertificateResponse {
        [DataMember] public string Certificate { get; set; }
        /// <summary>
        /// ExpiresOn is a value type, so it is always present, even when Certificate is null.
        /// </summary>
        [DataMember] public DateTime ExpiresOn { get; set; }
    }

    [DataContract]
    public class GenerateTokenRequest {
        [DataMember] public string Certificate { get; set; }
    }

    [DataContract]
    public class GenerateTokenResponse {
        [DataMember] public string Token { get; set; }
    }

    [DataContract]
    public class ValidateTokenRequest {
        [DataMember] public string Token { get; set; }
    }

    [DataContract]
    public class ValidateTokenResponse {
        [DataMember] public bool IsValid { get; set; }
        [DataMember] public string UserName { get; set; }
    }

    [DataContract]
    public class UserInfoResponse {
        [DataMember] public string UserName { get; set; }
        [DataMember] public string ShopId { get; set; }
    }
}
