// Stands in for the game's classes that the plugin patches.
using Photon.Pun;
using UnityEngine;

public class CharacterInput : MonoBehaviourPun
{
    public bool interactIsPressed, interactWasPressed, interactWasReleased, jumpIsPressed, jumpWasPressed, crouchIsPressed,
        crouchWasPressed, crouchToggleWasPressed, sprintIsPressed, sprintWasPressed, sprintToggleIsPressed, sprintToggleWasPressed;

    public void Sample() => jumpWasPressed = Input.GetKey(KeyCode.Space);

    public Vector2 GetMovementInput() => new(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));
}

public class CharacterMovement : MonoBehaviourPun
{
    private void CameraLook() => transform.eulerAngles.y += Input.GetAxis("Mouse X");

    private void TryToJump() => transform.position.y++;

    private void SetCrouch()
    {
    }
}

public class MainCameraMovement : MonoBehaviour
{
    private void LateUpdate() => CharacterCam();

    private void CharacterCam()
    {
        transform.position = new Vector3(0, 1.6f, 0);
        transform.eulerAngles = default;
    }
}

public class CharacterCustomization : MonoBehaviourPun
{
    private void SetRandomIdle()
    {
    }
}
