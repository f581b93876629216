/*
 * Hooks game methods through Harmony so that the plugin's current camera mode can rewrite the
 * local player's input and camera each frame. Prefixes that return false make Harmony skip the
 * game method. Postfixes edit what the game method has already produced. Every hook asks
 * Plugin.Instance, so the patches depend on Awake setting Instance before PatchAll runs.
 */
using HarmonyLib;
using Photon.Pun;
using UnityEngine;

namespace PeakUnlockedCamera
{
    [HarmonyPatch]
    internal static class GamePatches
    {
        /// <summary>
        /// This runs after Sample has filled this frame's flags, so clearing them here overrides
        /// what was read. When suppression is off, the sampled values pass through untouched.
        /// </summary>
        [HarmonyPostfix]
        [HarmonyPatch(typeof(CharacterInput), nameof(CharacterInput.Sample))]
        private static void CharacterInputSamplePostfix(CharacterInput __instance)
        {
            if (!Plugin.Instance.ShouldSuppressLocalInteractInput(__instance))
            {
                return;
            }

            // Held, pressed and released flags are all cleared, so no form of interact, jump,
            // crouch or sprint reaches readers of this input this frame.
            __instance.interactIsPressed = false;
            __instance.interactWasPressed = false;
            __instance.interactWasReleased = false;
            __instance.jumpIsPressed = false;
            __instance.jumpWasPressed = false;
            __instance.crouchIsPressed = false;
            __instance.crouchWasPressed = false;
            __instance.crouchToggleWasPressed = false;
            __instance.sprintIsPressed = false;
            __instance.sprintWasPressed = false;
            __instance.sprintToggleIsPressed = false;
            __instance.sprintToggleWasPressed = false;
        }

        /// <summary>
        /// A false return skips CharacterCam, so in free camera the game does not put the camera
        /// back at the character.
        /// </summary>
        [HarmonyPrefix]
        [HarmonyPatch(typeof(MainCameraMovement), "CharacterCam")]
        private static bool MainCameraMovementCharacterCamPrefix()
        {
            return !Plugin.Instance.ShouldReplaceGameCharacterCamera();
        }

        /// <summary>
        /// As a postfix, the plugin's camera offsets are applied on top of whatever the game's
        /// LateUpdate already set.
        /// </summary>
        [HarmonyPostfix]
        [HarmonyPatch(typeof(MainCameraMovement), "LateUpdate")]
        private static void MainCameraMovementLateUpdatePostfix(MainCameraMovement __instance)
        {
            Plugin.Instance.OnCameraLateUpdate(__instance);
        }

        /// <summary>
        /// CameraLook is skipped while the menu is open or in free camera, so mouse motion drives
        /// the menu pointer or the free camera instead.
        /// </summary>
        [HarmonyPrefix]
        [HarmonyPatch(typeof(CharacterMovement), "CameraLook")]
        private static bool CharacterMovementCameraLookPrefix(CharacterMovement __instance)
        {
            return !Plugin.Instance.ShouldSuppressLocalCharacterMovement(__instance);
        }

        [HarmonyPostfix]
        [HarmonyPatch(typeof(CharacterInput), nameof(CharacterInput.GetMovementInput))]
        private static void CharacterInputGetMovementInputPostfix(CharacterInput __instance, ref Vector2 __result)
        {
            // This check comes first and returns early, so zeroing wins over inversion.
            if (Plugin.Instance.ShouldSuppressLocalMovementInput(__instance))
            {
                __result = Vector2.zero;
                return;
            }

            if (Plugin.Instance.ShouldInvertLocalMovementInput(__instance))
            {
                // Both axes flip, for example (0.5, 1) becomes (-0.5, -1).
                __result = -__result;
            }
        }

        /// <summary>
        /// Jump and crouch are blocked only in free camera, not while the menu is open.
        /// </summary>
        [HarmonyPrefix]
        [HarmonyPatch(typeof(CharacterMovement), "TryToJump")]
        private static bool CharacterMovementTryToJumpPrefix(CharacterMovement __instance)
        {
            return !Plugin.Instance.ShouldSuppressLocalCharacterAction(__instance);
        }

        [HarmonyPrefix]
        [HarmonyPatch(typeof(CharacterMovement), "SetCrouch")]
        private static bool CharacterMovementSetCrouchPrefix(CharacterMovement __instance)
        {
            return !Plugin.Instance.ShouldSuppressLocalCharacterAction(__instance);
        }

        /// <summary>
        /// Harmony runs the original SetRandomIdle only when this returns true.
        /// </summary>
        [HarmonyPrefix]
        [HarmonyPatch(typeof(CharacterCustomization), "SetRandomIdle")]
        private static bool CharacterCustomizationSetRandomIdlePrefix(CharacterCustomization __instance)
        {
            return Plugin.Instance.TryForceSelectedIdlePose(__instance);
        }
    }
}
