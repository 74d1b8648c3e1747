using System.ServiceModel;

namespace PhotoNormClient.PNService
{
    /// <summary>
    /// SOAP contract of the photo-normalization web service; the endpoint is in App.config.
    /// </summary>
    [ServiceContract(Namespace = "http://tempuri.org/", ConfigurationName = "PNService.WebServiceSoap")]
    public interface WebServiceSoap
    {
        /// <summary>
        /// Normalizes a base64 JPEG and answers the result as a base64 JPEG.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/Elabora", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        string Elabora(string image, bool rotation, bool eyesAlign, int zoomType, bool grey, string param1, string param2, string param3, string param4);

        /// <summary>
        /// Runs the ICAO tests on a base64 JPEG: one string per test, its fields separated by ';'
        /// in the order of Utility.ARRAY_TEST_ICAO.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/TestIcao", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        string[] TestIcao(string image);
    }

    public class WebServiceSoapClient : ClientBase<WebServiceSoap>, WebServiceSoap
    {
        public string Elabora(string image, bool rotation, bool eyesAlign, int zoomType, bool grey, string param1, string param2, string param3, string param4)
        {
            return Channel.Elabora(image, rotation, eyesAlign, zoomType, grey, param1, param2, param3, param4);
        }

        public string[] TestIcao(string image)
        {
            return Channel.TestIcao(image);
        }
    }
}
