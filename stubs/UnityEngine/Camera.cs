// Stand-in for UnityEngine.Camera: an orthographic camera; the host sets the screen's aspect.
using System.Linq;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public float aspect = 0.5625f;

        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(camera => camera.CompareTag("MainCamera"));
    }
}
