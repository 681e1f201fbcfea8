// Stand-in for the maker's TGMTcs library (not to be had): written from its callers in this repo.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace TGMTcs
{
    public class TGMTimage
    {
        /// <summary>
        /// The bitmap as JPEG bytes in base64.
        /// </summary>
        public static string ImageToBase64(Bitmap bitmap)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Jpeg);
                return Convert.ToBase64String(stream.ToArray());
            }
        }
    }
}
