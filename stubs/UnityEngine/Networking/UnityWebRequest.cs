// Stand-in for UnityEngine.Networking.UnityWebRequest: a file:// URL reads the file, as Unity's does;
// there is no network here, so any other URL fails.
using System;
using System.IO;

namespace UnityEngine.Networking
{
    public class UnityWebRequest
    {
        readonly string url;
        public string error;
        public DownloadHandler downloadHandler = new DownloadHandler();

        UnityWebRequest(string url) { this.url = url; }

        public static UnityWebRequest Get(string url) { return new UnityWebRequest(url); }

        /// <summary>
        /// The file is read before this returns, unlike Unity, where the request completes over
        /// later frames.
        /// </summary>
        public AsyncOperation SendWebRequest()
        {
            try
            {
                Uri uri = new Uri(url);
                if (!uri.IsFile)
                    throw new IOException("Cannot connect to destination host");
                downloadHandler.text = File.ReadAllText(uri.LocalPath);
            }
            catch (Exception e) when (e is IOException || e is UriFormatException || e is ArgumentException || e is UnauthorizedAccessException)
            {
                error = e.Message;
            }
            return new AsyncOperation();
        }
    }

    public class DownloadHandler
    {
        public string text;
    }
}

namespace UnityEngine
{
    public class AsyncOperation { }
}
