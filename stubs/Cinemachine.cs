// Stand-in for the two camera-package types that src/Cinemachine/ICinemachineCamera.cs names;
// nothing calls them, so they are empty.
namespace Cinemachine
{
    public class CameraState { }

    public class CinemachineCore
    {
        public enum Stage { }
    }
}
