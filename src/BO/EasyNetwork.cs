/*
 * Posts the email and licence as form fields to the configured server's CheckLicense path and
 * deserializes the XML reply into a ServiceResponse. A failed request or an unreadable reply
 * throws to the caller.
 */
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Xml.Serialization;
using proxy.notracks.BO.XmlApi;

namespace notracks.client.BO
{
    /// <summary>
    /// Calls the licence server named by the setting "server".
    /// </summary>
    public class EasyNetwork
    {
        public static EasyNetwork Instance()
        {
            return new EasyNetwork();
        }

        public ServiceResponse CheckLicense(string email, string license)
        {
            var server = ConfigManager.Instance.GetSingleString("server", "http://localhost:8731/");

            using (var client = new WebClient())
            {
                // The path is appended directly, so the server setting must end with '/'.
                var answer = client.UploadValues(server + "CheckLicense", new NameValueCollection {{"email", email}, {"license", license}});
                return (ServiceResponse) new XmlSerializer(typeof(ServiceResponse)).Deserialize(new MemoryStream(answer));
            }
        }
    }
}
