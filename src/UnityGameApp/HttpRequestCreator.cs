/*
 * Builds requests for its registered URI prefix by calling WebRequest.CreateHttp.
 */
using System;
using System.Net;

namespace UnityGameApp
{
    public class HttpRequestCreator : IWebRequestCreate
    {
        public WebRequest Create(Uri uri)
        {
            return WebRequest.CreateHttp(uri);
        }
    }
}
