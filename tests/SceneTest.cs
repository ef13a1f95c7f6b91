// The host's part for the tests: every test starts on an empty scene, and the stand-in's
// engine state is shared, so the tests run one at a time.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
    protected SceneTest() => Engine.Reset();

    // An object as a scene holds it before load: inactive until its fields are set.
    protected static T Inactive<T>(string name = "Object") where T : Component, new()
    {
        var go = new GameObject(name);
        go.SetActive(false);
        return go.AddComponent<T>();
    }

    protected static void Frames(int count, float deltaTime = 0.05f)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame(deltaTime);
        }
    }

    // What the action writes with Debug.Log, and with Debug.LogError.
    protected static (string log, string errors) Logged(Action action)
    {
        var (log, errors, oldOut, oldError) = (new StringWriter(), new StringWriter(), Console.Out, Console.Error);
        Console.SetOut(log);
        Console.SetError(errors);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(oldOut);
            Console.SetError(oldError);
        }
        return (log.ToString(), errors.ToString());
    }
}
