using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from empty preferences, no objects and fresh statics.</summary>
public abstract class Play
{
    protected Play() { Fresh(); }

    protected static void Fresh()
    {
        Scene.Clear();
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        start_manager.VR_MODE = true;
    }

    protected static void Run(float seconds) { Scene.Run(seconds); }
    protected static void Frame() { Engine.Frame(Scene.FrameTime); }
    /// <summary>One tap on the screen: the Cardboard trigger, fire held for one frame.</summary>
    protected static void Tap()
    {
        Input.Press("Mouse 0");
        Frame();
        Input.Release("Mouse 0");
    }
    protected static void Call(MonoBehaviour script, string method) { Assert.True(Engine.Call(script, method), method); }
    protected static string Loaded { get { return SceneManager.loaded.LastOrDefault(); } }
    /// <summary>A creature's root (Animator and receiver) with one hittable part, on the ray ahead.</summary>
    protected static events_dino Creature(string root, string rootTag, string part, string partTag, float z)
    {
        var dino = At(root, rootTag, 0, 0, z, typeof(Animator), typeof(events_dino)).GetComponent<events_dino>();
        At(root + "/" + part, partTag, 0, 0, z, typeof(Collider));
        return dino;
    }

    protected static GameObject At(string path, string tag, float x, float y, float z, params System.Type[] components)
    {
        return Scene.Place(path, tag, new Vector3(x, y, z), components);
    }
}
