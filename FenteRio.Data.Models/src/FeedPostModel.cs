/*
 * Extends the base feed post model with like state, like count and pinned state, all of which
 * notify bindings when set. The base post-like model is exposed unchanged. Each setter stores its
 * value and raises PropertyChanged with its own name through CallerMemberName, without checking
 * whether the value changed.
 */
using FenteRio.Data.Models.Base;
using SQLite;
using SQLiteNetExtensions.Attributes;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace FenteRio.Data.Models
{
    namespace FeedPostModel
    {

        #region FeedPost

        public class FeedPost : Base.FeedPostModel.FeedPost, INotifyPropertyChanged
        {
            private bool _isLiked;
            private int _likesCount;
            private bool _pinned;

            public bool IsLiked
            {
                get { return _isLiked; }
                set
                {
                    _isLiked = value;
                    OnPropertyChanged();
                }
            }

            /// <summary>
            /// The count is stored as given. Setting IsLiked does not adjust it, so callers update
            /// both.
            /// </summary>
            public int LikesCount
            {
                get { return _likesCount; }
                set
                {
                    _likesCount = value;
                    OnPropertyChanged();
                }
            }

            public bool Pinned
            {
                get { return _pinned; }
                set
                {
                    _pinned = value;
                    OnPropertyChanged();
                }
            }

            public event PropertyChangedEventHandler PropertyChanged;
            protected void OnPropertyChanged(
            [CallerMemberName] string propertyName = null)
            {
                // Copying the handler to a local first means a subscriber removed between the null
                // check and the call cannot cause a null invocation.
                var changed = PropertyChanged;
                if (changed == null)
                    return;

                changed.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion FeedPost

        #region PostLike

        public class PostLike : Base.FeedPostModel.PostLike
        {
        }

        #endregion PostLike
    }
}
