/*
 * Shared fixtures for the data access tests. DataAccessCollection makes them run one at a time.
 * LocalWebApi picks a free loopback port and starts an HttpListener with a background loop. That
 * loop records each request in Requests and answers it with the test's JSON until Dispose stops
 * the listener. TempContext opens a DataContext on a new SQLite file. Callers dispose it to close
 * the connection and then call Delete to reset the connection pool and remove the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using FenteRio.DataAccess;
using SQLite;
using Xunit;

namespace FenteRio.Tests.DataAccess
{
    /// <summary>
    /// The data access keeps its current context in the static DataContext.self, so its tests run
    /// one after another.
    /// </summary>
    [CollectionDefinition("DataAccess", DisableParallelization = true)]
    public class DataAccessCollection
    {
    }

    /// <summary>
    /// One request as the local listener received it.
    /// </summary>
    public class ReceivedRequest
    {
        public string Method;
        public string PathAndQuery;
        public string Body;
        public string ContentType;
        /// <summary>
        /// Case-insensitive, so a test can look up "content-type" or "Content-Type" alike.
        /// </summary>
        public Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
    }

    /// <summary>
    /// An HttpListener on a free local port that records each request and answers it with the
    /// JSON the test gives.
    /// </summary>
    public sealed class LocalWebApi : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly Func<ReceivedRequest, string> _answer;
        public readonly List<ReceivedRequest> Requests = new List<ReceivedRequest>();
        public readonly string BaseUri;

        public LocalWebApi(Func<ReceivedRequest, string> pAnswer)
        {
            _answer = pAnswer;
            // HttpListener needs a concrete port in its prefix, so a free one is found first, and
            // the trailing slash in BaseUri is required by the prefix syntax.
            int iPort = FreePort();
            BaseUri = "http://127.0.0.1:" + iPort + "/";
            _listener.Prefixes.Add(BaseUri);
            _listener.Start();
            // The loop runs in the background and is not awaited; it ends once the listener stops.
            Task.Run(Loop);
        }

        private static int FreePort()
        {
            // Port 0 makes the system assign any free port, which is read back and released so the
            // listener can take it.
            var oSocket = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            oSocket.Start();
            int iPort = ((IPEndPoint)oSocket.LocalEndpoint).Port;
            oSocket.Stop();
            return iPort;
        }

        private async Task Loop()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext oContext;
                try
                {
                    // GetContextAsync throws once the listener is stopped or closed, which ends
                    // the loop quietly.
                    oContext = await _listener.GetContextAsync();
                }
                catch
                {
                    return;
                }

                var oRequest = new ReceivedRequest
                {
                    Method = oContext.Request.HttpMethod,
                    PathAndQuery = oContext.Request.Url.PathAndQuery,
                    ContentType = oContext.Request.ContentType,
                };
                foreach (string cKey in oContext.Request.Headers.AllKeys)
                    oRequest.Headers[cKey] = oContext.Request.Headers[cKey];
                using (var oReader = new StreamReader(oContext.Request.InputStream, Encoding.UTF8))
                    oRequest.Body = await oReader.ReadToEndAsync();
                // Requests is read by the test while this loop adds to it, so additions are
                // locked.
                lock (Requests)
                    Requests.Add(oRequest);

                // A null answer is sent as an empty body.
                byte[] aAnswer = Encoding.UTF8.GetBytes(_answer(oRequest) ?? "");
                oContext.Response.ContentType = "application/json";
                // The length is set before the body is written, because HttpListener sends the
                // headers with the first write.
                oContext.Response.ContentLength64 = aAnswer.Length;
                await oContext.Response.OutputStream.WriteAsync(aAnswer, 0, aAnswer.Length);
                oContext.Response.Close();
            }
        }

        public void Dispose()
        {
            try { _listener.Stop(); } catch { }
            _listener.Close();
        }
    }

    /// <summary>
    /// A data context on its own SQLite file in the temp folder, removed again on dispose.
    /// </summary>
    public sealed class TempContext : IDisposable
    {
        public readonly string DbPath;
        public readonly SQLiteAsyncConnection Connection;
        public readonly DataContext Context;

        public TempContext(string pDbPath = null)
        {
            // A new Guid per instance gives each test its own file, unless a path is passed in to
            // reopen an existing database.
            DbPath = pDbPath ?? Path.Combine(Path.GetTempPath(), "fenterio-h007-" + Guid.NewGuid().ToString("N") + ".db");
            Connection = new SQLiteAsyncConnection(DbPath);
            // The context runs on this connection, with "1.0" as its second constructor argument.
            Context = new DataContext(Connection, "1.0");
        }

        public void Dispose()
        {
            // Blocks until the connection is closed, so the file can be reopened or deleted right
            // after.
            Connection.CloseAsync().Wait();
        }

        public static void Delete(string pDbPath)
        {
            // Resetting the pool drops cached connections that may still hold the file open; a
            // failed delete is ignored.
            SQLiteAsyncConnection.ResetPool();
            try { File.Delete(pDbPath); } catch { }
        }
    }
}
