// A plain stand-in for the Unity engine: vectors, rotations, colours, time and chance.
using System;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;

    public Vector2(float x, float y)
    {
        this.x = x;
        this.y = y;
    }

    public static Vector2 zero => new Vector2(0, 0);
    public static Vector2 left => new Vector2(-1, 0);
    public static Vector2 right => new Vector2(1, 0);

    public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
    public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
    public static Vector2 operator *(Vector2 a, Vector2 b) => new Vector2(a.x * b.x, a.y * b.y);
    public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);

    public static float Distance(Vector2 a, Vector2 b) => ((Vector3)(a - b)).magnitude;
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z = 0)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

    public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
    {
        Vector3 way = target - current;
        float distance = way.magnitude;
        return distance <= maxDistanceDelta ? target : current + way * (maxDistanceDelta / distance);
    }

    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

// Held as its euler angles; turns a vector about z, then x, then y, as Unity does.
public struct Quaternion
{
    public Vector3 eulerAngles;

    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        Vector3 a = q.eulerAngles * (float)(Math.PI / 180);
        float cx = (float)Math.Cos(a.x), sx = (float)Math.Sin(a.x), cy = (float)Math.Cos(a.y), sy = (float)Math.Sin(a.y);
        float cz = (float)Math.Cos(a.z), sz = (float)Math.Sin(a.z);
        v = new Vector3(v.x * cz - v.y * sz, v.x * sz + v.y * cz, v.z);
        v = new Vector3(v.x, v.y * cx - v.z * sx, v.y * sx + v.z * cx);
        return new Vector3(v.x * cy + v.z * sy, v.y, v.z * cy - v.x * sy);
    }
}

public struct Color
{
    public float r, g, b, a;

    public Color(float r, float g, float b, float a)
    {
        this.r = r;
        this.g = g;
        this.b = b;
        this.a = a;
    }
}

public struct LayerMask
{
    public int value;

    public static implicit operator int(LayerMask mask) => mask.value;
    public static implicit operator LayerMask(int value) => new LayerMask { value = value };
}

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => Math.Max(min, Math.Min(max, value));
}

public static class Random
{
    /// <summary>
    /// Seeded with 1, so every run draws the same numbers. Unity seeds its generator differently at
    /// each start.
    /// </summary>
    private static readonly System.Random random_ = new System.Random(1);

    public static float Range(float min, float max) => min + (float)random_.NextDouble() * (max - min);
    public static int Range(int min, int max) => random_.Next(min, max);
}

// The host's frame is one fixed step.
public static class Time
{
    /// <summary>
    /// Fixed at 0.02 here. In Unity, deltaTime is the measured length of the last frame.
    /// </summary>
    public static float deltaTime => 0.02f;
    public static float fixedDeltaTime => 0.02f;
    public static int frameCount { get; internal set; }
}
