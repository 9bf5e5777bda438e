/*
 * Turns a position into one that carries a depth value, so objects lower and further left on the
 * floor rectangle get a more negative z. Init must run first to fetch the camera whose floor
 * rectangle bounds the calculation.
 */
using UnityEngine;

public class Zorder : MainComponent
{
    public CamJojulja m_CameraControll = null;
    public override void Init()
    {
        m_CameraControll = JungangJojulja._Instance.m_Camera;
    }
    public Vector3 GetOrderedPosition(Vector3 v, ZLayer layer, int floor = 0)
    {
        Vector3[] corners = GetCorners(v, floor);
        v.x = Mathf.Clamp(v.x, corners[0].x, corners[1].x);
        v.y = Mathf.Clamp(v.y, corners[0].y, corners[1].y);

        var scaledPos = new Vector2((v.x - corners[0].x) / (corners[1].x - corners[0].x), (v.y - corners[0].y) / (corners[1].y - corners[0].y));

        scaledPos = new Vector2(1 - scaledPos.x, 1 - scaledPos.y);

        // Example: layer 0 at the bottom-left corner gives scaled (1,1) and z -14; at the
        // top-right corner z is 0; each layer step subtracts a further 5.
        var z = (float)(scaledPos.x * -4d + scaledPos.y * -10d) - (int)layer * 5;
        return new Vector3(v.x, v.y, z);
    }

    public Vector3[] GetCorners(Vector3 position, int floor = 0)
    {
        return new[] { new Vector3(m_CameraControll.m_FloorRects.x, m_CameraControll.m_FloorRects.y, 0), 
                        new Vector3(m_CameraControll.m_FloorRects.x + m_CameraControll.m_FloorRects.width, m_CameraControll.m_FloorRects.y + m_CameraControll.m_FloorRects.height, 0)};
    }
}
