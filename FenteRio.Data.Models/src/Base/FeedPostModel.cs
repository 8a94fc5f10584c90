/*
 * Feed post shape with its likes and file attachments. The Json.NET attribute on EndDate routes
 * that one property through DateOnlyConverter instead of the default date handling.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace FenteRio.Data.Models.Base
{
    namespace FeedPostModel
    {

        public class FeedPost
        {
            public int Id { get; set; }
            public string Title { get; set; }
            public string Content { get; set; }
            [JsonConverter(typeof(DateOnlyConverter))]
            public DateTime? EndDate { get; set; }
            public bool IsLikeAllowed { get; set; }
            public bool Pinned { get; set; }
            public string ImageUrl { get; set; }
            public DateTime Created { get; set; }
            public DateTime Modified { get; set; }
            /// <summary>
            /// LikesCount is a separate number, not derived from PostLikes.Count, so the two can
            /// differ.
            /// </summary>
            public int LikesCount { get; set; }
            public List<PostLike> PostLikes { get; set; }
            public List<PostAttachment> PostAttachments { get; set; }
            /// <summary>
            /// Version is kept as a byte array that this class never reads or compares.
            /// </summary>
            public byte[] Version { get; set; }

            // Members the data access and the app read and set.
            public string Text { get; set; }
        }

        public class PostLike
        {
            public int Id { get; set; }
            public string EmployeeId { get; set; }

        }

        public class PostAttachment
        {
            public Guid FileId { get; set; }
        }
    }
}
