/*
 * Routes pointer input to the components on the object under each finger or the mouse. Each frame,
 * Update captures per-slot down, hold and up flags and calls MouseDown, MouseHold or MouseUp.
 * These raycast, cache that object's BaneungMulchae components for the slot, and forward
 * ActionDown, ActionStay and ActionUp to the enabled ones. Update then passes each slot's flags to
 * the selection view and to the main camera, unless the slot holds grabbed components. There are
 * four slots, indexed by touch fingerId, and the mouse uses slot 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class IpryuckJojulja : MainComponent 
{
    /// <summary>
    /// Components of the grabbed object for each slot: null after a release, and an empty array
    /// when a press hit an object without components.
    /// </summary>
    public List<BaneungMulchae[]> m_Components = new List<BaneungMulchae[]>();
    public List<Vector3> m_MousePos = new List<Vector3>();
    public List<GameObject> m_CurrentObject = new List<GameObject>();
    Ray m_Ray;
    RaycastHit2D m_Hit;
    public bool m_Dragging;

    /// <summary>
    /// Press, hold and release flags for each slot in the current frame, read by Update.
    /// </summary>
    public List<bool> down = new List<bool>();
	public List<bool> hold = new List<bool>();
	public List<bool> up = new List<bool>();
	public List<int> fingers = new List<int>();

	void Start()
	{
		// Four slots. Touch fingerIds index them directly, so a fingerId must stay below 4.
		m_Components.Add(new BaneungMulchae[]{});
		m_Components.Add(new BaneungMulchae[]{});
		m_Components.Add(new BaneungMulchae[]{});
		m_Components.Add(new BaneungMulchae[]{});
		for (int i = 0; i < m_Components.Count; i++)
		{
			m_MousePos.Add(Vector3.zero);
			m_CurrentObject.Add(null);
			down.Add(false);
			hold.Add(false);
			up.Add(false);
		}

		// Starting in Release means the first clicked frame becomes Press.
		mouseState = MTouchState.Release;
	}

    bool m_InputsEnabled = true;
	// Update is called once per frame
	void Update () 
    {
		// While inputs are disabled, neither the flags nor the cameras are updated.
		if (!m_InputsEnabled)
			return;

		CaptureMouseStates();

		// process input
		m_Dragging = false;
        if(SystemInfo.deviceType == DeviceType.Handheld)
        {
            for(int i = 0; i < m_Components.Count; i++)
            {
                // The selection view gets every slot's flags, whatever was grabbed.
                JungangJojulja._Instance.m_CharSelectionR.CameraProcess(down[i], hold[i], up[i], i);
                // An empty array means the press found no components, so the camera takes the
                // gesture; a grabbed object leaves the camera only ProcessDragToEgdes.
                if (m_Components[i] != null)
                {
                    if (m_Components[i].Length == 0)
                    {
                        JungangJojulja._Instance.m_Camera.CameraProcess(down[i], hold[i], up[i], i);
                        m_Dragging = true;
                    }
                    else
                    {
                        JungangJojulja._Instance.m_Camera.ProcessDragToEgdes();
                    }
                }
                else
                {
                    JungangJojulja._Instance.m_Camera.CameraProcess(down[i], hold[i], up[i], i);
                }
            }
        }
        else
        {
            // On desktop only slot 0 is read, and -1 is passed as the index.
            if (m_Components[0] != null)
            {
                JungangJojulja._Instance.m_CharSelectionR.CameraProcess(down[0], hold[0], up[0], -1);
                if (m_Components[0].Length == 0)
                {
                    JungangJojulja._Instance.m_Camera.CameraProcess(down[0], hold[0], up[0], -1);
                    m_Dragging = true;
                }
                else
                {
                    JungangJojulja._Instance.m_Camera.ProcessDragToEgdes();
                }
            }
            else
            {
                JungangJojulja._Instance.m_CharSelectionR.CameraProcess(down[0], hold[0], up[0], -1);
                JungangJojulja._Instance.m_Camera.CameraProcess(down[0], hold[0], up[0], -1);
            }
        }
	}

	public void EnableInputs(bool value)
	{
		m_InputsEnabled = value;
	}

    #region Drag

    public enum MTouchState
    {
        Idle,
        Press,
        Hold,
        Release
    }

	MTouchState mouseState;
	Vector2 lastMousePosition;
	bool enalbleMouseTouch;
    
    void CaptureMouseStates()
	{
        if (SystemInfo.deviceType == DeviceType.Handheld)
        {
			// With no touches, every slot's flags are cleared.
			if (Input.touchCount == 0)
			{
				for (int i = 0; i < down.Count; i++)
				{
					down[i] = false;
					hold[i] = false;
					up[i] = false;
				}
			}
			else
			{
				for (int i = 0; i < Input.touchCount; i ++)
				{
					Touch t = Input.GetTouch(i);
					m_MousePos[t.fingerId] = t.position;

					// A Canceled touch leaves all three flags false but still releases its grabbed
					// object through MouseUp.
					down[t.fingerId] = t.phase == TouchPhase.Began;
					hold[t.fingerId] = t.phase == TouchPhase.Stationary || t.phase == TouchPhase.Moved;
					up[t.fingerId] = t.phase == TouchPhase.Ended;

					switch (t.phase)
					{	
                        case TouchPhase.Began: MouseDown(t.fingerId); break;
                        case TouchPhase.Moved: MouseHold(t.fingerId); break;
                        case TouchPhase.Stationary: MouseHold(t.fingerId); break;
                        case TouchPhase.Ended: MouseUp(t.fingerId); break;
						case TouchPhase.Canceled: MouseUp(t.fingerId); break;
					}
				}
			}
		}
		else
		{
			bool clicking = Input.GetMouseButton(0);

			m_MousePos[0] = Input.mousePosition;

			// Release becomes Press on a click; Press and Hold stay Hold while the button is held
			// and otherwise become Release. Clicking for two frames and then letting go gives
			// Press, Hold, Release. Idle is never entered.
			switch (mouseState)
			{
				case MTouchState.Press: mouseState = clicking ? MTouchState.Hold : MTouchState.Release; break;
				case MTouchState.Hold: mouseState = clicking ? MTouchState.Hold : MTouchState.Release; break;
				case MTouchState.Release: mouseState = clicking ? MTouchState.Press : MTouchState.Release; break;
			}

			if (mouseState == MTouchState.Press)
			{
				// This flag marks that a press began, so a Release frame reports up and calls
				// MouseUp only once after each press.
				enalbleMouseTouch = true;

				down[0] = mouseState == MTouchState.Press;

				if (down[0])
					MouseDown(0);
			}
			else
			{
				// Returning early here also skips updating lastMousePosition.
				if (!enalbleMouseTouch)
				{
					down[0] = false;
					hold[0] = false;
					up[0] = false;
					return;
				}

				down[0] = mouseState == MTouchState.Press;
				hold[0] = mouseState == MTouchState.Hold;
				up[0] = mouseState == MTouchState.Release;

				if (hold[0])
					MouseHold(0);
				else if (up[0])
					MouseUp(0);
			}

			if (mouseState == MTouchState.Release)
			{
				enalbleMouseTouch = false;
			}

			lastMousePosition = Input.mousePosition;
		}
	}

    public bool IsInGUIArea()
    {
		Vector3 mousePosition = Input.mousePosition;
		if(Input.touchCount>0)
			mousePosition = Input.GetTouch(Input.touchCount-1).position;
		
		// The bottom 30% of the screen counts as the GUI area; for example, y 200 on a 1000-pixel
		// screen gives 0.2, which is inside.
		return mousePosition.y / Screen.height < 0.3f;
	}

    public bool IsInGUIArea(Vector3 WorlsPos, bool inGUI)
    {
           // inGUI chooses whether the selection camera or the main camera projects the world
           // point.
           Vector3 screenPos = Camera.main.WorldToScreenPoint(WorlsPos);
    	Vector3 screenPos2 = JungangJojulja._Instance.m_CharSelectionR.m_Camera.WorldToScreenPoint(WorlsPos);

    	float y = screenPos.y / Screen.height;
    	float y2 = screenPos2.y / Screen.height;
    
    	if (inGUI)
    	{
    		return y2 < 0.3f;
    	}
    	else
    	{
    		return y < 0.3f;
    	}
    }
    
    public bool MouseDown(int index)
    {
        // The area test reads the last touch or the mouse rather than this slot's position, and
        // the selection camera casts the ray only when its view is open.
        m_Ray = (IsInGUIArea() && JungangJojulja._Instance.m_CharSelectionR.m_Opened) ? JungangJojulja._Instance.m_CharSelectionR.m_Camera.ScreenPointToRay(m_MousePos[index]) : Camera.main.ScreenPointToRay(m_MousePos[index]);
        m_Hit = Physics2D.GetRayIntersection(m_Ray);

        // A miss leaves this slot's previous object and components unchanged.
        if (m_Hit.collider == null)
            return false;

        m_CurrentObject[index] = m_Hit.collider.gameObject;
        m_Components[index] = m_CurrentObject[index].GetComponents<BaneungMulchae>();

        // The empty array stays stored, and Update treats it as a camera gesture.
        if (m_Components[index].Length == 0)
        {
            m_CurrentObject[index] = null;
            return false;
        }

        if (m_CurrentObject[index] != null) 
        {
            for(int i = 0; i < m_Components[index].Length; i++)
            {
                if (!m_Components[index][i].enabled)
                    continue;

                m_Components[index][i].ActionDown(m_MousePos[index]);
            }
        }

        return true;
	}

    public int GetDraggID(GameObject g)
    {
        // Returns the touch index, not the fingerId, of the first touch whose main-camera ray hits
        // g, or 0 when none does.
        for (int i = 0; i < Input.touchCount; i++)
        {
            m_Ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
            m_Hit = Physics2D.GetRayIntersection(m_Ray);

            if (m_Hit.collider != null)
            {
                if (m_Hit.collider.gameObject == g)
                    return i;
            }
        }
        return 0;
    }

    public Vector2 GetDelta(int id)
    {
        Vector2 del = Vector2.zero;

        if (SystemInfo.deviceType == DeviceType.Handheld)
        {
            // On handheld devices id is a touch index for Input.GetTouch, so it must be below
            // touchCount.
            del = Input.GetTouch(id).deltaPosition;
        }
        else
        {
            if (Input.GetMouseButton(0))
            {
                del = ((Vector2)Input.mousePosition - lastMousePosition);
            }
        }

        return del;
    }

    bool MouseUp(int index)
    {
        // check if we have prev object selected
        if (m_CurrentObject[index] == null || m_Components[index].Length == 0)
            return false;

        for (int i = 0; i < m_Components[index].Length; i++)
        {
            if (!m_Components[index][i].enabled)
                continue;

            m_Components[index][i].ActionUp(m_MousePos[index]);
        }

        // Clearing the slot makes Update give this slot's input to the camera.
        m_Components[index] = null;
        m_CurrentObject[index] = null;

        return false;
    }

    bool MouseHold(int index)
    {
        // check if we have prev object selected
        if (m_CurrentObject[index] == null || m_Components[index].Length == 0)
            return false;

        for (int i = 0; i < m_Components[index].Length; i++)
        {
            if (!m_Components[index][i].enabled)
                continue;

            m_Components[index][i].ActionStay(m_MousePos[index]);
        }

        return true;
    }

    public void ForceObjectDown(GameObject g)
    {
        // Needs at least one touch; the newest touch's fingerId picks the slot.
        int _fingerID = Input.GetTouch(Input.touchCount - 1).fingerId;
        // Capturing first lets normal press handling run, and then g replaces whatever it grabbed.
        // g must be non-null, because its components are read before the null check.
        CaptureMouseStates ();
        m_CurrentObject[_fingerID] = g;
        m_Components[_fingerID] = m_CurrentObject[_fingerID].GetComponents<BaneungMulchae>();

        if (m_CurrentObject[_fingerID] != null) 
        {
            for(int i = 0; i < m_Components[_fingerID].Length; i++)
            {
                if (!m_Components[_fingerID][i].enabled)
                    continue;

                m_Components[_fingerID][i].ActionDown(m_MousePos[_fingerID]);
            }
        }
        m_Dragging = true;
    }

	public void ForceUpAll()
    {
        // Releases every active touch and clears its flags; with no touches, nothing happens.
        for (int i = 0; i < Input.touchCount; i ++)
        {
            Touch t = Input.GetTouch(i);
            m_MousePos[t.fingerId] = t.position;

            down[t.fingerId] = false;
            hold[t.fingerId] = false;
            up[t.fingerId] = false;

            MouseUp(t.fingerId);
        }
    }

    public Vector3 GetWorldPos(bool isTouch, int touchID, Camera cam)
    {
        Vector3 v;

        // isTouch selects either a touch, by index, or the mouse position as the screen point.
        if (isTouch)
        {
            v = cam.ScreenToWorldPoint(Input.GetTouch(touchID).position);
        }
        else
        {
            v = cam.ScreenToWorldPoint(Input.mousePosition);
        }

        return v;
    }
    #endregion
}
