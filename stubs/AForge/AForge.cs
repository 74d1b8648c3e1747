// Stand-in for the AForge.Video.DirectShow library, DirectShow and the camera (Windows-only).
// Only the members that WebCam calls. Its one camera is listed only while the environment variable
// STUB_CAMERA_FRAME names an image file; each frame is a copy of that image at 96 DPI, delivered
// five times a second on the camera's own thread until it is stopped.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;

namespace AForge.Video
{
    public delegate void NewFrameEventHandler(object sender, NewFrameEventArgs eventArgs);

    public class NewFrameEventArgs : EventArgs
    {
        public NewFrameEventArgs(Bitmap frame)
        {
            Frame = frame;
        }

        public Bitmap Frame { get; }
    }
}

namespace AForge.Video.DirectShow
{
    public static class FilterCategory
    {
        public static readonly Guid VideoInputDevice = new Guid("860BB310-5D01-11D0-BD3B-00A0C911CE86");
    }

    public class FilterInfo
    {
        internal FilterInfo(string name, string monikerString)
        {
            Name = name;
            MonikerString = monikerString;
        }

        public string Name { get; }

        public string MonikerString { get; }
    }

    public class FilterInfoCollection : List<FilterInfo>
    {
        public FilterInfoCollection(Guid category)
        {
            string frame = Environment.GetEnvironmentVariable("STUB_CAMERA_FRAME");
            if (category == FilterCategory.VideoInputDevice && File.Exists(frame))
                Add(new FilterInfo("Stand-in camera", frame));
        }
    }

    public class VideoCaptureDevice
    {
        private readonly string frameFile;
        private readonly ManualResetEvent stop = new ManualResetEvent(false);
        private Thread thread;

        public VideoCaptureDevice(string deviceMoniker)
        {
            frameFile = deviceMoniker;
        }

        public event AForge.Video.NewFrameEventHandler NewFrame;

        public bool IsRunning => thread != null && thread.IsAlive;

        public void Start()
        {
            stop.Reset();
            thread = new Thread(Run) { IsBackground = true };
            thread.Start();
        }

        public void SignalToStop() => stop.Set();

        public void WaitForStop() => thread?.Join();

        private void Run()
        {
            using (Bitmap image = new Bitmap(frameFile))
            {
                do
                {
                    // The frame is the camera's: it is disposed once the handlers return.
                    using (Bitmap frame = new Bitmap(image))
                    {
                        frame.SetResolution(96, 96);
                        NewFrame?.Invoke(this, new AForge.Video.NewFrameEventArgs(frame));
                    }
                } while (!stop.WaitOne(200));
            }
        }
    }
}
