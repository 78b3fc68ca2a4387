// Stand-in for Unity, on plain objects. An asset bundle is a text file of asset names, one a line.
using System.Reflection;

namespace UnityEngine;

public enum HideFlags { HideAndDontSave }

public enum PrimitiveType { Plane }

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 zero => default;
    public static Vector3 one => new(1, 1, 1);
    public static Vector3 operator *(Vector3 v, float f) => new(v.x * f, v.y * f, v.z * f);
}

/// <summary>
/// Keeps only Euler angles, unlike Unity's Quaternion, which stores four components.
/// </summary>
public record struct Quaternion(Vector3 eulerAngles)
{
    public static Quaternion Euler(float x, float y, float z) => new(new Vector3(x, y, z));
}

public class Object
{
    internal bool destroyed;
    public string name;
    public HideFlags hideFlags;

    public static implicit operator bool(Object obj) => obj is not null && !obj.destroyed;

    /// <summary>
    /// Unlike Unity, which copies the original's components and children, this stub makes an empty
    /// object that only takes the original's name plus (Clone).
    /// </summary>
    public static GameObject Instantiate(GameObject original, Transform parent, bool worldPositionStays)
    {
        var copy = new GameObject(original.name + "(Clone)");
        copy.transform.SetParent(parent, worldPositionStays);
        return copy;
    }

    public T Cast<T>() where T : Object => (T)this;
}

public class GameObject : Object
{
    internal readonly List<Component> components = [];
    public readonly Transform transform;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
    }

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        typeof(T).GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(component, null);
        return component;
    }

    public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

    public T GetComponentInChildren<T>() where T : Component =>
        GetComponent<T>() ?? transform.children.Select(c => c.GetComponentInChildren<T>()).FirstOrDefault(c => c is not null);
}

public class Transform : Component
{
    internal readonly List<Transform> children = [];
    Transform _parent;
    public Vector3 localPosition, localScale = Vector3.one;
    public Quaternion localRotation;

    /// <summary>
    /// worldPositionStays is ignored and local values never change, whereas Unity with true adjusts
    /// them to keep the world position.
    /// </summary>
    public void SetParent(Transform parent, bool worldPositionStays)
    {
        _parent?.children.Remove(this);
        (_parent = parent)?.children.Add(this);
    }

    public void SetLocalPositionAndRotation(Vector3 position, Quaternion rotation) => (localPosition, localRotation) = (position, rotation);

    public Transform Find(string path) =>
        path.Split('/').Aggregate(this, (t, name) => t?.children.Find(c => c.gameObject.name == name));
}

public class MonoBehaviour : Component { }

public class Collider : Component { }

public class Renderer : Component
{
    public Material sharedMaterial = new();
}

public class MeshRenderer : Renderer { }

public class SkinnedMeshRenderer : Renderer { }

public class Texture2D : Object { }

public class Material : Object
{
    readonly Dictionary<string, Texture2D> _textures = [];

    public void SetTexture(string property, Texture2D texture) => _textures[property] = texture;

    public Texture2D GetTexture(string property) => _textures.GetValueOrDefault(property);
}

public class AssetBundle : Object
{
    string[] _assetNames;

    public static AssetBundle LoadFromFile(string path) => File.Exists(path) ? new() { _assetNames = File.ReadAllLines(path) } : null;

    public string[] GetAllAssetNames() => _assetNames;

    public Object LoadAsset(string name) => _assetNames.Contains(name) ? new GameObject(Path.GetFileNameWithoutExtension(name)) : null;
}
