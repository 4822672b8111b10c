/*
 * Adds to each client runtime a message inspector that keeps the name=value part of the last
 * Set-Cookie header received and puts it into the Cookie header of every later request. Only
 * ApplyClientBehavior acts; the other IEndpointBehavior members are empty. All channels served by
 * that client runtime share the one inspector, and so they share its cookie.
 */
using System.Net;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace TORSATRA.VistaIntegration.Mdws
{
    /// <summary>
    /// MDWS keeps the visited site in its HTTP session: the behaviour sends back on every call the
    /// session cookie that the service last set for this endpoint's client.
    /// </summary>
    public class MdwsManagerEndpointBehavior : IEndpointBehavior
    {
        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            clientRuntime.MessageInspectors.Add(new SessionCookieInspector());
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }

        private class SessionCookieInspector : IClientMessageInspector
        {
            private string cookie;

            public object BeforeSendRequest(ref Message request, System.ServiceModel.IClientChannel channel)
            {
                // Before any cookie arrives, requests go out untouched.
                if (cookie == null)
                    return null;

                object property;
                // An HTTP property already on the message keeps its other headers, because it is
                // reused; a new one is added only when none exists.
                if (!request.Properties.TryGetValue(HttpRequestMessageProperty.Name, out property))
                {
                    property = new HttpRequestMessageProperty();
                    request.Properties.Add(HttpRequestMessageProperty.Name, property);
                }
                ((HttpRequestMessageProperty)property).Headers[HttpRequestHeader.Cookie] = cookie;
                return null;
            }

            public void AfterReceiveReply(ref Message reply, object correlationState)
            {
                object property;
                // A reply without an HTTP property, or one without Set-Cookie, leaves the stored
                // cookie as it was.
                if (!reply.Properties.TryGetValue(HttpResponseMessageProperty.Name, out property))
                    return;
                var setCookie = ((HttpResponseMessageProperty)property).Headers[HttpResponseHeader.SetCookie];
                if (!string.IsNullOrEmpty(setCookie))
                    cookie = setCookie.Split(';')[0];
            }
        }
    }
}
