/*
 * Checks that a feed post's EndDate is written without its time while Created keeps its full
 * timestamp.
 */
using System;
using FeedPostModel = FenteRio.Data.Models.Base.FeedPostModel;
using Newtonsoft.Json;
using Xunit;

namespace FenteRio.Tests.DataModels
{
    public class FeedPostJsonTests
    {
        [Fact]
        public void EndDateTravelsAsDateOnlyWhileCreatedKeepsItsTime()
        {
            var post = new FeedPostModel.FeedPost { EndDate = new DateTime(2026, 3, 9, 17, 45, 0), Created = new DateTime(2026, 3, 1, 8, 30, 0) };

            string json = JsonConvert.SerializeObject(post);
            var back = JsonConvert.DeserializeObject<FeedPostModel.FeedPost>(json);

            // 17:45 on the EndDate is dropped on the wire, so it reads back as midnight on 9
            // March; Created comes back with its 08:30.
            Assert.Contains("\"EndDate\":\"2026-03-09\"", json);
            Assert.Equal(new DateTime(2026, 3, 9), back.EndDate);
            Assert.Equal(new DateTime(2026, 3, 1, 8, 30, 0), back.Created);
        }
    }
}
