/*
 * Evaluates a cubic Bézier curve whose inner control points are stored as offsets from the end
 * points, turning them into absolute points before the weighted sum.
 */
using UnityEngine;

/// <summary>
/// 3次ベジエ曲線。p0からp3へ、p1はp0からの、p2はp3からの制御点のずれ
/// </summary>
public class Bezier
{
	public Vector3 p0;
	public Vector3 p1;
	public Vector3 p2;
	public Vector3 p3;

	public Bezier(Vector3 v0, Vector3 v1, Vector3 v2, Vector3 v3)
	{
		this.p0 = v0;
		this.p1 = v1;
		this.p2 = v2;
		this.p3 = v3;
	}

	// t: 0でp0、1でp3（呼ぶたびに今のp0からp3で計算する）
	public Vector3 GetPointAtTime(float t)
	{
		// E.g. p0 (0,0) with p1 (1,0) gives control point (1,0); at t 0.5 the four weights are
		// 1/8, 3/8, 3/8 and 1/8.
		Vector3 control_1 = this.p0 + this.p1;
		Vector3 control_2 = this.p3 + this.p2;
		float u = 1.0f - t;
		return this.p0 * (u * u * u) + control_1 * (3 * u * u * t) + control_2 * (3 * u * t * t) + this.p3 * (t * t * t);
	}
}
