// Stand-in for NGUI's tweens (TweenPosition, TweenRotation, TweenAlpha): PlayForward and
// PlayReverse move a factor toward 1 or 0 over duration and apply it; an enabled tween plays
// forward, and a finished one disables itself and calls callWhenFinished on eventReceiver.
// Written from what the game's scripts call.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public float factor;
	public GameObject eventReceiver;
	public string callWhenFinished;
	int direction = 1;

	public void PlayForward() { Play(1); }
	public void PlayReverse() { Play(-1); }
	void Play(int towards)
	{
		direction = towards;
		enabled = true;
	}

	void Update()
	{
		factor = Mathf.Clamp01(factor + direction * Time.deltaTime / duration);
		Apply(factor);
		if (factor == (direction > 0 ? 1f : 0f))
		{
			enabled = false;
			if (eventReceiver != null && direction > 0 && !string.IsNullOrEmpty(callWhenFinished)) eventReceiver.SendMessage(callWhenFinished);
		}
	}

	protected abstract void Apply(float f);
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void Apply(float f) { transform.localPosition = Vector3.Lerp(from, to, f); }
}

public class TweenRotation : UITweener
{
	public Vector3 from, to;
	protected override void Apply(float f) { transform.localEulerAngles = Vector3.Lerp(from, to, f); }
}

public class TweenAlpha : UITweener
{
	public float from, to = 1f;
	protected override void Apply(float f)
	{
		var widget = GetComponent<UIWidget>();
		if (widget != null) widget.alpha = Mathf.Lerp(from, to, f);
	}
}
