// A plain stand-in for the Unity engine's rendering, sound and application: nothing is drawn; a played clip is named on standard output.
using System;

namespace UnityEngine;

public class SpriteRenderer : Component
{
    public bool enabled = true;
    public Color color = new Color(1, 1, 1, 1);
}

public class Camera : Behaviour { }

public class AudioClip : Object { }

public class AudioSource : Behaviour
{
    public void PlayOneShot(AudioClip clip) => Console.WriteLine("AudioSource plays " + clip.name);
}

public static class Gizmos
{
    public static void DrawWireSphere(Vector3 center, float radius) { }
}

public static class Application
{
    public static void Quit()
    {
        Host.HasQuit = true;
        Console.WriteLine("Application quit");
    }
}
