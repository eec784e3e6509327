// Stand-in for the back-office server of the mobile program: the SOAP web service
// <base>/PelmeviaMobileAssetService (MobileAssetService calls and IPSync file transfers), served on
// 127.0.0.1 from the data kept in a folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;

namespace Pelmevia.ServerStandIn
{
    public class Program
    {
        /// <summary>
        /// PelmeviaServer.exe &lt;port&gt; &lt;data folder&gt;
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: PelmeviaServer.exe <port> <data folder>");
                return 2;
            }

            SoapHost host = new SoapHost(int.Parse(args[0]), args[1]);
            Console.WriteLine("Serving " + host.Url);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }

    /// <summary>
    /// SOAP 1.1, document/literal wrapped, over HTTP on 127.0.0.1. The element in the SOAP body names
    /// the method of PelmeviaMobileAssetService to call, its child elements are the parameters, and the
    /// answer holds &lt;method&gt;Result followed by the out parameters.
    /// </summary>
    public class SoapHost : IDisposable
    {
        public const string ServicePath = "/PelmeviaMobileAssetService";
        private const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string ServiceNs = "http://tempuri.org/";

        private readonly HttpListener m_listener = new HttpListener();
        private readonly PelmeviaMobileAssetService m_service;
        private readonly Dictionary<MethodInfo, XmlSerializer[]> m_serializers = new Dictionary<MethodInfo, XmlSerializer[]>();

        public SoapHost(int nPort, string sDataFolder)
        {
            m_service = new PelmeviaMobileAssetService(new ServerData(sDataFolder));
            string sBase = String.Format("http://127.0.0.1:{0}/", nPort);
            m_listener.Prefixes.Add(sBase);
            m_listener.Start();
            Url = sBase.TrimEnd('/') + ServicePath;

            Thread thread = new Thread(Listen);
            thread.IsBackground = true;
            thread.Start();
        }

        public string Url { get; private set; }

        public void Dispose()
        {
            m_listener.Close();
        }

        private void Listen()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = m_listener.GetContext();
                }
                catch (Exception)
                {
                    return; // closed
                }
                ThreadPool.QueueUserWorkItem(delegate { Answer(context); });
            }
        }

        private void Answer(HttpListenerContext context)
        {
            MemoryStream ms = new MemoryStream();
            using (XmlWriter xw = XmlWriter.Create(ms, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                xw.WriteStartElement("s", "Envelope", SoapNs);
                xw.WriteStartElement("s", "Body", SoapNs);
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(context.Request.InputStream);
                    XmlElement xBody = (XmlElement)doc.DocumentElement.GetElementsByTagName("Body", SoapNs)[0];
                    XmlElement xCall = null;
                    foreach (XmlNode node in xBody.ChildNodes)
                    {
                        xCall = xCall ?? (node as XmlElement);
                    }

                    MethodInfo method = null;
                    if (context.Request.Url.AbsolutePath.Equals(ServicePath, StringComparison.OrdinalIgnoreCase) &&
                        xCall != null && xCall.NamespaceURI == ServiceNs)
                    {
                        method = typeof(PelmeviaMobileAssetService).GetMethod(xCall.LocalName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                    }
                    if (method == null)
                    {
                        throw new InvalidOperationException(String.Format("The message with Action '{0}' cannot be processed at the receiver, " +
                            "due to a ContractFilter mismatch at the EndpointDispatcher.", context.Request.Headers["SOAPAction"]));
                    }
                    Call(method, xCall, xw);
                }
                catch (Exception e)
                {
                    if (e is TargetInvocationException)
                    {
                        e = e.InnerException;
                    }
                    context.Response.StatusCode = 500;
                    xw.WriteStartElement("s", "Fault", SoapNs);
                    xw.WriteElementString("faultcode", "s:" + ((e is InvalidOperationException) ? "Client" : "Server"));
                    xw.WriteElementString("faultstring", e.Message);
                    xw.WriteEndElement();
                }
                xw.WriteEndElement();
                xw.WriteEndElement();
            }

            try
            {
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.OutputStream.Write(ms.GetBuffer(), 0, (int)ms.Length);
                context.Response.Close();
            }
            catch (Exception)
            {
                // the client has gone
            }
        }

        private void Call(MethodInfo method, XmlElement xCall, XmlWriter xw)
        {
            XmlSerializer[] serializers = GetSerializers(method);
            ParameterInfo[] aParams = method.GetParameters();
            object[] aIn = (object[])serializers[0].Deserialize(new XmlNodeReader(xCall));

            object[] aArgs = new object[aParams.Length];
            List<object> listOut = new List<object>();
            for (int i = 0, n = 0; i < aParams.Length; i++)
            {
                if (!aParams[i].IsOut)
                {
                    aArgs[i] = aIn[n++];
                }
            }
            object oResult = method.Invoke(m_service, aArgs);

            if (method.ReturnType != typeof(void))
            {
                listOut.Add(oResult);
            }
            for (int i = 0; i < aParams.Length; i++)
            {
                if (aParams[i].IsOut)
                {
                    listOut.Add(aArgs[i]);
                }
            }
            serializers[1].Serialize(xw, listOut.ToArray());
        }

        /// <summary>
        /// Request and response serializers of a method, built as a web-service client builds its own.
        /// </summary>
        private XmlSerializer[] GetSerializers(MethodInfo method)
        {
            lock (m_serializers)
            {
                XmlSerializer[] serializers;
                if (!m_serializers.TryGetValue(method, out serializers))
                {
                    List<XmlReflectionMember> listIn = new List<XmlReflectionMember>();
                    List<XmlReflectionMember> listOut = new List<XmlReflectionMember>();
                    if (method.ReturnType != typeof(void))
                    {
                        listOut.Add(new XmlReflectionMember { MemberName = method.Name + "Result", MemberType = method.ReturnType });
                    }
                    foreach (ParameterInfo param in method.GetParameters())
                    {
                        (param.IsOut ? listOut : listIn).Add(new XmlReflectionMember
                        {
                            MemberName = param.Name,
                            MemberType = param.IsOut ? param.ParameterType.GetElementType() : param.ParameterType
                        });
                    }

                    // One importer and serializer per message: Mono fails on a second mapping of the same simple type.
                    serializers = new XmlSerializer[] {
                        XmlSerializer.FromMappings(new XmlMapping[] { new XmlReflectionImporter().ImportMembersMapping(method.Name, ServiceNs, listIn.ToArray(), true) })[0],
                        XmlSerializer.FromMappings(new XmlMapping[] { new XmlReflectionImporter().ImportMembersMapping(method.Name + "Response", ServiceNs, listOut.ToArray(), true) })[0] };
                    m_serializers.Add(method, serializers);
                }
                return serializers;
            }
        }
    }
}
