// Working replacement for the rewind asset: StartRecord keeps, each frame, the position of every
// object in the scene; StartRewind stops that and restores the kept frames newest first,
// RewindSpeed frames a frame, until the first. The recorder is a scene object, so a load ends it.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class RewindManager
{
	public static float RewindSpeed = 1;
	private static RewindRecorder recorder;

	public static void StartRecord()
	{
		if (recorder == null) {
			recorder = new GameObject("RewindRecorder").AddComponent<RewindRecorder>();
		}
		recorder.frames.Clear();
		recorder.rewinding = false;
	}

	public static void StartRewind()
	{
		if (recorder != null) {
			recorder.rewinding = true;
		}
	}
}

public class RewindRecorder : MonoBehaviour
{
	internal List<Dictionary<Transform, Vector3>> frames = new List<Dictionary<Transform, Vector3>>();
	internal bool rewinding;
	private float step;

	private void Update()
	{
		if (!rewinding) {
			frames.Add(Engine.objects.ToDictionary(o => o.transform, o => o.transform.position));
			return;
		}
		if (frames.Count == 0) {
			return;
		}
		foreach (var kept in frames[frames.Count - 1]) {
			kept.Key.position = kept.Value;
		}
		for (step += RewindManager.RewindSpeed; step >= 1 && frames.Count > 1; step--) {
			frames.RemoveAt(frames.Count - 1);
		}
	}
}
