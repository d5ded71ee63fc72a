namespace BrataRen.Framework.Services.DataPolicy
{
    /// <summary>
    /// Request bodies of the GDPR API calls (IGDPRClientAPIAdapter), one per endpoint.
    /// </summary>
    internal class AcceptToSRESTRequest { }
    internal class AcceptConsentRESTRequest { }
    internal class DenyConsentRESTRequest { }
    internal class ShowPersonalDataRequestRESTRequest { }
    internal class VerifyEmailForShowPersonalDataRESTRequest { }
    internal class DeletePersonalDataRequestRESTRequest { }
    internal class GetTextRESTRequest { }
    internal class GetLanguageContentRESTRequest { }
    internal class GetUserDataRESTRequest { }
}
