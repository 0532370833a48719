/*
 * Chalk gauge holding values from 0 to 1. Point is the remaining amount, drawn by gauge. PointSub,
 * drawn by gauge_sub, shows that amount minus the cost of a stroke still being dragged. PlusPoint
 * changes the amount, while CheckPoint and CheckGauge only report differences.
 */
using UnityEngine;

public class LineGauge : MonoBehaviour {

	public tk2dSprite gauge;
	public tk2dSprite gauge_sub;
	private float CostPoint;

	private float MaxPoint = 1.0f;
	public float Point = 1.0f;
	public float PointSub = 1.0f;
	
	private float Size_X;
	private float heal_time;
	private Vector3 BasePosition = Vector3.zero;
	private Vector3 Position = Vector3.zero;

	// Use this for initialization
	void Start () {
		this.BasePosition = this.Position = this.gameObject.transform.position;
	}
	
	// Update is called once per frame
	void FixedUpdate () 
	{
		// Bar width scales directly with the value, so 0.5 draws a half-length bar.
		this.gauge.gameObject.transform.localScale =new Vector3(this.Point,1.0f,1.0f);
		this.gauge_sub.gameObject.transform.localScale =new Vector3(this.PointSub - this.CostPoint,1.0f,1.0f);
	}

	// コストポイントをセットするメソッド
	public void SetCostPoint(float point)
	{
		this.CostPoint = point;
	}

	// 紙ポイントをチェックするメソッド
	public float CheckPoint(float point)
	{
		return this.PointSub - point;
	}

	// 残量をチェックするメソッド
	public float CheckGauge(float point)
	{
		return this.Point - point;
	}

	// 紙ポイントを追加する処理
	// plus_point: 追加する数値　変えたいなら+数直線の数値にしてください！！
	public float PlusPoint(float plus_point)
	{
		// Clamps the result to MaxPoint, which is 1. A result below 0 is set to 0 and returned as
		// a negative shortfall: for example, 0.1 minus 0.3 returns -0.2. PointSub is then brought
		// back in line with Point.
		float shortfall = 0;

		// 処理
		this.Point += plus_point;
		
		if(this.Point > this.MaxPoint){this.Point = this.MaxPoint;}
		
		// プラス数値が紙の残りマイナスより大きいなら数値を取っておく
		if(this.Point < 0)
		{
			// 適用させておく
			shortfall = this.Point;
			this.Point = 0;
		}
		
		this.PointSub = this.Point;

		// 残りを返す
		return shortfall;
 
	}
}
