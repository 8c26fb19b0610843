// iTween replacement (the tween plug-in is not here): the calls the menu makes. A tween is a component on its target
// that moves its value linearly from start to target over "time" after "delay" on the game clock, prints where it
// ended, then calls "oncomplete" on "oncompletetarget" (default: the target) by name. The camera fade only prints.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutQuad, easeInQuad, easeOutExpo, linear }

	string kind;
	Hashtable args;
	float begin, time;
	bool running;
	Vector3 from, to;
	Vector3[] path;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) => Add(target, "MoveTo", args);
	public static void RotateTo(GameObject target, Hashtable args) => Add(target, "RotateTo", args);
	public static void RotateBy(GameObject target, Hashtable args) => Add(target, "RotateBy", args);
	public static void ValueTo(GameObject target, Hashtable args) => Add(target, "ValueTo", args);
	public static void CameraFadeAdd(Texture2D texture) {}
	public static void CameraFadeTo(float amount, float time) => Debug.Log($"camera fades to {amount} in {time} s");

	static float Number(Hashtable args, string key) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 0;

	static void Add(GameObject target, string kind, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.begin = Time.time + Number(args, "delay");
		tween.time = Number(args, "time");
	}

	void Update()
	{
		if (Time.time < begin)
			return;
		if (!running)
		{
			running = true;
			from = kind == "MoveTo" ? transform.position : kind == "ValueTo" ? new Vector3(Number(args, "from"), 0, 0) : transform.eulerAngles;
			to = kind == "MoveTo" ? (Vector3)(args["position"] ?? Vector3.zero)
				: kind == "RotateTo" ? (Vector3)args["rotation"]
				: kind == "RotateBy" ? from + (Vector3)args["amount"] * 360
				: new Vector3(Number(args, "to"), 0, 0);
			path = args["path"] as Vector3[];
		}
		float done = time > 0 ? Math.Min(1, (Time.time - begin) / time) : 1;
		Vector3 value = path != null ? PointOnPath(done) : Vector3.Lerp(from, to, done);
		if (kind == "MoveTo")
			transform.position = value;
		else if (kind == "ValueTo")
			gameObject.SendMessage((string)args["onupdate"], value.x);
		else
			transform.eulerAngles = value;
		if (done < 1)
			return;
		gameObject.components.Remove(this);
		Debug.Log($"iTween {kind} {name} ended at {(kind == "ValueTo" ? value.x.ToString() : value.ToString())}");
		if (args.ContainsKey("oncomplete"))
			((GameObject)(args["oncompletetarget"] ?? gameObject)).SendMessage((string)args["oncomplete"]);
	}

	// Equal time on each leg between the path's nodes.
	Vector3 PointOnPath(float done)
	{
		float legs = done * (path.Length - 1);
		int leg = Math.Min((int)legs, path.Length - 2);
		return Vector3.Lerp(path[leg], path[leg + 1], legs - leg);
	}
}

// The scene's named paths of nodes.
public class iTweenPath : MonoBehaviour
{
	public string pathName;
	public Vector3[] nodes;

	public static Vector3[] GetPath(string requestedName) =>
		EngineLoop.objects.Select(o => o.GetComponent<iTweenPath>()).First(p => p != null && p.pathName == requestedName).nodes;
}
