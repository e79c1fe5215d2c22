/*
 * Tests the start-up info message, its retry on resume, and a mail that carries a result sheet and
 * a saved diagram. InfoServer is a small HTTP server on a loopback port. The app reaches it
 * because the server points the process-wide default web proxy at itself, so the app's own URL
 * arrives unchanged in the request line. Each test disposes the server to restore the earlier
 * proxy. Tests in the assembly run one at a time, so that shared setting does not cross between
 * tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

public class InfoAndMailTests
{
    /// <summary>
    /// The info server on loopback, reached through the standard proxy setting (what http_proxy
    /// sets): it answers 404 to the first failFirst requests, then the JSON.
    /// </summary>
    sealed class InfoServer : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system pick a free port, which the constructor reads after Start.
        /// </summary>
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        /// <summary>
        /// Kept so that Dispose can restore it.
        /// </summary>
        readonly IWebProxy proxy = WebRequest.DefaultWebProxy;
        /// <summary>
        /// Written by the accept thread and read by the tests after the app's run has returned;
        /// each entry is the first line of one request.
        /// </summary>
        public readonly List<string> Requests = new List<string>();

        readonly string json;
        readonly int failFirst;

        public InfoServer(string json, int failFirst = 0)
        {
            this.json = json;
            this.failFirst = failFirst;
            listener.Start();
            // Through a proxy, the request line carries the absolute URL, which is why the first
            // test can check the full address.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
            // Requests are served one at a time on a background thread. Stop in Dispose makes the
            // blocked accept throw, and the two catches end the loop without failing the test.
            new Thread(() =>
            {
                try
                {
                    while (true) Answer();
                }
                catch (SocketException) { }
                catch (ObjectDisposedException) { }
            }) { IsBackground = true }.Start();
        }

        void Answer()
        {
            using (var client = listener.AcceptTcpClient())
            using (var stream = client.GetStream())
            {
                var reader = new StreamReader(stream, Encoding.ASCII);
                Requests.Add(reader.ReadLine());
                // The headers are read up to the blank line that ends them and are discarded.
                while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                // Count already includes this request. With failFirst 1, request one gets a 404
                // and request two gets the JSON; with 0, every request gets the JSON.
                var found = Requests.Count > failFirst;
                var body = Encoding.UTF8.GetBytes(found ? json : "");
                // An HTTP/1.0 reply with Content-Length lets the client read the whole body before
                // the using blocks close the connection.
                var head = Encoding.ASCII.GetBytes((found ? "HTTP/1.0 200 OK" : "HTTP/1.0 404 Not Found")
                                                   + "\r\nContent-Type: application/json\r\nContent-Length: " + body.Length + "\r\n\r\n");
                stream.Write(head, 0, head.Length);
                stream.Write(body, 0, body.Length);
            }
        }

        public void Dispose()
        {
            listener.Stop();
            WebRequest.DefaultWebProxy = proxy;
        }
    }

    // Messages pair with destinations by key order; version 1.1 (the last key read) skips entry 0.
    const string Json = "{\"sppcinfo\":{\"a\":\"update notice\",\"b\":\"spring tips\"},"
                      + "\"destination\":{\"a\":\"http://info.example/update.html\",\"b\":\"http://manual.example/tips.html\"},"
                      + "\"version\":{\"ios\":\"1.0\",\"android\":\"1.1\"}}";

    [Fact]
    public void InfoMessageComesFromTheServerAndOpensItsDestination()
    {
        using (var server = new InfoServer(Json))
        {
            // The two waits give the fetch time to finish. The button then opens the destination
            // paired with the message that is shown.
            var output = App.Run("wait 2", "press OnClickInfoMssage");
            Assert.Equal("GET http://info.example/sppcapp/sppc_app.json HTTP/1.1", server.Requests[0]);
            Assert.Contains("> wait 2\n  txtInfoMessage = spring tips\n", output);
            Assert.EndsWith("> press OnClickInfoMssage\nOpenURL: http://manual.example/tips.html\n", output);
        }
    }

    [Fact]
    public void WithoutAnAnswerTheDefaultStandsUntilResumeFetchesAgain()
    {
        using (var server = new InfoServer(Json, failFirst: 1))
        {
            // The first fetch gets a 404, so the wait prints no message and the button press
            // prints nothing. Resume sends a second request, which gets the JSON.
            var output = App.Run("wait 2", "press OnClickInfoMssage", "pause", "resume", "wait 2");
            Assert.Contains("> wait 2\n> press OnClickInfoMssage\n> pause\n", output);
            Assert.EndsWith("> wait 2\n  txtInfoMessage = spring tips\n", output);
            Assert.Equal(2, server.Requests.Count);
        }
    }

    [Fact]
    public void MailSendsTheResultWithTheSavedDiagramToTheSavedAddress()
    {
        var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".dxf");
        // The address is typed first so the mailer has a recipient, and the gas inputs give a
        // result sheet whose text becomes the mail body.
        var output = App.Run("type inptMailAddress a@b.example", "type inptGasInitPress 100", "type inptGasEndPress 150",
                             "type inptGasSpStroke 25", "type inptGasSpLength 120", "type inptUsageStroke 20",
                             "press Gas/ShowCalculateResult", "press OnClickCreateDxfFile", path, "press HidePopUpPanel", "press OpenMailer");
        // Only the output after the last mailer press is checked, so earlier echoes of the typed
        // address cannot satisfy the asserts.
        var mail = output.Substring(output.LastIndexOf("> press OpenMailer\n"));
        Assert.StartsWith("> press OpenMailer\n[mail] to: a@b.example\nsubject: 計算結果\nbody:\n****\nL = 120mm\nkg/mm = 2\n", mail);
        Assert.EndsWith("\nattachment: " + path + "\n", mail);
    }
}
