/*
 * Mod entry point. On init it loads the config. Once the SDK is ready it subscribes to game
 * activation, loads the model from an asset bundle and the arm texture, and registers the settings
 * UI with Config.OnSettingsUiClosed as its close callback. On each game activation it retextures
 * the arm in the opening cutscene. It then adds CattoArtifactController to the held prefab of item
 * 707, and that controller reads the static MaxwellModel.
 */
using RedLoader;
using SonsSdk;
using UnityEngine;

namespace Cattofact;

public class Cattofact : SonsMod
{
    internal static Texture2D ArmTex;

    internal static GameObject MaxwellModel;
    
    protected override void OnInitializeMod()
    {
        Config.Init();
    }

    protected override void OnSdkInitialized()
    {
        SdkEvents.OnGameActivated.Subscribe(OnGameActivated);
        

        var bundle = AssetBundle.LoadFromFile(DataPath / "contentbundle");
        // This takes the bundle's first listed asset as the model, so the bundle must hold the
        // model first.
        MaxwellModel = bundle.LoadAsset(bundle.GetAllAssetNames()[0]).Cast<GameObject>()!;
        // HideAndDontSave includes DontUnloadUnusedAsset, so the model stays loaded across
        // unused-asset unloads.
        MaxwellModel.hideFlags = HideFlags.HideAndDontSave;
        
        // The returned bool is ignored, and ArmTex stays unset if Tattoo.png is missing.
        LoadTex("Tattoo", ref ArmTex);
        SUI.SettingsRegistry.CreateSettings(this, null, typeof(Config), false, Config.OnSettingsUiClosed);
    }

    /// <summary>
    /// Returns the texture's Unity truthiness, which is false when the file did not load.
    /// </summary>
    bool LoadTex(string texName, ref Texture2D tex)
    {
        tex = AssetLoaders.LoadTexture(DataPath / "Textures" / (texName + ".png"));
        if (tex)
        {
            tex.hideFlags = HideFlags.HideAndDontSave;
        }
        return tex;
    }
    
    void OnGameActivated()
    {
        try
        {
            // Swallowing exceptions means the controller below is still added if the cutscene
            // patch throws.
            PatchOpeningCutscene(ArmTex);
        }
        catch (Exception)
        {
        }

        SonsSdk.ItemTools.GetHeldPrefab(707).gameObject.AddComponent<CattoArtifactController>();
    }

    void PatchOpeningCutscene(Texture2D newArmTex)
    {
        // Each lookup in this chain logs a message and stops at the first missing piece.
        var cutsceneManager = Sons.Cutscenes.CutsceneManager._instance;
        if (!cutsceneManager)
        {
            RLog.Msg(System.Drawing.Color.Red, "Couldnd find cutscene manager");
            return;
        }
        
        var cutsceneGo = cutsceneManager._openingCutscene;
        if (!cutsceneGo)
        {
            RLog.Msg(System.Drawing.Color.Red, "Cutscene not found");
            return;
        }

        // This is a fixed hierarchy path, so renaming any object along it makes Find return null.
        var arm_transform = cutsceneGo.transform.Find("RootObject/introCrash_ANIM_helicopters_extended/masterRotate/radiusOffset/largeSpinOffset/pathOffset/Chopper/rotateOffset/chopper_CST1/moveOffset/playerActorPosition/PlayerAnimatorController/GEO/RightArmTattooMesh");
        if (!arm_transform)
        {
            RLog.Msg(System.Drawing.Color.Red, "Arm not found");
            return;
        }
        
        var renderer = arm_transform.GetComponent<SkinnedMeshRenderer>();
        if (!renderer)
        {
            RLog.Msg(System.Drawing.Color.Red, "Skinned mesh renderer not found");
            return;
        }
        
        // Setting the shared material changes every renderer that uses it, not just this arm.
        renderer.sharedMaterial.SetTexture("_BaseColorMap", newArmTex);
        RLog.Msg(System.Drawing.Color.GreenYellow, "Patched cutscene");
    }
}
