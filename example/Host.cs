// Plays the host's part: the game's survivors, the loader's start and the catalog's init.
using System;
using System.Linq;
using R2API.Utils;
using RoR2;
using UnityEngine;

public static class Host
{
    public static void Main()
    {
        // Survivor 10 is the captain, with one default skin; the bodies before it only fill the catalog.
        SurvivorCatalog.survivorDefs = Enumerable.Range(0, 11).Select(index => new SurvivorDef { bodyPrefab = new GameObject() }).ToArray();
        // Body 10 gets six renderers, and GetComponentsInChildren returns them in the order added,
        // so the printed indexes run from 0 to 5.
        var captain = SurvivorCatalog.survivorDefs[10].bodyPrefab;
        for (int i = 0; i < 6; i++)
        {
            captain.AddComponent<Renderer>();
        }
        captain.AddComponent<ModelSkinController>().skins = new[] { new SkinDef { name = "Default" } };
        // The plug-in component goes in before Init, because Init builds BodyCatalog's skin table
        // from the bodies' skin controllers at that call.
        new GameObject().AddComponent<SkinTest.SkinTest>();
        SurvivorCatalog.Init();
        var renderers = captain.GetComponentsInChildren<Renderer>(true);
        // BodyCatalog keeps skins in a private static field, and the captain's row is 10 because
        // bodies enter the catalog in survivor order.
        foreach (var skin in Reflection.GetFieldValue<SkinDef[][]>(typeof(BodyCatalog), "skins")[BodyCatalog.FindBodyIndex(captain)])
        {
            Console.WriteLine($"{skin.name}, based on {skin.baseSkins?[0].name ?? "nothing"}");
            for (int i = 0; i < renderers.Length; i++)
            {
                // FirstOrDefault on these structs gives a default entry with null fields when no
                // entry names the renderer, so material or mesh is null then, and also when the
                // array is null.
                var material = skin.rendererInfos?.FirstOrDefault(info => info.renderer == renderers[i]).defaultMaterial;
                var mesh = skin.meshReplacements?.FirstOrDefault(replacement => replacement.renderer == renderers[i]).mesh;
                if (material != null || mesh != null)
                {
                    Console.WriteLine($"  renderer {i}: {material?.name ?? "-"}, {mesh?.name ?? "-"}");
                }
            }
        }
    }
}
