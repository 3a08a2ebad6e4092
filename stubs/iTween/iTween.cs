// Stand-in for the iTween plug-in: moves, scales, rotates or fades an object (or counts a value) linearly over time,
// then sends its "oncomplete" message, or starts over when it loops. Easing is remembered but not shaped.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInQuad, easeOutQuad, easeInOutQuad, easeInBack, easeOutBack, easeOutBounce, easeOutElastic, spring, punch }
	public enum LoopType { none, loop, pingPong }

	public string kind;
	public Hashtable args;
	private Vector3 from, to;
	private float duration, delay, elapsed;

	public static Hashtable Hash(params object[] iArgs)
	{
		Hashtable hash = new Hashtable();
		// An odd final argument is dropped silently here, while iTween logs an error and returns
		// null when the argument count is odd.
		for (int i = 0; i + 1 < iArgs.Length; i += 2)
			hash[iArgs[i]] = iArgs[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject iTarget, Vector3 iPosition, float iTime)
	{
		MoveTo(iTarget, Hash("position", iPosition, "time", iTime));
	}

	public static void MoveTo(GameObject iTarget, Hashtable iArgs) { Launch(iTarget, "move", iArgs, false); }
	/// <summary>
	/// iTween's MoveBy reads its offset from "amount"; this stub looks only at "position" or x, y
	/// and z and ignores "amount".
	/// </summary>
	public static void MoveBy(GameObject iTarget, Hashtable iArgs) { Launch(iTarget, "move", iArgs, true); }
	public static void ScaleTo(GameObject iTarget, Hashtable iArgs) { Launch(iTarget, "scale", iArgs, false); }
	public static void RotateTo(GameObject iTarget, Hashtable iArgs) { Launch(iTarget, "rotate", iArgs, false); }
	/// <summary>
	/// iTween multiplies a RotateBy "amount" by 360, counting whole turns; this stub adds the
	/// amount as degrees.
	/// </summary>
	public static void RotateBy(GameObject iTarget, Hashtable iArgs) { Launch(iTarget, "rotate", iArgs, true); }
	public static void FadeTo(GameObject iTarget, Hashtable iArgs) { Launch(iTarget, "fade", iArgs, false); }
	public static void ValueTo(GameObject iTarget, Hashtable iArgs) { Launch(iTarget, "value", iArgs, false); }

	/// <summary>The scale jumps by the amount and settles back over the time.</summary>
	public static void PunchScale(GameObject iTarget, Vector3 iAmount, float iTime)
	{
		// iTween shakes the scale along its punch curve instead of making this jump and straight
		// return.
		Vector3 rest = iTarget.transform.localScale;
		iTarget.transform.localScale = rest + iAmount;
		ScaleTo(iTarget, Hash("scale", rest, "time", iTime));
	}

	public static void Stop(GameObject iTarget)
	{
		foreach (iTween tween in iTarget.GetComponents<iTween>())
			Destroy(tween);
	}

	private static void Launch(GameObject iTarget, string iKind, Hashtable iArgs, bool iRelative)
	{
		iTween tween = iTarget.AddComponent<iTween>();
		tween.kind = iKind;
		tween.args = iArgs;
		tween.duration = iArgs.ContainsKey("time") ? System.Convert.ToSingle(iArgs["time"]) : 1f;
		tween.delay = iArgs.ContainsKey("delay") ? System.Convert.ToSingle(iArgs["delay"]) : 0f;
		tween.from = iKind == "value" ? Vector3.one * System.Convert.ToSingle(iArgs["from"]) : tween.Current();
		Vector3 target = iKind == "value" ? Vector3.one * System.Convert.ToSingle(iArgs["to"]) : iKind == "fade" ? Vector3.one * System.Convert.ToSingle(iArgs["alpha"]) : tween.from;
		string key = iKind == "move" ? "position" : iKind == "scale" ? "scale" : iKind == "rotate" ? (iRelative ? "amount" : "rotation") : null;
		if (key != null && iArgs.ContainsKey(key))
			target = (Vector3)iArgs[key];
		else if (key != null)
			foreach (string axis in new[] { "x", "y", "z" })
				if (iArgs.ContainsKey(axis))
					target[axis == "x" ? 0 : axis == "y" ? 1 : 2] = System.Convert.ToSingle(iArgs[axis]);
		tween.to = iRelative ? tween.from + target : target;
	}

	private bool local { get { return args.ContainsKey("islocal") && (bool)args["islocal"]; } }

	private Vector3 Current()
	{
		if (kind == "scale") return transform.localScale;
		if (kind == "rotate") return transform.localEulerAngles;
		if (kind == "fade") return Vector3.one * (renderer != null ? renderer.material.color.a : 1f);
		return local ? transform.localPosition : transform.position;
	}

	private void Apply(Vector3 iValue)
	{
		if (kind == "scale") transform.localScale = iValue;
		else if (kind == "rotate") transform.localEulerAngles = iValue;
		else if (kind == "move" && local) transform.localPosition = iValue;
		else if (kind == "move") transform.position = iValue;
		else if (kind == "fade")
			foreach (Renderer fading in GetComponentsInChildren<Renderer>())
				fading.material.color = new Color(fading.material.color.r, fading.material.color.g, fading.material.color.b, iValue.x);
		else Send("onupdate", iValue.x);
	}

	private void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay)
			return;
		float t = duration > 0 ? Mathf.Clamp01((elapsed - delay) / duration) : 1f;
		Apply(Vector3.Lerp(from, to, t));
		if (t < 1f)
			return;
		if (args.ContainsKey("looptype") && (LoopType)args["looptype"] != LoopType.none)
		{
			// a loop starts over; a ping-pong comes back the way it went
			if ((LoopType)args["looptype"] == LoopType.pingPong)
				(from, to) = (to, from);
			elapsed = delay;
			return;
		}
		Destroy(this);
		Send("oncomplete", args.ContainsKey("oncompleteparams") ? args["oncompleteparams"] : null);
	}

	private void Send(string iKey, object iValue)
	{
		if (!args.ContainsKey(iKey))
			return;
		string target = iKey + "target";
		GameObject receiver = args.ContainsKey(target) ? (GameObject)args[target] : gameObject;
		receiver.SendMessage((string)args[iKey], iValue, SendMessageOptions.DontRequireReceiver);
	}
}
