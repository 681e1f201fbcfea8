// Stand-in for AForge.Video.DirectShow, which NuGet does not serve: the camera API that
// FormOption.LoadResolution calls. It finds no camera, so the lists it gives are empty.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace AForge.Video.DirectShow
{
    public static class FilterCategory
    {
        public static readonly Guid VideoInputDevice = new Guid("860BB310-5D01-11D0-BD3B-00A0C911CE86");
    }

    public class FilterInfo
    {
        public string MonikerString { get; set; }
    }

    public class FilterInfoCollection : List<FilterInfo>
    {
        public FilterInfoCollection(Guid category) { }
    }

    public class VideoCapabilities
    {
        public Size FrameSize { get; set; }
        public int MaximumFrameRate { get; set; }
    }

    public class VideoCaptureDevice
    {
        public VideoCaptureDevice(string monikerString) { }

        public VideoCapabilities[] VideoCapabilities { get; } = new VideoCapabilities[0];
    }
}
