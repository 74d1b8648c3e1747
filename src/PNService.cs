using System;
using System.ServiceModel;
using System.Threading;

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
            return Chiama(() => Channel.Elabora(image, rotation, eyesAlign, zoomType, grey, param1, param2, param3, param4));
        }

        public string[] TestIcao(string image)
        {
            return Chiama(() => Channel.TestIcao(image));
        }

        /// <summary>
        /// Calls with no SynchronizationContext: mono's HTTP transport at times posts its completion
        /// to the caller's one, and a Windows Forms thread blocked in the call then waits out the
        /// timeout.
        /// </summary>
        private static T Chiama<T>(Func<T> operazione)
        {
            SynchronizationContext contesto = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                return operazione();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(contesto);
            }
        }
    }
}
