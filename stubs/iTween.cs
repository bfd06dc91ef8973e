// Small working replacement for the iTween animation library and its path component: MoveTo moves an
// object from where it stands through a path's points, in equal shares of the time, over "time"
// seconds of scaled time, and ends on the last point. A newer MoveTo on the same object replaces
// the older one.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3[] points;
	double time, elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		tween.points = new Vector3[] { target.transform.position }.Concat((Vector3[])args["path"]).ToArray();
		tween.time = Convert.ToDouble(args["time"]);
		tween.elapsed = 0;
		tween.enabled = true;
	}

	void Update()
	{
		elapsed = Math.Min(elapsed + Time.deltaTime, time);
		double along = elapsed / time * (points.Length - 1);
		int i = Math.Min((int)along, points.Length - 2);
		Vector3 from = points[i], to = points[i + 1];
		float t = (float)(along - i);
		transform.position = new Vector3(from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t, from.z + (to.z - from.z) * t);
		enabled = elapsed < time;
	}
}

public class iTweenPath : MonoBehaviour
{
	public string pathName;
	public Vector3[] nodes;

	public static Vector3[] GetPath(string requestedName)
	{
		iTweenPath path = Engine.Objects.SelectMany(o => o.GetComponents<iTweenPath>()).FirstOrDefault(p => p.pathName == requestedName);
		if (!path)
		{
			Debug.Log("iTweenPath: no path named " + requestedName);
			return null;
		}
		return path.nodes;
	}
}
