// Stand-in for the R2API modding library, which no registry serves: the helpers the plug-in calls.
using System;
using System.Reflection;
using RoR2;
using UnityEngine;

namespace R2API
{
    public class AssetBundleResourcesProvider
    {
        internal readonly string prefix;
        internal readonly AssetBundle bundle;

        public AssetBundleResourcesProvider(string prefix, AssetBundle bundle)
        {
            this.prefix = prefix;
            this.bundle = bundle;
        }
    }

    public static class ResourcesAPI
    {
        // Paths under "prefix:" come from the bundle; others go where they went before.
        public static void AddProvider(AssetBundleResourcesProvider provider)
        {
            var previous = Resources.load;
            Resources.load = (path, type) => path.StartsWith(provider.prefix + ":")
                ? provider.bundle.LoadAsset(path.Substring(provider.prefix.Length + 1), type)
                : previous(path, type);
        }
    }

    public static class LoadoutAPI
    {
        public class SkinDefInfo
        {
            public SkinDef[] BaseSkins;
            public Sprite Icon;
            public string NameToken;
            public string UnlockableName;
            public GameObject RootObject;
            public CharacterModel.RendererInfo[] RendererInfos;
            public SkinDef.MeshReplacement[] MeshReplacements;
            public SkinDef.GameObjectActivation[] GameObjectActivations;
            public SkinDef.ProjectileGhostReplacement[] ProjectileGhostReplacements;
            public SkinDef.MinionSkinReplacement[] MinionSkinReplacements;
            public string Name;
        }

        /// <summary>
        /// The icon here only keeps the four colors, while R2API draws them into a texture for the
        /// sprite.
        /// </summary>
        public static Sprite CreateSkinIcon(Color top, Color right, Color bottom, Color left) =>
            new Sprite { colors = new[] { top, right, bottom, left } };

        // Each field of the info goes to the skin's field of the same name, lower-cased.
        public static SkinDef CreateNewSkinDef(SkinDefInfo info)
        {
            var skin = new SkinDef();
            foreach (var field in typeof(SkinDefInfo).GetFields())
            {
                typeof(SkinDef).GetField(char.ToLower(field.Name[0]) + field.Name.Substring(1)).SetValue(skin, field.GetValue(info));
            }
            return skin;
        }
    }
}

namespace R2API.Utils
{
    public class R2APISubmoduleDependency : Attribute
    {
        public R2APISubmoduleDependency(string[] submodules)
        {
        }
    }

    public static class Reflection
    {
        const BindingFlags AnyStatic = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T GetFieldValue<T>(Type type, string name) => (T)type.GetField(name, AnyStatic).GetValue(null);

        public static void SetFieldValue(Type type, string name, object value) => type.GetField(name, AnyStatic).SetValue(null, value);
    }
}
