// Stand-in for the iTween plug-in: the members the game calls, tweening over the engine stand-in's
// frames and sending their callbacks by SendMessage. Paths are straight segments between nodes.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutQuad }

	static System.Random random = new System.Random(1);
	string kind;
	Hashtable args;
	float elapsed, time, delay;
	Vector3 start;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			h[args[i]] = args[i + 1];
		return h;
	}

	static object Get(Hashtable args, string key)
	{
		foreach (DictionaryEntry e in args)
			if (string.Equals((string)e.Key, key, StringComparison.OrdinalIgnoreCase))
				return e.Value;
		return null;
	}

	static float GetFloat(Hashtable args, string key, float defaultValue)
	{
		object v = Get(args, key);
		return v == null ? defaultValue : Convert.ToSingle(v);
	}

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.args = args;
		t.time = GetFloat(args, "time", 1);
		t.delay = GetFloat(args, "delay", 0);
		t.start = target.transform.localPosition;
	}

	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, "value", args); }
	public static void PunchPosition(GameObject target, Hashtable args) { Launch(target, "punch", args); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, "shake", args); }

	public static void Stop(GameObject target)
	{
		foreach (Component c in target.GetComponents())
			if (c is iTween) {
				((iTween)c).enabled = false;
				Destroy(c);
			}
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay)
			return;
		float p = time <= 0 ? 1 : Math.Min(1, (elapsed - delay) / time);
		Vector3 amount = new Vector3(GetFloat(args, "x", 0), GetFloat(args, "y", 0), GetFloat(args, "z", 0));
		if (kind == "value") {
			float from = GetFloat(args, "from", 0), to = GetFloat(args, "to", 0);
			Send("onupdate", "onupdatetarget", from + (to - from) * p);
		} else if (kind == "punch")
			transform.localPosition = start + amount * ((float)Math.Sin(p * Math.PI * 2) * (1 - p));
		else
			transform.localPosition = start + new Vector3(amount.x * Shake(), amount.y * Shake(), amount.z * Shake()) * (1 - p);
		if (p < 1)
			return;
		if ((string)Get(args, "looptype") == "loop") {
			elapsed = delay;
			return;
		}
		enabled = false;
		Destroy(this);
		Send("oncomplete", "oncompletetarget", null);
	}

	static float Shake() { return (float)(random.NextDouble() * 2 - 1); }

	void Send(string key, string targetKey, object value)
	{
		string method = (string)Get(args, key);
		GameObject target = (GameObject)Get(args, targetKey) ?? gameObject;
		if (method != null)
			target.SendMessage(method, value);
	}

	public static Vector3 PointOnPath(Vector3[] path, float percent)
	{
		float length = 0;
		for (int i = 1; i < path.Length; i++)
			length += (path[i] - path[i - 1]).magnitude;
		float left = Math.Max(0, Math.Min(1, percent)) * length;
		for (int i = 1; i < path.Length; i++) {
			float segment = (path[i] - path[i - 1]).magnitude;
			if (left <= segment && segment > 0)
				return path[i - 1] + (path[i] - path[i - 1]) * (left / segment);
			left -= segment;
		}
		return path[path.Length - 1];
	}

	public static void PutOnPath(GameObject target, Vector3[] path, float percent) { target.transform.position = PointOnPath(path, percent); }
}

public class iTweenPath : MonoBehaviour
{
	static Dictionary<string, Vector3[]> paths = new Dictionary<string, Vector3[]>();
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	void Awake() { paths[pathName] = nodes.ToArray(); }

	public static Vector3[] GetPath(string requestedName) { Vector3[] p; paths.TryGetValue(requestedName, out p); return p; }
}
