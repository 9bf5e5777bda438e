/*
 * Runs a slide-up panel where characters can be parked outside the play area. Moving a character
 * in reparents it under the rig holder, turns off its gravity and ordering, and adds it to the GUI
 * list; moving it out reverses this and replays its stored animation. Both directions stop this
 * component's coroutines and restart ProcessGUICharacterPositionsCo, which tweens panel characters
 * to evenly spaced slots and then recenters the holder under the panel camera. TogglePanel runs
 * four tweens together, Update closes the panel after ten idle seconds, and CameraProcess scrolls
 * the holder horizontally from pointer input.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;
using Vector4 = UnityEngine.Vector4;
using Object = UnityEngine.Object;

public class JuingongSeontakJojulja : MonoBehaviour
{
    /// <summary>
    /// Character most recently put into the panel. While m_NeedToMakeSpace is set, Update passes it
    /// to FindPosition each frame; it is cleared when a character leaves for the game or when the
    /// Up handler from MoveCharacterToPosition fires.
    /// </summary>
    public Juingong m_LastChar;
    /// <summary>
    /// While this is non-null, CameraProcess still handles down and up but skips drag scrolling,
    /// and FindPosition tracks its index.
    /// </summary>
    public Juingong m_curSelectedChar;
    /// <summary>
    /// Index of m_curSelectedChar in the sorted GUI list, and reset to 0 when a character leaves.
    /// The layout coroutine only tweens while it is not -1.
    /// </summary>
    private int curSelectedCtrIndex;
    [HideInInspector] public Camera m_Camera;
    [HideInInspector] public GameObject m_Parent;
    public List<Juingong> m_CharactersInScene;
    public List<Juingong> m_CharactersInGUI;         // The list keeping track of what values are where currently
    /// <summary>
    /// Set to the list count right after an add (one past the last index), and -1 when no slot is
    /// reserved.
    /// </summary>
    public int m_IndexToMakeSpace = -1;
    public bool m_NeedToMakeSpace = false;
    private float m_MoveSpeed = 15f;
    public float m_CharacterPlacementSpace = 1.5f;
    public bool m_Opened = false;
    /// <summary>
    /// Seconds left before Update closes the panel. Presses and drags reset it to 10.
    /// </summary>
    private float m_TimerToClose = 0f;
    private Transform m_CameraTransform;
    private Transform rigHolderTransform;
    private float m_MinX, m_MaxX;
    private float m_CameraRatio;
    private Vector3 m_CameraStartPosition;
    /// <summary>
    /// Horizontal world offset from the drag start to the current pointer. After release it is
    /// reused as the glide direction.
    /// </summary>
    private Vector3 m_Diference;
    private Vector3 m_HolderStartPosition;
    private bool m_WasPressed;
    /// <summary>
    /// Release strength: the Mouse X axis magnitude clamped to 0..1, divided by 1.15 every frame
    /// while gliding.
    /// </summary>
    private float m_DragPower = 0f;
    private List<float> m_DragPowerList = new List<float>(30);
    private TweenPosition m_CameraTween;
    public float m_OpenedHeight;
    public float m_ClosedHeight;
    private Vector3 buttonInitPos;
    private TweenPosition m_ButtonTween;
    private bool m_ButtonEnabled = true;
    /// <summary>
    /// Whether the pointer was inside the GUI area on the previous hold. On re-entry the drag start
    /// is sampled again, so the holder does not jump by the distance moved outside.
    /// </summary>
    private bool m_InGUIBefore = true;

    /// <summary>
    /// Looks up the rig, the panel camera and the holder by fixed child paths, and looks up the
    /// button under the central singleton. It then snaps any characters already in the panel into
    /// place.
    /// </summary>
    void Start()
    {
        m_CameraRatio = Screen.width / Screen.height;
        m_Parent = transform.Find("Rig").gameObject;
        m_CameraTransform = transform.Find("Camera");
        m_Camera = m_CameraTransform.GetComponent<Camera>();
        rigHolderTransform = transform.Find("Rig/RigHolder");
        m_CameraTween = m_CameraTransform.GetComponent<TweenPosition>();

        m_ButtonTween = JungangJojulja._Instance.transform.Find("GUI/Button/CharSelectionButton").GetComponent<TweenPosition>();
        // Captured once as the button's closed position, which TweenButton returns to.
        buttonInitPos = m_ButtonTween.transform.localPosition;

        RecalculateGUICharacterPositions();
    }

    void Update()
    {
        if (!m_Opened) return;
        foreach (Juingong ctr in m_CharactersInGUI)
        {
            if (ctr.m_Pressed) m_TimerToClose = 10f;
        }
        // Any pressed panel character holds the timer at 10. If TogglePanel returns early because
        // the scene is locked, the timer stays at or below zero and closing is retried every
        // frame.
        m_TimerToClose -= Time.deltaTime;
        if (m_TimerToClose <= 0) TogglePanel();

        if (!m_WasPressed && m_DragPower > 0.01f)
        {
            // The step is |m_Diference.x| * 15 * dt * power * 0.5, so the glide slows as power
            // decays. Starting from power 1, dividing by 1.15 drops it below 0.01 after about 33
            // frames.
            rigHolderTransform.position = Vector3.MoveTowards(rigHolderTransform.position, rigHolderTransform.position + m_Diference, Vector2.Distance(rigHolderTransform.position, rigHolderTransform.position + m_Diference) * m_MoveSpeed * Time.deltaTime * m_DragPower * 0.5f);
            m_DragPower /= 1.15f;
        }

        if (m_NeedToMakeSpace == false) return;
        if (m_LastChar == null) return;
        FindPosition(m_LastChar, Vector3.zero);
    }

    /// <summary>
    /// Moves every character except the reserved slot toward a left-aligned slot (x = i * spacing,
    /// y = -7.17 + its offset) at 15 units per second.
    /// </summary>
    private void ProcessGUICharacterPositions()
    {
        for (int i = 0; i < m_CharactersInGUI.Count; i++)
        {
            if (i != m_IndexToMakeSpace)
            {
                m_CharactersInGUI[i].transform.localPosition = Vector3.MoveTowards(m_CharactersInGUI[i].transform.localPosition, new Vector3(i * m_CharacterPlacementSpace, -7.17f + m_CharactersInGUI[i].inGuiOffsetY, 0f), Time.deltaTime * 15f);
            }
        }
    }
    /// <summary>
    /// Snaps characters to left-aligned slots, then starts a fast layout pass that retargets them
    /// to centered slots with zero tween duration.
    /// </summary>
    private void RecalculateGUICharacterPositions()
    {
        for (int i = 0; i < m_CharactersInGUI.Count; i++)
        {
            m_CharactersInGUI[i].transform.localPosition = new Vector3(i * m_CharacterPlacementSpace, -7.17f + m_CharactersInGUI[i].inGuiOffsetY, 0f);
        }
        if (m_CharactersInGUI.Count > 0) StartCoroutine(ProcessGUICharacterPositionsCo(true));
    }

    public void CameraProcess(bool down, bool hold, bool up, int touchID = -1)
    {
        if (!m_Opened) return;

        if (down)
        {
            // A press that begins outside the GUI area cancels the drag, so later hold frames are
            // ignored.
            if (!JungangJojulja._Instance.m_Inputs.IsInGUIArea())
            {
                m_WasPressed = false;
                return;
            }
            m_DragPowerList.Clear();
            m_DragPower = 0f;
            if (touchID != -1)
            {
                m_CameraStartPosition = m_Camera.ScreenToWorldPoint(Input.GetTouch(touchID).position);
            }
            else
            {
                m_CameraStartPosition = m_Camera.ScreenToWorldPoint(Input.mousePosition);
            }
            m_HolderStartPosition = rigHolderTransform.position;
            m_WasPressed = true;
        }
        if (up)
        {
            m_WasPressed = false;
            // The glide strength comes from the pointer's horizontal axis on the release frame
            // only.
            m_DragPower = Mathf.Abs(Input.GetAxis("Mouse X"));
            m_DragPower = Mathf.Clamp01(m_DragPower);
            m_DragPowerList.Clear();
        }

        if (m_curSelectedChar != null) return;
        if (hold && m_WasPressed)
        {
            if (!JungangJojulja._Instance.m_Inputs.IsInGUIArea())
            {
                m_InGUIBefore = false;
                return;
            }
            if (!m_InGUIBefore)
            {
                if (touchID != -1)
                {
                    m_CameraStartPosition = m_Camera.ScreenToWorldPoint(Input.GetTouch(touchID).position);
                }
                else
                {
                    m_CameraStartPosition = m_Camera.ScreenToWorldPoint(Input.mousePosition);
                }
                m_InGUIBefore = true;
            }
            AddDragPower(Mathf.Abs(Input.GetAxis("Mouse X")));
            m_TimerToClose = 10f;
            if (touchID != -1)
            {
                m_Diference = (m_Camera.ScreenToWorldPoint(Input.GetTouch(touchID).position) - m_CameraStartPosition);
            }
            else
            {
                m_Diference = (m_Camera.ScreenToWorldPoint(Input.mousePosition) - m_CameraStartPosition);
            }
            // Only x is kept, so dragging never moves the holder vertically.
            m_Diference.y = 0;
            m_Diference.z = 0;
            LimitPosition(m_HolderStartPosition + m_Diference);

            // This starts from m_HolderStartPosition each frame rather than from the current
            // position, so the result depends only on the current offset and error does not build
            // up.
            rigHolderTransform.position = Vector3.MoveTowards(m_HolderStartPosition, m_HolderStartPosition + m_Diference, Vector2.Distance(m_HolderStartPosition, m_Diference) * m_MoveSpeed * Time.deltaTime);
        }
    }

    public void TogglePanel()
    {
        // Does nothing while the central camera reports the scene locked. Otherwise all four
        // tweens use the new m_Opened value.
        if (JungangJojulja._Instance.m_Camera.curSceneLocked) return;
        m_Opened = !m_Opened;
        TweenCamera(m_Opened);
        TweenButton(m_Opened);
        TweenMainCamera(m_Opened);
        TweenRig(m_Opened);
        m_TimerToClose = 10f;
    }

    public void MoveCharactersToGame(Juingong c, Vector3 mousePosition, bool isFast)
    {
        c.transform.SetParent(JungangJojulja._Instance.CharInitHolder);
        // The stored animator state and facial expression are only replayed when the character is
        // on the floor currently shown.
        if (c.m_Floor == JungangJojulja._Instance.GetCurrentFloor())
        {
            if (c.curStateTypes != StateTypes.Idle)
            {
                c.SetAnimatorState(c.curStateTypes.ToString(), true);
            }
            if (c.curStateMotionTypes != ExpressionType.Idle) c.PlayFacialExpressionFast(c.curStateMotionTypes);
        }
        if (c.GetComponent<Onthewater>() != null)
        {
            c.GetComponent<Onthewater>().enabled = true;
            if (c.transform.Find("Splash(Clone)") != null) c.transform.Find("Splash(Clone)").gameObject.SetActive(true);
        }

        // The fast path teleports the character to the given point; the automatic return passes
        // lastPosition here. The manual path keeps its position and assigns the current floor
        // instead.
        if (isFast)
        {
            c.transform.position = mousePosition;
        }
        else
        {
            c.m_Floor = JungangJojulja._Instance.GetCurrentFloor();
        }
        c.m_StartDragOffset.z = 0f;
        c.EnableGravity(true);
        c.EnableOrder(true);
        c.m_InGUI = false;
        c.m_CanOrderWhileDragging = true;
        c.SetAnimatorState("GuiChange", false);
        if (!isFast) c.isPutIntoGui = false;
        m_CharactersInScene.Add(c);
        m_CharactersInGUI.Remove(c);
        m_NeedToMakeSpace = true;
        m_LastChar = null;
        m_IndexToMakeSpace = -1;
        // Scale 53 in the game versus 50 in the panel.
        TweenScale.Begin(c.transform.gameObject, 0.3f, new Vector3(53, 53, 53));
        curSelectedCtrIndex = 0;

        // This also ends any DelaySnapHolderToGame or DelayTweenMainCameraCo still waiting, which
        // is why SetAnimationHolderToGame runs after it.
        StopAllCoroutines();
        if (m_CharactersInGUI.Count > 0) StartCoroutine(ProcessGUICharacterPositionsCo(isFast));

        SetAnimationHolderToGame(c);
    }
    public void MoveCharacterToGUI(Juingong c, Vector3 mousePosition, bool isFast)
    {
        // Remembered so MoveCharacterToGameAutomatic can put the character back where it was.
        c.lastPosition = c.transform.position;
        c.transform.SetParent(rigHolderTransform.transform);
        c.m_StartDragOffset.z = 0f;
        c.EnableGravity(false);
        c.EnableOrder(false);
        c.m_InGUI = true;
        c.m_CanOrderWhileDragging = false;
        c.SetAnimatorState(c.curStateTypes.ToString(), false);
        c.PlayFacialExpression(ExpressionType.Neutral);
        c.m_SleepParticle.Stop();
        if (c.GetComponent<Onthewater>() != null)
        {
            c.GetComponent<Onthewater>().enabled = false;
            if (c.transform.Find("Splash(Clone)") != null) c.transform.Find("Splash(Clone)").gameObject.SetActive(false);
        }
        SetAnimationHolderToGUI(c);
        if (!isFast)
        {
            // A manual move sets the floor to -1, so MoveCharacterToGameAutomatic only brings it
            // back if called with -1.
            c.m_Floor = -1;
            c.isPutIntoGui = true;
        }
        m_CharactersInGUI.Add(c);
        m_CharactersInScene.Remove(c);
        // Reserves the slot one past the new last index.
        m_IndexToMakeSpace = m_CharactersInGUI.Count;
        m_LastChar = c;
        m_NeedToMakeSpace = true;
        c.RemoveAllEvents();
        TweenScale.Begin(c.transform.gameObject, 0.3f, new Vector3(50, 50, 50));
        StopAllCoroutines();
        if (m_CharactersInGUI.Count > 0) StartCoroutine(ProcessGUICharacterPositionsCo(isFast));
    }
    public void SetAnimationHolderToGUI(Juingong c)
    {
        if (c.curSnapperHolder != null) c.curSnapperHolder.RemoveSnapHolder(c.GetComponent<Snapper>());
    }
    public void SetAnimationHolderToGame(Juingong c)
    {
        StartCoroutine(DelaySnapHolderToGame(c));
    }

    public void MoveCharacterToGUIAutomatic(int levelNum)
    {
        // Walks backward because MoveCharacterToGUI removes from m_CharactersInScene. For example,
        // scene floors [0,1,0] with levelNum 1 move indexes 2 and then 0.
        for (int i = m_CharactersInScene.Count - 1; i >= 0; i--)
        {
            if(m_CharactersInScene[i].m_Floor != levelNum) MoveCharacterToGUI(m_CharactersInScene[i], Vector3.zero, true);
        }
    }

    /// <summary>
    /// Skips locked characters and returns those whose floor matches, placing each at its
    /// lastPosition.
    /// </summary>
    public void MoveCharacterToGameAutomatic(int levelNum)
    {
        for (int i = m_CharactersInGUI.Count - 1; i >= 0; i--)
        {
            if (m_CharactersInGUI[i].isLocked) continue;
            if (m_CharactersInGUI[i].m_Floor == levelNum)
            {
                MoveCharactersToGame(m_CharactersInGUI[i], m_CharactersInGUI[i].lastPosition, true);
            }
        }
    }

    public void ReleaseUpCharacter()
    {
        if (m_CharactersInGUI.Count > 0) StartCoroutine(ProcessGUICharacterPositionsCo(false));
    }

    private IEnumerator DelaySnapHolderToGame(Juingong c)
    {
        // Waits for the end of the frame plus half a second before giving the character back to
        // its snap holder and clearing the reference.
        yield return new WaitForEndOfFrame();
        yield return new WaitForSeconds(0.5f);
        if (c.curSnapperHolder != null)
        {
            c.curSnapperHolder.DoSnapeDelegate(c.GetComponent<Snapper>());
            c.curSnapperHolder = null;
        }
    }

    /// <summary>
    /// Swaps the camera's from and to heights, keeping x and z. The rig is activated before opening
    /// and only deactivated when the closing tween finishes. EventDelegate.Set replaces any earlier
    /// finish callbacks.
    /// </summary>
    private void TweenCamera(bool open)
    {
        Vector3 pos = m_CameraTween.transform.position;
        m_CameraTween.from = !open ? new Vector3(pos.x, m_OpenedHeight, pos.z) : new Vector3(pos.x, m_ClosedHeight, pos.z);
        m_CameraTween.to = !open ? new Vector3(pos.x, m_ClosedHeight, pos.z) : new Vector3(pos.x, m_OpenedHeight, pos.z);
        if (open)
        {
            m_Parent.SetActive(true);
        }
        else
        {
            EventDelegate.Set(m_CameraTween.onFinished, delegate { m_Parent.SetActive(false); });
        }
        TweenPosition.Begin(m_CameraTween.gameObject, 0.7f, m_CameraTween.to);
    }
    private void TweenRig(bool value)
    {
        TweenPosition t = m_Parent.transform.GetComponent<TweenPosition>();
        float targetPosition = 2f;
        // Opening raises the rig from 0 to 2 units over 0.7 seconds; closing lowers it back.
        t.from = !value ? new Vector3(0, targetPosition, 0) : new Vector3(0, 0, 0);
        t.to = !value ? new Vector3(0, 0, 0) : new Vector3(0, targetPosition, 0);
        TweenPosition.Begin(m_Parent.transform.gameObject, 0.7f, t.to);
    }
    private void TweenButton(bool value)
    {
        TweenPosition t = JungangJojulja._Instance.transform.Find("GUI/Button/CharSelectionButton").transform.GetComponent<TweenPosition>();
        // Opening slides the button to y 0 at its original x; closing returns it to buttonInitPos.
        t.to = !value ? buttonInitPos : new Vector3(buttonInitPos.x, 0, 0);
        t.from = !value ? new Vector3(buttonInitPos.x, buttonInitPos.y, 0) : buttonInitPos;
        TweenPosition.Begin(t.transform.gameObject, 0.7f, t.to);
    }
    public void TweenMainCamera(bool value)
    {
        Transform trs = Camera.main.transform;
        TweenPosition t = trs.GetComponent<TweenPosition>();
        // Floor y plus the orthographic size centers the camera so its bottom edge sits at the
        // floor's y. For example, floor y 0 and size 5 gives 5 when closed and 3 when open.
        float targetPosition = JungangJojulja._Instance.m_Camera.m_FloorRects.y + Camera.main.orthographicSize;
        float height = 2f;
        t.from = !value ? new Vector3(trs.position.x, targetPosition - height, trs.position.z) : new Vector3(trs.position.x, targetPosition, trs.position.z);
        t.to = !value ? new Vector3(trs.position.x, targetPosition, trs.position.z) : new Vector3(trs.position.x, targetPosition - height, trs.position.z);
        // Opening lowers the main camera after a 0.5 second delay, while closing raises it
        // immediately, both over 0.25 seconds.
        if (value)
        {
            StartCoroutine(DelayTweenMainCameraCo(trs, t));
        }
        else
        {
            TweenPosition.Begin(trs.gameObject, 0.25f, t.to);
        }
    }
    private IEnumerator DelayTweenMainCameraCo(Transform trs, TweenPosition tween)
    {
        yield return new WaitForSeconds(0.5f);
        TweenPosition.Begin(trs.gameObject, 0.25f, tween.to);
        yield return null;
    }

    /// <summary>
    /// Sliding window of the last 10 samples. When full, entries shift left, dropping the oldest,
    /// and the newest is written at index 9.
    /// </summary>
    private void AddDragPower(float value)
    {
        if (m_DragPowerList.Count >= 10)
        {
            for (int j = 0; j < m_DragPowerList.Count - 1; j++)
            {
                m_DragPowerList[j] = m_DragPowerList[j + 1];
            }
            m_DragPowerList[9] = value;
        }
        else
        {
            m_DragPowerList.Add(value);
        }
    }
    private float GetAvarageDragPower()
    {
        float sum = 0f;
        for (int i = 0; i < m_DragPowerList.Count; i++)
        {
            sum += m_DragPowerList[i];
        }
        // Divides by 1 when the window is empty, so the result is then 0.
        return sum / (m_DragPowerList.Count == 0 ? 1 : m_DragPowerList.Count);
    }

    /// <summary>
    /// Registers an Up handler on the character that ends the reserved-slot state, which stops
    /// Update's FindPosition calls.
    /// </summary>
    private void MoveCharacterToPosition(Juingong c)
    {
        c.AddEvent(ActionType.Up, gameObject, delegate 
        {
            m_NeedToMakeSpace = false;
            m_IndexToMakeSpace = -1;
            m_LastChar = null;
            
        }, float.MaxValue);
    }
    public void FindPosition(Juingong c, Vector3 pos)
    {
        // Re-sorts the panel list by world x, so list order follows where characters are dragged.
        // For example, if the selected character moves from x 0.7 to x 2 past a neighbor at 1.5,
        // its index goes from 1 to 2 and the layout restarts.
        m_CharactersInGUI = m_CharactersInGUI.OrderBy(x => x.transform.position.x).ToList();

        int lastSelectedIndex = curSelectedCtrIndex;
        for (int i = 0; i < m_CharactersInGUI.Count; i++)
        {
            if (m_CharactersInGUI[i] == m_curSelectedChar)
            {
                curSelectedCtrIndex = i;
            }
        }
        if(lastSelectedIndex != curSelectedCtrIndex)
        {
            StartCoroutine(ProcessGUICharacterPositionsCo(false));
        }
    }
    private void MoveElementIfNeeded(int index, Juingong c)
    {
        // Moves c to index unless that index is the reserved slot.
        if (m_IndexToMakeSpace == index) return;
        m_CharactersInGUI.Remove(c);
        m_CharactersInGUI.Insert(index, c);
    }

    /// <summary>
    /// Clamps only x to the range -3 to 3; for example, 4.2 becomes 3.
    /// </summary>
    public Vector3 LimitPosition(Vector3 pos)
    {
        m_MinX = -3f;
        m_MaxX = 3f;
        Vector3 limited = pos;
        if (limited.x < m_MinX) limited.x = m_MinX;
        if (limited.x > m_MaxX) limited.x = m_MaxX;
        return limited;
    }

    IEnumerator ProcessGUICharacterPositionsCo(bool isFast)
    {
        for (int k = 0; k < m_CharactersInGUI.Count; k++)
        {
            // Every character plays GuiChange while the layout runs, and it is turned off 0.3
            // seconds after the last tween starts.
            m_CharactersInGUI[k].SetAnimatorState("GuiChange", true);
        }
        for (int i = 0; i < m_CharactersInGUI.Count; i++)
        {
            if (curSelectedCtrIndex != -1)
            {
                yield return new WaitForSeconds(isFast ? 0 : 0.12f);
                // Slots are offset by half the total width. For example, 3 characters with 1.5
                // spacing have center 2.25 and targets -2.25, -0.75 and 0.75. The holder shift
                // below corrects the remaining off-center amount.
                float charactersInGUICenter = (m_CharactersInGUI.Count * m_CharacterPlacementSpace) / 2;
                float targetX = i * m_CharacterPlacementSpace - charactersInGUICenter;
                Vector3 targetPos = new Vector3(targetX, -7.17f + m_CharactersInGUI[i].inGuiOffsetY, 0f);
                TweenPosition.Begin(m_CharactersInGUI[i].transform.gameObject, isFast ? 0 : 0.5f, targetPos);
            }
        }
        // With two or more characters, the holder is shifted so the midpoint of the first and last
        // characters lines up with the screen center. Their world positions are read at this
        // moment, which may be partway through a tween.
        if (m_CharactersInGUI.Count > 1)
        {
            float posX = m_Camera.ScreenToWorldPoint(new Vector3(Screen.width / 2f,0f,0f)).x;
            float centerX = (m_CharactersInGUI[0].transform.position.x + m_CharactersInGUI[m_CharactersInGUI.Count - 1].transform.position.x) / 2;
            TweenPosition.Begin(rigHolderTransform.gameObject, 0.3f, new Vector3(rigHolderTransform.localPosition.x + (posX - centerX), 0f, 0f));
        }
        yield return new WaitForSeconds(0.3f);
        for (int k = 0; k < m_CharactersInGUI.Count; k++)
        {
            m_CharactersInGUI[k].SetAnimatorState("GuiChange", false);
        }
        yield return null;
    }
}
