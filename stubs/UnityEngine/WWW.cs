// Stand-in of UnityEngine.WWW and WWWForm: real HTTP requests (GET, or POST of a url-encoded form).
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
    }

    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };
        readonly Task<string> request;
        string m_Error;

        public WWW(string url) : this(url, null) { }

        public WWW(string url, WWWForm form)
        {
            request = Send(url, form);
        }

        async Task<string> Send(string url, WWWForm form)
        {
            try
            {
                HttpResponseMessage response = form == null
                    ? await client.GetAsync(url).ConfigureAwait(false)
                    : await client.PostAsync(url, new FormUrlEncodedContent(form.fields)).ConfigureAwait(false);
                string body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                if (!response.IsSuccessStatusCode) m_Error = (int)response.StatusCode + " " + response.ReasonPhrase;
                return body;
            }
            catch (Exception e)
            {
                m_Error = e.GetBaseException().Message;
                return "";
            }
        }

        public bool isDone { get { return request.IsCompleted; } }
        public string error { get { return isDone ? m_Error : null; } }
        public string text { get { return isDone ? request.Result : ""; } }
    }
}
