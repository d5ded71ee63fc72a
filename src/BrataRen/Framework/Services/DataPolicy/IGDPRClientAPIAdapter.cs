/*
 * Internal contract for the GDPR server calls: accepting the terms of service, accepting or
 * denying consent, requesting, verifying and deleting personal data, and fetching text, language
 * content and user data. Each named method takes one request object and the same success and error
 * handler pair and returns void, so results come back only through those callbacks. Their names
 * follow the ENDPOINT__ paths in GDPRClientServiceConsts.API.
 */
namespace BrataRen.Framework.Services.DataPolicy
{
    internal interface IGDPRClientAPIAdapter
    {
        void AcceptToS(
            AcceptToSRESTRequest              i_request, 
            GDPRClientServiceConsts.InternalPostStatusSuccessHandler i_successResponseHandler, 
            GDPRClientServiceConsts.InternalPostStatusErrorHandler   i_errorResponseHandler);

        void AcceptConsent(
            AcceptConsentRESTRequest          i_request, 
            GDPRClientServiceConsts.InternalPostStatusSuccessHandler i_successResponseHandler, 
            GDPRClientServiceConsts.InternalPostStatusErrorHandler   i_errorResponseHandler);

        void DenyConsent(
            DenyConsentRESTRequest            i_request, 
            GDPRClientServiceConsts.InternalPostStatusSuccessHandler i_successResponseHandler, 
            GDPRClientServiceConsts.InternalPostStatusErrorHandler   i_errorResponseHandler);

        void ShowPersonalDataRequest(
            ShowPersonalDataRequestRESTRequest   i_request, 
            GDPRClientServiceConsts.InternalPostStatusSuccessHandler i_successResponseHandler, 
            GDPRClientServiceConsts.InternalPostStatusErrorHandler   i_errorResponseHandler);

        void VerifyEmailForShowPersonalData(
            VerifyEmailForShowPersonalDataRESTRequest i_request, 
            GDPRClientServiceConsts.InternalPostStatusSuccessHandler i_successResponseHandler, 
            GDPRClientServiceConsts.InternalPostStatusErrorHandler   i_errorResponseHandler);

        void DeletePersonalDataRequest(
            DeletePersonalDataRequestRESTRequest  i_request, 
            GDPRClientServiceConsts.InternalPostStatusSuccessHandler i_successResponseHandler, 
            GDPRClientServiceConsts.InternalPostStatusErrorHandler   i_errorResponseHandler);
        
        void GetTextRequest(
            GetTextRESTRequest                    i_request, 
            GDPRClientServiceConsts.InternalPostStatusSuccessHandler i_successResponseHandler, 
            GDPRClientServiceConsts.InternalPostStatusErrorHandler   i_errorResponseHandler);

        void GetLanguageContentRequest(
            GetLanguageContentRESTRequest         i_request,
            GDPRClientServiceConsts.InternalPostStatusSuccessHandler i_successResponseHandler,
            GDPRClientServiceConsts.InternalPostStatusErrorHandler   i_errorResponseHandler);

        void GetUserData(
            GetUserDataRESTRequest                i_request,
            GDPRClientServiceConsts.InternalPostStatusSuccessHandler i_successResponseHandler,
            GDPRClientServiceConsts.InternalPostStatusErrorHandler   i_errorResponseHandler);
        
        /// <summary>
        /// The general form: the base address, the request parameters and the action path are
        /// passed separately, so a caller can join a base such as API.URL_PRODUCTION with a path
        /// such as ENDPOINT__TOS_ACCEPT.
        /// </summary>
        void PostStatusToServer(
            string                                i_url, 
            RequestParameter                      i_parameters,
            string                                i_actionPath,
            GDPRClientServiceConsts.InternalPostStatusSuccessHandler i_successHandler, 
            GDPRClientServiceConsts.InternalPostStatusErrorHandler   i_errorHandler);
    }
}
