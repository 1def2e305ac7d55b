using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene, with what the stand-in says written to said.
public abstract class GameTest
{
    protected readonly StringWriter said = new StringWriter();

    protected GameTest()
    {
        // Host state is static and shared by every test, which is why parallel runs are disabled.
        Host.Reset();
        Console.SetOut(said);
        Level.Body("Floor", 0, 0, 200, 1, Level.FloorLayer);
        Level.AddSounds();
    }

    protected static GameObject Moved(GameObject target, float x, float y = 1)
    {
        target.transform.position = new Vector3(x, y, 0);
        return target;
    }
}
