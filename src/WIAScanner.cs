/*
 * Acquires pages from WIA scanners and saves each as a JPEG. Scanners are listed by device ID, or
 * chosen in WIA's own dialogs. Both Scan overloads hand a connected device to Acquisisci, which
 * sets the resolution on the device's first item and transfers one JPEG per page to Salva.
 * ScanNativeInterface skips Acquisisci and saves the dialog's single image as page 1.
 */
using System.Collections.Generic;
using System.IO;
using WIA;

namespace PhotoNormClient
{
    /// <summary>
    /// Acquires pages through WIA and writes them as JPEG under path\Images: the first page as
    /// Scanner.jpg, replacing an earlier one.
    /// </summary>
    static class WIAScanner
    {
        /// <summary>
        /// Matched against each property's PropertyID in Acquisisci, which gives both the same
        /// value.
        /// </summary>
        private const int WIA_HORIZONTAL_RESOLUTION = 6147;
        private const int WIA_VERTICAL_RESOLUTION = 6148;

        public static List<string> GetDevices()
        {
            List<string> devices = new List<string>();
            // Only scanner-type devices are kept, so the list is empty when no scanner is
            // attached.
            foreach (DeviceInfo info in new DeviceManager().DeviceInfos)
            {
                if (info.Type == WiaDeviceType.ScannerDeviceType)
                {
                    devices.Add(info.DeviceID);
                }
            }
            return devices;
        }

        /// <summary>
        /// The scanner is picked through WIA's select-device dialog.
        /// </summary>
        public static void Scan(string path, string res)
        {
            Device device = new CommonDialog().ShowSelectDevice(WiaDeviceType.ScannerDeviceType, true, false);
            // This is null when the user cancels the dialog, and then nothing is scanned.
            if (device != null)
            {
                Acquisisci(device, 1, path, res);
            }
        }

        public static void Scan(string deviceId, int pages, string path, string res)
        {
            // An ID that matches no device does nothing and raises no error.
            foreach (DeviceInfo info in new DeviceManager().DeviceInfos)
            {
                if (info.DeviceID == deviceId)
                {
                    Acquisisci(info.Connect(), pages, path, res);
                }
            }
        }

        /// <summary>
        /// WIA's own acquire dialog, where the user sets the resolution, so res is not used.
        /// </summary>
        public static void ScanNativeInterface(string path, string res)
        {
            ImageFile image = new CommonDialog().ShowAcquireImage(WiaDeviceType.ScannerDeviceType, WiaImageIntent.ColorIntent, WiaImageBias.MaximizeQuality, FormatID.wiaFormatJPEG, false, true, false);
            if (image != null)
            {
                Salva(image, path, 1);
            }
        }

        private static void Acquisisci(Device device, int pages, string path, string res)
        {
            // WIA collections count from 1, so this is the device's first item.
            Item item = device.Items[1];
            foreach (Property property in item.Properties)
            {
                if (property.PropertyID == WIA_HORIZONTAL_RESOLUTION || property.PropertyID == WIA_VERTICAL_RESOLUTION)
                {
                    // res must be an integer string, because int.Parse throws on anything else
                    // before any page is transferred.
                    property.Value = int.Parse(res);
                }
            }
            // Each transfer is one page: with pages 3, the files are Scanner.jpg, Scanner2.jpg and
            // Scanner3.jpg.
            for (int page = 1; page <= pages; page++)
            {
                Salva((ImageFile)item.Transfer(FormatID.wiaFormatJPEG), path, page);
            }
        }

        private static void Salva(ImageFile image, string path, int page)
        {
            string NomeFile = Path.Combine(path, "Images", page == 1 ? "Scanner.jpg" : "Scanner" + page + ".jpg");
            // WIA does not overwrite a file.
            File.Delete(NomeFile);
            image.SaveFile(NomeFile);
        }
    }
}
