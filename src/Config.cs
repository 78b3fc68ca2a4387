/*
 * Holds the mod's settings and the textures they pick from. Init must run first. It creates the
 * Cattofact.cfg category, then loads each Slot*.png found in the mod's Textures folder. It makes
 * the first one the default and offers all of their names as options for the texture entry.
 * OnSettingsUiClosed maps the chosen name back to a loaded texture and refreshes the live
 * controller, if one exists.
 */
using System.Reflection;
using RedLoader;
using RedLoader.Utils;

namespace Cattofact;

public static class Config
{
    public static ConfigCategory Category { get; private set; }
    public static ConfigEntry<string> TextureName { get; private set; }
    public static ConfigEntry<bool> UseMaxwellModel { get; private set; }


    public static List<LoadedTextureData> LoadedTextures;
    public static LoadedTextureData SelectedTexture;

    public static void Init()
    {
        Category = ConfigSystem.CreateFileCategory("Cattofact", "Cattofact", "Cattofact.cfg");

        var modDataDir = LoaderEnvironment.GetModDataPath(Assembly.GetExecutingAssembly());
        var textureDir = modDataDir / "Textures";

        // This makes sure the folder exists, so the scan below has a folder to read on first run.
        Directory.CreateDirectory(textureDir);
        // For example, Slot1.png matches and is listed as "Slot1", while Tattoo.png is skipped.
        LoadedTextures = textureDir.GetFiles("Slot*.png").Select(x => new LoadedTextureData(x)).ToList();
        SelectedTexture = LoadedTextures.FirstOrDefault();

        
        // When no slot files exist, the default name is an empty string.
        TextureName = Category.CreateEntry<string>
            ("texture_name",
                SelectedTexture?.GetName() ?? "",
                "Texture Name", "The name of the texture to use for the artifact");

        TextureName.SetOptions(LoadedTextures.Select(x => x.GetName()).ToList());

        UseMaxwellModel = Category.CreateEntry<bool>
            ("use_maxwell_model",
                true,
                "Use Maxwell Model", "Use a model of Maxwell for the artifact instead of a plain texture");
    }

    public static void OnSettingsUiClosed()
    {
        // A name that matches no loaded texture keeps the previous selection.
        var tex = LoadedTextures.FirstOrDefault(x => x.GetName() == TextureName.Value);
        if (tex != null)
        {
            SelectedTexture = tex;
        }
        
        // Instance is null until a controller has run Awake.
        if (!CattoArtifactController.Instance)
        {
            return;
        }

        CattoArtifactController.Instance.UpdateFromConfig();
    }
}
