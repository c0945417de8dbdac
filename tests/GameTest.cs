using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// The stand-in's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a new engine, with the scripts' log in Log; a script that throws fails the test.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly StringWriter Log = new StringWriter();
    readonly StringWriter errors = new StringWriter();

    protected GameTest()
    {
        Engine.Reset();
        Console.SetOut(Log);
        Console.SetError(errors);
    }

    public void Dispose() => Assert.Equal("", errors.ToString());

    protected static T Make<T>(string name = null) where T : Component, new() =>
        new GameObject(name ?? typeof(T).Name).AddComponent<T>();

    /// <summary>Makes T with its unset object, array, text and sound fields wired to new objects named after them.</summary>
    protected static T Wired<T>(string name = null) where T : Component, new()
    {
        T made = Make<T>(name);
        foreach (var field in typeof(T).GetFields().Where(f => f.GetValue(made) == null))
        {
            if (field.FieldType == typeof(GameObject))
                field.SetValue(made, new GameObject(field.Name));
            else if (field.FieldType == typeof(GameObject[]))
                field.SetValue(made, Enumerable.Range(0, 11).Select(i => new GameObject(field.Name + i)).ToArray());
            else if (field.FieldType == typeof(Text))
                field.SetValue(made, Make<Text>(field.Name));
            else if (field.FieldType == typeof(AudioSource))
                field.SetValue(made, Make<AudioSource>(field.Name));
        }
        return made;
    }

    /// <summary>A trigger box with this tag at this spot.</summary>
    protected static Collider Box(string tag, Vector3 at = default)
    {
        var box = Make<Collider>(tag);
        box.gameObject.tag = tag;
        box.isTrigger = true;
        box.transform.position = at;
        return box;
    }

    /// <summary>A 300 × 300 touch pad with its pivot at the lower left corner, and its knob.</summary>
    protected static T Pad<T>() where T : MonoBehaviour, new()
    {
        var knob = new GameObject("Knob");
        knob.AddComponent<RectTransform>();
        knob.AddComponent<Image>();
        var pad = new GameObject("Pad");
        var rect = pad.AddComponent<RectTransform>();
        rect.sizeDelta = new Vector2(300, 300);
        rect.pivot = Vector2.zero;
        pad.AddComponent<Image>();
        knob.transform.SetParent(rect);
        return pad.AddComponent<T>();
    }

    protected static PointerEventData Touch(float x, float y) => new PointerEventData { position = new Vector2(x, y) };

    /// <summary>The ball as a level lays it out: no gravity, the main camera looking along z.</summary>
    protected static PlayerMovement Ball()
    {
        Make<Camera>().gameObject.tag = "MainCamera";
        var ball = Wired<PlayerMovement>("Ball");
        ball.gameObject.tag = "Player";
        ball.gameObject.AddComponent<Rigidbody>().useGravity = false;
        ball.gameObject.AddComponent<Collider>();
        var loader = ball.gameObject.AddComponent<Checkpoint_loader>();
        loader.other = ball;
        loader.retryBtn = ball.l_F_withCheckpoint;
        ball.moveSpeed = 15;
        ball.deathHeight = -10;
        ball.levelToUnlock = 2;
        ball.moveJoystic = Pad<VirtualJoyStick>();
        ball.shieldFx = Engine.Prefab(Make<Shield_Distructor>("Shield").gameObject);
        ball.shieldIntiatePos = ball.transform;
        return ball;
    }

    protected static void AssertNear(Vector3 expected, Vector3 actual, float within = 0.01f) =>
        Assert.True((expected - actual).magnitude < within, $"expected {expected}, got {actual}");
}
