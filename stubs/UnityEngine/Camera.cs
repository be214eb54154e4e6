// Unity engine stand-in: Camera. A property holder that renders nothing; it converts between screen
// pixels and world units as an unrotated orthographic camera does (orthographicSize is half the
// view's height in world units, and the screen is Screen.width by Screen.height pixels).
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public delegate void CameraCallback(Camera cam);

        float? aspectValue;

        /// <summary>The first enabled camera tagged "MainCamera", or null.</summary>
        public static Camera main
        {
            get { return FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera")); }
        }

        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float fieldOfView { get; set; } = 60f;

        /// <summary>Width over height: the screen's, until set.</summary>
        public float aspect
        {
            get { return aspectValue ?? (float)Screen.width / Screen.height; }
            set { aspectValue = value; }
        }

        float UnitsPerPixel { get { return 2f * orthographicSize / Screen.height; } }

        /// <summary>A screen point (pixels, z the distance from the camera) as a world point.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 eye = transform.position;
            return new Vector3(eye.x + (position.x - Screen.width * 0.5f) * UnitsPerPixel,
                eye.y + (position.y - Screen.height * 0.5f) * UnitsPerPixel, eye.z + position.z);
        }

        /// <summary>A world point as a screen point (pixels, z the distance from the camera).</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 eye = transform.position;
            return new Vector3(Screen.width * 0.5f + (position.x - eye.x) / UnitsPerPixel,
                Screen.height * 0.5f + (position.y - eye.y) / UnitsPerPixel, position.z - eye.z);
        }
    }
}
