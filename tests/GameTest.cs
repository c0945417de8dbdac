using UnityEngine;
using Xunit;

// The stand-in's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on a new engine; Make lays out a named object with one component.</summary>
public abstract class GameTest
{
    protected GameTest() => Engine.Reset();

    protected static T Make<T>(string name = null) where T : Component, new() =>
        new GameObject(name ?? typeof(T).Name).AddComponent<T>();
}
