// Stand-in for WIA (Windows Image Acquisition, a Windows COM service) and the scanner behind it.
// Only the members that WIAScanner calls. Its one flatbed scanner is listed only while the
// environment variable STUB_SCANNER_PAGE names an image file: that image is the scanned page, and
// it comes out at the resolution set on the item, as its DPI. Its dialogs pick that scanner with
// no window.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace WIA
{
    public enum WiaDeviceType { UnspecifiedDeviceType = 0, ScannerDeviceType = 1, CameraDeviceType = 2, VideoDeviceType = 3 }

    public enum WiaImageIntent { UnspecifiedIntent = 0, ColorIntent = 1, GrayscaleIntent = 2, TextIntent = 4 }

    public enum WiaImageBias { MinimizeSize = 65536, MaximizeQuality = 131072 }

    public static class FormatID
    {
        public const string wiaFormatJPEG = "{B96B3CAE-0728-11D3-9D7B-0000F81EF32E}";
    }

    public class DeviceManager
    {
        public DeviceInfos DeviceInfos
        {
            get
            {
                DeviceInfos infos = new DeviceInfos();
                string page = Environment.GetEnvironmentVariable("STUB_SCANNER_PAGE");
                if (File.Exists(page)) infos.Add(new DeviceInfo(page));
                return infos;
            }
        }
    }

    /// <summary>
    /// A plain List numbered from 0, unlike WIA's DeviceInfos, which is numbered from 1 as Items
    /// is.
    /// </summary>
    public class DeviceInfos : List<DeviceInfo> { }

    public class DeviceInfo
    {
        private readonly string page;

        internal DeviceInfo(string page)
        {
            this.page = page;
        }

        public string DeviceID => "{6BDD1FC6-810F-11D0-BEC7-08002BE2092F}\\0000";

        public WiaDeviceType Type => WiaDeviceType.ScannerDeviceType;

        public Device Connect() => new Device(page);
    }

    public class Device
    {
        internal Device(string page)
        {
            Items = new Items { new Item(page) };
        }

        public Items Items { get; }
    }

    /// <summary>Numbered from 1, as in WIA.</summary>
    public class Items : List<Item>
    {
        public new Item this[int index] => base[index - 1];
    }

    public class Item
    {
        public const int HorizontalResolution = 6147, VerticalResolution = 6148;
        private readonly string page;

        internal Item(string page)
        {
            this.page = page;
            Properties = new List<Property> { new Property(HorizontalResolution, 100), new Property(VerticalResolution, 100) };
        }

        public List<Property> Properties { get; }

        public object Transfer(string formatId)
        {
            // Only JPEG is transferred in this stub; WIA also transfers other formats such as BMP
            // or PNG.
            if (formatId != FormatID.wiaFormatJPEG) throw new NotSupportedException(formatId);
            // Only the horizontal resolution is read here, and it is used for both axes.
            int dpi = Convert.ToInt32(Properties.Find(p => p.PropertyID == HorizontalResolution).Value);
            using (Bitmap scan = new Bitmap(page))
            {
                return new ImageFile(Stubs.Jpeg.Encode(scan, dpi));
            }
        }
    }

    public class Property
    {
        internal Property(int id, object value)
        {
            PropertyID = id;
            Value = value;
        }

        public int PropertyID { get; }

        public object Value { get; set; }
    }

    public class ImageFile
    {
        private readonly byte[] data;

        internal ImageFile(byte[] data)
        {
            this.data = data;
        }

        /// <summary>Like WIA, refuses to overwrite a file.</summary>
        public void SaveFile(string fileName)
        {
            if (File.Exists(fileName)) throw new IOException("File exists: " + fileName);
            File.WriteAllBytes(fileName, data);
        }
    }

    public class CommonDialog
    {
        public Device ShowSelectDevice(WiaDeviceType deviceType, bool alwaysSelectDevice, bool cancelError)
        {
            foreach (DeviceInfo info in new DeviceManager().DeviceInfos)
            {
                // Ignores alwaysSelectDevice and cancelError and shows no window, unlike WIA,
                // which can show a device chooser.
                if (info.Type == deviceType) return info.Connect();
            }
            throw new InvalidOperationException("No WIA device of type " + deviceType);
        }

        public ImageFile ShowAcquireImage(WiaDeviceType deviceType, WiaImageIntent intent, WiaImageBias bias, string formatId, bool alwaysSelectDevice, bool useCommonUI, bool cancelError)
        {
            return (ImageFile)ShowSelectDevice(deviceType, alwaysSelectDevice, cancelError).Items[1].Transfer(formatId);
        }
    }
}
