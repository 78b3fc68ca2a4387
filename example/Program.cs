// Plays the game's part for the mod.
using Cattofact;
using UnityEngine;

var mod = new Cattofact.Cattofact();
mod.Load();
// bool.Parse accepts only true or false, in any case, and throws on other text.
if (args.Length > 0)
    Config.UseMaxwellModel.Value = bool.Parse(args[0]);
Sons.Game.Start();
Show();
if (args.Length > 1)
{
    Config.TextureName.Value = args[1];
    // Closing the settings runs the callback the mod gave CreateSettings, so the second Show
    // prints the texture name as applied.
    SUI.SettingsRegistry.CloseSettings(mod);
    Show();
}

static void Show()
{
    var artifact = SonsSdk.ItemTools.GetHeldPrefab(707);
    var arm = Sons.Cutscenes.CutsceneManager._instance._openingCutscene.transform.GetComponentInChildren<SkinnedMeshRenderer>();
    Console.WriteLine($"Artifact: {(artifact.Find("maxwell(Clone)") ? "Maxwell model" : "plane with " + TextureOn(artifact.Find("Plane")))}; arm: {TextureOn(arm)}");
}

// A missing Plane child gives null, which prints as empty.
static string TextureOn(Component c) => c?.GetComponent<Renderer>().sharedMaterial.GetTexture("_BaseColorMap")?.name;
