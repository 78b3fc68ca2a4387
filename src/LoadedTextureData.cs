/*
 * Pairs a texture file path with its loaded texture and marks the texture HideAndDontSave. GetName
 * gives the file name without its extension, and IsValid reports whether the texture loaded.
 */
using SonsSdk;
using UnityEngine;

namespace Cattofact;

public class LoadedTextureData
{
    public string Path;
    public Texture2D Tex;

    public LoadedTextureData(string path, Texture2D tex)
    {
        Path = path;
        Tex = tex;
        // This constructor requires a non-null tex, since it sets a field on it without a check.
        Tex.hideFlags = HideFlags.HideAndDontSave;
    }

    public LoadedTextureData(string path)
    {
        Path = path;
        Tex = AssetLoaders.LoadTexture(path);
        // A failed load leaves Tex falsy, so IsValid returns false.
        if (Tex)
        {
            Tex.hideFlags = HideFlags.HideAndDontSave;
        }
    }

    public string GetName()
    {
        return System.IO.Path.GetFileNameWithoutExtension(Path);
    }

    public bool IsValid()
    {
        return Tex;
    }
}
