// Stand-in for the game's content server (where the downloader fetches content files): answers GET <prefix><path>
// with the bytes of the file at <path> under its folder, and 404 when there is none. A test or a Lua file starts it on
// the prefix the game's settings name ("http://127.0.0.1:PORT/").
using System;
using System.IO;
using System.Net;

namespace GameServer
{
    public sealed class ContentServer : HttpServer
    {
        readonly string m_folder;
        readonly string m_prefixPath;

        public ContentServer(string folder, string prefix)
        {
            m_folder = folder;
            m_prefixPath = new Uri(prefix).AbsolutePath;
            Start(prefix);
        }

        protected override void Answer(HttpListenerRequest request, HttpListenerResponse response)
        {
            string file = Path.Combine(m_folder, Uri.UnescapeDataString(request.Url.AbsolutePath.Substring(m_prefixPath.Length)));
            if (request.HttpMethod != "GET" || !File.Exists(file))
            {
                response.StatusCode = 404;
                return;
            }
            byte[] bytes = File.ReadAllBytes(file);
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
        }
    }
}
