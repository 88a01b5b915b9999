// A small working replacement for the NGUI widgets the game uses: labels, checkboxes and the
// position and scale tweens. NGUI sends OnClick to a tapped button; here the host does that.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;
}

public class UICheckbox : MonoBehaviour
{
	public bool startsChecked = true;
}

/// <summary>
/// Enabling a tween plays it from the start: it runs from 'from' to 'to' over 'duration', then
/// disables itself and sends callWhenFinished to eventReceiver.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public GameObject eventReceiver;
	public string callWhenFinished;
	float factor;

	void OnEnable()
	{
		factor = 0f;
	}

	void Update()
	{
		factor += Time.deltaTime / duration;
		Sample(factor);
		if (factor >= 1f)
		{
			enabled = false;
			if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
				eventReceiver.SendMessage(callWhenFinished);
		}
	}

	protected abstract void Sample(float t);
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float t)
	{
		transform.localPosition = Vector3.Lerp(from, to, t);
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void Sample(float t)
	{
		transform.localScale = Vector3.Lerp(from, to, t);
	}
}
