/*
 * Downscales photos and turns them into Xamarin.Forms images or JPEG bytes. It decodes an image
 * file and rotates it 90 degrees when its EXIF orientation is 6. It shrinks it so neither side
 * exceeds a limit, then re-encodes it as JPEG. Each public method keeps its intermediate bitmaps
 * in its own set of fields and disposes them at the start of its next call.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Android.Content;
using Android.Database;
using Android.Graphics;
using Android.Media;
using Android.Net;
using Android.Provider;
using Android.Runtime;
using Android.Util;
using Xamarin.Forms;
using Xamarin.Essentials;

[assembly: Xamarin.Forms.Dependency(typeof(FenteRio.Droid.Interface.SelectImage))]

namespace FenteRio.Droid.Interface
{
    public class SelectImage : CommonUI.Interface.IImageProcess
    {
        /// <summary>
        /// The preview path owns these bitmaps. They live past the method because the returned
        /// ImageSource compresses bMapRotate1 only when its stream is requested.
        /// </summary>
        private Bitmap bMap1 = null,bMapRotate1 = null, resizedBitmap1 = null;
        /// <summary>
        /// BitmapTo64 owns a separate set, so one method never disposes bitmaps the other is still
        /// using.
        /// </summary>
        private Bitmap bMap2 = null, bMapRotate2 = null, resizedBitmap2 = null;

        /// <summary>
        /// Disposing the previous call's bitmaps here keeps at most one decoded set alive for this
        /// path.
        /// </summary>
        public async Task<ImageSource> rotateBitmap(string ImagePath)
        {
            await Task.Delay(1);
            if (bMap1 != null)
                bMap1.Dispose();
            if (bMapRotate1 != null)
                bMapRotate1.Dispose();
            if (resizedBitmap1 != null)
                resizedBitmap1.Dispose();

            bMap1 = BitmapFactory.DecodeFile(ImagePath);
            Matrix matrix = new Matrix();
            ExifInterface ei = new ExifInterface(ImagePath);
            // Any orientation value other than "6", including a missing tag, leaves the matrix as
            // a zero rotation.
            bool Is6 = (ei.GetAttribute(ExifInterface.TagOrientation) == "6");
            if (Is6)
            {
                matrix.PostRotate(90);
            }
            else
            {
                matrix.PostRotate(0);
            }

            int width = bMap1.Width;
            int height = bMap1.Height;
            float standward = 640;
            // The smaller ratio fits both sides within 640. For example, 3264x2448 gives
            // min(0.196, 0.261) = 0.196, so the image becomes 640x480, or 480x640 after rotation.
            // A ratio of 1 or more means the image already fits and is never enlarged.
            float scaleSize = Math.Min(standward / bMap1.Width, standward / bMap1.Height);
            if (scaleSize < 1.0f)
            {
                width = (int)Math.Round(scaleSize * bMap1.Width);
                height = (int)Math.Round(scaleSize * bMap1.Height);

                resizedBitmap1 = Bitmap.CreateScaledBitmap(bMap1, width, height, false);
                bMapRotate1 = Bitmap.CreateBitmap(resizedBitmap1, 0, 0, width, height, matrix, true);
            }
            else
            {
                bMapRotate1 = Bitmap.CreateBitmap(bMap1, 0, 0, width, height, matrix, true);
            }

            // The factory reads the field when called, so it compresses whichever bitmap
            // bMapRotate1 holds at that moment. Each call yields a fresh stream rewound to the
            // start.
            return ImageSource.FromStream(() =>
            {
                var Stream1 = new MemoryStream();
                bMapRotate1.Compress(Bitmap.CompressFormat.Jpeg, 80, Stream1);
                Stream1.Seek(0, SeekOrigin.Begin);
                return Stream1;
            });
        }

        public async Task<byte[]> BitmapTo64(string ImagePath)
        {
            await Task.Delay(1);
            if (bMap2 != null)
                bMap2.Dispose();
            if (bMapRotate2 != null)
                bMapRotate2.Dispose();
            if (resizedBitmap2 != null)
                resizedBitmap2.Dispose();

            bMap2 = BitmapFactory.DecodeFile(ImagePath);
            Matrix matrix = new Matrix();
            ExifInterface ei = new ExifInterface(ImagePath);
            bool Is6 = (ei.GetAttribute(ExifInterface.TagOrientation) == "6");
            if (Is6)
            {
                matrix.PostRotate(90);
            }
            else
            {
                matrix.PostRotate(0);
            }

            int width = bMap2.Width;
            int height = bMap2.Height;
            // This uses the same steps as rotateBitmap with a 1000-pixel limit. For example,
            // 4000x3000 scales by 0.25 to 1000x750.
            float standward = 1000;
            float scaleSize = Math.Min(standward / bMap2.Width, standward / bMap2.Height);
            if (scaleSize < 1.0f)
            {
                width = (int)Math.Round(scaleSize * bMap2.Width);
                height = (int)Math.Round(scaleSize * bMap2.Height);

                resizedBitmap2 = Bitmap.CreateScaledBitmap(bMap2, width, height, false);
                bMapRotate2 = Bitmap.CreateBitmap(resizedBitmap2, 0, 0, width, height, matrix, true);
            }
            else
            {
                bMapRotate2 = Bitmap.CreateBitmap(bMap2, 0, 0, width, height, matrix, true);
            }

            // The bytes are returned directly, so nothing here depends on the bitmap fields after
            // the method ends.
            MemoryStream Stream = new MemoryStream();
            bMapRotate2.Compress(Bitmap.CompressFormat.Jpeg, 80, Stream);
            return Stream.ToArray();
        }

        /// <summary>
        /// The decoded bitmap is captured by the stream factory. It is re-encoded at JPEG quality
        /// 100 each time the image source opens a stream.
        /// </summary>
        public ImageSource ConvertByteToImage(byte[] byteSource)
        {
            Bitmap bMapConv = null;
            bMapConv = BitmapFactory.DecodeByteArray(byteSource, 0, byteSource.Length);
            return ImageSource.FromStream(() =>
                {
                    var MStream = new MemoryStream();
                    bMapConv.Compress(Bitmap.CompressFormat.Jpeg, 100, MStream);
                    MStream.Seek(0, SeekOrigin.Begin);
                    return MStream;
                });
        }
    }
}
