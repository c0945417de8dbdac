using UnityEngine;

namespace Cinemachine
{
    /// <summary>
    /// For specifying a virtual camera capability that can be driven directly 
    /// by CinemachineBrain.
    /// </summary>
    public interface ICinemachineCamera
    {
        /// <summary>Name of the virtual camera GameObject.</summary>
        string Name { get; }

        /// <summary>Get the priority for the virtual camera.</summary>
        int Priority { get; set; }

        /// <summary>Get the LookAt transform for the virtual camera.
        /// Setting this is equivalent to setting the public member</summary>
        Transform LookAt { get; set; }

        /// <summary>Get the Follow transform for the virtual camera.
        /// Setting this is equivalent to setting the public member</summary>
        Transform Follow { get; set; }

        /// <summary>The current state of this camera.  May not be recalculated each time
        /// you access this property.</summary>
        CameraState State { get; }

        /// <summary>Get the game object associated with this virtual camera.</summary>
        GameObject VirtualCameraGameObject { get; }

        /// <summary>
        /// Returns self unless this camera has asked another camera to be brain-live
        /// instead of it.
        /// </summary>
        ICinemachineCamera LiveChildOrSelf { get; }

        /// <summary>
        /// Get the parent camera, if any.
        /// </summary>
        ICinemachineCamera ParentCamera { get; }

        /// <summary>
        /// Perform the calculations necessary to place the camera in the correct position
        /// and orientation and attach those to the Unity camera.
        /// </summary>
        /// <param name="worldUp">Default world Up, set by the CinemachineBrain</param>
        /// <param name="deltaTime">Used for damping, etc.  Can be &lt; 0 for a history reset.</param>
        void UpdateCameraState(Vector3 worldUp, float deltaTime);

        /// <summary>
        /// Notification that this virtual camera is going live.
        /// This is the hook for custom cameras that may need to reset internal state.
        /// </summary>
        /// <param name="fromCam">The camera being deactivated.  May be null.</param>
        void OnTransitionFromCamera(
            ICinemachineCamera fromCam);
    }

    /// <summary>
    /// Interface for cinemachine object that can be last in the pipeline.  These are
    /// monobehaviors that work with a CinemachineVirtualCamera to apply aim
    /// and/or position control to that camera.  There are concrete classes
    /// for implementing aiming and positiong control, but this interface allows
    /// for custom user extensions.  Derived clases will modify the camera
    /// position or camera orientation state.
    /// </summary>
    public interface ICinemachineComponent
    {
        /// <summary>True if component is valid and hooked up to recieve CameraState.</summary>
        bool IsValid { get; }

        /// <summary>Get the associated virtual camera, as an interface.
        /// Used to fetch or adjust values that are not exposed through this interface.</summary>
        ICinemachineCamera VirtualCamera { get; }

        /// <summary>The life-cycle stage for this component.  Can be procedural or aiming.</summary>
        CinemachineCore.Stage Stage { get; }

        /// <summary>Mutates the CameraState of the vcam.  Always called after
        /// the VCAM has just realized its own state.</summary>
        /// <param name="curState">The VCAM's raw state object before component pipeline</param>
        /// <param name="statePrevFrame">The VCAM's state in the previous frame</param>
        /// <param name="deltaTime">Current deltaTime for simulation.  
        /// Less than 0 indicates a history reset is happening.</param>
        CameraState MutateCameraState(
            CameraState curState, CameraState statePrevFrame, float deltaTime);
    }
}
