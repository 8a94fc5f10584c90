// Stand-in for ZXing.Mobile.BitmapRenderer of the ZXing.Net.Mobile package's Android part (not served
// here). It draws the barcode matrix in the foreground and background colors, one pixel per module
// as ZXing.Net scaled it, and hands the picture to Android as a PNG (the stand-in Bitmap keeps
// encoded bytes).
using System;
using System.IO;
using System.IO.Compression;
using Android.Graphics;
using ZXing.Common;
using ZXing.Rendering;

namespace ZXing.Mobile
{
    public class BitmapRenderer : IBarcodeRenderer<Bitmap>
    {
        public BitmapRenderer()
        {
            Foreground = Color.Black;
            Background = Color.White;
        }

        public Color Foreground { get; set; }
        public Color Background { get; set; }

        public Bitmap Render(BitMatrix matrix, BarcodeFormat format, string content)
        {
            return Render(matrix, format, content, new EncodingOptions());
        }

        public Bitmap Render(BitMatrix matrix, BarcodeFormat format, string content, EncodingOptions options)
        {
            // The package's renderer instead creates an ARGB_8888 bitmap of the matrix size and
            // sets its pixels with SetPixels, whereas here the same colors reach Android only as
            // PNG bytes read back by BitmapFactory.
            byte[] png = EncodePng(matrix, Foreground, Background);
            return BitmapFactory.DecodeByteArray(png, 0, png.Length);
        }

        /// <summary>
        /// Encodes the matrix as an 8-bit RGBA PNG.
        /// </summary>
        private static byte[] EncodePng(BitMatrix pMatrix, Color pForeground, Color pBackground)
        {
            int cWidth = pMatrix.Width;
            int cHeight = pMatrix.Height;

            // Each row starts with filter type 0 (none), then RGBA bytes per pixel.
            byte[] cRaw = new byte[cHeight * (1 + cWidth * 4)];
            int i = 0;
            for (int y = 0; y < cHeight; y++)
            {
                cRaw[i++] = 0;
                for (int x = 0; x < cWidth; x++)
                {
                    Color c = pMatrix[x, y] ? pForeground : pBackground;
                    cRaw[i++] = c.R;
                    cRaw[i++] = c.G;
                    cRaw[i++] = c.B;
                    cRaw[i++] = c.A;
                }
            }

            byte[] cPixels;
            using (MemoryStream ms = new MemoryStream())
            {
                using (ZLibStream z = new ZLibStream(ms, CompressionLevel.Optimal, true))
                {
                    z.Write(cRaw, 0, cRaw.Length);
                }
                cPixels = ms.ToArray();
            }

            using (MemoryStream png = new MemoryStream())
            {
                png.Write(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);

                byte[] cHeader = new byte[13];
                WriteInt(cHeader, 0, cWidth);
                WriteInt(cHeader, 4, cHeight);
                cHeader[8] = 8;  // bit depth
                cHeader[9] = 6;  // colour type RGBA
                WriteChunk(png, "IHDR", cHeader);
                WriteChunk(png, "IDAT", cPixels);
                WriteChunk(png, "IEND", new byte[0]);
                return png.ToArray();
            }
        }

        private static void WriteChunk(Stream pStream, string pType, byte[] pData)
        {
            byte[] cLength = new byte[4];
            WriteInt(cLength, 0, pData.Length);
            pStream.Write(cLength, 0, 4);

            byte[] cTypeAndData = new byte[4 + pData.Length];
            for (int i = 0; i < 4; i++)
                cTypeAndData[i] = (byte)pType[i];
            Array.Copy(pData, 0, cTypeAndData, 4, pData.Length);
            pStream.Write(cTypeAndData, 0, cTypeAndData.Length);

            byte[] cCrc = new byte[4];
            WriteInt(cCrc, 0, (int)Crc32(cTypeAndData));
            pStream.Write(cCrc, 0, 4);
        }

        private static void WriteInt(byte[] pBuffer, int pOffset, int pValue)
        {
            pBuffer[pOffset] = (byte)(pValue >> 24);
            pBuffer[pOffset + 1] = (byte)(pValue >> 16);
            pBuffer[pOffset + 2] = (byte)(pValue >> 8);
            pBuffer[pOffset + 3] = (byte)pValue;
        }

        private static uint Crc32(byte[] pData)
        {
            uint cCrc = 0xFFFFFFFF;
            foreach (byte b in pData)
            {
                cCrc ^= b;
                for (int k = 0; k < 8; k++)
                    cCrc = (cCrc & 1) != 0 ? (cCrc >> 1) ^ 0xEDB88320 : cCrc >> 1;
            }
            return ~cCrc;
        }
    }
}
