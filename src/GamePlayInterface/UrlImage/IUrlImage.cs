/*
 * Describes a Unity asset tied to a URL, with a settable callback that receives the asset of type
 * T.
 */
using System;
using UnityEngine;

namespace SeltaVel.Modding.UrlLoading
{
    public interface IUrlImage<T> where T : UnityEngine.Object
    {
        string Url { get; }


        void SetUrl(string url);


        void DestroyImage();


        T Asset { get; }


        Action<T> fnOnDownload { get; set; }
    }
}
