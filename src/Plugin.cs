/*
 * Holding X opens a camera menu, where accumulated mouse motion picks one of three modes.
 * Releasing X commits that mode. The Harmony patches ask this class each frame whether to block or
 * invert the local character's input and how to move the camera. Checks that touch a character
 * apply only when its photonView is the local player's.
 */
using System;
using BepInEx;
using HarmonyLib;
using Photon.Pun;
using UnityEngine;

namespace PeakUnlockedCamera
{
    /// <summary>
    /// Started by BepInEx: patches the game and answers from the camera mode.
    /// </summary>
    [BepInPlugin(nameof(PeakUnlockedCamera), nameof(PeakUnlockedCamera), "1.0.0")]
    public class Plugin : BaseUnityPlugin
    {
        /// <summary>
        /// Set in Awake before patching, because every patch reads it.
        /// </summary>
        internal static Plugin Instance;

        /// <summary>
        /// Starts at Default, the enum's zero value.
        /// </summary>
        private CameraMode cameraMode;

        /// <summary>
        /// Non-null exactly while X is held.
        /// </summary>
        private RadialMenuKind? openMenu;

        // How far the mouse has moved since the menu opened.
        private Vector2 pointer;

        // The three modes lie clockwise from the top; the pointer's angle picks the nearest.
        private CameraMode HighlightedMode =>
            (CameraMode)(((int)MathF.Round(MathF.Atan2(pointer.x, pointer.y) / MathF.Tau * 3) + 3) % 3);

        private void Awake()
        {
            Instance = this;
            new Harmony(nameof(PeakUnlockedCamera)).PatchAll();
        }

        private void Update()
        {
            // Each frame's mouse axis delta is added, so the pointer traces the total drag since
            // the menu opened.
            if (Input.GetKey(KeyCode.X))
            {
                openMenu = RadialMenuKind.Camera;
                pointer += new Vector2(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y"));
            }
            else if (openMenu != null)
            {
                // Releasing with no drag gives Atan2(0,0) = 0, so Default. A drag of (1,0) gives
                // 0.25 turn, times 3 = 0.75, rounded to 1, so FrontThirdPerson. A drag of (-1,0)
                // gives -1, and (-1+3)%3 = 2, so FreeCamera.
                cameraMode = HighlightedMode;
                openMenu = null;
                // The reset makes the next opening start from the centre.
                pointer = Vector2.zero;
            }
        }

        private void OnGUI()
        {
            if (openMenu != null)
            {
                GUILayout.Label(HighlightedMode.ToString());
            }
        }

        /// <summary>
        /// Interaction is blocked both while choosing in the menu and in free camera.
        /// </summary>
        internal bool ShouldSuppressLocalInteractInput(MonoBehaviourPun character) =>
            (openMenu != null || cameraMode == CameraMode.FreeCamera) && character.photonView.IsMine;

        internal bool ShouldSuppressLocalCharacterMovement(MonoBehaviourPun character) =>
            ShouldSuppressLocalInteractInput(character);

        internal bool ShouldSuppressLocalMovementInput(MonoBehaviourPun character) =>
            cameraMode == CameraMode.FreeCamera && character.photonView.IsMine;

        internal bool ShouldSuppressLocalCharacterAction(MonoBehaviourPun character) =>
            ShouldSuppressLocalMovementInput(character);

        internal bool ShouldInvertLocalMovementInput(MonoBehaviourPun character) =>
            cameraMode == CameraMode.FrontThirdPerson && character.photonView.IsMine;

        internal bool ShouldReplaceGameCharacterCamera() => cameraMode == CameraMode.FreeCamera;

        internal void OnCameraLateUpdate(MainCameraMovement camera)
        {
            var view = camera.transform;
            if (cameraMode == CameraMode.FrontThirdPerson)
            {
                // From the eyes, where CharacterCam left it, face the character.
                view.position += view.forward * 2;
                // The move comes before the turn. Turning first would place the camera 2 units
                // behind the eyes instead of in front.
                view.eulerAngles += new Vector3(0, 180, 0);
            }
            else if (cameraMode == CameraMode.FreeCamera && openMenu == null)
            {
                // Skipped while the menu is open, so the mouse only steers the pointer then.
                view.eulerAngles += new Vector3(0, Input.GetAxis("Mouse X"), 0);
                // Speed is 10 units per second at full axis. At 0.02 s per frame, that is 0.2
                // units.
                view.position += view.forward * (Input.GetAxis("Vertical") * 10 * Time.deltaTime);
            }
        }

        // There is no pose menu, so the game picks the idle.
        internal bool TryForceSelectedIdlePose(CharacterCustomization customization) => true;
    }

    /// <summary>
    /// The integer order 0, 1, 2 is the clockwise order HighlightedMode maps onto, so reordering
    /// the values changes which drag direction picks which mode.
    /// </summary>
    internal enum CameraMode
    {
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
