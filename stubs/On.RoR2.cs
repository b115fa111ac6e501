// Stand-in for the game's generated hooks, which no registry serves: SurvivorCatalog.Init's event.
using System;

namespace On.RoR2
{
    public static class SurvivorCatalog
    {
        public delegate void orig_Init();
        public delegate void hook_Init(orig_Init orig);

        internal static orig_Init chain = global::RoR2.SurvivorCatalog.OwnInit;

        // Each hook added wraps those before it, so the newest runs outermost.
        public static event hook_Init Init
        {
            add
            {
                var inner = chain;
                chain = () => value(inner);
            }
            remove => throw new NotSupportedException();
        }
    }
}
