// Stand-in for UnityEngine.Transform: parent/children, local values and world values from the parent chain.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Transform : Component, IEnumerable
{
	Transform parentT;
	internal readonly List<Transform> children = new List<Transform>();
	public Vector3 localPosition;
	public Quaternion localRotation = Quaternion.identity;
	public Vector3 localScale = Vector3.one;

	public Transform parent { get => parentT; set => SetParent(value, true); }
	public void SetParent(Transform p) => SetParent(p, true);
	public void SetParent(Transform p, bool worldPositionStays)
	{
		if (p == parentT) return;
		Vector3 pos = position, scale = lossyScale; Quaternion rot = rotation;
		bool wasActive = go.activeInHierarchy;
		parentT?.children.Remove(this);
		parentT = p;
		p?.children.Add(this);
		if (worldPositionStays)
		{
			position = pos; rotation = rot;
			var ps = p == null ? Vector3.one : p.lossyScale;
			localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
		}
		if (wasActive != go.activeInHierarchy) Engine.Propagate(go, !wasActive);
	}
	static float Div(float a, float b) => b == 0 ? 0 : a / b;

	public int childCount => children.Count;
	public Transform GetChild(int index) => children[index];
	/// <summary>
	/// The children are enumerated from a copy, so a loop that reparents or removes them still
	/// visits each child; Unity's enumerator walks the live child list by index, where reparenting
	/// children inside the loop skips some of them.
	/// </summary>
	public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
	public Transform root => parentT == null ? this : parentT.root;
	public void DetachChildren() { foreach (var c in children.ToList()) c.parent = null; }
	public bool IsChildOf(Transform p) => this == p || (parentT != null && parentT.IsChildOf(p));
	public Transform Find(string name)
	{
		var t = this;
		foreach (var part in name.Split('/'))
			if ((t = t?.children.FirstOrDefault(c => c.name == part)) == null) return null;
		return t;
	}
	public Transform FindChild(string name) => Find(name);

	public Vector3 position
	{
		get => parentT == null ? localPosition : parentT.TransformPoint(localPosition);
		set => localPosition = parentT == null ? value : parentT.InverseTransformPoint(value);
	}
	public Quaternion rotation
	{
		get => parentT == null ? localRotation : parentT.rotation * localRotation;
		set => localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
	}
	public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
	public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
	public Vector3 lossyScale => parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale);

	public Vector3 right { get => rotation * Vector3.right; set => rotation = Quaternion.FromToRotation(Vector3.right, value); }
	public Vector3 up { get => rotation * Vector3.up; set => rotation = Quaternion.FromToRotation(Vector3.up, value); }
	public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }

	public Vector3 TransformPoint(Vector3 p)
	{
		var q = localPosition + localRotation * Vector3.Scale(localScale, p);
		return parentT == null ? q : parentT.TransformPoint(q);
	}
	public Vector3 TransformPoint(float x, float y, float z) => TransformPoint(new Vector3(x, y, z));
	public Vector3 InverseTransformPoint(Vector3 p)
	{
		var q = Quaternion.Inverse(localRotation) * ((parentT == null ? p : parentT.InverseTransformPoint(p)) - localPosition);
		return new Vector3(Div(q.x, localScale.x), Div(q.y, localScale.y), Div(q.z, localScale.z));
	}
	public Vector3 TransformDirection(Vector3 d) => rotation * d;
	public Vector3 InverseTransformDirection(Vector3 d) => Quaternion.Inverse(rotation) * d;

	public void Translate(Vector3 v, Space relativeTo = Space.Self) => position += relativeTo == Space.Self ? TransformDirection(v) : v;
	public void Translate(float x, float y, float z, Space relativeTo = Space.Self) => Translate(new Vector3(x, y, z), relativeTo);
	public void Rotate(Vector3 euler, Space relativeTo = Space.Self)
	{
		var q = Quaternion.Euler(euler);
		if (relativeTo == Space.Self) localRotation = localRotation * q; else rotation = q * rotation;
	}
	public void Rotate(float x, float y, float z, Space relativeTo = Space.Self) => Rotate(new Vector3(x, y, z), relativeTo);
	public void Rotate(Vector3 axis, float angle, Space relativeTo = Space.Self)
	{
		if (relativeTo == Space.Self) localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
		else rotation = Quaternion.AngleAxis(angle, axis) * rotation;
	}
	public void LookAt(Transform target) => LookAt(target.position, Vector3.up);
	public void LookAt(Transform target, Vector3 worldUp) => LookAt(target.position, worldUp);
	public void LookAt(Vector3 worldPosition) => LookAt(worldPosition, Vector3.up);
	public void LookAt(Vector3 worldPosition, Vector3 worldUp)
	{
		var d = worldPosition - position;
		if (d.sqrMagnitude > 0) rotation = Quaternion.LookRotation(d, worldUp);
	}
}
