/*
 * Holds one spline control point (position, rotation, time and an easing pair), with a copy
 * constructor that duplicates all four fields.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
[Serializable]
public class SplineNode : object
{
	public Vector3 Point;
	
	public Quaternion Rot;
	
	public float Time;
	
	public Vector2 EaseIO;
	
	public SplineNode(Vector3 p, Quaternion q, float t, Vector2 io)
	{
		Point = p;
		Rot = q;
		Time = t;
		EaseIO = io;
	}

	public SplineNode(SplineNode o)
	{
		Point = o.Point;
		Rot = o.Rot;
		Time = o.Time;
		EaseIO = o.EaseIO;
	}

}
