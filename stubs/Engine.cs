// Stands in for the Unity engine, BepInEx and Photon PUN.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour
    {
        public Transform transform = new();

        // As Unity calls Update, whatever its visibility.
        public void SendMessage(string methodName) =>
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null);
    }

    public class Transform
    {
        public Vector3 position;
        public Vector3 eulerAngles;

        public Vector3 forward => new(MathF.Sin(eulerAngles.y * MathF.PI / 180), 0, MathF.Cos(eulerAngles.y * MathF.PI / 180));
    }

    public record struct Vector2(float x, float y)
    {
        public static Vector2 zero => default;

        public static Vector2 operator -(Vector2 v) => new(-v.x, -v.y);

        public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
    }

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator *(Vector3 v, float f) => new(v.x * f, v.y * f, v.z * f);
    }

    public enum KeyCode
    {
        Space,
        X
    }

    public static class Input
    {
        public static Dictionary<string, float> axes = new();

        public static float GetAxis(string name) => axes.GetValueOrDefault(name);

        public static bool GetKey(KeyCode key) => GetAxis(key.ToString()) != 0;
    }

    public static class Time
    {
        /// <summary>
        /// Fixed here; Unity sets it each frame from the elapsed time.
        /// </summary>
        public static float deltaTime = 0.02f;
    }

    public static class GUILayout
    {
        public static void Label(string text) => Console.WriteLine(text);
    }
}

namespace BepInEx
{
    public class BaseUnityPlugin : UnityEngine.MonoBehaviour;

    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string guid, string name, string version)
        {
        }
    }
}

namespace Photon.Pun
{
    public class PhotonView
    {
        public bool IsMine;
    }

    public class MonoBehaviourPun : UnityEngine.MonoBehaviour
    {
        public PhotonView photonView;
    }
}
