/*
 * Draggable items that float on water. After release they raycast down for a ground object on
 * m_Mask; if one is hit, Update makes them bob on a sine wave while drifting sideways. A splash
 * sprite child is created once and reused, and it is hidden 1.5 s after each landing. Dragging
 * stops the floating. Items on a boat also stop floating, and they are reparented to the current
 * floor when picked up again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TresureItems : BaneungMulchae {

    public LayerMask m_Mask = 256;

    protected bool isOnWater = false;
    float floatingTime = 0;
	
	protected Vector3 releasedPosition;
	protected GameObject splashGo;
	protected Vector3 startPos;

	protected float initY;
	protected float initZ;
	protected float movingY;

	public float minX;
	public float maxX;
	float movingX;
	public float movingSpeed;
	public float sinScale;
	float randomOffset;

	bool isTouchStaying;
	public bool movingDirection;
	public Vector3 waterSpritePosition;

	public bool onBoat;

	void Start () {
		// The random phase keeps neighbouring items from bobbing in step.
		randomOffset = Random.Range(0f, 10f);
		initZ = transform.localPosition.z;
		initY = transform.localPosition.y;

		// Items that start over ground begin floating at once, with no sound or splash.
		if (GetGroundObject() != null)
		{
			ReleasedOntheWater();
			isOnWater = true;
		}
	}

	public void OnBoat()
	{
		onBoat = true;
		isOnWater = false;
		if (splashGo != null)
			splashGo.gameObject.SetActive(false);
	}
	
	public override void ActionUp(Vector3 mousePosition)
	{
		base.ActionUp(mousePosition);
		if (onBoat)
			return;
		isTouchStaying = false;
		// An item released above y 5 waits half a second before the water check, which then places
		// the splash at y 3.
		if (transform.position.y > 5)
		{
			StartCoroutine(DelayUp());
			return;
		}

        if (GetGroundObject() != null)
        {
			JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.WaterSplashFishe);
			JungangJojulja._Instance.m_Particles.CreateParticle(ParticleJongryu.WaterSplash, transform.position +  new Vector3(0 , 0, -0.2f), 2f);
            ReleasedOntheWater();
            isOnWater = true;
			startPos = transform.position;
			if (splashGo == null)
			{
				splashGo = Instantiate(Singleton<BGHelper>.Instance.WaterSplash, transform);
				// The splash is squeezed to 40 percent of its width on x.
				splashGo.transform.localScale = new Vector3(splashGo.transform.localScale.x * 0.4f, splashGo.transform.localScale.y, splashGo.transform.localScale.z);
				splashGo.transform.localPosition = waterSpritePosition;
				StartCoroutine(DelayDeleteSplash());
			}
			else if (splashGo != null)
			{
				splashGo.gameObject.SetActive(true);
				StartCoroutine(DelayDeleteSplash());
			}
        }
	}

	public override void ActionStay(Vector3 mousePosition)
	{
		base.ActionStay(mousePosition);
		isOnWater = false;
		isTouchStaying = true;
		releasedPosition = transform.localPosition;
	}

	public override void ActionDown(Vector3 mousePosition)
	{
		base.ActionDown(mousePosition);
		if (onBoat)
		{
			onBoat = false;
			transform.SetParent(JungangJojulja._Instance.GetCurrentFloorObject().transform);
		}
		if (splashGo != null)
			splashGo.gameObject.SetActive(false);
	}

	public GameObject GetGroundObject()
	{
		// Casts straight down for up to 100 units from the bottom centre; only colliders on m_Mask
		// count.
		RaycastHit2D hit = Physics2D.Raycast(m_Bottom.GetCenterPoint(), -Vector2.up, 100f, m_Mask);
		if (hit.collider != null)
		{
			float shortestDist = float.MaxValue;
			if (hit.distance <= shortestDist)
				shortestDist = hit.distance;
			return hit.collider.gameObject;
		}
		return null;
	}

    public void ReleasedOntheWater()
    {
		// Restarts the wave phase at zero and takes the current x as the drift origin.
		releasedPosition = transform.localPosition;
		movingX = releasedPosition.x;
		floatingTime = 0;
    }
	
	// Update is called once per frame
	public virtual void Update ()
	{
		if (isTouchStaying)
			return;

        if (isOnWater)
        {
			if (onBoat)
				return;
			floatingTime += Time.deltaTime;
			// Example: a sinScale of 0.3 gives a target between initY - 0.3 and initY + 0.3, with
			// a period of about 3.14 s.
			float wave = (Mathf.Sin(floatingTime * 2 + randomOffset) * sinScale);

			// When movingDirection is true the item drifts toward negative x. For example, a
			// movingSpeed of 2 moves it 2 units per second.
			movingX += movingSpeed * Time.deltaTime * (movingDirection ? -1 : 1);

			// y eases toward the wave target by at most 1 unit per second, so a drop from high up
			// settles gradually, while z stays at initZ.
			this.movingY = Mathf.MoveTowards(transform.localPosition.y, initY + wave, Time.deltaTime * 1);

			transform.localPosition = new Vector3(movingX, this.movingY, initZ);
			if (splashGo != null)
			{
				// The splash stays at the landing point rather than following the drifting item.
				splashGo.transform.position = startPos + waterSpritePosition;
			}
		}
	}

	IEnumerator DelayDeleteSplash()
	{
		yield return new WaitForSeconds(1.5f);
		if (splashGo != null)
			splashGo.gameObject.SetActive(false);
		yield return null;
	}

	IEnumerator DelayUp()
	{
		yield return new WaitForSeconds(0.5f);
		if (GetGroundObject() != null)
        {
			ReleasedOntheWater();
            isOnWater = true;
			startPos = new Vector3(transform.position.x, 3.0f, transform.position.z);
			if (splashGo == null)
			{
				splashGo = Instantiate(Singleton<BGHelper>.Instance.WaterSplash, transform);
				splashGo.transform.position = startPos + waterSpritePosition;
				StartCoroutine(DelayDeleteSplash());
			}
			else if (splashGo != null)
			{
				splashGo.gameObject.SetActive(true);
				StartCoroutine(DelayDeleteSplash());
			}
			JungangJojulja._Instance.m_Particles.CreateParticle(ParticleJongryu.WaterSplash, startPos +  new Vector3(0 , 0, -0.2f), 2f);
		}
	}
}
