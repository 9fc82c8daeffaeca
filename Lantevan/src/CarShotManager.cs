/*
 * Renders side and front views of a car into temporary render textures, saves each as a per-user
 * JPEG, and caches the resulting TextureRegions in two static maps so later lookups can skip the
 * disk. Side shots are keyed by a string built from the user id and the car name, while face shots
 * are cached by the car data id. Loading a side shot checks the in-memory map first, then the disk
 * cache, then the bound AssetBundle, so the bundle fallback needs Bind to have been called.
 * TryShot re-renders only when no file exists or isDirty is set, and delegateOnShot fires after
 * each side render.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CarShotManager
{

    /// <summary>
    /// Set by Bind and read only when loading textures from the bundle: as the last side-shot
    /// fallback, and as the sole source in RoutineLoadDefaultShot.
    /// </summary>
    private static AssetBundle _assetBundle = null;
    /// <summary>
    /// Side regions keyed by GetSideKey strings; ShotSide and LoadShotByCarIDRoutine both fill it,
    /// and ReleaseGarageShots empties it.
    /// </summary>
    private static Dictionary<string, TextureRegion> _garageCarShotMap = new Dictionary<string, TextureRegion>();
    /// <summary>
    /// Face regions keyed by the car data id rather than the key string; ReleaseGarageShots leaves
    /// this map untouched.
    /// </summary>
    private static Dictionary<int, TextureRegion> _garageCarFaceShotMap = new Dictionary<int, TextureRegion>();

    /// <summary>
    /// Invoked with the car id after every ShotSide render, including those started by TryShot.
    /// </summary>
    public static System.Action<int> delegateOnShot;

    /// <summary>
    /// Makes the next TryShot render even when a file already exists; TryShot clears it before
    /// rendering, so one set covers one shot.
    /// </summary>
    public static bool isDirty = false;

    public static void Bind(AssetBundle bd)
    {
        _assetBundle = bd;
    }

    public static void ReleaseGarageShots()
    {
        // Only side shots are dropped, so later side loads go back to disk or the bundle; face
        // shots stay cached.
        _garageCarShotMap.Clear();
    }

    public static void TryShot(int carID, CarAssemblyControl target)
    {
        // Example: if car 5 already has a side file and isDirty is false, nothing happens; with
        // isDirty true the car is rendered again and the flag is reset.
        if (!HasCarShot(carID) || isDirty)
        {
            isDirty = false;
            ShotSide(carID, target);
        }
    }

    private static string GetSideKey(int carID)
    {
        // The user id keeps each user's shots in separate files; for example, user "42" with car
        // "gt" gives "42_gt_side".
        return UserProfile.userId + "_" + GameConfig.FindCarByID(carID).name + "_side";
    }

    private static string GetFaceKey(int carID)
    {
        CarDataObject carData = GameConfig.FindCarByID(carID);
        return UserProfile.userId + "_" + carData.name + "_face";
    }

    private static TextureRegion ShotSide(int carID, CarAssemblyControl target)
    {
        string key = GetSideKey(carID);

        // A 320x188 target with a 32-bit depth buffer, borrowed from Unity's temporary pool and
        // handed back with ReleaseTemporary below.
        RenderTexture temp = RenderTexture.GetTemporary(320, 188, 32, RenderTextureFormat.ARGB32, RenderTextureReadWrite.Default);
        temp.filterMode = FilterMode.Trilinear;

        // The light is off only for the render and is switched back on once the image has been
        // saved.
        target.TurnLight(false);

        RenderUtil.Shot(temp, target);

        // The returned Texture2D is what the region uses, so it stays valid after the temporary
        // render texture is released.
        Texture2D tex2d = StorageManager.SaveTextureToDisk(temp, URLConstant.RelativeCarGarageShotCache + key + ".jpg", true);
        target.TurnLight(true);
        temp.DiscardContents();
        RenderTexture.ReleaseTemporary(temp);

        TextureRegion region = ScriptableObject.CreateInstance<TextureRegion>();

        region.Init(tex2d,
            new Shader[]{
                    Shader.Find("Lantevan2D/TransColorZGreater"),
                    Shader.Find("Lantevan2D/UnlitTransparentVertexColor"),
                }
        );

        // Overwriting replaces a stale region for this key, so a forced re-render shows up in
        // later loads.
        if (_garageCarShotMap.ContainsKey(key))
        {
            _garageCarShotMap[key] = region;
        }
        else
        {
            _garageCarShotMap.Add(key, region);
        }

        // Fired after the map update, so a listener that reloads through LoadShotByCarID gets the
        // new region.
        if (delegateOnShot != null)
        {
            delegateOnShot(carID);
        }

        return region;
    }

    public static void TryShotFaceInGarage(int carID, CarAssemblyControl target, bool force = false)
    {

        // force skips the ownership and equipped-car checks and renders any car.
        if (!force)
        {
            if (!GarageProfile.IsOwned(carID))
            {
                return;
            }

            CarProfile cProfile = GarageProfile.FindCar(carID);
            // Only the car currently equipped for its type gets a face shot; other owned cars are
            // skipped.
            if (carID != GarageProfile.GetEquipedCar(cProfile.type).typeID)
            {
                //if is not the equiped one, do not render face shot.
                return;
            }
        }

        ShotFaceInGarage(carID, target);
    }

    public static TextureRegion ShotFaceInGarage(int carID, CarAssemblyControl target)
    {
        CarDataObject carData = GameConfig.FindCarByID(carID);

        string key = GetFaceKey(carID);

        // The face shot is narrower than the side shot: 261x188 against 320x188.
        RenderTexture temp = RenderTexture.GetTemporary(261, 188, 32, RenderTextureFormat.ARGB32, RenderTextureReadWrite.Default);
        temp.filterMode = FilterMode.Trilinear;

        target.TurnLight(false);

        RenderUtil.ShotFace(temp, target);

        Texture2D tex2d = StorageManager.SaveTextureToDisk(temp, URLConstant.RelativeCarGarageShotCache + key + ".jpg", true);
        target.TurnLight(true);
        temp.DiscardContents();
        RenderTexture.ReleaseTemporary(temp);

        TextureRegion region = ScriptableObject.CreateInstance<TextureRegion>();

        region.Init(tex2d,
            new Shader[]{
                    Shader.Find("Lantevan2D/TransColorZGreater"),
                    Shader.Find("Lantevan2D/UnlitTransparentVertexColor"),
                }
        );

        // Keyed by the car model id rather than the face key, so the last shot car of a model wins.
        if (_garageCarFaceShotMap.ContainsKey(carData.id))
        {
            _garageCarFaceShotMap[carData.id] = region;
        }
        else
        {
            _garageCarFaceShotMap.Add(carData.id, region);
        }

        return region;
    }

    /// <summary>
    /// Checks only for the disk file, so a region loaded from the AssetBundle does not count as a
    /// shot.
    /// </summary>
    public static bool HasCarShot(int carID)
    {
        string key = GetSideKey(carID);
        return StorageManager.HasCarShot(key + ".jpg");
    }

    public static bool HasCarFaceShot(int carID)
    {
        string key = GetFaceKey(carID);
        return StorageManager.HasCarShot(key + ".jpg");
    }

    private static IEnumerator LoadShotByCarIDRoutine(int carID, System.Action<TextureRegion> onDone)
    {
        CarDataObject carData = GameConfig.FindCarByID(carID);

        string key = GetSideKey(carID);

        //find from avaliable garage shot
        if (_garageCarShotMap.ContainsKey(key))
        {
            // A region already in the map ends the search before any disk or bundle access.
            onDone(_garageCarShotMap[key]);
            yield break;
        }

        // Stays null when the disk has no file, which sends the search on to the AssetBundle.
        Texture2D tex2d = null;


        //find in disk
        yield return StorageManager.LoadCarShot(key + ".jpg", (tex) =>
            {
                tex2d = tex;
            }
        );

        //find in asset
        if (tex2d == null)
        {
            // The bundle asset name has no user id, for example "gt_side", so this is the shared
            // default image.
            AssetBundleRequest request = _assetBundle.LoadAsync(carData.name + "_side", typeof(Texture2D));
            yield return request;
            tex2d = request.asset as Texture2D;
        }

        //not found
        if (tex2d == null)
        {
            // onDone is still called, with null, when neither the disk nor the bundle has the
            // image.
            onDone(null);
            yield break;
        }

        TextureRegion region = ScriptableObject.CreateInstance<TextureRegion>();

        region.Init(tex2d,
            new Shader[]{
                    Shader.Find("Lantevan2D/TransColorZGreater"),
                    Shader.Find("Lantevan2D/UnlitTransparentVertexColor"),
            }
        );

        // Another load for the same car may have filled the map during the yields above, so the
        // key is checked again instead of calling Add directly.
        if (_garageCarShotMap.ContainsKey(key))
        {
            _garageCarShotMap[key] = region;
        }
        else
        {
            _garageCarShotMap.Add(key, region);
        }

        onDone(region);
    }

    public static void LoadShotByCarID(int carID, System.Action<TextureRegion> onDone)
    {
        // Unlike LoadDefaultShot, the caller gets no Coroutine back to wait on.
        MainThreadRunner.RunCoroutine(LoadShotByCarIDRoutine(carID, onDone));
    }

    /// <summary>
    /// Unlike the side load, there is no AssetBundle fallback: a missing file gives onDone a null.
    /// </summary>
    public static void LoadShotFaceByCarID(int carID, System.Action<TextureRegion> onDone)
    {
        CarDataObject carData = GameConfig.FindCarByID(carID);

        string key = GetFaceKey(carID);

        //find from avaliable garage shot
        if (_garageCarFaceShotMap.ContainsKey(carData.id))
        {
            onDone(_garageCarFaceShotMap[carData.id]);
            return;
        }

        // The region is built inside the callback once the texture arrives.
        StorageManager.LoadCarShot(key + ".jpg", (tex2d) =>
        {
            if (tex2d == null)
            {
                onDone(null);
                return;
            }

            TextureRegion region = ScriptableObject.CreateInstance<TextureRegion>();

            region.Init(tex2d,
                new Shader[]{
                    Shader.Find("Lantevan2D/TransColorZGreater"),
                    Shader.Find("Lantevan2D/UnlitTransparentVertexColor"),
                }
            );

            // Checked again because the map may have gained this id while the file was loading.
            if (_garageCarFaceShotMap.ContainsKey(carData.id))
            {
                _garageCarFaceShotMap[carData.id] = region;
            }
            else
            {
                _garageCarFaceShotMap.Add(carData.id, region);
            }

            onDone(region);
        }
        );
    }

    public static Coroutine LoadDefaultShot(int carID, System.Action<TextureRegion> onDone)
    {
        return MainThreadRunner.RunCoroutine(RoutineLoadDefaultShot(carID, onDone));
    }

    private static IEnumerator RoutineLoadDefaultShot(int carID, System.Action<TextureRegion> onDone)
    {
        // The key has no user id, so this always reads the bundled default, ignores rendered shots
        // and caches nothing.
        string key = GameConfig.FindCarByID(carID).name + "_side";

        AssetBundleRequest request = _assetBundle.LoadAsync(key, typeof(Texture2D));
        yield return request;

        // If the bundle lacks the asset, tex2d is null, yet a region is still created and passed
        // on.
        Texture2D tex2d = request.asset as Texture2D;

        TextureRegion region = ScriptableObject.CreateInstance<TextureRegion>();

        region.Init(tex2d,
            new Shader[]{
                    Shader.Find("Lantevan2D/TransColorZGreater"),
                    Shader.Find("Lantevan2D/UnlitTransparentVertexColor"),
            }
        );

        onDone(region);
    }

}
