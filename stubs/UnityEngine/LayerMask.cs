// Stands in for the Unity engine: LayerMask and the project's layer table. The project settings
// are not in the sources, so the table holds the engine's built-in layers plus the user layers
// the game names, numbered from 8 in the order listed.
using System;

namespace UnityEngine
{
    public struct LayerMask
    {
        private static readonly string[] s_Names = new string[32];

        static LayerMask()
        {
            s_Names[0] = "Default";
            s_Names[1] = "TransparentFX";
            s_Names[2] = "Ignore Raycast";
            s_Names[4] = "Water";
            s_Names[5] = "UI";
            string[] user = { "Hero", "Enemy", "Tower", "Effect", "Background", "CastSkillPlayer", "FilterBuilding", "Invisible", "RenderTexture" };
            for (int i = 0; i < user.Length; i++)
            {
                s_Names[8 + i] = user[i];
            }
        }

        /// <summary>The layer's index, or -1 when no layer has that name.</summary>
        public static int NameToLayer(string layerName)
        {
            return Array.IndexOf(s_Names, layerName);
        }

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string name in layerNames)
            {
                int layer = NameToLayer(name);
                if (layer != -1)
                {
                    mask |= 1 << layer;
                }
            }
            return mask;
        }
    }
}
