// Stand-in for RedLoader's path.
namespace RedLoader.Utils;

public record PathObject(string FullPath)
{
    public static PathObject operator /(PathObject dir, string name) => new(Path.Combine(dir.FullPath, name));

    public static implicit operator string(PathObject obj) => obj.FullPath;

    public string[] GetFiles(string pattern) => Directory.GetFiles(FullPath, pattern).Order().ToArray();
}
