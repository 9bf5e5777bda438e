/*
 * Pans the main camera horizontally by dragging and keeps its view between m_MinX and m_MaxX.
 * CameraProcess handles press, hold and release for mouse or touch. On hold, the camera moves by
 * the drag offset at a speed set by recent horizontal mouse motion. After release, Update
 * continues the glide with a decaying power and first pulls the view back if it overshot. The
 * class also tracks time per floor, pans near the screen edges, and tweens the camera for level
 * and floor changes.
 */
using System.Collections.Generic;
using UnityEngine;

public class CamJojulja : MainComponent
{
	private Camera m_Camera;

	private bool m_WasDown;

	public Vector3 m_CameraStartPosition;

	public Vector3 m_StartDragPosition;

	/// <summary>
	/// World-space pointer movement since the press, with y and z zeroed so that panning happens
	/// only along x.
	/// </summary>
	public Vector3 m_Diference;

	/// <summary>
	/// Screen width divided by height; multiplied by orthographicSize, it gives half the view's
	/// world width.
	/// </summary>
	private float m_CameraRatio;

	public float m_DragPower;

	public float m_MinX;

	public float m_MaxX;

	public float m_SoftOffset;

	private TweenPosition m_Tween;

	/// <summary>
	/// Seconds spent on floors 0 to 3; any other floor value adds nothing.
	/// </summary>
	public float[] m_TimeSpentOnFloor = new float[4];

	public Rect m_FloorRects;

	public float m_StartCamX;

	public GameObject m_FloorObjects;

	public int m_CurrentFloor;

	public bool m_EnabledMovement = true;

	public bool curSceneLocked;

	public float floorLineWidth;

	public float m_MoveSpeed = 10f;

	private List<float> m_DragPowerList = new List<float>(30);

	public int m_Floor
	{
		get
		{
			return this.m_CurrentFloor;
		}
		set
		{
		}
	}

	public override void Init()
	{
		JungangJojulja._Instance.m_Camera.transform.parent.Find("FadeFrontSprite").GetComponent<FaderInScene>().FadeToAlphaDelay(null, 1f);
		this.m_Camera = Camera.main;
		this.m_CameraRatio = (float)Screen.width / Screen.height;
	}

	private void Update()
	{
		if (!this.m_EnabledMovement)
		{
			return;
		}
		switch (this.m_CurrentFloor)
		{
		case 0:
			this.m_TimeSpentOnFloor[0] += Time.deltaTime;
			break;
		case 1:
			this.m_TimeSpentOnFloor[1] += Time.deltaTime;
			break;
		case 2:
			this.m_TimeSpentOnFloor[2] += Time.deltaTime;
			break;
		case 3:
			this.m_TimeSpentOnFloor[3] += Time.deltaTime;
			break;
		}
		// The glide runs only after release and only while the drag power is above 0.01.
		if (this.m_WasDown || this.m_DragPower <= 0.01f)
		{
			return;
		}
		// When out of bounds, each frame covers m_MoveSpeed*dt/2 of the distance to the hard
		// limit, and the power does not decay.
		if (this.IsOutOfScreen(this.m_Camera.transform.position - this.m_Diference))
		{
			this.m_Camera.transform.position = Vector3.MoveTowards(this.m_Camera.transform.position, this.LimitPosition(this.m_Camera.transform.position - this.m_Diference, false), Vector2.Distance(this.m_Camera.transform.position, this.LimitPosition(this.m_Camera.transform.position - this.m_Diference, false)) * this.m_MoveSpeed * Time.deltaTime / 2f);
		}
		else
		{
			this.m_WasDown = false;
			// The step is the offset length times m_MoveSpeed, dt and the power, so the glide
			// slows as the power decays. A power of 1 falls to about 0.25 after 10 frames.
			this.m_DragPower /= 1.15f;
			this.m_Camera.transform.position = Vector3.MoveTowards(this.m_Camera.transform.position, this.LimitPosition(this.m_Camera.transform.position - this.m_Diference, false), Vector2.Distance(this.m_Camera.transform.position, this.LimitPosition(this.m_Camera.transform.position - this.m_Diference, false)) * this.m_MoveSpeed * Time.deltaTime * this.m_DragPower);
		}
	}

	public void CameraProcess(bool down, bool hold, bool up, int touchID = -1)
	{
		if (!this.m_EnabledMovement)
		{
			return;
		}
		// Panning is cancelled while the pointer is over the GUI and the character selection is
		// open.
		if (JungangJojulja._Instance.m_Inputs.IsInGUIArea() && JungangJojulja._Instance.m_CharSelectionR.m_Opened)
		{
			this.m_WasDown = false;
			return;
		}
		if (down)
		{
			this.m_DragPowerList.Clear();
			this.m_DragPower = 0f;
			if (JungangJojulja._Instance.m_Inputs.IsInGUIArea() && JungangJojulja._Instance.m_CharSelectionR.m_Opened)
			{
				return;
			}
			this.m_WasDown = true;
			if (SystemInfo.deviceType == DeviceType.Handheld)
			{
				// On handheld devices, touchID must be the index of a current touch.
				this.m_CameraStartPosition = Camera.main.ScreenToWorldPoint(Input.GetTouch(touchID).position);
			}
			else
			{
				this.m_CameraStartPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			}
		}
		if (hold)
		{
			if (JungangJojulja._Instance.m_Inputs.IsInGUIArea() && JungangJojulja._Instance.m_CharSelectionR.m_Opened)
			{
				this.m_DragPowerList.Clear();
				this.m_DragPower = 0f;
				return;
			}
			if (!this.m_WasDown)
			{
				return;
			}
			if (SystemInfo.deviceType == DeviceType.Handheld)
			{
				// Because this uses the camera's current position, the offset shrinks as the
				// camera follows. That keeps the grabbed world point under the pointer.
				this.m_Diference = this.m_Camera.ScreenToWorldPoint(Input.GetTouch(touchID).position) - this.m_CameraStartPosition;
			}
			else
			{
				this.m_Diference = this.m_Camera.ScreenToWorldPoint(Input.mousePosition) - this.m_CameraStartPosition;
			}
			// Drag speed is the mean absolute Mouse X over the last 30 samples, clamped to 0..1.
			this.AddDragPower(Mathf.Abs(Input.GetAxis("Mouse X")));
			this.m_DragPower = this.GetAvarageDragPower();
			this.m_Diference.y = 0f;
			this.m_Diference.z = 0f;
			this.m_DragPower = Mathf.Clamp01(this.m_DragPower);
			// The soft limit lets a held drag go up to m_SoftOffset past each bound; after
			// release, Update pulls the view back to the hard limit.
			Vector3 target = this.LimitPosition(this.m_Camera.transform.position - this.m_Diference, true);
			this.m_Camera.transform.position = Vector3.MoveTowards(this.m_Camera.transform.position, target, Vector2.Distance(this.m_Camera.transform.position, target) * this.m_MoveSpeed * Time.deltaTime * this.m_DragPower);
		}
		if (!up)
		{
			return;
		}
		// Release only clears m_WasDown and keeps m_DragPower and m_Diference for Update's glide.
		this.m_WasDown = false;
	}

	public void ProcessDragToEgdes()
	{
		// Within 1/15 of the screen width of an edge (x below 100 on a 1500-pixel screen), the
		// camera moves at m_MoveSpeed toward the position where the view touches that bound.
		if (Input.mousePosition.x < Screen.width / 15f)
		{
			this.m_Camera.transform.position = Vector3.MoveTowards(this.m_Camera.transform.position, new Vector3(this.m_MinX + this.m_Camera.orthographicSize * this.m_CameraRatio, this.m_Camera.transform.position.y, this.m_Camera.transform.position.z), this.m_MoveSpeed * Time.deltaTime);
		}
		else
		{
			if (Input.mousePosition.x <= Screen.width - Screen.width / 15f)
			{
				return;
			}
			this.m_Camera.transform.position = Vector3.MoveTowards(this.m_Camera.transform.position, new Vector3(this.m_MaxX - this.m_Camera.orthographicSize * this.m_CameraRatio, this.m_Camera.transform.position.y, this.m_Camera.transform.position.z), this.m_MoveSpeed * Time.deltaTime);
		}
	}

	/// <summary>
	/// Clamps a camera x so the view stays in bounds. Example: with orthographicSize 5 and ratio
	/// 1.6 the half width is 8, so with m_MinX 0 an x of 3 becomes 8. With soft true and
	/// m_SoftOffset 2 it becomes 6. The right bound is checked last and wins.
	/// </summary>
	public Vector3 LimitPosition(Vector3 pos, bool soft)
	{
		float left = pos.x - this.m_Camera.orthographicSize * this.m_CameraRatio + ((!soft) ? 0f : this.m_SoftOffset);
		float right = pos.x + this.m_Camera.orthographicSize * this.m_CameraRatio - ((!soft) ? 0f : this.m_SoftOffset);
		if (left < this.m_MinX)
		{
			pos.x = this.m_MinX + this.m_Camera.orthographicSize * this.m_CameraRatio - ((!soft) ? 0f : this.m_SoftOffset);
		}
		if (right > this.m_MaxX)
		{
			pos.x = this.m_MaxX - this.m_Camera.orthographicSize * this.m_CameraRatio + ((!soft) ? 0f : this.m_SoftOffset);
		}
		return pos;
	}

	/// <summary>
	/// Uses only the hard bounds; m_SoftOffset is ignored.
	/// </summary>
	public bool IsOutOfScreen(Vector3 pos)
	{
		return pos.x - this.m_Camera.orthographicSize * this.m_CameraRatio < this.m_MinX || pos.x + this.m_Camera.orthographicSize * this.m_CameraRatio > this.m_MaxX;
	}

	public GameObject GetCurrentFloorObject()
	{
		return this.m_FloorObjects;
	}

	public Rect GetCurrentFloorRect()
	{
		return this.m_FloorRects;
	}

	private void OnDrawGizmos()
	{
		Gizmos.color = Color.black;
		this.DrawRect(this.m_FloorRects);
	}

	private void DrawRect(Rect r)
	{
		Gizmos.DrawLine(new Vector3(r.x, r.y), new Vector3(r.x + r.width, r.y));
		Gizmos.DrawLine(new Vector3(r.x + r.width, r.y), new Vector3(r.x + r.width, r.y + r.height));
		Gizmos.DrawLine(new Vector3(r.x, r.y + r.height), new Vector3(r.x + r.width, r.y + r.height));
		Gizmos.DrawLine(new Vector3(r.x, r.y), new Vector3(r.x, r.y + r.height));
	}

	public void SetFloorSide(bool right)
	{
		if (this.m_Camera == null)
		{
			// Finds the camera through the hierarchy when Init has not yet assigned it.
			this.m_Camera = base.transform.parent.parent.Find("Main Camera").GetComponent<Camera>();
		}
		this.m_Camera.transform.localPosition = new Vector3(right ? 6f : -6f, this.m_Camera.transform.localPosition.y, this.m_Camera.transform.localPosition.z);
	}

	private void ActivateCurrentFloor(int floor)
	{
		this.m_FloorObjects.SetActive(true);
	}

	private void DeactivateLastFloor(int floor)
	{
		this.m_FloorObjects.SetActive(false);
	}

	private void AddDragPower(float value)
	{
		if (this.m_DragPowerList.Count >= 30)
		{
			for (int i = 0; i < this.m_DragPowerList.Count - 1; i++)
			{
				this.m_DragPowerList[i] = this.m_DragPowerList[i + 1];
			}
			this.m_DragPowerList[29] = value;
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
		// An empty window gives 0 rather than dividing by zero.
		return sum / ((this.m_DragPowerList.Count == 0) ? 1 : this.m_DragPowerList.Count);
	}

	public void SwitchLevel(int level, float delay = 0f)
	{
		// Jumps the camera to m_StartCamX, stops any glide and resets the bounds to the horizontal
		// span of m_FloorRects.
		this.m_Tween = TweenPosition.Begin(this.m_Camera.gameObject, 0f, new Vector3(this.m_StartCamX, this.m_Camera.transform.position.y, this.m_Camera.transform.position.z));
		this.m_DragPower = 0f;
		this.m_MinX = this.m_FloorRects.x;
		this.m_MaxX = this.m_FloorRects.x + this.m_FloorRects.width;
		EventDelegate.Set(this.m_Tween.onFinished, delegate()
		{
		});
	}

	public void ElevaChangeFloor(int floor, float delay = -1f)
	{
	}

	public void ChangeFloor(bool isUp, float delay)
	{
		// Tweens by one floor height, 10 plus floorLineWidth, upward or downward; with
		// floorLineWidth 0.5 that is 10.5 units.
		this.m_Tween = TweenPosition.Begin(this.m_Camera.gameObject, delay, new Vector3(this.m_Camera.transform.position.x, this.m_Camera.transform.position.y + (10f + this.floorLineWidth) * (isUp ? 1f : -1f), this.m_Camera.transform.position.z));
		this.m_Tween.method = UITweener.Method.EaseInOut;
		EventDelegate.Set(this.m_Tween.onFinished, delegate()
		{
		});
	}
}
