// Stand-in for Unity's UnityWebRequest (UnityEngine.Networking): a real HTTP request through .NET's HttpClient. GET, and
// POST of form fields; SendWebRequest starts it in the background, isDone turns true once the answer (or the failure) is
// in, then result, error, responseCode and downloadHandler.data and .text hold it.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public byte[] data { get; internal set; }
        public string text { get; internal set; }
    }

    public class UnityWebRequest : IDisposable
    {
        /// <summary>
        /// Unlike Unity's Result, this one has no InProgress or DataProcessingError, so result
        /// reads as an unnamed 0 until the request finishes.
        /// </summary>
        public enum Result { Success = 1, ConnectionError = 2, ProtocolError = 3 }

        static readonly HttpClient s_client = new HttpClient();
        readonly HttpRequestMessage m_message;
        Task m_task;

        UnityWebRequest(HttpRequestMessage message) { m_message = message; }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(new HttpRequestMessage(HttpMethod.Get, uri));

        public static UnityWebRequest Post(string uri, Dictionary<string, string> formFields) =>
            new UnityWebRequest(new HttpRequestMessage(HttpMethod.Post, uri) { Content = new FormUrlEncodedContent(formFields) });

        public DownloadHandler downloadHandler { get; } = new DownloadHandler();
        public Result result { get; private set; }
        public string error { get; private set; }
        public long responseCode { get; private set; }
        public bool isDone => m_task != null && m_task.IsCompleted;

        /// <summary>
        /// Returns nothing in this stub, unlike Unity, which returns an operation to yield on;
        /// callers poll isDone instead.
        /// </summary>
        public void SendWebRequest() => m_task = Send();

        async Task Send()
        {
            try
            {
                using HttpResponseMessage response = await s_client.SendAsync(m_message);
                responseCode = (long)response.StatusCode;
                downloadHandler.data = await response.Content.ReadAsByteArrayAsync();
                downloadHandler.text = Encoding.UTF8.GetString(downloadHandler.data);
                result = response.IsSuccessStatusCode ? Result.Success : Result.ProtocolError;
                if (result == Result.ProtocolError) error = "HTTP/1.1 " + responseCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                result = Result.ConnectionError;
                error = e.Message;
            }
        }

        public void Dispose() => m_message.Dispose();
    }
}
