using System;
using Android.Graphics;
using Android.Util;
using Java.Lang;

namespace NorbeRo.Droid
{
    /// <summary>
    /// Bitmap-array cache whose entry size comes from the GetSizeOf delegate, measured in the same
    /// units as maxSize.
    /// </summary>
    public class LruCache : Android.Util.LruCache
    {
        /// <summary>
        /// Must be assigned before the first Put; SizeOf calls it without a null check.
        /// </summary>
        public Func<string, Bitmap[], int> GetSizeOf;
        public LruCache(int maxSize) : base(maxSize)
        {
        }
        protected override int SizeOf(Java.Lang.Object key, Java.Lang.Object value)
        {
            return GetSizeOf(key.ToString(), (Bitmap[])value);
        }
        //Help for Indexer
        public new Bitmap[] this[string key]
        {
            // Returns null when the key is absent or has been evicted.
            get
            {
                //Type cast from Java Object to Xamarin / C# Type, int, bool, Stream, Bitmap etc
                return (Bitmap[])this.Get(key);
            }
        }
    }
}
