/*
 * Holds inspector lists of floor rectangles and camera start X values, with no logic of its own.
 */
using UnityEngine;
using System.Collections.Generic;

public class SceneDataList : MonoBehaviour {

    public List<Rect> m_FloorRects;
    public List<float> startCamX;
}
