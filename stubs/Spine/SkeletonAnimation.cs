// Stand-in for the Spine runtime's SkeletonAnimation component: it keeps the animation names set on it and draws nothing.
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
	public class AnimationState
	{
		internal readonly Dictionary<int, string> tracks = new Dictionary<int, string>();
		public void SetAnimation(int trackIndex, string animationName, bool loop) => tracks[trackIndex] = animationName;
		public void ClearTrack(int trackIndex) => tracks.Remove(trackIndex);
	}
}

public class SkeletonAnimation : MonoBehaviour
{
	public Spine.AnimationState state { get; private set; } = new Spine.AnimationState();
	public string AnimationName { get => state.tracks.TryGetValue(0, out var n) ? n : null; set => state.tracks[0] = value; }
	public void Reset() => state = new Spine.AnimationState();
}
