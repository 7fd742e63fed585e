using SeltaVel.Core.Timing;
using System;
using System.Collections;
using UnityEngine;

namespace SeltaVel.Modding.UrlLoading
{
    /// <summary>
    /// An interface for loading images; whether referenced by url, GUID or hash code
    /// </summary>
    /// <typeparam name="T">Any U.O.</typeparam>
    public abstract class UrlBase<T> : IUrlImage<T> where T : UnityEngine.Object
    {
		/// <summary>
        /// Manage the data fetching from an embedded, internal image
        /// </summary>
        /// <param name="guid">The image as identified by its guid</param>
        protected abstract void ProcessGuid(Guid guid);
		
		/// <summary>
        /// After failing to find an image in-world; try and find it on the user's hard drive
        /// </summary>
        /// <param name="url">The url whose name we are looking for</param>
        internal abstract object FormHDDFilePath(string url);

        /// <summary>
        /// Process the fetching via url
        /// </summary>
        /// <param name="www">The www object processed by the URL</param>
        internal abstract T ProcessWWW(WWW www);
        
		/// <summary>
        /// Process the fetching from a cached image
        /// </summary>
        /// <param name="url">The url which begins with a hashcode '#'</param>
        internal abstract void ProcessHashCode(string url);

        /// <summary>
        /// The url that we're trying to load the image from
        /// </summary>
        public string Url { get; private set; } = "";

        /// <summary>
        /// The asset to be loaded
        /// </summary>
        public T Asset { get; protected set; } = null;

        /// <summary>
        /// Use this to change the url to be loaded and trigger the fetch
        /// </summary>
        /// <param name="url"></param>
        public void SetUrl(string url)
        {
            // Setting the same url does nothing. A new url starts a new coroutine while an older
            // one may still be running. Older fetches notice the change after each yield and stop.
            if (url != this.Url)
            {
                this.Url = url;
                CoroutineLaunch.StartThisCoroutine(this.Fetch(this.Url));
            }
        }

        /// <summary>
        /// A delegate function which provides any provided URL with the downloaded
        /// image. May be null but the downloaded image will be lost.
        /// </summary>
        public Action<T> fnOnDownload { get; set; } = null;

        /// <summary>
        /// Should we never destroy this asset?
        /// </summary>
        public bool DontDestroy = false;

        /// <summary>
        /// Destroy the image (don't leak memory this is a Unity thing
        /// </summary>
        public void DestroyImage()
        {
            if (this.Asset != null && !DontDestroy)
            {
                UnityEngine.Object.Destroy(this.Asset);
            }
        }

        /// <summary>
        /// Can this be parsed as a guid?
        /// </summary>
        /// <param name="url">The string in question</param>
        /// <param name="guid">A guid to use as an out parameter</param>
        /// <returns>Yes this is a guid</returns>
        protected bool ParseAGuid(string url, out Guid guid)
        {
            guid = Guid.Empty;

            try
            {
                // The Guid constructor throws on null or on any string not in a guid format. The
                // catch turns that into false with Guid.Empty.
                guid = new Guid(url);
                return true;
            }
            catch
            {
                guid = Guid.Empty;
                return false;
            }
        }

        /// <summary>
        /// Does this url represent a hashcode? (..es a cached image)
        /// </summary>
        /// <param name="url">The url we're looking for</param>
        /// <returns>Yes this is to do with a cache</returns>
        protected bool HasAHashCode(string url)
        {
            // An empty string is not a hash code. Only a leading '#' counts.
            return url.Length > 0 && url[0] == '#';
        }

        /// <summary>
        /// Fetches the asset from a guid, a cached hashcode, a url or a local file
        /// </summary>
        /// <param name="url">A url to fetch from</param>
        /// <returns>a WWW enumeration</returns>
        private IEnumerator Fetch(string url)
        {
            // Reset on every fetch so a new asset is not shielded from DestroyImage by an earlier
            // cached one. The hash path sets it again.
            this.DontDestroy = false;
            
            // Lookup order: an embedded guid, then a cached '#' entry, then a web download, then a
            // local file.
            if (this.ParseAGuid(url, out Guid guid))
            {
                this.ProcessGuid(guid);
            }
            else if (this.HasAHashCode(url))
            {
                this.ProcessHashCode(url);
            }
            else
            {
                bool IsFound = false;

                WWW www = null;
                try
                {
                    www = new WWW(url);
                }
                catch
                {
                    www = null;
                }
                if (www != null)
                {
                    using (www)
                    {
                        yield return www;
                        // Superseded by a newer SetUrl: Asset is left untouched and fnOnDownload
                        // is not called for this fetch.
                        if (url != this.Url) yield break;
                        if (www.error == null)
                        {
                            IsFound = true;
                            this.Asset = this.ProcessWWW(www);
                        }
                    }
                }

                // Fallback when the url cannot be built or the download reports an error. It tries
                // a local file named after the url's last path segment.
                if (!IsFound)
                {
                    try
                    {
                        www = new WWW(string.Format("file://{0}", this.FormHDDFilePath(url)));
                    }
                    catch
                    {
                        www = null;
                    }
                    if (www != null)
                    {
                        using (www)
                        {
                            yield return www;
                            if (url != this.Url) yield break;
                            if (www.error == null)
                            {
                                this.Asset = this.ProcessWWW(www);
                                IsFound = true;
                            }
                        }
                    }
                }

                // Both attempts failed, so Asset is cleared.
                if (!IsFound) Asset = null;
            }

            // Receives Asset, which may be null, once per fetch that was not superseded.
            fnOnDownload?.Invoke(this.Asset);
        }
    }
}
