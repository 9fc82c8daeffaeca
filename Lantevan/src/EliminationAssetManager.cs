/*
 * Loads elimination texture regions from a bound asset bundle when one is set, otherwise from
 * Resources under a fixed Drawable path.
 */
using UnityEngine;
public class EliminationAssetManager
{
    private static AssetBundle _assetBundle;

    public static void Bind(AssetBundle bd)
    {
        _assetBundle = bd;
    }

    /// <summary>
    /// Binding null makes later loads fall back to Resources.
    /// </summary>
    private static Object Load(string name, System.Type type)
    {
        if (_assetBundle != null)
        {
            return _assetBundle.Load("Elimination_Regions/" + name, type);
        }
        else
        {
            return Resources.Load("Drawable/Elimination/Elimination_Regions/" + name, type);    
        }
    }

    public static TextureRegion LoadImage(string name)
    {
        return Load(name, typeof(TextureRegion)) as TextureRegion;
    }
}
