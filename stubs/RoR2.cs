// Stand-in for the game's code, which no registry serves: the catalogs and skin types the plug-in uses.
using System.Linq;
using UnityEngine;
using UnityEngine.Rendering;

namespace RoR2
{
    public enum SurvivorIndex
    {
    }

    public class SurvivorDef
    {
        public GameObject bodyPrefab;
    }

    public class ModelSkinController : MonoBehaviour
    {
        public SkinDef[] skins;
    }

    public class CharacterModel : MonoBehaviour
    {
        public struct RendererInfo
        {
            public Material defaultMaterial;
            public ShadowCastingMode defaultShadowCastingMode;
            public bool ignoreOverlays;
            public Renderer renderer;
        }
    }

    /// <summary>
    /// SkinDef derives from Object here, so it can be made with new, while the game's SkinDef is a
    /// ScriptableObject.
    /// </summary>
    public class SkinDef : Object
    {
        public SkinDef[] baseSkins;
        public Sprite icon;
        public string nameToken;
        public string unlockableName;
        public GameObject rootObject;
        public CharacterModel.RendererInfo[] rendererInfos;
        public MeshReplacement[] meshReplacements;
        public GameObjectActivation[] gameObjectActivations;
        public ProjectileGhostReplacement[] projectileGhostReplacements;
        public MinionSkinReplacement[] minionSkinReplacements;

        public struct MeshReplacement
        {
            public Mesh mesh;
            public Renderer renderer;
        }

        /// <summary>
        /// These three structs are empty in this stub, unlike the game's, which hold fields such as
        /// the object to toggle or the prefab to swap.
        /// </summary>
        public struct GameObjectActivation
        {
        }

        public struct ProjectileGhostReplacement
        {
        }

        public struct MinionSkinReplacement
        {
        }
    }

    public static class SurvivorCatalog
    {
        public static SurvivorDef[] survivorDefs;

        public static SurvivorDef GetSurvivorDef(SurvivorIndex index) => survivorDefs[(int)index];

        // Init runs through its hooks, whose innermost call is the catalog's own work.
        public static void Init() => On.RoR2.SurvivorCatalog.chain();

        internal static void OwnInit() => BodyCatalog.Init(survivorDefs.Select(survivor => survivor.bodyPrefab).ToArray());
    }

    public static class BodyCatalog
    {
        static GameObject[] bodyPrefabs;
        static SkinDef[][] skins;

        internal static void Init(GameObject[] bodies)
        {
            bodyPrefabs = bodies;
            skins = bodies.Select(body => body.GetComponentInChildren<ModelSkinController>()?.skins).ToArray();
        }

        public static int FindBodyIndex(GameObject bodyPrefab) => System.Array.IndexOf(bodyPrefabs, bodyPrefab);
    }
}
