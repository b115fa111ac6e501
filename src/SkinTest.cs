using R2API;
using R2API.Utils;
using BepInEx;
using RoR2;
using System;
using UnityEngine;
using UnityEngine.Rendering;

namespace SkinTest
{
    /// <summary>
    /// These R2API submodules must be loaded for the skin, prefab and resource calls used here.
    /// </summary>
    [R2APISubmoduleDependency(new string[] { "PrefabAPI", "LoadoutAPI", "SurvivorAPI", "ResourcesAPI" })]
    [BepInDependency("com.bepis.r2api", BepInDependency.DependencyFlags.HardDependency)]
    [BepInPlugin(
        "com.AlroRen.TalreMexCaptainSkin",
        "TalreMexCaptainSkin",
            "0.3.0"
    )]

    public class SkinTest : BaseUnityPlugin
    {
        public SkinTest()
        {

        }

        // Load the asset bundle.
        // Subscribe to the SurvivorCatalog Init method so we can add our new skin when the survivor catalog is initialized.
        private void Awake()
        {
            // The resource name must match the embedded file's namespace-qualified name, or the
            // stream is null and the bundle fails to load.
            using (var assetStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("SkinTest.Properties.talremexcaptainskin"))
            {
                var runtimeBundle = AssetBundle.LoadFromStream(assetStream);                
                // Providers are registered under the "@SkinTest" prefix, which is why every asset
                // path below starts with it.
                ResourcesAPI.AddProvider(new AssetBundleResourcesProvider("@SkinTest", runtimeBundle));
            }

            On.RoR2.SurvivorCatalog.Init += (orig) =>
            {
                // The original Init must run first, because the survivor definitions and body
                // prefabs this skin reads do not exist until it finishes.
                orig();

                // Adding our new skins takes place after survivors have been initialized.
                AddTalreMexCaptainSkin();
            };
        }

        private void AddTalreMexCaptainSkin()
        {
            // Survivor index 10 is a fixed position in the catalog; if the catalog order differs,
            // this picks a different character.
            SurvivorDef survivorDef = SurvivorCatalog.GetSurvivorDef((SurvivorIndex)10);
            var characterPrefab = survivorDef.bodyPrefab;
            // Inactive children are included so the renderer indices below stay the same whether
            // or not parts of the model are enabled.
            var renderers = characterPrefab.GetComponentsInChildren<Renderer>(true);

            // SkinDef's need a reference to the GameObject that has the ModelSkinController.
            var skinController = characterPrefab.GetComponentInChildren<ModelSkinController>();
            var rootObj = skinController.gameObject;

            // Starting from the default skin means every renderer not listed here keeps its
            // default material and mesh.
            var skinDefInfo = new LoadoutAPI.SkinDefInfo
            {
                Icon = LoadoutAPI.CreateSkinIcon(Color.black, Color.white, new Color(0.5f, 0.3f, 0.0f), Color.white),
                Name = "TalreMexCaptain",
                NameToken = "TalreMex",
                RootObject = rootObj,
                BaseSkins = new SkinDef[] { skinController.skins[0] },
                UnlockableName = "",
                GameObjectActivations = new SkinDef.GameObjectActivation[] { },
                RendererInfos = new CharacterModel.RendererInfo[] {
                                new CharacterModel.RendererInfo {
                                    // The renderers indexed 1, 3 and 5 depend on the prefab's
                                    // child order; a change to that order moves the skin onto the
                                    // wrong parts.
                                    defaultMaterial = Resources.Load<Material>("@SkinTest:Assets/matTalreMexCaptainTophat.mat"), // A material with our new texture on it.
                                    defaultShadowCastingMode = ShadowCastingMode.On, // Should we cast shadows?
                                    ignoreOverlays = false, // Should this be ignored for overlays?
                                    renderer = renderers[1] // Renderers to apply this to.
                                },
                                new CharacterModel.RendererInfo {
                                    defaultMaterial = Resources.Load<Material>("@SkinTest:Assets/matTalreMexCaptainJacket.mat"), // A material with our new texture on it.
                                    defaultShadowCastingMode = ShadowCastingMode.On, // Should we cast shadows?
                                    ignoreOverlays = false, // Should this be ignored for overlays?
                                    renderer = renderers[3] // Renderers to apply this to.
                                }
                            },
                MeshReplacements = new SkinDef.MeshReplacement[]
                            {
                                new SkinDef.MeshReplacement
                                {
                                    mesh = Resources.Load<Mesh>("@SkinTest:Assets/TalreMexCaptainHat.mesh"), // We need a mesh to replace This with.
                                    renderer = renderers[1] // Renderers to apply this to.
                                },
                                new SkinDef.MeshReplacement
                                {
                                    mesh = Resources.Load<Mesh>("@SkinTest:Assets/TalreMexCaptainCoat.mesh"), // We need a mesh to replace This with.
                                    renderer = renderers[3] // Renderers to apply this to.
                                },
                                new SkinDef.MeshReplacement
                                {
                                    mesh = Resources.Load<Mesh>("@SkinTest:Assets/TalreMexCaptainHead.mesh"), // We need a mesh to replace This with.
                                    renderer = renderers[5] // Renderers to apply this to.
                                }

                            },
                ProjectileGhostReplacements = new SkinDef.ProjectileGhostReplacement[] { },
                MinionSkinReplacements = new SkinDef.MinionSkinReplacement[] { }
            };

            // The new skin goes on the end so existing skin indices, including the default at
            // index 0, keep their positions; the added skin's index is the old array length.
            Array.Resize(ref skinController.skins, skinController.skins.Length + 1);
            skinController.skins[skinController.skins.Length - 1] = LoadoutAPI.CreateNewSkinDef(skinDefInfo);

            // Updates the array of skins in the BodyCatalog
            var skinCatalog = Reflection.GetFieldValue<SkinDef[][]>(typeof(BodyCatalog), "skins");
            // BodyCatalog keeps its own per-body copy of the skin array, so the resized array must
            // be written back or the catalog would still hold the old, shorter one.
            skinCatalog[BodyCatalog.FindBodyIndex(characterPrefab)] = skinController.skins;
            Reflection.SetFieldValue(typeof(BodyCatalog), "skins", skinCatalog);
        }
    }
}
