/*
 * Holds default settings as public static strings, grouped into static classes for main options,
 * primary and secondary image, scanner, camera and test tables. Every value, including flags such
 * as "true" and numbers such as "800", is stored as text, so any code reading them has to parse
 * it.
 */
using System.Windows;
namespace PhotoNormClient
{
    public static class G_MAIN
    {
        public static string MODE = "";
        public static string FORCESAVE = "true";
        public static string EYESALIGN = "true";
        public static string ROTATION = "true";
        public static string FULLROTATION = "false";
    }
    public static class G_PRIMARYIMAGE
    {
        public static string P_TYPEIMAGE = "jpg";
        public static string P_WIDTH = "800";
        public static string P_ZOOMTYPE = "1 - Portrait";
        public static string P_AGGRESSIVE = "false";
    }
    public static class G_SECONDARYIMAGE
    {
        public static string S_TYPEIMAGE = "jpg";
        public static string S_WIDTH = "800";
        public static string S_ZOOMTYPE = "1 - Portrait";
        public static string S_AGGRESSIVE = "false";
    }
    public static class G_SCANNER
    {
        public static string SCANNERRESOLUTION = "300";
        public static string NATIVEINTERFATE = "false";
    }
    public static class G_CAMERA
    {
        public static string SWITCH = "0 - integrated";
        public static string LIGHTON = "false";
    }
    public static class G_TEST
    {
        /// <summary>
        /// These are two-column string tables of 6 and 30 rows, and every entry starts null until
        /// assigned.
        /// </summary>
        public static string[,] ParamBase = new string[6,2];
        public static string[,] ParamICAO = new string[30,2];
    }
}
