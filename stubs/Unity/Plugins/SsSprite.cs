// Stand-in for SpriteStudio's SsSprite: Play() runs 1 s of game time, then (PlayCount != 0) calls AnimationFinished once.
using UnityEngine;

public class SsSprite : MonoBehaviour {
	public delegate void AnimationCallback(SsSprite sprite);
	public AnimationCallback AnimationFinished;
	public float StartFrame;
	public float AnimFrame;
	public int PlayCount = 1;
	float left = -1;

	public void Play() { left = 1f; }
	public void Pause() { left = -1; }

	void Update() {
		if (left < 0) return;
		left -= Time.deltaTime;
		if (left > 0 || PlayCount == 0) return;
		left = -1;
		if (AnimationFinished != null) AnimationFinished(this);
	}
}
