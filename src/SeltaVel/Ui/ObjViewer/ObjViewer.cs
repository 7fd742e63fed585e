using System;
using UnityEngine;

namespace SeltaVel.Ui.ObjViewer
{
    /// <summary>
    /// Shows one object in a screen area (the game renders it with its own camera) until the caller's stop
    /// condition holds; GuiDisplayer calls CheckStop each frame.
    /// </summary>
    public class ObjViewer
    {
        private static ObjViewer _instance;

        private Func<bool> _fnStop;

        public static ObjViewer GetSingleton()
        {
            return _instance ?? (_instance = new ObjViewer());
        }

        /// <summary>
        /// The object shown, or null when nothing is shown.
        /// </summary>
        public Transform Target { get; private set; }

        public void BeginDisplay(Transform target, Rect area, Func<bool> fnStop)
        {
            Target = target;
            _fnStop = fnStop;
        }

        /// <summary>
        /// Forgets the object once its stop condition holds.
        /// </summary>
        public void CheckStop()
        {
            if (_fnStop != null && _fnStop())
            {
                Target = null;
                _fnStop = null;
            }
        }
    }
}
