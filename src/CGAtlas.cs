using System.Collections.Generic;
using UnityEngine;
using UnityEngine.U2D;

/// <summary>
/// The sprite atlases by name. An atlas is loaded from its bundle ("atlas/" and its name, in lower
/// case) through CGResource the first time one of its sprites is asked for, and kept.
/// </summary>
public static class CGAtlas
{
    private static Dictionary<string, SpriteAtlas> atlases = new Dictionary<string, SpriteAtlas>();

    /// <summary>
    /// The sprite of that name in the atlas; null when the atlas or the sprite is missing.
    /// </summary>
    public static Sprite Get(string atlas, string sprite)
    {
        SpriteAtlas spriteAtlas;
        if (!atlases.TryGetValue(atlas, out spriteAtlas) || spriteAtlas == null)
        {
            spriteAtlas = CGResource.instance.LoadResImmediately(atlas, ("Atlas/" + atlas).ToLower()) as SpriteAtlas;
            if (spriteAtlas == null)
            {
                return null;
            }
            atlases[atlas] = spriteAtlas;
        }
        return spriteAtlas.GetSprite(sprite);
    }
}
