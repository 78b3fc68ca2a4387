// Stand-ins for two Sons of the Forest classes.
using UnityEngine;

namespace Endnight.Rendering
{
    public class AssetReferenceRenderable : MonoBehaviour
    {
        public Vector3 _scale = Vector3.one;
        public bool _applyScale;
    }
}

namespace Sons.Cutscenes
{
    public class CutsceneManager : MonoBehaviour
    {
        public static CutsceneManager _instance;
        public GameObject _openingCutscene;
    }
}
