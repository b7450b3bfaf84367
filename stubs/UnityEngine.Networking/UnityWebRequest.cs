// Stand-in for Unity's UnityWebRequest (UnityEngine.Networking): a real HTTP request through .NET's HttpClient. POST of
// form fields only; SendWebRequest starts it in the background, isDone turns true once the answer (or the failure) is
// in, then result, error, responseCode and downloadHandler.text hold it.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public string text { get; internal set; }
    }

    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress = 0, Success = 1, ConnectionError = 2, ProtocolError = 3, DataProcessingError = 4 }

        static readonly HttpClient s_client = new HttpClient();
        readonly HttpRequestMessage m_message;
        Task m_task;

        UnityWebRequest(HttpRequestMessage message) { m_message = message; }

        public static UnityWebRequest Post(string uri, Dictionary<string, string> formFields) =>
            new UnityWebRequest(new HttpRequestMessage(HttpMethod.Post, uri) { Content = new FormUrlEncodedContent(formFields) });

        public DownloadHandler downloadHandler { get; } = new DownloadHandler();
        public Result result { get; private set; }
        public string error { get; private set; }
        public long responseCode { get; private set; }
        public bool isDone => m_task != null && m_task.IsCompleted;

        public void SendWebRequest() => m_task = Send();

        async Task Send()
        {
            try
            {
                using HttpResponseMessage response = await s_client.SendAsync(m_message);
                responseCode = (long)response.StatusCode;
                downloadHandler.text = await response.Content.ReadAsStringAsync();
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
