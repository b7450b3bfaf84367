// Base of the game-server stand-ins (the redeem server, the content server): an HttpListener on a prefix that answers
// each request on a background thread.
using System;
using System.Net;
using System.Threading;

namespace GameServer
{
    public abstract class HttpServer : IDisposable
    {
        readonly HttpListener m_listener = new HttpListener();

        /// <summary>Starts listening on the prefix ("http://127.0.0.1:PORT/"); call it once the server holds its data.</summary>
        protected void Start(string prefix)
        {
            m_listener.Prefixes.Add(prefix);
            m_listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        void Serve()
        {
            while (m_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = m_listener.GetContext(); }
                catch (Exception) { return; }
                using HttpListenerResponse response = context.Response;
                Answer(context.Request, response);
            }
        }

        protected abstract void Answer(HttpListenerRequest request, HttpListenerResponse response);

        public void Dispose() => m_listener.Close();
    }
}
