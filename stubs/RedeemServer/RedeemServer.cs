// Stand-in for the game's redeem server: answers POST <prefix>redeem with form field "code" in JSON
// {"result", "msg", "reward"}: a code it was started with gives its reward once (result 0) and is used from then on
// (result 1); any other code is unknown (result 2). Run it on its own (RedeemServer.csproj) with a prefix and CODE=REWARD
// pairs, or start it in a test.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Web;

namespace GameServer
{
    public sealed class RedeemServer : IDisposable
    {
        readonly HttpListener m_listener = new HttpListener();
        readonly Dictionary<string, int> m_rewards;
        readonly HashSet<string> m_used = new HashSet<string>();

        /// <summary>Listens on the prefix ("http://127.0.0.1:PORT/") with the codes and their rewards.</summary>
        public RedeemServer(string prefix, IDictionary<string, int> rewards)
        {
            m_rewards = new Dictionary<string, int>(rewards);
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
                if (context.Request.HttpMethod != "POST" || !context.Request.Url.AbsolutePath.EndsWith("/redeem"))
                {
                    response.StatusCode = 404;
                    continue;
                }
                string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                byte[] answer = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(Redeem(HttpUtility.ParseQueryString(body)["code"] ?? "")));
                response.ContentType = "application/json; charset=utf-8";
                response.OutputStream.Write(answer, 0, answer.Length);
            }
        }

        Dictionary<string, object> Redeem(string code)
        {
            if (!m_rewards.TryGetValue(code, out int reward))
                return new Dictionary<string, object> { ["result"] = 2, ["msg"] = "兑换码不存在" };
            if (!m_used.Add(code))
                return new Dictionary<string, object> { ["result"] = 1, ["msg"] = "兑换码已使用" };
            return new Dictionary<string, object> { ["result"] = 0, ["msg"] = "兑换成功", ["reward"] = reward };
        }

        public void Dispose() => m_listener.Close();

        /// <summary>dotnet run --project stubs/RedeemServer -- PREFIX CODE=REWARD...</summary>
        static void Main(string[] args)
        {
            var rewards = new Dictionary<string, int>();
            for (int i = 1; i < args.Length; i++)
            {
                string[] pair = args[i].Split('=');
                rewards[pair[0]] = int.Parse(pair[1]);
            }
            using var server = new RedeemServer(args[0], rewards);
            Console.WriteLine("redeem server on " + args[0] + " with " + rewards.Count + " codes");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
