using Newtonsoft.Json.Linq;
using RestSharp;

namespace SALibrary
{
    /// <summary>
    /// The office's own server (the "gijang" routes): JSON in, JSON out. The base URL is the setting apiurl,
    /// https://api.cytevel.example when it is not set; a server named by the setting may use its own
    /// certificate.
    /// </summary>
    public class RestApi
    {
        const string DefaultUrl = "https://api.cytevel.example";

        private static JObject Post(string route, JObject param)
        {
            string url = AppConfiguration.GetAppConfig("apiurl");
            RestClient client;
            if (url.Length > 0)
            {
                client = new RestClient(url);
                client.RemoteCertificateValidationCallback = (sender, certificate, chain, errors) => true;
            }
            else
            {
                client = new RestClient(DefaultUrl);
            }
            RestRequest request = new RestRequest(route, Method.POST);
            request.AddParameter("application/json", param.ToString(), ParameterType.RequestBody);
            IRestResponse response = client.Execute(request);
            // No answer, an error or no record: null.
            if (!response.IsSuccessful || response.Content.Length == 0)
            {
                return null;
            }
            return JToken.Parse(response.Content) as JObject;
        }

        /// <summary>
        /// The month's 간이지급 record of a WEHAGO client (wuuid, wmonth, reguser), or null when there is none.
        /// </summary>
        public static JObject select_month_gani(JObject param)
        {
            return Post("api/admin/gijang/select_month_gani", param);
        }

        public static JObject update_month_gani(JObject param)
        {
            return Post("api/admin/gijang/update_month_gani", param);
        }

        /// <summary>
        /// Registers a client for 기장 (bookkeeping), linked to its WEHAGO client.
        /// </summary>
        public static JObject insertGijang(JObject param)
        {
            return Post("api/admin/gijang/insert", param);
        }
    }
}
