namespace FenteRio.Droid
{
    using System;
    using Android.Graphics;
    using Android.Util;
    using Android.Runtime;
    using Java.Lang;

    /// <summary>
    /// Lru cache.
    /// </summary>
    public class LruCache : Android.Util.LruCache
    {
        /// <summary>
        /// Must be assigned before the first Put, because SizeOf calls it without a null check.
        /// </summary>
        public Func<string, Bitmap[], int> GetSizeOf;
        /// <summary>
        /// Initializes a new instance of the <see cref="T:NOVAmobile.Droid.LruCache"/> class.
        /// </summary>
        /// <param name="maxSize">Max size.</param>
        public LruCache(int maxSize) : base(maxSize)
        {

        }
        /// <summary>
        /// Sizeof the specified key and value.
        /// </summary>
        /// <returns>The size of the entry.</returns>
        /// <param name="key">Key.</param>
        /// <param name="value">Value.</param>
        protected override int SizeOf(Java.Lang.Object key, Java.Lang.Object value)
        {
            // The stored value is a Java object array of bitmaps, so it is cast back through
            // Object[] before the size callback sees it.
            return GetSizeOf((key).ToString(), ToBitmaps((Java.Lang.Object[])value));
        }

        private static Bitmap[] ToBitmaps(Java.Lang.Object[] items)
        {
            return items == null ? null : System.Array.ConvertAll(items, item => item?.JavaCast<Bitmap>());
        }

        /// <summary>
        /// Gets the <see cref="T:NOVAmobile.Droid.LruCache"/> with the specified key.
        /// </summary>
        /// <param name="key">Key.</param>
        public Bitmap[] this[string key]
        {
            get
            {
                // A missing key returns null, and the cast passes that null through unchanged.
                return ToBitmaps((Java.Lang.Object[])Get(key));
            }
        }
    }
}
