/*
 * Moves this object around the children of spawnPoints as a looping route. Start copies the child
 * Transforms into waypoint, and each Update turns toward waypoint[sayac], steps forward, and
 * advances sayac when it comes within one unit.
 */
using System;

[Serializable]
public class Follower : UnityEngine.MonoBehaviour
{
	public Follower()
	{
		waypoint = new UnityEngine.Transform[10];
	}
	public virtual void Start()
	{
		int index = 0;
		System.Collections.IEnumerator enumerator = global::UnityScript.Lang.UnityRuntimeServices.GetEnumerator(spawnPoints);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			UnityEngine.Transform point;
			if (!(current is UnityEngine.Transform))
			{
				current = global::Boo.Lang.Runtime.RuntimeServices.Coerce(current, typeof(UnityEngine.Transform));
			}
			point = ((UnityEngine.Transform)current);
			waypoint[index] = point;
			global::UnityScript.Lang.UnityRuntimeServices.Update(enumerator, point);
			index++;
		}
		// Trims the ten-slot array to the number of children read, so waypoint.Length is the count
		// that Update wraps on.
		System.Array.Resize(ref waypoint, index);
	}
	public virtual void Update()
	{
		mesafe = UnityEngine.Vector3.Distance(transform.position, waypoint[sayac].position);
		UnityEngine.Vector3 from = waypoint[sayac].position - transform.position;
		UnityEngine.Quaternion targetRotation = UnityEngine.Quaternion.LookRotation(from);
		transform.rotation = UnityEngine.Quaternion.Slerp(transform.rotation, targetRotation, UnityEngine.Time.deltaTime * 2);
		// Moves in local space along the current facing, a fixed 1/12 unit each frame, independent
		// of deltaTime.
		transform.Translate(UnityEngine.Vector3.forward / 12);
		if (!(mesafe > 1))
		{
			sayac++;
		}
		if (sayac >= waypoint.Length)
		{
			sayac = 0;
		}
	}
	public virtual void Main()
	{
	}
	public UnityEngine.Transform spawnPoints;
	public UnityEngine.Transform[] waypoint;
	private float mesafe;
	private int sayac;
}
