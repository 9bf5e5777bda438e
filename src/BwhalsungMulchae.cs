/*
 * An object the player flings sideways. While it is held, horizontal mouse motion is kept as the
 * last four samples. On release their mean, clamped to -1..1, becomes a drag power that moves the
 * object along x each frame and decays. m_StartRide fires once when sliding begins and m_StopRide
 * once the power falls to 0.01 or below; each is cleared after use. The AudioSource's volume
 * follows the power.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BwhalsungMulchae : JungryuckMulchae
{
	public ActionDelegate m_StartRide;

	public ActionDelegate m_StopRide;

	public bool m_FreeRide;

	public float m_DragPower;

	private float m_InitialDragPower;

	public float m_Friction = 25f;

	public List<float> m_DragPowerList = new List<float>(4);

	public AudioSource m_Source;

	protected override void Start()
	{
		base.Start();
		if (this.m_Source != null)
		{
			return;
		}
		this.m_Source = base.GetComponent<AudioSource>();
	}

	protected virtual void Update()
	{
		if (Mathf.Abs(this.m_DragPower) > 0.01f && !this.m_IsDraggable)
		{
			if (this.m_DragPower == this.m_InitialDragPower && this.m_StartRide != null)
			{
				this.m_StartRide();
				this.m_StartRide = null;
			}
			if (this.m_Source != null)
			{
				this.m_Source.volume = Mathf.Abs(this.m_DragPower * 2f);
			}
			// Dividing by 1.05 every frame means a power of 1 drops to about 0.61 after 10 frames
			// and below 0.01 after about 95.
			this.m_DragPower /= 1.05f;
			float direction = this.m_DragPower <= 0f ? -1f : 1f;
			// Multiplying by direction keeps the step positive, so the object moves 10 times the
			// absolute power in units per second toward the sign of the power.
			base.transform.position = Vector3.MoveTowards(base.transform.position, base.transform.position + new Vector3(direction * 4f, 0f, 0f), direction * 10f * Time.deltaTime * this.m_DragPower);
			if (this.m_CanOrder)
			{
				this.OrderObject(ZLayer.Idle);
			}
		}
		else
		{
			if (Mathf.Abs(this.m_DragPower) > 0.01f)
			{
				return;
			}
			if (this.m_Source != null && this.m_Source.isPlaying)
			{
				this.m_Source.Stop();
			}
			if (this.m_StopRide == null)
			{
				return;
			}
			this.m_StopRide();
			this.m_StopRide = null;
		}
	}

	public override void ActionDown(Vector3 mousePosition)
	{
		base.ActionDown(mousePosition);
		this.m_DragPowerList.Clear();
		this.m_DragPower = 0f;
		if (this.m_Source != null && this.m_Source.isPlaying)
		{
			this.m_Source.Stop();
		}
	}

	public override void ActionStay(Vector3 mousePosition)
	{
		base.ActionStay(mousePosition);
		this.AddDragPower(Input.GetAxis("Mouse X"));
	}

	public override void ActionUp(Vector3 mousePosition)
	{
		base.ActionUp(mousePosition);
		// Padding with zeros weakens short drags (a single 0.8 sample averages to 0.2) and stops
		// the average from dividing by zero.
		while (this.m_DragPowerList.Count < 4)
		{
			this.m_DragPowerList.Add(0f);
		}
		this.m_DragPower = this.GetAvarageDragPower();
		this.m_DragPower = Mathf.Clamp(this.m_DragPower, -1f, 1f);
		this.m_InitialDragPower = this.m_DragPower;
	}

	public override void ApplyGravity(bool withsound = true)
	{
		JungangJojulja._Instance.m_Gravity.HitGround(this);
		JungangJojulja._Instance.m_Gravity.ApplyGravity(this, withsound, default(Vector3), null);
	}

	private void AddDragPower(float value)
	{
		if (this.m_DragPowerList.Count >= 4)
		{
			for (int i = 0; i < this.m_DragPowerList.Count - 1; i++)
			{
				this.m_DragPowerList[i] = this.m_DragPowerList[i + 1];
			}
			this.m_DragPowerList[3] = value;
		}
		else
		{
			this.m_DragPowerList.Add(value);
		}
	}

	private float GetAvarageDragPower()
	{
		float sum = 0f;
		for (int i = 0; i < this.m_DragPowerList.Count; i++)
		{
			sum += this.m_DragPowerList[i];
		}
		return sum / this.m_DragPowerList.Count;
	}
}
