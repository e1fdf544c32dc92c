// Stands in for the Unity engine's WWW (written from the game's calls, not Unity's source): sends real HTTP through
// HttpClient; isDone turns true at the start of the first frame after the answer arrived.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient s_client = new HttpClient(new HttpClientHandler { UseCookies = false })
        {
            Timeout = TimeSpan.FromSeconds(30)
        };

        /// <summary>Requests sent and not yet answered (EngineHost.RequestsInFlight).</summary>
        internal static int s_inFlight;

        readonly Task<Result> m_task;
        Result m_result;
        bool m_done;

        sealed class Result
        {
            public byte[] Bytes = new byte[0];
            public string Error;
            public Dictionary<string, string> Headers = new Dictionary<string, string>();
        }

        public WWW(string url) : this(url, null, null) { }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            m_task = Send(url, postData, headers);
            s_inFlight++;
            EngineHost.Poll(() => m_task.IsCompleted, () =>
            {
                s_inFlight--;
                m_result = m_task.IsFaulted || m_task.IsCanceled
                    ? new Result { Error = m_task.Exception != null ? m_task.Exception.GetBaseException().Message : "Request cancelled" }
                    : m_task.Result;
                m_done = true;
            });
        }

        static async Task<Result> Send(string url, byte[] postData, Dictionary<string, string> headers)
        {
            Result r = new Result();
            try
            {
                using (HttpRequestMessage req = new HttpRequestMessage(postData != null ? HttpMethod.Post : HttpMethod.Get, url))
                {
                    if (postData != null) req.Content = new ByteArrayContent(postData);
                    if (headers != null)
                    {
                        foreach (KeyValuePair<string, string> h in headers)
                        {
                            if (h.Value == null) continue;
                            if (req.Content != null && h.Key.StartsWith("Content-", StringComparison.OrdinalIgnoreCase))
                            {
                                req.Content.Headers.Remove(h.Key);
                                req.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                            }
                            else req.Headers.TryAddWithoutValidation(h.Key, h.Value);
                        }
                    }
                    using (HttpResponseMessage resp = await s_client.SendAsync(req).ConfigureAwait(false))
                    {
                        r.Bytes = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                        r.Headers["STATUS"] = "HTTP/" + resp.Version.ToString(2) + " " + (int)resp.StatusCode + " " + resp.ReasonPhrase;
                        foreach (var h in resp.Headers) r.Headers[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
                        foreach (var h in resp.Content.Headers) r.Headers[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
                        if (!resp.IsSuccessStatusCode) r.Error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
                    }
                }
            }
            catch (Exception e)
            {
                r.Error = e.GetBaseException().Message;
            }
            return r;
        }

        public string url { get; private set; }
        public bool isDone { get { return m_done; } }
        public override bool keepWaiting { get { return !m_done; } }
        /// <summary>
        /// Jumps straight from 0 to 1, unlike Unity, where progress rises with the download.
        /// </summary>
        public float progress { get { return m_done ? 1f : 0f; } }

        public string error { get { return m_done ? m_result.Error : null; } }
        public byte[] bytes { get { return m_done ? m_result.Bytes : new byte[0]; } }
        public string text { get { return m_done ? Encoding.UTF8.GetString(m_result.Bytes) : ""; } }
        public Dictionary<string, string> responseHeaders { get { return m_done ? m_result.Headers : new Dictionary<string, string>(); } }

        /// <summary>
        /// Does nothing, so an unanswered request still runs to its end, unlike Unity, where
        /// Dispose aborts a download that is still going.
        /// </summary>
        public void Dispose() { }
    }

    public static class StackTraceUtility
    {
        public static string ExtractStackTrace() { return new System.Diagnostics.StackTrace(1, true).ToString(); }
    }
}
