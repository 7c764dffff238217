// Stand-in for the PrestaSharp client library: the factories Konektor builds and the combination
// entity it reads. CombinationFactory.GetAll reads the shop's combinations from its web service.
using Bukimedia.PrestaSharp.Entities;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;

namespace Bukimedia.PrestaSharp
{
    /// <summary>
    /// Reads one resource of the web service as JSON, the key as the Basic user name.
    /// </summary>
    public abstract class WebServiceFactory
    {
        private readonly string _baseUrl;
        private readonly string _account;
        private readonly string _password;

        protected WebServiceFactory(string baseUrl, string account, string password)
        {
            _baseUrl = baseUrl.TrimEnd('/');
            _account = account;
            _password = password;
        }

        protected T Get<T>(string resource)
        {
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                var credentials = Convert.ToBase64String(Encoding.UTF8.GetBytes(_account + ":" + _password));
                client.Headers[HttpRequestHeader.Authorization] = "Basic " + credentials;
                // Reads JSON, while PrestaSharp's factories exchange XML with the web service.
                return JsonConvert.DeserializeObject<T>(client.DownloadString(_baseUrl + "/" + resource + "?display=full&output_format=JSON"));
            }
        }
    }
}

namespace Bukimedia.PrestaSharp.Entities
{
    public class combination
    {
        public long id { get; set; }
        public long id_product { get; set; }
        public string reference { get; set; }
        public combinationAssociations associations { get; set; }
    }

    public class combinationAssociations
    {
        public List<product_option_value> product_option_values { get; set; } = new List<product_option_value>();
    }

    public class product_option_value
    {
        public long id { get; set; }
    }
}

namespace Bukimedia.PrestaSharp.Factories
{
    /// <summary>
    /// Only a constructor here; PrestaSharp's ProductFactory also gets, adds and updates products.
    /// </summary>
    public class ProductFactory : WebServiceFactory
    {
        public ProductFactory(string BaseUrl, string Account, string SecretKey) : base(BaseUrl, Account, SecretKey)
        {
        }
    }

    public class CombinationFactory : WebServiceFactory
    {
        private class CombinationList
        {
            public List<combination> combinations { get; set; } = new List<combination>();
        }

        public CombinationFactory(string BaseUrl, string Account, string SecretKey) : base(BaseUrl, Account, SecretKey)
        {
        }

        public List<combination> GetAll()
        {
            return Get<CombinationList>("combinations").combinations;
        }
    }
}
