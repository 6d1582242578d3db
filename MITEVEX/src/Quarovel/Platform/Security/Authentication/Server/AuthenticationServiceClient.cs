namespace Quarovel.Platform.Security.Authentication.Server {
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;

    [DebuggerStepThrough()]
    [GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class AuthenticationServiceClient : System.ServiceModel.ClientBase<IAuthenticationService>, IAuthenticationService {
        public AuthenticationServiceClient() {
        }

        public AuthenticationServiceClient(string endpointConfigurationName) :
                base(endpointConfigurationName) {
        }

        public AuthenticationServiceClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress) {
        }

        public AuthenticationServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress) {
        }

        public AuthenticationServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress) {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CredentialsMessage IAuthenticationService.Acquire(CredentialsMessage request) {
            return base.Channel.Acquire(request);
        }

        public void Acquire(ref CredentialsRequest Request, ref CertificateResponse Response) {
            CredentialsMessage inValue = new CredentialsMessage();
            inValue.Request = Request;
            inValue.Response = Response;
            CredentialsMessage retVal = ((IAuthenticationService)(this)).Acquire(inValue);
            Request = retVal.Request;
            Response = retVal.Response;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CertificateMessage IAuthenticationService.Renew(CertificateMessage request) {
            return base.Channel.Renew(request);
        }

        public void Renew(ref CertificateRequest Request, ref CertificateResponse Response) {
            CertificateMessage inValue = new CertificateMessage();
            inValue.Request = Request;
            inValue.Response = Response;
            CertificateMessage retVal = ((IAuthenticationService)(this)).Renew(inValue);
            Request = retVal.Request;
            Response = retVal.Response;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CertificateMessage IAuthenticationService.Authenticate(CertificateMessage request) {
            return base.Channel.Authenticate(request);
        }

        public void Authenticate(ref CertificateRequest Request, ref CertificateResponse Response) {
            CertificateMessage inValue = new CertificateMessage();
            inValue.Request = Request;
            inValue.Response = Response;
            CertificateMessage retVal = ((IAuthenticationService)(this)).Authenticate(inValue);
            Request = retVal.Request;
            Response = retVal.Response;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CredentialsMessage IAuthenticationService.AuthenticateWithCredentials(CredentialsMessage request) {
            return base.Channel.AuthenticateWithCredentials(request);
        }

        public void AuthenticateWithCredentials(ref CredentialsRequest Request, ref CertificateResponse Response) {
            CredentialsMessage inValue = new CredentialsMessage();
            inValue.Request = Request;
            inValue.Response = Response;
            CredentialsMessage retVal = ((IAuthenticationService)(this)).AuthenticateWithCredentials(inValue);
            Request = retVal.Request;
            Response = retVal.Response;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GenerateTokenMessage IAuthenticationService.GenerateToken(GenerateTokenMessage request) {
            return base.Channel.GenerateToken(request);
        }
        
        public void GenerateToken(ref GenerateTokenRequest Request, ref GenerateTokenResponse Response) {
            GenerateTokenMessage inValue = new GenerateTokenMessage();
            inValue.Request = Request;
            inValue.Response = Response;
            GenerateTokenMessage retVal = ((IAuthenticationService)(this)).GenerateToken(inValue);
            Request = retVal.Request;
            Response = retVal.Response;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ValidateTokenMessage IAuthenticationService.ValidateToken(ValidateTokenMessage request) {
            return base.Channel.ValidateToken(request);
        }
        
        public void ValidateToken(ref ValidateTokenRequest Request, ref ValidateTokenResponse Response) {
            ValidateTokenMessage inValue = new ValidateTokenMessage();
            inValue.Request = Request;
            inValue.Response = Response;
            ValidateTokenMessage retVal = ((IAuthenticationService)(this)).ValidateToken(inValue);
            Request = retVal.Request;
            Response = retVal.Response;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UserInfoMessage IAuthenticationService.GetUserInfo(UserInfoMessage request) {
            return base.Channel.GetUserInfo(request);
        }

        public void GetUserInfo(ref CredentialsRequest Request, ref UserInfoResponse Response) {
            UserInfoMessage inValue = new UserInfoMessage();
            inValue.Request = Request;
            inValue.Response = Response;
            UserInfoMessage retVal = ((IAuthenticationService)(this)).GetUserInfo(inValue);
            Request = retVal.Request;
            Response = retVal.Response;
        }
    }
}
