/*
 * Clamps objects inside the camera's floor rectangle and derives their z depth from where they sit
 * in it. Lower and more leftward objects get a more negative z, and each layer adds a further
 * offset. The floor number and the ordering flag are mirrored to every SunserMulchae on the same
 * GameObject. The camera controller and ObjectBottom are fetched lazily, so GetOrderedPosition
 * works even before Start.
 */
using UnityEngine;

public class SunserMulchae : MonoBehaviour {
    public int m_PFloor = -1;
    public int m_Floor
    {
        set
        {
            // Copies the value to each SunserMulchae component on this GameObject, including this
            // one, so their floors stay in step.
            SunserMulchae[] mulchaes = gameObject.GetComponents<SunserMulchae>();
            foreach(SunserMulchae mulchae in mulchaes)
            {
                mulchae.m_PFloor = value;
            }
            m_PFloor = value;
        }
        get
        {
            return m_PFloor;
        }
    }
    public bool m_CanOrder = true;
    public bool m_DontUseGravityOnStart = true;
    CamJojulja m_PrivateCameraControll;

    public CamJojulja m_CameraControll
    {
		get
		{
			// Falls back to the central controller's camera when nothing has been assigned yet.
			if (m_PrivateCameraControll == null)
				m_PrivateCameraControll = JungangJojulja._Instance.m_Camera;
			return m_PrivateCameraControll;
		}
		set
		{
			m_PrivateCameraControll = value;
		}
    }

    ObjectBottom m_PrivateBottom;
    public ObjectBottom m_Bottom
    {
		get
		{
			if (m_PrivateBottom == null)
			{
				m_PrivateBottom = GetComponent<ObjectBottom>();
			}
			return m_PrivateBottom;
		}
		set
		{
			m_PrivateBottom = value;
		}
    }

	// Use this for initialization
	protected virtual void Start ()
    {
		m_CameraControll = JungangJojulja._Instance.m_Camera;
        m_Bottom = GetComponent<ObjectBottom>();
        if (!m_CanOrder || !m_DontUseGravityOnStart)
            return;
	}

	public void OrderObject(ZLayer layer)
    {
        transform.position = GetOrderedPosition(transform.position, layer, m_Floor);
    }

    public void EnableOrder(bool value)
    {
        SunserMulchae[] mulchaes = gameObject.GetComponents<SunserMulchae>();
        foreach (SunserMulchae mulchae in mulchaes)
        {
            mulchae.m_CanOrder = value;
        }
        m_CanOrder = value;
    }

    public Vector3 GetOrderedPosition(Vector3 v, ZLayer layer, int floor)
    {
        if (floor == -1)
            FindFloor(v);
        // The corners come from the camera's floor rectangle: index 0 is its minimum corner and
        // index 1 its maximum.
        Vector3[] corners = GetCorners(v, m_Floor);
        v = LimitColliderBounds(v, corners);
        Vector3 fv = v;

        // Depth is measured at the bottom centre offset, while the returned x and y stay at the
        // clamped position fv.
        v += m_Bottom.m_Center;

        Vector2 tPercent = new Vector2((v.x - corners[0].x) / (corners[1].x - corners[0].x), (v.y - corners[0].y) / (corners[1].y - corners[0].y));
        tPercent = new Vector2(1f - tPercent.x, 1f - tPercent.y);
        // Worked example: a floor from (0,0) to (10,10) and a shifted point of (5,2) give tPercent
        // (0.5,0.2), which flips to (0.5,0.8). That makes tZ = -2 - 8 = -10, minus 5 more for each
        // integer step of layer.
        float tZ = (float)((tPercent.x * -4d) + (tPercent.y * -10d)) - ((int)layer * 5);
        return new Vector3(fv.x, fv.y, tZ);
    }

    public Vector3 LimitCameraBounds(Vector3 pos, Vector3[] vs)
    {
        pos.x = Mathf.Clamp(pos.x, vs[0].x, vs[1].x);
        pos.y = Mathf.Clamp(pos.y, vs[0].y, vs[1].y);
        return pos;
    }

    public Vector3 LimitColliderBounds(Vector3 pos, Vector3[] vs)
    {
        Collider2D collider = GetComponent<Collider2D>();
        if (collider == null)
            return pos;
        // Keeps the collider's extents inside the corners. For example, corners 0..10 on x with
        // extents.x of 1 restrict x to 1..9. The y limits also add the offset from the pivot to
        // the collider centre. With no collider, pos is returned unchanged.
        pos.x = Mathf.Clamp(pos.x, vs[0].x + collider.bounds.extents.x, vs[1].x - collider.bounds.extents.x);
        pos.y = Mathf.Clamp(pos.y, vs[0].y + collider.bounds.extents.y + (transform.position.y - collider.bounds.center.y), vs[1].y - collider.bounds.extents.y + (transform.position.y - collider.bounds.center.y));
        return pos;
    }

    public void FindFloor(Vector3 position)
    {
        if (m_CameraControll.m_FloorRects.Contains(position))
        {
        }
    }

    public Vector3[] GetCorners(Vector3 position, int floor)
    {
		return new Vector3[] { new Vector3(m_CameraControll.m_FloorRects.x, m_CameraControll.m_FloorRects.y, 0f), new Vector3(m_CameraControll.m_FloorRects.x + m_CameraControll.m_FloorRects.width, m_CameraControll.m_FloorRects.y + m_CameraControll.m_FloorRects.height, 0f)};
    }
}
