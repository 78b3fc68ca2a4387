// Stand-in for the RedLoader mod loader. Config entries live in memory: its config files are its own.
using System.Reflection;
using RedLoader.Utils;

namespace RedLoader;

public class RegisterTypeInIl2CppAttribute : Attribute { }

public static class RLog
{
    public static void Msg(System.Drawing.Color color, string message) => Console.WriteLine(message);
}

public static class ConfigSystem
{
    public static ConfigCategory CreateFileCategory(string id, string displayName, string fileName) => new();
}

public class ConfigCategory
{
    public ConfigEntry<T> CreateEntry<T>(string id, T defaultValue, string displayName, string description) => new() { Value = defaultValue };
}

public class ConfigEntry<T>
{
    public T Value { get; set; }
    public List<T> Options;

    public void SetOptions(List<T> options) => Options = options;
}

public static class LoaderEnvironment
{
    public static PathObject GetModDataPath(Assembly assembly) => new PathObject(Path.GetDirectoryName(assembly.Location)) / assembly.GetName().Name;
}
