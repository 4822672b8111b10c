/*
 * Adds the current session ID as the HTTP_SESSION_ID_HTTP_HEADER header to outgoing client
 * requests. Before each send it reads the ID from ProxyManager and puts it into the message's
 * existing HTTP request property, or creates that property. The returned ID becomes the
 * correlation state that WCF hands back to AfterReceiveReply, which does nothing with it.
 */
using System;
using System.ServiceModel.Dispatcher;
using System.ServiceModel;
using System.ServiceModel.Channels;
using TORSATRA.Utils;
using System.Diagnostics.Contracts;

namespace TORSATRA.Security
{
    public class HttpSessionMessageInspector:IClientMessageInspector
    {       
        public void AfterReceiveReply(ref System.ServiceModel.Channels.Message reply, object correlationState)
        {
        }
        
        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            DateTime __Entry = DateTime.UtcNow;
            if (MinoTia.Tracing.IWTrace.IsEntryEnabled)
            {
                MinoTia.Tracing.IWTrace.Entry(System.Reflection.MethodBase.GetCurrentMethod(), __Entry);
            }
            try
            {
                string sessionID = ProxyManager.GetCurrentSessionID2();
                // Without a session the request goes out unchanged and the correlation state is
                // null.
                if (string.IsNullOrEmpty(sessionID))
                {
                    return null;
                }

                object headerMessageProperty = null;
                HttpRequestMessageProperty httpRequestMessageProperty;
                if (request.Properties.TryGetValue(HttpRequestMessageProperty.Name, out headerMessageProperty))
                {
                    httpRequestMessageProperty = headerMessageProperty as HttpRequestMessageProperty;
                    // A header value that is already set is kept. A property of some other type
                    // under this name gets no header at all.
                    if (httpRequestMessageProperty != null && string.IsNullOrEmpty(httpRequestMessageProperty.Headers["HTTP_SESSION_ID_HTTP_HEADER"]))
                    {
                        httpRequestMessageProperty.Headers["HTTP_SESSION_ID_HTTP_HEADER"] = sessionID;
                    }
                }
                else
                {
                    // The property is built only when the message has no HTTP request property
                    // yet, so headers set elsewhere are not replaced.
                    httpRequestMessageProperty = new HttpRequestMessageProperty();
                    httpRequestMessageProperty.Headers.Add("HTTP_SESSION_ID_HTTP_HEADER", sessionID);
                    request.Properties.Add(HttpRequestMessageProperty.Name, httpRequestMessageProperty);
                }               

                // The ID is returned even when the header was left as it was.
                return sessionID;
            }
            finally
            {
                if (MinoTia.Tracing.IWTrace.IsExitEnabled)
                {
                    MinoTia.Tracing.IWTrace.Exit(System.Reflection.MethodBase.GetCurrentMethod(), DateTime.UtcNow, __Entry);
                }
            }
        }
    }

}
