// Part of the stand-in for the vendor's web services: the home page's company feed (feed/Posts:
// list with the X-Pagination header, post, edit, like, unlike) and announcement
// (Notifications/Get). These are HR gateway calls: the session's bearer JWT, bare JSON answers,
// HTTP status codes for refusals.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FenteRio.Server
{
    public class FeedPostRecord
    {
        public int Id { get; set; }
        public string ClientID { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public bool Pinned { get; set; }
        public DateTime Created { get; set; }
        public DateTime Modified { get; set; }
        public DateTime? EndDate { get; set; }
        public int AuthorSeq { get; set; }
        /// <summary>Like id -> the employee who liked.</summary>
        public Dictionary<int, int> Likes { get; } = new Dictionary<int, int>();
    }

    public partial class Routes
    {
        private readonly List<FeedPostRecord> _posts = new List<FeedPostRecord>();
        private readonly HashSet<string> _feedsLoaded = new HashSet<string>();
        private int _likeSeq = 0;

        private void AddFeedRoutes()
        {
            Add("feed/Posts", c => WithJwt(c, s => Feed(c, s)), true);
            Add("Notifications/Get", c => WithJwt(c, s => s.Company.announcement == null
                ? (object)new Reply { StatusCode = 204 }
                : new JObject
                {
                    ["Id"] = s.Company.announcement.id,
                    ["CompanyId"] = int.TryParse(s.Company.cid, out int nCid) ? nCid : 0,
                    ["Title"] = s.Company.announcement.title,
                    ["Message"] = s.Company.announcement.message,
                    ["Published"] = s.Company.announcement.published
                }));
        }

        private List<FeedPostRecord> PostsOf(SeedCompany pCompany)
        {
            if (_feedsLoaded.Add(pCompany.clientId))
            {
                _posts.AddRange(pCompany.feedPosts.Select(p => new FeedPostRecord
                {
                    Id = p.id, ClientID = pCompany.clientId, Title = p.title, Content = p.content, Pinned = p.pinned,
                    Created = p.created, Modified = p.created, EndDate = p.endDate, AuthorSeq = p.authorSeq
                }));
            }
            return _posts.Where(p => p.ClientID == pCompany.clientId).ToList();
        }

        private JObject PostJson(SeedCompany pCompany, FeedPostRecord pPost)
        {
            return new JObject
            {
                ["Id"] = pPost.Id,
                ["Title"] = pPost.Title,
                ["Content"] = pPost.Content,
                ["EndDate"] = pPost.EndDate,
                ["IsLikeAllowed"] = true,
                ["Pinned"] = pPost.Pinned,
                ["Created"] = pPost.Created,
                ["Modified"] = pPost.Modified,
                ["LikesCount"] = pPost.Likes.Count,
                ["PostLikes"] = new JArray(pPost.Likes.Select(l => new JObject { ["Id"] = l.Key, ["EmployeeId"] = pCompany.FindEmployee(l.Value)?.id })),
                ["PostAttachments"] = new JArray()
            };
        }

        /// <summary>
        /// GET: the posts still current (pinned first, then newest), one page (PageNumber from 1,
        /// PageSize) with the totals in X-Pagination. POST: a supervisor posts (403 for others; 400
        /// without a title). PUT {id}: its author edits it. POST {id}/likes: one like per employee
        /// (409 for a second). DELETE {id}/likes/{likeId}: the employee's own like.
        /// </summary>
        private object Feed(Call pCall, Session pSession)
        {
            SeedCompany oCompany = pSession.Company;
            List<FeedPostRecord> lPosts = PostsOf(oCompany);
            FeedPostRecord oPost = pCall.Tail.Count > 0 && int.TryParse(pCall.Tail[0], out int nId) ? lPosts.FirstOrDefault(p => p.Id == nId) : null;
            bool lLikes = pCall.Tail.Count > 1 && string.Equals(pCall.Tail[1], "likes", StringComparison.OrdinalIgnoreCase);
            if (pCall.Tail.Count > 0 && oPost == null)
                return new Reply { StatusCode = 404 };

            if (pCall.Method == "GET" && oPost == null)
            {
                int nPage = Math.Max(1, pCall.GetInt(1, "PageNumber"));
                int nSize = Math.Max(1, pCall.GetInt(20, "PageSize"));
                var lCurrent = lPosts.Where(p => p.EndDate == null || p.EndDate > _state.Now())
                                     .OrderByDescending(p => p.Pinned).ThenByDescending(p => p.Created).ToList();
                Reply oReply = new Reply
                {
                    ContentType = "application/json",
                    Text = new JArray(lCurrent.Skip((nPage - 1) * nSize).Take(nSize).Select(p => PostJson(oCompany, p))).ToString(Formatting.None)
                };
                oReply.Headers["X-Pagination"] = JsonConvert.SerializeObject(new { TotalItemsCount = lCurrent.Count, TotalPageCount = (lCurrent.Count + nSize - 1) / nSize });
                return oReply;
            }
            if (pCall.Method == "POST" && lLikes)
            {
                if (oPost.Likes.ContainsValue(pSession.User.employeeSeq))
                    return new Reply { StatusCode = 409, Text = "Already liked." };
                int nLike = ++_likeSeq;
                oPost.Likes[nLike] = pSession.User.employeeSeq;
                return new JObject { ["Id"] = nLike, ["EmployeeId"] = oCompany.FindEmployee(pSession.User.employeeSeq)?.id };
            }
            if (pCall.Method == "DELETE" && lLikes && pCall.Tail.Count > 2)
            {
                if (!int.TryParse(pCall.Tail[2], out int nLike) || !oPost.Likes.TryGetValue(nLike, out int nBy) || nBy != pSession.User.employeeSeq)
                    return new Reply { StatusCode = 404 };
                oPost.Likes.Remove(nLike);
                return new Reply { StatusCode = 204 };
            }
            if (pCall.Method == "POST" || pCall.Method == "PUT")
            {
                JObject oBody = pCall.Body as JObject;
                if (!pSession.User.isUser || (oPost != null && oPost.AuthorSeq != pSession.User.employeeSeq))
                    return new Reply { StatusCode = 403 };
                if (oBody == null || string.IsNullOrWhiteSpace((string)oBody["Title"]))
                    return new Reply { StatusCode = 400, Text = "A post needs a title." };
                if (oPost == null)
                {
                    oPost = new FeedPostRecord { Id = _posts.Count == 0 ? 1 : _posts.Max(p => p.Id) + 1, ClientID = oCompany.clientId, AuthorSeq = pSession.User.employeeSeq, Created = _state.Now() };
                    _posts.Add(oPost);
                }
                oPost.Title = (string)oBody["Title"];
                oPost.Content = (string)oBody["Content"] ?? "";
                oPost.Pinned = (bool?)oBody["Pinned"] ?? false;
                oPost.EndDate = oBody["EndDate"]?.Type == JTokenType.Date ? (DateTime?)oBody["EndDate"] : null;
                oPost.Modified = _state.Now();
                return PostJson(oCompany, oPost);
            }
            return new Reply { StatusCode = 405 };
        }
    }
}
