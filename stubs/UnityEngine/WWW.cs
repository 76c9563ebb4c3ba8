// Stand-in for the Unity engine's WWW: a real HTTP GET with HttpClient; done when the answer is in.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient client = new HttpClient();
        readonly Task task;
        byte[] data;
        string failure;
        bool disposed;
        public string url { get; }

        /// <summary>
        /// Unlike Unity's WWW, which returns at once, this constructor blocks for up to two
        /// seconds.
        /// </summary>
        public WWW(string url)
        {
            this.url = url;
            task = fetch();
            task.Wait(TimeSpan.FromSeconds(2)); // a loopback answer is in before the next frame
        }
        async Task fetch()
        {
            try
            {
                using (HttpResponseMessage r = await client.GetAsync(url))
                {
                    data = await r.Content.ReadAsByteArrayAsync();
                    if (!r.IsSuccessStatusCode) failure = (int)r.StatusCode + " " + r.ReasonPhrase;
                }
            }
            catch (Exception ex) { failure = ex.InnerException?.Message ?? ex.Message; data = new byte[0]; }
        }
        public bool isDone => !disposed && task.IsCompleted;
        public override bool keepWaiting => !isDone;
        public float progress => isDone ? 1 : 0;
        public string error => isDone ? failure : null;
        public byte[] bytes => isDone ? data : new byte[0];
        public string text => System.Text.Encoding.UTF8.GetString(bytes);
        public void Dispose() { disposed = true; }
    }
}
