// Stand-in for Sons of the Forest starting a game.
using Endnight.Rendering;
using Sons.Cutscenes;
using SonsSdk;
using UnityEngine;

namespace Sons;

public static class Game
{
    const string ArmPath = "RootObject/introCrash_ANIM_helicopters_extended/masterRotate/radiusOffset/largeSpinOffset/pathOffset/Chopper/rotateOffset/chopper_CST1/moveOffset/playerActorPosition/PlayerAnimatorController/GEO/RightArmTattooMesh";

    public static void Start(bool withCutsceneManager = true)
    {
        var artifact = new GameObject("ArtifactHeld").transform;
        Child(artifact, "Renderable").gameObject.AddComponent<AssetReferenceRenderable>();
        ItemTools.HeldPrefabs[707] = artifact;

        CutsceneManager._instance = null;
        if (withCutsceneManager)
        {
            var cutscene = new GameObject("OpeningCutscene");
            ArmPath.Split('/').Aggregate(cutscene.transform, Child).gameObject.AddComponent<SkinnedMeshRenderer>();
            CutsceneManager._instance = new GameObject("CutsceneManager").AddComponent<CutsceneManager>();
            CutsceneManager._instance._openingCutscene = cutscene;
        }

        SdkEvents.OnGameActivated.ForEach(handler => handler());
    }

    static Transform Child(Transform parent, string name)
    {
        var child = new GameObject(name).transform;
        child.SetParent(parent, false);
        return child;
    }
}
