/*
 * Maps a numeric id to a decal texture name for the hood, door or roof, and loads that texture
 * from the Decal resources folder. A missing or non-Texture2D asset yields null.
 */
using UnityEngine;

public class DecalData
{
	public static string Id2NameHood(int id)
	{
		return "Tex_Decal_Hood_" + id;
	}

	public static string Id2NameDoor(int id)
	{
		return "Tex_Decal_Door_" + id;
	}

	public static string Id2NameRoof(int id)
	{
		return "Tex_Decal_Roof_" + id;
	}

	public static Texture2D LoadHoodDecal(int id)
	{
		// For example, id 3 loads Decal/Tex_Decal_Hood_3.
		return Resources.Load("Decal/" + Id2NameHood(id), typeof(Texture2D)) as Texture2D;
	}

	public static Texture2D LoadDoorDecal(int id)
	{
		return Resources.Load("Decal/" + Id2NameDoor(id), typeof(Texture2D)) as Texture2D;
	}

	public static Texture2D LoadRoofDecal(int id)
	{
		return Resources.Load("Decal/" + Id2NameRoof(id), typeof(Texture2D)) as Texture2D;
	}
}
