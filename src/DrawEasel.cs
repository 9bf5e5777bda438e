/*
 * Implements an easel that paints dot sprites onto its "paper" while the first pointer is held
 * over it. Every LateUpdate with pointer 0 held, ProcessPoint turns the screen position into a
 * world point and casts a ray along +z. If the ray hits the easel, a dot is spawned in the current
 * colour, and ten more fill the gap from the last saved point so fast strokes stay joined. Leaving
 * the easel or lifting the pointer starts a new stroke. The press, drag and release handlers
 * override the base ones with nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class DrawEasel : BaneungMulchae
{
    /// <summary>
    /// Set by EaselSelectColor swatches.
    /// </summary>
    public Color curColor = Color.white;
    public EaselSelectColor currentColor;

    List<Transform> allLines = new List<Transform>();
    Vector3 lastPoint;
    Vector3 lastPosition;

    Vector3 curTouchPosition;

    /// <summary>
    /// True at the start of a stroke: the next hit draws one dot and no fill.
    /// </summary>
    bool isFirstPoint = true;

    Transform paper;
    public GameObject linePoint;
    protected override void Start()
    {
        base.Start();
        paper = transform.Find("paper");
    }
    public override void ActionStay(Vector3 mousePosition)
    {
    }
    public override void ActionUp(Vector3 mousePosition)
    {
        
    }
    public override void ActionDown(Vector3 mousePosition)
    {

    }

    bool isDragging = false;

    void ProcessPoint(Vector3 touchPosition)
    {
        curTouchPosition = Camera.main.ScreenToWorldPoint(touchPosition);

        Ray r = new Ray(curTouchPosition, new Vector3(0, 0, 1));
        RaycastHit2D h = Physics2D.GetRayIntersection(r, 1000);

        if (h.collider != null && h.collider.GetComponent<DrawEasel>() != null)
        {
            if (isFirstPoint == false)
            {
                Vector3 offset = curTouchPosition - lastPoint;
                GameObject ne = Instantiate(linePoint, curTouchPosition, Quaternion.identity);
                ne.transform.GetComponent<SpriteRenderer>().color = curColor;
                ne.transform.SetParent(paper.transform);

                // For example, with the last point at (0,0) and the new one at (0.1,0), fill dots
                // go at x 0, 0.01 … 0.09 beside the dot at 0.1. Under 0.005 there is no fill and
                // lastPoint is not moved, so small moves add up until they pass that limit.
                if (offset.magnitude > 0.005f)
                {
                    for (int i = 0; i < 10; i++)
                    {
                        Vector3 pos = lastPoint + offset.normalized * (offset.magnitude / 10f * i);

                        GameObject newObject = Instantiate(linePoint, pos, Quaternion.identity);
                        newObject.transform.GetComponent<SpriteRenderer>().color = curColor;
                        newObject.transform.SetParent(paper.transform);
                    }
                    lastPoint = curTouchPosition;
                }
            }
            else
            {
                GameObject newObject = Instantiate(linePoint, curTouchPosition, Quaternion.identity);
                newObject.transform.SetParent(paper.transform);
                newObject.transform.GetComponent<SpriteRenderer>().color = curColor;

                lastPoint = curTouchPosition;
                isFirstPoint = false;
            }
        }
        else
        {
            // Missing the easel breaks the stroke, so coming back does not join a line across the
            // gap.
            isFirstPoint = true;
        }
    }
    void ProcessErase(Vector3 touchPosition)
    {
        curTouchPosition = Camera.main.ScreenToWorldPoint(touchPosition);
    }

    void LateUpdate()
    {
        if (JungangJojulja._Instance.m_Inputs.hold[0])
        {
            ProcessPoint(JungangJojulja._Instance.m_Inputs.m_MousePos[0]);
        }

        if (JungangJojulja._Instance.m_Inputs.up[0])
        {
            isFirstPoint = true;
        }
    }
}
