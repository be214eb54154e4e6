// Unity engine stand-in: Camera. A property holder; it renders nothing.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
    }
}
