/*
 * Base component that each frame collects up to ten colliders overlapping a box of the given size
 * centred on the object. It looks only at the chosen layers, trigger colliders included, then
 * calls DoSomething so subclasses can read m_OverlapResults and hitCount.
 */
using UnityEngine;

public class OverlapArea2D : MonoBehaviour
{
	/// <summary>
	/// Overrides must call this base Awake, or the filter never gets its layer mask.
	/// </summary>
	public virtual void Awake()
	{
		this.m_ContactFilter.layerMask = this.Layers;
		this.m_ContactFilter.useLayerMask = true;
		this.m_ContactFilter.useTriggers = true;
	}

	public virtual void Update()
	{
		Vector2 pointA = new Vector2(base.transform.position.x - this.size.x / 2f, base.transform.position.y + this.size.y / 2f);
		Vector2 pointB = new Vector2(base.transform.position.x + this.size.x / 2f, base.transform.position.y - this.size.y / 2f);
		this.hitCount = Physics2D.OverlapArea(pointA, pointB, this.m_ContactFilter, this.m_OverlapResults);
		this.DoSomething();
	}

	public virtual void DoSomething()
	{
	}

	[Header("OverlapArea2D")]
	public Vector2 size;

	public LayerMask Layers;

	protected readonly Collider2D[] m_OverlapResults = new Collider2D[10];

	protected int hitCount;

	protected ContactFilter2D m_ContactFilter;

	protected Collider2D m_LastHit;
}
