namespace PeakUnlockedCamera
{
    internal enum CameraMode
    {
        /// <summary>
        /// Default leaves the game's camera handling untouched.
        /// </summary>
        Default,
        FrontThirdPerson,
        FreeCamera
    }

    internal enum RadialMenuKind
    {
        Pose,
        Camera
    }
}
