/*
 * Replaces the look of the artifact it is attached to. Awake stores this component in the static
 * Instance, shrinks the artifact's own renderable to zero scale, and then builds a replacement
 * from the config. The replacement is either a copy of the shared model or a small plane whose
 * material shows the selected texture. UpdateFromConfig first destroys any earlier replacement, so
 * it can be run again each time the settings change.
 */
using RedLoader;
using SonsSdk;
using UnityEngine;

namespace Cattofact;

[RegisterTypeInIl2Cpp]
public class CattoArtifactController : MonoBehaviour
{
    public static CattoArtifactController Instance;
    
    Material _material;
    GameObject _maxwellModelInstance;
    GameObject _planeInstance;
    
    void Awake()
    {
        Instance = this;

        var artifactRef = GetComponentInChildren<Endnight.Rendering.AssetReferenceRenderable>();
        if (artifactRef)
        {
            // A zero scale with _applyScale set shows the original renderable at no size, so only
            // the replacement built below is visible.
            artifactRef._scale = Vector3.zero;
            artifactRef._applyScale = true;
        }

        UpdateFromConfig();
    }

    public void UpdateFromConfig()
    {
        // Destroying both earlier children first keeps repeated calls from stacking one
        // replacement on another.
        _maxwellModelInstance.TryDestroy();
        _planeInstance.TryDestroy();

        if (Config.UseMaxwellModel.Value)
        {
            LoadInModel();
            // Model mode returns here, so no plane or texture is set up.
            return;
        }

        // With no Slot texture, or one that failed to load, nothing replaces the hidden artifact.
        if (Config.SelectedTexture != null && Config.SelectedTexture.IsValid())
        {
            SetTexture(Config.SelectedTexture.Tex);
        }
    }
    
    public void LoadInModel()
    {
        // Passing false for worldPositionStays makes the offsets below relative to the artifact.
        _maxwellModelInstance = Instantiate(Cattofact.MaxwellModel, transform, false)!;
        var modelTransform = _maxwellModelInstance.transform;
        modelTransform.SetLocalPositionAndRotation(new Vector3(0.0073f, -0.0909f, 0), Quaternion.Euler(307.3451f, 359.3473f, 247.0655f));
        modelTransform.localScale = Vector3.one * 0.9f;
    }

    public void CreatePlaneIfNeeded()
    {
        // Reusing the plane lets SetTexture be called many times with a single plane.
        if (_planeInstance)
        {
            return;
        }
        
        _planeInstance = DebugTools.CreatePrimitive(PrimitiveType.Plane)!;
        var planeTransform = _planeInstance.transform;

        planeTransform.SetParent(transform, false);
        // Unity's plane primitive is 10 units across, so a scale of 0.01 gives a plane 0.1 units
        // wide.
        planeTransform.localScale = Vector3.one * 0.01f;
        planeTransform.localPosition = new Vector3(0, -0.0618f, 0);
        planeTransform.localRotation = Quaternion.Euler(0, 180, 0);
        
        // Removing the collider leaves the plane as a visual only.
        _planeInstance.Destroy<Collider>();

        _material = _planeInstance.GetComponent<MeshRenderer>()!.sharedMaterial;
    }

    public void SetTexture(Texture2D tex)
    {
        CreatePlaneIfNeeded();
        
        _material.SetTexture("_BaseColorMap", tex);
        RLog.Msg(System.Drawing.Color.Orange, $"Set texture to {tex.name}");
    }
}
