// Does BepInEx's part and the game's: a frame a line of standard input.
#:project ../src/PeakUnlockedCamera.csproj
#:property PublishAot=false
using PeakUnlockedCamera;
using Photon.Pun;
using UnityEngine;

var plugin = new Plugin();
plugin.SendMessage("Awake");
var mine = new PhotonView { IsMine = true };
var input = new CharacterInput { photonView = mine };
var movement = new CharacterMovement { photonView = mine };
// Its view's IsMine stays false, so the last printed value shows what the input gives for a player
// other than the local one.
var otherInput = new CharacterInput { photonView = new PhotonView() };
var camera = new MainCameraMovement();
// Each line is one frame of comma-separated name=value pairs, such as Vertical=1,Space=1, where a
// key name counts as pressed when its value is nonzero.
while (Console.ReadLine() is { } line)
{
    // Cleared every frame, so an axis left out of a line reads as 0.
    Input.axes.Clear();
    foreach (var pair in line.Split(',', StringSplitOptions.RemoveEmptyEntries))
    {
        var parts = pair.Split('=');
        Input.axes[parts[0]] = float.Parse(parts[1]);
    }

    plugin.SendMessage("Update");
    input.Sample();
    movement.SendMessage("CameraLook");
    if (input.jumpWasPressed)
    {
        movement.SendMessage("TryToJump");
    }

    camera.SendMessage("LateUpdate");
    plugin.SendMessage("OnGUI");
    Console.WriteLine($"{input.GetMovementInput().y} {input.jumpWasPressed} {movement.transform.position.y} " +
        $"{movement.transform.eulerAngles.y} {camera.transform.position.z:0.0} {camera.transform.eulerAngles.y} {otherInput.GetMovementInput().y}");
}
