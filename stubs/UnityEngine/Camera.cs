// Stands in for the Unity engine: Camera. Nothing is rendered: a camera keeps its settings, and
// converts between world, viewport and screen points, and screen points to rays, with the plain
// projection math of its transform (position and rotation), orthographic size or field of view,
// and viewport rect.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        private static readonly List<Camera> s_Cameras = new List<Camera>();

        public Camera()
        {
            s_Cameras.Add(this);
        }

        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float fieldOfView { get; set; } = 60f;
        public float farClipPlane { get; set; } = 1000f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;

        /// <summary>The viewport rect, in 0..1 of the screen.</summary>
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);

        private Rect pixelRect
        {
            get { Rect r = rect; return new Rect(r.x * Screen.width, r.y * Screen.height, r.width * Screen.width, r.height * Screen.height); }
        }

        private float aspect { get { Rect p = pixelRect; return p.height > 0f ? p.width / p.height : 1f; } }

        private static IEnumerable<Camera> Live()
        {
            s_Cameras.RemoveAll(c => c == null);
            foreach (Camera c in s_Cameras)
            {
                if (c.enabled && c.gameObject != null && !c.gameObject.isAsset && c.gameObject.activeInHierarchy)
                {
                    yield return c;
                }
            }
        }

        /// <summary>The first enabled camera tagged "MainCamera" on an active object of the scene (not a loaded asset).</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera c in Live())
                {
                    if (c.gameObject.tag == "MainCamera")
                    {
                        return c;
                    }
                }
                return null;
            }
        }

        public static Camera[] allCameras { get { return new List<Camera>(Live()).ToArray(); } }

        // Half the view's height and width at a distance along the view direction.
        private void HalfExtents(float distance, out float halfWidth, out float halfHeight)
        {
            halfHeight = orthographic ? orthographicSize : distance * (float)Math.Tan(fieldOfView * Math.PI / 360.0);
            halfWidth = halfHeight * aspect;
        }

        private Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float halfWidth, halfHeight;
            HalfExtents(local.z, out halfWidth, out halfHeight);
            return new Vector3(halfWidth != 0f ? (local.x / halfWidth + 1f) * 0.5f : 0.5f,
                               halfHeight != 0f ? (local.y / halfHeight + 1f) * 0.5f : 0.5f, local.z);
        }

        private Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float halfWidth, halfHeight;
            HalfExtents(position.z, out halfWidth, out halfHeight);
            Vector3 local = new Vector3((position.x * 2f - 1f) * halfWidth, (position.y * 2f - 1f) * halfHeight, position.z);
            return transform.position + transform.rotation * local;
        }

        private Vector3 ViewportToScreenPoint(Vector3 position)
        {
            Rect p = pixelRect;
            return new Vector3(p.x + position.x * p.width, p.y + position.y * p.height, position.z);
        }

        private Vector3 ScreenToViewportPoint(Vector3 position)
        {
            Rect p = pixelRect;
            return new Vector3(p.width != 0f ? (position.x - p.x) / p.width : 0f, p.height != 0f ? (position.y - p.y) / p.height : 0f, position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return ViewportToScreenPoint(WorldToViewportPoint(position));
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return ViewportToWorldPoint(ScreenToViewportPoint(position));
        }

        /// <summary>The ray from the camera through the screen point (parallel to the view for an orthographic camera).</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 viewport = ScreenToViewportPoint(position);
            if (orthographic)
                return new Ray(ViewportToWorldPoint(new Vector3(viewport.x, viewport.y, 0f)), transform.rotation * Vector3.forward);
            return new Ray(transform.position, ViewportToWorldPoint(new Vector3(viewport.x, viewport.y, 1f)) - transform.position);
        }
    }
}
