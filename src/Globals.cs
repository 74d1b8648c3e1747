/*
 * Shares a settings file name and a refresh flag as mutable static fields.
 */
namespace PhotoNormClient
{
    class Globals
    {
      public static string NomeXML = "PNIni.xml";
      public static bool Refresh=false;
    }
}
