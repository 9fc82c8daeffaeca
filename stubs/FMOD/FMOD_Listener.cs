// Stand-in for the FMOD Studio listener: this machine has no sound banks to unpack, so the routine ends at once.
using System.Collections;
using UnityEngine;

public class FMOD_Listener : MonoBehaviour
{
	public static IEnumerator UnPackBanks(MonoBehaviour host)
	{
		yield break;
	}
}
