/*
 * Checks the mod against the stubbed game. The constructor writes three slot pictures beside the
 * test binary: two copies of Tattoo.png and one file that is not a PNG. It then clears the
 * game-activated handlers and loads a new mod. Each test runs Game.Start and inspects the held
 * artifact (item 707) or the cutscene arm, some after changing config values and closing the
 * settings.
 */
using Cattofact;
using Sons;
using SonsSdk;
using UnityEngine;
using Xunit;

// One class: the tests share static state.
public class CattofactTests
{
    readonly Cattofact.Cattofact _mod = new();

    public CattofactTests()
    {
        var textures = AppContext.BaseDirectory + "Cattofact/Textures/";
        File.Copy(textures + "Tattoo.png", textures + "Slot1.png", true);
        File.Copy(textures + "Tattoo.png", textures + "Slot2.png", true);
        // LoadTexture in the stub returns null for this file, so the third loaded texture is
        // expected to be invalid.
        File.WriteAllText(textures + "Slot3.png", "not a png");
        // Each test loads a new mod, so without this Game.Start would also call handlers left by
        // earlier tests' mods.
        SdkEvents.OnGameActivated = new();
        _mod.Load();
    }

    static Transform Artifact => ItemTools.GetHeldPrefab(707);

    static string TextureOn(Component c) => c.GetComponent<Renderer>().sharedMaterial.GetTexture("_BaseColorMap")?.name;

    [Fact]
    public void LoadingOffersTheSlotPictures()
    {
        Assert.Equal("Slot1", Config.SelectedTexture.GetName());
        Assert.Equal(["Slot1", "Slot2", "Slot3"], Config.TextureName.Options);
        Assert.True(Config.UseMaxwellModel.Value);
        Assert.False(Config.LoadedTextures[2].IsValid());
    }

    [Fact]
    public void GameStartPutsTheTattooOnTheCutsceneArm()
    {
        Game.Start();
        var cutscene = Sons.Cutscenes.CutsceneManager._instance._openingCutscene.transform;
        Assert.Equal("Tattoo", TextureOn(cutscene.GetComponentInChildren<SkinnedMeshRenderer>()));
    }

    [Fact]
    public void GameStartPutsMaxwellInPlaceOfTheArtifact()
    {
        Game.Start();
        var renderable = Artifact.GetComponentInChildren<Endnight.Rendering.AssetReferenceRenderable>();
        Assert.Equal((Vector3.zero, true), (renderable._scale, renderable._applyScale));
        Assert.True(Artifact.Find("maxwell(Clone)"));
    }

    [Fact]
    public void WithoutTheModelAPlaneShowsTheSelectedSlot()
    {
        Config.UseMaxwellModel.Value = false;
        Game.Start();
        var plane = Artifact.Find("Plane");
        Assert.False(plane.GetComponent<Collider>());
        Assert.Equal("Slot1", TextureOn(plane));
    }

    [Fact]
    public void WithoutACutsceneManagerTheArtifactIsStillReplaced()
    {
        Game.Start(withCutsceneManager: false);
        Assert.True(Artifact.Find("maxwell(Clone)"));
    }

    [Fact]
    public void ClosingTheSettingsAppliesThem()
    {
        Config.UseMaxwellModel.Value = false;
        Game.Start();
        var oldPlane = Artifact.Find("Plane");
        // Each pass first checks that the plane still shows Slot1. An empty name and Slot9, which
        // has no file, leave it as it is; only Slot2, checked after the loop, changes it.
        foreach (var name in new[] { "", "Slot9", "Slot2" })
        {
            Assert.Equal("Slot1", TextureOn(Artifact.Find("Plane")));
            Config.TextureName.Value = name;
            SUI.SettingsRegistry.CloseSettings(_mod);
        }
        Assert.False(oldPlane);
        Assert.Equal("Slot2", TextureOn(Artifact.Find("Plane")));
        Config.UseMaxwellModel.Value = true;
        SUI.SettingsRegistry.CloseSettings(_mod);
        Assert.True(Artifact.Find("maxwell(Clone)"));
    }
}
