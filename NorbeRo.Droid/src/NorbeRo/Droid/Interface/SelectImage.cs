/*
 * Loads a photo from a file path, turns it upright when its EXIF orientation is 90°, shrinks it to
 * fit a square bound and re-encodes it as JPEG at quality 80. rotateBitmap returns an ImageSource
 * bounded to 640 pixels for display, and BitmapTo64 returns raw bytes bounded to 1000. Each of the
 * two methods keeps its own set of three bitmap fields and disposes that set's bitmaps from its
 * previous call before decoding again. ConvertByteToImage turns such bytes back into an
 * ImageSource.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Android.Graphics;
using Android.Media;
using CommonUI.Interface;
using Plugin.CurrentActivity;
using Xamarin.Forms;

[assembly: Xamarin.Forms.Dependency(typeof(NorbeRo.Droid.Interface.SelectImage))]

namespace NorbeRo.Droid.Interface
{
    public class SelectImage : IImageProcess
    {
        /// <summary>
        /// The fields ending in 1 belong to rotateBitmap and those ending in 2 belong to
        /// BitmapTo64, so neither method disposes bitmaps the other one created.
        /// </summary>
        private Bitmap bMap1;
        private Bitmap bMapRotate1;
        private Bitmap resizedBitmap1;

        private Bitmap bMap2;
        private Bitmap bMapRotate2;
        private Bitmap resizedBitmap2;

        public async Task<ImageSource> rotateBitmap(string ImagePath)
        {
            await Task.Delay(1);

            // Disposing the previous call's bitmaps first releases their native pixel memory
            // before a new full-size decode.
            if (bMap1 != null)
            {
                bMap1.Dispose();
            }
            if (bMapRotate1 != null)
            {
                bMapRotate1.Dispose();
            }
            if (resizedBitmap1 != null)
            {
                resizedBitmap1.Dispose();
            }

            bMap1 = BitmapFactory.DecodeFile(ImagePath);
            Matrix matrix = new Matrix();

            // Only the Rotate90 EXIF value gets a rotation. Any other orientation value, or a
            // missing tag, compares unequal and leaves a 0° rotation.
            if (new ExifInterface(ImagePath).GetAttribute(ExifInterface.TagOrientation) == ((int)Orientation.Rotate90).ToString())
            {
                matrix.PostRotate(90);
            }
            else
            {
                matrix.PostRotate(0);
            }

            int width = bMap1.Width;
            int height = bMap1.Height;

            float maxSize = 640;
            // Example: a 3000×2000 photo gives min(640/3000, 640/2000) = min(0.2133, 0.32) =
            // 0.2133, so it becomes 640×427. A 600×400 image gives a scale above 1 and keeps its
            // size, so images are never enlarged.
            float scale = Math.Min(maxSize / bMap1.Width, maxSize / bMap1.Height);

            if (scale < 1)
            {
                width = (int)Math.Round(scale * bMap1.Width);
                height = (int)Math.Round(scale * bMap1.Height);
                // Scaling comes before rotation, so the matrix works on the smaller bitmap.
                // CreateBitmap takes the unrotated width and height, and a 90° turn swaps them in
                // the output.
                resizedBitmap1 = Bitmap.CreateScaledBitmap(bMap1, width, height, false);
                bMapRotate1 = Bitmap.CreateBitmap(resizedBitmap1, 0, 0, width, height, matrix, true);
            }
            else
            {
                bMapRotate1 = Bitmap.CreateBitmap(bMap1, 0, 0, width, height, matrix, true);
            }

            // The returned source encodes bMapRotate1 when the image is loaded. The next
            // rotateBitmap call disposes and replaces that field.
            return ImageSource.FromStream(() =>
            {
                MemoryStream outStream = null;
                outStream = new MemoryStream();

                bMapRotate1.Compress(Bitmap.CompressFormat.Jpeg, 80, outStream);
                outStream.Seek(0, SeekOrigin.Begin);

                return outStream;
            });
        }

        public async Task<byte[]> BitmapTo64(string ImagePath)
        {
            await Task.Delay(1);

            if (bMap2 != null)
            {
                bMap2.Dispose();
            }
            if (bMapRotate2 != null)
            {
                bMapRotate2.Dispose();
            }
            if (resizedBitmap2 != null)
            {
                resizedBitmap2.Dispose();
            }

            bMap2 = BitmapFactory.DecodeFile(ImagePath);
            Matrix matrix = new Matrix();

            if (new ExifInterface(ImagePath).GetAttribute(ExifInterface.TagOrientation) == ((int)Orientation.Rotate90).ToString())
            {
                matrix.PostRotate(90);
            }
            else
            {
                matrix.PostRotate(0);
            }

            int width = bMap2.Width;
            int height = bMap2.Height;

            float maxSize = 1000;
            // With a bound of 1000, a 4000×3000 photo scales by 0.25 to 1000×750 before the bytes
            // are produced.
            float scale = Math.Min(maxSize / bMap2.Width, maxSize / bMap2.Height);

            if(scale < 1)
            {
                width = (int)Math.Round(scale * bMap2.Width);
                height = (int)Math.Round(scale * bMap2.Height);
                resizedBitmap2 = Bitmap.CreateScaledBitmap(bMap2, width, height, false);
                bMapRotate2 = Bitmap.CreateBitmap(resizedBitmap2, 0, 0, width, height, matrix, true);
            }
            else
            {
                bMapRotate2 = Bitmap.CreateBitmap(bMap2, 0, 0, width, height, matrix, true);
            }     

            MemoryStream outStream = null;
            outStream = new MemoryStream();

            bMapRotate2.Compress(Bitmap.CompressFormat.Jpeg, 80, outStream);
            // ToArray copies the whole buffer whatever the stream position is, so no rewind is
            // needed here, unlike in the stream factories.
            return outStream.ToArray();
        }

        public ImageSource ConvertByteToImage(byte[] byteSource)
        {
            Bitmap bMapConv = null;
            // The bytes are decoded once, up front. The factory then re-encodes that same bitmap
            // as JPEG at quality 100 each time the image is loaded.
            bMapConv = BitmapFactory.DecodeByteArray(byteSource, 0, byteSource.Length);
            return ImageSource.FromStream(() =>
            {
                MemoryStream outStream = null;
                outStream = new MemoryStream();
                bMapConv.Compress(Bitmap.CompressFormat.Jpeg, 100, outStream);
                outStream.Seek(0, SeekOrigin.Begin);
                return outStream;
            });
        }
    }
}
