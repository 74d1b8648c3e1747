// Stand-in for the photo-normalization web service (SOAP 1.1 over HTTP), which can't be had here.
// It answers the two operations that PNService.WebServiceSoapClient calls, computing each answer
// from the photo it receives:
// - Elabora: zoom 1 (Portrait) and 2 (Ghost) crop the centre to the 35:45 portrait ratio, 0 (None)
//   keeps the whole photo; grey turns it grey. Rotation, eyes align and the four trailing strings
//   are read and left alone: no face finding. The answer keeps the photo's DPI, 96 where it has none.
// - TestIcao: three plain tests (portrait ratio, colour, brightness).
// Usage: mono PNServiceStub.exe [prefix], by default http://localhost:8085/ as in App.config.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace Stubs
{
    static class Program
    {
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace Tempuri = "http://tempuri.org/";

        static void Main(string[] args)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(args.Length > 0 ? args[0] : "http://localhost:8085/");
            listener.Start();
            Console.WriteLine("PNService stand-in listening on " + listener.Prefixes.First());
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                XElement body;
                try
                {
                    XElement call = XDocument.Load(context.Request.InputStream).Descendants(Soap + "Body").Elements().First();
                    string name = call.Name.LocalName;
                    object result = name == "Elabora" ? (object)Elabora(call) : name == "TestIcao" ? TestIcao(call).Select(test => new XElement(Tempuri + "string", test)) : throw new NotSupportedException(name);
                    body = new XElement(Tempuri + (name + "Response"), new XElement(Tempuri + (name + "Result"), result));
                }
                catch (Exception exc)
                {
                    context.Response.StatusCode = 500;
                    body = new XElement(Soap + "Fault", new XElement("faultcode", "soap:Server"), new XElement("faultstring", exc.Message));
                }
                byte[] answer = Encoding.UTF8.GetBytes(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", body)).ToString(SaveOptions.DisableFormatting));
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.OutputStream.Write(answer, 0, answer.Length);
                context.Response.Close();
            }
        }

        static string Value(XElement call, string name) => call.Element(Tempuri + name).Value;

        static Bitmap Photo(XElement call)
        {
            using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(Value(call, "image"))))
            {
                return new Bitmap(ms);
            }
        }

        static string Elabora(XElement call)
        {
            using (Bitmap photo = Photo(call))
            {
                Rectangle part = new Rectangle(0, 0, photo.Width, photo.Height);
                if (Value(call, "zoomType") != "0")
                {
                    // The centre, cropped to 35:45.
                    if (photo.Width * 45 > photo.Height * 35)
                        part.Width = photo.Height * 35 / 45;
                    else
                        part.Height = photo.Width * 45 / 35;
                    part.X = (photo.Width - part.Width) / 2;
                    part.Y = (photo.Height - part.Height) / 2;
                }
                ImageAttributes colours = new ImageAttributes();
                if (bool.Parse(Value(call, "grey")))
                {
                    // Each of R, G and B becomes the luma 0.299 R + 0.587 G + 0.114 B.
                    colours.SetColorMatrix(new ColorMatrix(new[] { Row(0.299f), Row(0.587f), Row(0.114f), new float[] { 0, 0, 0, 1, 0 }, new float[] { 0, 0, 0, 0, 1 } }));
                }
                using (Bitmap result = new Bitmap(part.Width, part.Height))
                {
                    using (Graphics g = Graphics.FromImage(result))
                    {
                        g.DrawImage(photo, new Rectangle(0, 0, part.Width, part.Height), part.X, part.Y, part.Width, part.Height, GraphicsUnit.Pixel, colours);
                    }
                    return Convert.ToBase64String(Jpeg.Encode(result, photo.HorizontalResolution > 0 ? photo.HorizontalResolution : 96));
                }
            }
        }

        static float[] Row(float weight) => new[] { weight, weight, weight, 0, 0 };

        /// <summary>
        /// Each test answers "result;score;threshold;min;max;invalid;message", scores from 0 to 100.
        /// </summary>
        static string[] TestIcao(XElement call)
        {
            double ratio, colour = 0, light = 0;
            using (Bitmap photo = Photo(call))
            using (Bitmap sample = new Bitmap(photo, 64, 64))
            {
                ratio = (double)photo.Width / photo.Height;
                for (int y = 0; y < 64; y++)
                {
                    for (int x = 0; x < 64; x++)
                    {
                        Color c = sample.GetPixel(x, y);
                        colour += Math.Max(c.R, Math.Max(c.G, c.B)) - Math.Min(c.R, Math.Min(c.G, c.B));
                        light += 0.299 * c.R + 0.587 * c.G + 0.114 * c.B;
                    }
                }
            }
            double portrait = 35.0 / 45;
            return new[]
            {
                Test(100 * Math.Min(ratio, portrait) / Math.Max(ratio, portrait), 95, "Portrait ratio 35:45"),
                Test(100 * colour / (64 * 64 * 255), 5, "Colour photo"),
                Test(100 * light / (64 * 64 * 255), 40, "Brightness")
            };
        }

        static string Test(double score, int threshold, string message)
        {
            string result = score >= threshold ? "ICAO_OK" : score >= threshold * 0.8 ? "ICAO_WARNING" : "ICAO_KO";
            return string.Join(";", result, (int)score, threshold, 0, 100, -1, message);
        }
    }
}
