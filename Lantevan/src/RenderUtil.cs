using UnityEngine;

/// <summary>
/// Renders cars into textures for the garage and race pictures with an off-screen camera.
/// </summary>
public static class RenderUtil
{
    private static Camera _shootCamera;

    /// <summary>
    /// Makes the scene's picture camera if it has none (a scene change destroys it).
    /// </summary>
    public static Camera CreateDefaultShootCamera()
    {
        if (_shootCamera == null)
        {
            _shootCamera = new GameObject("ShootCamera").AddComponent<Camera>();
            _shootCamera.fieldOfView = 30f;
            _shootCamera.enabled = false;
        }
        return _shootCamera;
    }

    /// <summary>
    /// The car from its side.
    /// </summary>
    public static void Shot(RenderTexture texture, CarAssemblyControl target)
    {
        Render(CreateDefaultShootCamera(), texture, target.transform, new Vector3(-9f, 1.5f, 0f));
    }

    /// <summary>
    /// The car from in front and a little to the side.
    /// </summary>
    public static void ShotFace(RenderTexture texture, CarAssemblyControl target)
    {
        Render(CreateDefaultShootCamera(), texture, target.transform, new Vector3(-4f, 1.5f, 7f));
    }

    /// <summary>
    /// A racing car, rendering only the layers in cullingMask.
    /// </summary>
    public static void ShotCarInRacing(RenderTexture texture, int cullingMask, Transform car)
    {
        Camera camera = CreateDefaultShootCamera();
        int mask = camera.cullingMask;
        camera.cullingMask = cullingMask;
        Render(camera, texture, car, new Vector3(-6f, 1.5f, 3f));
        camera.cullingMask = mask;
    }

    private static void Render(Camera camera, RenderTexture texture, Transform target, Vector3 offset)
    {
        camera.transform.position = target.position + offset;
        camera.transform.LookAt(target.position + new Vector3(0, 0.6f, 0));
        camera.targetTexture = texture;
        camera.Render();
        camera.targetTexture = null;
    }
}
