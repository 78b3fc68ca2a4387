// Stand-in for RedLoader's SonsSdk.
using RedLoader;
using RedLoader.Utils;
using UnityEngine;

namespace SonsSdk;

public abstract class SonsMod
{
    protected PathObject DataPath => LoaderEnvironment.GetModDataPath(GetType().Assembly);

    protected virtual void OnInitializeMod() { }

    protected virtual void OnSdkInitialized() { }

    // As the loader does.
    public void Load()
    {
        OnInitializeMod();
        OnSdkInitialized();
    }
}

public class Event : List<Action>
{
    public void Subscribe(Action handler) => Add(handler);
}

public static class SdkEvents
{
    public static Event OnGameActivated = new();
}

public static class ItemTools
{
    internal static readonly Dictionary<int, Transform> HeldPrefabs = [];

    public static Transform GetHeldPrefab(int itemId) => HeldPrefabs[itemId];
}

public static class AssetLoaders
{
    public static Texture2D LoadTexture(string path) =>
        File.Exists(path) && File.ReadAllBytes(path) is [137, 80, 78, 71, 13, 10, 26, 10, ..]
            ? new() { name = Path.GetFileNameWithoutExtension(path) } : null;
}

public static class DebugTools
{
    public static GameObject CreatePrimitive(PrimitiveType type)
    {
        var primitive = new GameObject(type.ToString());
        primitive.AddComponent<MeshRenderer>();
        primitive.AddComponent<Collider>();
        return primitive;
    }
}

public static class UnityExtensions
{
    public static void TryDestroy(this GameObject go)
    {
        if (!go)
            return;
        go.destroyed = true;
        go.components.ForEach(c => c.destroyed = true);
        go.transform.SetParent(null, false);
    }

    public static void Destroy<T>(this GameObject go) where T : Component
    {
        if (go.GetComponent<T>() is { } component && go.components.Remove(component))
            component.destroyed = true;
    }
}
