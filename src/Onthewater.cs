/*
 * Makes a draggable object float, bob or sink over a water layer. On release, ActionUp decides
 * what happens: objects above world height 2.5 are flagged as falling and land through Update and
 * DelayUp, objects over water land at once, and the rest leave the water. Landing plays a splash,
 * sets the shader water line through SetThresholdLen and shows a splash sprite. While isOnWater is
 * set, Update bobs or sinks the object, and onBoat makes release and Update leave it alone.
 */
using System.Collections;
using UnityEngine;

public class Onthewater : BaneungMulchae
{
	protected float floatingTime;

	protected Vector3 releasedPosition;

	protected bool isOnWater;

	protected bool isOnSeaArea;

	public LayerMask waterMask;

	public float waterThresholdLineOffset;

	public Vector3 waterSpPositionOffset;

	public Vector3 waterSpritePosition = new Vector3(0f, 0f, -0.01f);

	public float waterSpriteScale = 0.5f;

	private Vector3 spriteDifferPos;

	private Vector3 startPos;

	protected SpriteRenderer[] spRenderers;

	protected GameObject splashGo;

	private Juingong ct;

	public bool isSinkObject;

	public float sinkedPositionY;

	public bool onBoat;

	private float maximumFloatingTime = 5f;

	public float sinScale = 0.2f;

	public float sinSpeed = 1f;

	private float startY;

	protected float movingY;

	public bool startActionUp = true;

	public bool startActionUpFinished;

	public bool actionStayOn;

	private bool isFallingFromSky;

	private bool isTouchStaying;

	private float initialHeight;

	private bool isOn;

	public virtual void Start()
	{
		waterMask = 1 << LayerMask.NameToLayer("water");
		ct = GetComponent<Juingong>();
		if (base.transform.Find("Body") != null)
		{
			spRenderers = base.transform.Find("Body").GetComponentsInChildren<SpriteRenderer>();
		}
		else
		{
			spRenderers = GetComponentsInChildren<SpriteRenderer>();
		}
		initialHeight = GetComponent<ObjectBottom>().m_Height;
		startY = base.transform.localPosition.y;
		// The start-up ActionUp runs with startActionUpFinished still false, so an object placed
		// on water lands silently but still shows the splash particle.
		if (startActionUp)
		{
			ActionUp(m_Bottom.GetCenterPoint());
			startActionUpFinished = true;
		}
		else
		{
			startActionUpFinished = true;
		}
	}

	public void SetThresholdLen(float initY)
	{
		// Each renderer's own property block is read first so its other values survive; the line
		// is initY plus waterThresholdLineOffset, e.g. 2.5 + 0.1 gives 2.6, and off-water paths
		// pass -100.
		if (spRenderers != null)
		{
			for (int i = 0; i < spRenderers.Length; i++)
			{
				MaterialPropertyBlock materialPropertyBlock = new MaterialPropertyBlock();
				spRenderers[i].GetPropertyBlock(materialPropertyBlock);
				materialPropertyBlock.SetFloat("_worldY", initY + waterThresholdLineOffset);
				spRenderers[i].SetPropertyBlock(materialPropertyBlock);
			}
		}
	}

	public virtual void OnBoat()
	{
		onBoat = true;
		isOnWater = false;
		SetThresholdLen(-100f);
		if (splashGo != null)
		{
			splashGo.gameObject.SetActive(false);
		}
	}

	public void OnBoard()
	{
		onBoat = true;
		isOnWater = false;
		SetThresholdLen(-100f);
		if (splashGo != null)
		{
			splashGo.gameObject.SetActive(false);
		}
	}

	public override void ActionUp(Vector3 mousePosition)
	{
		base.ActionUp(mousePosition);
		startY = base.transform.localPosition.y;
		if (onBoat)
		{
			return;
		}
		// Update lands a falling object through DelayUp once it drops below 2.5 plus half its
		// bottom height; startY is pinned to 2.5 so it bobs around that line.
		if (base.transform.position.y > 2.5f)
		{
			isFallingFromSky = true;
			startY = 2.5f;
		}
		else if (GetGroundObject() != null)
		{
			if (startActionUpFinished)
			{
				JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.WaterSplash);
			}
			JungangJojulja._Instance.m_Particles.CreateParticle(ParticleJongryu.WaterSplash, base.transform.position + waterSpritePosition + waterSpPositionOffset, 2f);
			// m_Height is zeroed while floating and restored to the Start value in the else
			// branch; Update's falling check also reads it.
			GetComponent<ObjectBottom>().m_Height = 0f;
			ReleasedOntheWater();
			isOnWater = true;
			startPos = base.transform.position;
			SetThresholdLen(startPos.y);
			if (splashGo == null)
			{
				splashGo = Object.Instantiate(Singleton<BGHelper>.Instance.WaterSplash, base.transform);
				splashGo.transform.position = startPos + waterSpritePosition;
				splashGo.transform.localScale *= waterSpriteScale;
			}
			else if (splashGo != null)
			{
				splashGo.gameObject.SetActive(true);
			}
		}
		else
		{
			GetComponent<ObjectBottom>().m_Height = initialHeight;
			isOnWater = false;
			SetThresholdLen(-100f);
			if (splashGo != null)
			{
				splashGo.gameObject.SetActive(false);
			}
		}
	}

	public override void ActionStay(Vector3 mousePosition)
	{
		base.ActionStay(mousePosition);
		isTouchStaying = true;
		startPos = base.transform.position;
		releasedPosition = base.transform.localPosition;
		isOnWater = false;
		// During a drag the water line follows the object only when actionStayOn is set, the
		// object is at or below 2.5 and water is below it.
		if (base.transform.position.y > 2.5f && GetGroundObject() != null)
		{
			GetComponent<ObjectBottom>().m_Height = 0f;
		}
		if (!actionStayOn)
		{
			SetThresholdLen(-100f);
			if (splashGo != null)
			{
				splashGo.gameObject.SetActive(false);
			}
		}
		else if (base.transform.position.y > 2.5f)
		{
			SetThresholdLen(-100f);
			if (splashGo != null)
			{
				splashGo.gameObject.SetActive(false);
			}
		}
		else if (GetGroundObject() != null)
		{
			SetThresholdLen(base.transform.position.y);
		}
	}

	public override void ActionDown(Vector3 mousePosition)
	{
		base.ActionDown(mousePosition);
		if (onBoat)
		{
			onBoat = false;
			base.transform.SetParent(JungangJojulja._Instance.GetCurrentFloorObject().transform);
		}
	}

	public GameObject GetGroundObject()
	{
		// A single downward ray of 100 units against the water layer; the hit collider's object is
		// returned, or null.
		RaycastHit2D hit = Physics2D.Raycast(base.transform.position, -Vector2.up, 100f, waterMask);
		if (hit.collider != null)
		{
			float shortestDist = float.MaxValue;
			if (hit.distance <= shortestDist)
			{
				shortestDist = hit.distance;
			}
			return hit.collider.gameObject;
		}
		return null;
	}

	public void ReleasedOntheWater()
	{
		releasedPosition = base.transform.localPosition;
		floatingTime = 0f;
	}

	public virtual void Update()
	{
	    // Fires once per fall, because the flag is cleared before DelayUp starts.
	    if (isFallingFromSky && base.transform.position.y < 2.5f + GetComponent<ObjectBottom>().m_Height / 2f)
	    {
		    isFallingFromSky = false;
		    StartCoroutine(DelayUp());
	    }
	    if (isOnWater)
		{
			if (isSinkObject)
			{
				if (onBoat)
				{
					return;
				}
				movingY = Mathf.MoveTowards(base.transform.localPosition.y, sinkedPositionY, Time.deltaTime * 1f);
				base.transform.localPosition = new Vector3(base.transform.localPosition.x, movingY, base.transform.localPosition.z);
			}
			else
			{
				// A character switches to swimming and does not bob while m_InGUI is set.
				if (ct != null)
				{
					ct.SetAnimatorState("Swimming", true);
					ct.SetAnimationCurState("Swimming");
					if (GetComponent<Juingong>().m_InGUI)
					{
						return;
					}
				}
				floatingTime += Time.deltaTime;
				// Example: sinSpeed 1, sinScale 0.2 and startY 1 swing the target between 0.8 and
				// 1.2 over about 6.3 s; MoveTowards caps movement at 1 unit per second.
				float wave = Mathf.Sin(floatingTime * sinSpeed) * sinScale;
				movingY = Mathf.MoveTowards(base.transform.localPosition.y, startY + wave, Time.deltaTime * 1f);
				base.transform.localPosition = new Vector3(base.transform.localPosition.x, movingY, base.transform.localPosition.z);
				if (splashGo != null)
				{
					splashGo.transform.position = startPos + waterSpritePosition;
				}
			}
		}
	    else if (ct != null)
	    {
		    // Only a character currently in the swimming state is switched back to Idle.
		    if (ct.curStateTypes != StateTypes.Swimming)
		    {
			    return;
		    }
		    ct.SetAnimatorState("Swimming", false);
		    ct.SetAnimationCurState("Idle");
	    }
    }

	private IEnumerator DelayUp()
	{
		// All work runs before the single yield, so it finishes inside the StartCoroutine call;
		// unlike ActionUp, it keeps the bottom height and pins the landing point to y 2.5.
		if (GetGroundObject() != null)
		{
			if (startActionUpFinished)
			{
				JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.WaterSplash);
			}
			JungangJojulja._Instance.m_Particles.CreateParticle(ParticleJongryu.WaterSplash, base.transform.position + waterSpritePosition + waterSpPositionOffset, 2f);
			ReleasedOntheWater();
			isOnWater = true;
			startPos = new Vector3(base.transform.position.x, 2.5f, base.transform.position.z);
			SetThresholdLen(startPos.y);
			if (splashGo == null)
			{
				splashGo = Object.Instantiate(Singleton<BGHelper>.Instance.WaterSplash, base.transform);
				splashGo.transform.position = startPos + waterSpritePosition;
				splashGo.transform.localScale *= waterSpriteScale;
			}
			else if (splashGo != null)
			{
				splashGo.gameObject.SetActive(true);
			}
		}
		else
		{
			isOnWater = false;
			SetThresholdLen(-100f);
			if (splashGo != null)
			{
				splashGo.gameObject.SetActive(false);
			}
		}
		yield return 0;
	}
}
