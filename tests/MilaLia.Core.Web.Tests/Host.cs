/*
 * Fakes the two things the web host needs so that controls can be driven in-process. Browser
 * stands in for the web server's request object: it answers a fixed GET request for the root path,
 * exposes only the headers passed to its constructor, and keeps the response headers and the bytes
 * written in memory. Follow runs a gateway link against a fresh Browser and returns it for
 * inspection. Wait.Until polls a condition every 50 ms and fails the test once the time limit
 * passes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Web;
using Gizmox.WebGUI.Common.Gateways;
using Gizmox.WebGUI.Forms;
using Xunit;

// The host's state (current context, open forms, styles) is shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MilaLia.Core.Web.Tests
{
    /// <summary>
    /// A browser request as the web server hands it to System.Web; it keeps the response.
    /// </summary>
    public class Browser : HttpWorkerRequest
    {
        /// <summary>
        /// Built with the default comparer, so request header lookups by name are case-sensitive.
        /// </summary>
        private readonly Dictionary<string, string> requestHeaders;
        /// <summary>
        /// Response headers are matched ignoring case, so a test can read "content-type" whatever
        /// casing the handler used.
        /// </summary>
        public readonly Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public readonly MemoryStream Body = new MemoryStream();

        public Browser(params string[] headerPairs)
        {
            // Arguments are read as name, value, name, value. An odd trailing name is dropped
            // because Length / 2 truncates, e.g. 5 strings give 2 headers. A repeated name makes
            // ToDictionary throw.
            requestHeaders = Enumerable.Range(0, headerPairs.Length / 2).ToDictionary(i => headerPairs[2 * i], i => headerPairs[2 * i + 1]);
        }

        public HttpContext Context() { return new HttpContext(this); }

        /// <summary>
        /// Follows a gateway link the way the host serves it.
        /// </summary>
        public static Browser Follow(GatewayReference reference)
        {
            var browser = new Browser();
            // The gateway writes its response through this Browser's context, so Headers and Body
            // hold the result once the call returns.
            reference.ProcessRequest(browser.Context());
            return browser;
        }

        public override string GetUriPath() { return "/"; }
        public override string GetQueryString() { return ""; }
        public override string GetRawUrl() { return "/"; }
        public override string GetHttpVerbName() { return "GET"; }
        public override string GetHttpVersion() { return "HTTP/1.0"; }
        public override string GetRemoteAddress() { return "127.0.0.1"; }
        public override int GetRemotePort() { return 50000; }
        public override string GetLocalAddress() { return "127.0.0.1"; }
        public override int GetLocalPort() { return 80; }
        /// <summary>
        /// Every known header index yields null; request headers reach System.Web only through the
        /// unknown-header methods below.
        /// </summary>
        public override string GetKnownRequestHeader(int index) { return null; }
        public override string GetUnknownRequestHeader(string name) { string v; return requestHeaders.TryGetValue(name, out v) ? v : null; }
        public override string[][] GetUnknownRequestHeaders() { return requestHeaders.Select(h => new[] { h.Key, h.Value }).ToArray(); }
        public override void SendStatus(int statusCode, string statusDescription) { }
        /// <summary>
        /// The index is turned into its standard header name before storing, so known and unknown
        /// response headers share one dictionary.
        /// </summary>
        public override void SendKnownResponseHeader(int index, string value) { Headers[GetKnownResponseHeaderName(index)] = value; }
        public override void SendUnknownResponseHeader(string name, string value) { Headers[name] = value; }
        /// <summary>
        /// Successive writes append, so Body holds the whole response in order.
        /// </summary>
        public override void SendResponseFromMemory(byte[] data, int length) { Body.Write(data, 0, length); }
        /// <summary>
        /// File-based responses are dropped; only memory writes end up in Body.
        /// </summary>
        public override void SendResponseFromFile(string filename, long offset, long length) { }
        public override void SendResponseFromFile(IntPtr handle, long offset, long length) { }
        public override void FlushResponse(bool finalFlush) { }
        public override void EndOfRequest() { }
    }

    public static class Wait
    {
        /// <summary>
        /// Waits for the background work (the host's timers tick every few seconds).
        /// </summary>
        public static void Until(Func<bool> condition, int seconds = 20)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                // The condition is tested before the clock, so it runs at least once; with the
                // default 20 seconds and 50 ms sleeps that is about 400 polls.
                Assert.True(watch.Elapsed.TotalSeconds < seconds, "timed out");
                Thread.Sleep(50);
            }
        }
    }
}
