/*
 * Start finds the animator and head parts by fixed child paths, hides ad characters that are not
 * yet unlocked behind a spawned button, and registers the character. ActionDown, ActionStay and
 * ActionUp form a drag. Pickup moves the hierarchy to layer 21 and stores a grab offset. Each held
 * frame repositions the character and hands it between the selection GUI and the game when it
 * crosses the GUI area. Release restores layers, picks a water or default material and fades
 * animator layer 3 out. Expression methods play named states on the head animator through short
 * coroutines.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
public class Juingong : BwhalsungMulchae
{
	public float inGuiOffsetY;

	[HideInInspector]
	public Animator m_Animator;

	[HideInInspector]
	public JuingongTrigger m_BodyTrigger;

	[HideInInspector]
	public ParticleSystem m_MouthParticle;

	[HideInInspector]
	public ParticleSystem m_SleepParticle;

	public bool m_InGUI;

	public bool m_LockedAnimation;

	[HideInInspector]
	public ExpressionType m_CurrentEmotion;

	public AudioClip[] m_EmotionsSounds;

	public AudioClip m_SingingVoice;

	[HideInInspector]
	public GameObject m_AudioSource;

	/// <summary>
	/// The last bool parameter set through SetAnimatorState, paired with m_AnimationStateValue;
	/// OnEnable applies the pair again so the pose returns when the object is re-enabled.
	/// </summary>
	[HideInInspector]
	public string m_AnimationStateName = string.Empty;

	public bool m_AnimationStateValue;

	public int m_IdleIndex;

	/// <summary>
	/// True while a drag is in the game world rather than the selection GUI; only then does
	/// ActionStay run ProcessDragging.
	/// </summary>
	private bool m_MovedToGame;

	private List<float> m_HorizontalValues = new List<float>();

	private List<float> m_VertivalValues = new List<float>();

	private float m_DragLayerWeight;

	private Vector2 m_AnimationDragPower;

	public Animator m_EmotionsPlayer;

	[HideInInspector]
	public bool isSceneCharater;

	[HideInInspector]
	public bool isPutIntoGui;

	[HideInInspector]
	public Vector3 lastPosition;

	[HideInInspector]
	public SnapperHolder curSnapperHolder;
	public bool isAdsCharacter;
	public int AdsCharacterNum;

	/// <summary>
	/// Set in Start for ad characters not yet unlocked; ActionDown, ActionStay and ActionUp all do
	/// nothing while it holds.
	/// </summary>
	[HideInInspector]
	public bool isLocked;

	/// <summary>
	/// Objects that were on layer 22 when the hierarchy went to layer 21 at pickup; ActionUp
	/// returns them to 22 after the whole hierarchy is set to 14.
	/// </summary>
	public List<GameObject> m_MountObjects = new List<GameObject>();

	private bool isDragging;

	public StateTypes curStateTypes;

	public ExpressionType curStateMotionTypes;

	public SoriJongryu laughSound;

	public LayerMask waterMask;

	public List<SpriteRenderer> spList;

	private static Dictionary<string, int> lr;

	private void OnEnable()
	{
		// On first activation OnEnable runs before Start assigns m_Animator, so these null checks
		// skip the animator calls then.
		if (m_AnimationStateName != string.Empty && m_Animator != null)
		{
			m_Animator.SetBool(m_AnimationStateName, m_AnimationStateValue);
		}
		if (m_Animator != null)
		{
			m_Animator.SetInteger("IdleIndex", m_IdleIndex);
		}
		StartCoroutine(LateStart());
	}

	public void RecalculateAnimator(bool force = false)
	{
		bool recalculate = force;
		if (m_Animator == null)
		{
			return;
		}
		if (m_Animator.GetLayerWeight(1) > 0f)
		{
			recalculate = true;
		}
		if (m_Animator.GetLayerWeight(2) > 0f)
		{
			recalculate = true;
		}
		if (m_Animator.GetLayerWeight(3) > 0f)
		{
			recalculate = true;
		}
		if (m_AnimationStateName != string.Empty)
		{
			recalculate = true;
		}
	}

	protected override void Start()
	{
		base.Start();
		// Replaces any Inspector value with the single bit of the layer named water, the only
		// layer GetGroundObject hits.
		waterMask = 1 << LayerMask.NameToLayer("water");
		if (isAdsCharacter)
		{
			// An unlocked ad character stays usable. Otherwise a PlayAdsButton is spawned as a
			// scaled-down child just in front on z and told which character and number it belongs
			// to, and the character is locked.
			if (JungangJojulja._Instance.localData.IsCharacterPossible(AdsCharacterNum))
			{
				isLocked = false;
			}
			else
			{
				GameObject adsButton = Object.Instantiate(Singleton<BGHelper>.Instance.CharacterAdsButton, base.transform);
				adsButton.transform.localPosition = new Vector3(0f, 0f, -0.006f);
				adsButton.transform.localScale = new Vector3(0.007f, 0.007f, 0.007f);
				adsButton.GetComponent<PlayAdsButton>().character = this;
				adsButton.GetComponent<PlayAdsButton>().cNum = AdsCharacterNum;
				isLocked = true;
			}
		}
		SetAnimationCurState("Idle");
		SetAnimationCurMotionState("Idle");
		m_Animator = GetComponent<Animator>();
		m_IdleIndex = Random.Range(1, 1);
		m_Animator.SetInteger("IdleNum", m_IdleIndex);
		m_BodyTrigger = base.transform.Find("Body/BodyTrigger").GetComponent<JuingongTrigger>();
		m_MouthParticle = base.transform.Find("Body/Spine1/Spine2/Head/Particle_eating").GetComponent<ParticleSystem>();
		m_SleepParticle = base.transform.Find("Body/Spine1/Spine2/Head/Particle_sleeping").GetComponent<ParticleSystem>();
		m_EmotionsPlayer = base.transform.Find("Body/Spine1/Spine2/Head").GetComponent<Animator>();
		StartCoroutine(LateStart());
		if (!JungangJojulja._Instance.m_CharSelectionR.m_CharactersInGUI.Contains(this) && !isSceneCharater)
		{
			JungangJojulja._Instance.m_CharSelectionR.m_CharactersInScene.Add(this);
		}
	}

	protected virtual void Update()
	{
		base.Update();
	}

	/// <summary>
	/// Casts 100 units straight down against waterMask only and returns the water object hit, or
	/// null; ActionUp uses this to choose materials.
	/// </summary>
	public GameObject GetGroundObject()
	{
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

	/// <summary>
	/// Holds the head animator off for a random 0.1 to 0.7 seconds, then runs it at a random speed
	/// of 0.85 to 1.1, so characters started together do not animate in step.
	/// </summary>
	private IEnumerator LateStart()
	{
		Transform eyes = base.transform.Find("Body/Spine1/Spine2/Head");
		if (eyes != null)
		{
			Animator anim = eyes.GetComponent<Animator>();
			anim.enabled = false;
			yield return new WaitForSeconds(Random.Range(0.1f, 0.7f));
			anim.enabled = true;
			anim.speed = Random.Range(0.85f, 1.1f);
		}
		RecalculateAnimator(true);
		yield return 0;
	}

	/// <summary>
	/// Visits the whole hierarchy but relayers only objects currently on layer 14, 21, 0 or 22;
	/// other objects keep their layer while their children are still visited. Objects moving from
	/// 22 to 21 are recorded in m_MountObjects.
	/// </summary>
	private void SetLayerRecursively(GameObject obj, int newLayer)
	{
		if (!(obj == null))
		{
			if (obj.layer == 14 || obj.layer == 21 || obj.layer == 0 || obj.layer == 22)
			{
				if (obj.layer == 22 && newLayer == 21)
				{
					m_MountObjects.Add(obj);
				}
				obj.layer = newLayer;
			}
			foreach (Transform item in obj.transform)
			{
				if (item != null)
				{
					SetLayerRecursively(item.gameObject, newLayer);
				}
			}
		}
	}

	/// <summary>
	/// Keeps at most 10 entries. Once the list is full, every value shifts one slot left and the
	/// oldest is dropped, and the new value goes into index 9, so [a..j] plus k gives [b..j, k].
	/// </summary>
	private void AddDragSpeed(float value, ref List<float> dragSpeeds)
	{
		if (dragSpeeds.Count >= 10)
		{
			for (int i = 0; i < dragSpeeds.Count - 1; i++)
			{
				dragSpeeds[i] = dragSpeeds[i + 1];
			}
			dragSpeeds[10 - 1] = value;
		}
		else
		{
			dragSpeeds.Add(value);
		}
	}

	private void FillDragSpeed(float value, ref List<float> dragSpeeds)
	{
		for (int i = 0; i < dragSpeeds.Count; i++)
		{
			dragSpeeds[i] = value;
		}
	}

	private float GetAvarageDragPower(ref List<float> dragSpeeds)
	{
		float sum = 0f;
		for (int i = 0; i < dragSpeeds.Count; i++)
		{
			sum += dragSpeeds[i];
		}
		// An empty list divides by 1, giving 0 instead of NaN.
		return sum / ((dragSpeeds.Count == 0) ? 1 : dragSpeeds.Count);
	}

	/// <summary>
	/// Picks the character up: the hierarchy moves to layer 21 and it becomes the selected
	/// character. The grab offset is taken with whichever camera currently shows it, so the
	/// character does not jump under the pointer.
	/// </summary>
	public override void ActionDown(Vector3 mousePosition)
	{
		if (!isLocked)
		{
			base.ActionDown(mousePosition);
			SetLayerRecursively(base.gameObject, 21);
			RecalculateAnimator(true);
			JungangJojulja._Instance.m_CharSelectionR.m_curSelectedChar = this;
			if (m_InGUI)
			{
				m_MovedToGame = false;
				m_StartDragOffset = JungangJojulja._Instance.m_CharSelectionR.m_Camera.ScreenToWorldPoint(mousePosition) - base.transform.position;
			}
			else
			{
				m_MovedToGame = true;
				m_StartDragOffset = Camera.main.ScreenToWorldPoint(mousePosition) - base.transform.position;
			}
			if (m_InGUI)
			{
				StartCoroutine(MoveToLayerWeight(1f));
			}
		}
	}

	public override void ActionStay(Vector3 mousePosition)
	{
		if (!isLocked && base.m_CanDrag)
		{
			isDragging = true;
			Vector3 position;
			if (m_InGUI)
			{
				position = JungangJojulja._Instance.m_CharSelectionR.m_Camera.ScreenToWorldPoint(mousePosition) - m_StartDragOffset;
				position.z = -0.5f;
				// Once the bottom center leaves the GUI area while the selection panel is open,
				// the character is handed to the game and its position is recomputed with the main
				// camera, keeping the same grab offset.
				if (!JungangJojulja._Instance.m_Inputs.IsInGUIArea(position + m_Bottom.m_Center, m_InGUI) && JungangJojulja._Instance.m_CharSelectionR.m_Opened)
				{
					m_MovedToGame = true;
					JungangJojulja._Instance.m_CharSelectionR.MoveCharactersToGame(this, mousePosition, false);
					position = Camera.main.ScreenToWorldPoint(mousePosition) - m_StartDragOffset;
				}
			}
			else
			{
				base.ActionStay(mousePosition);
				position = Camera.main.ScreenToWorldPoint(mousePosition) - m_StartDragOffset;
				// The reverse crossing: entering the GUI area hands the character back to the
				// selection panel and switches to the GUI camera.
				if (JungangJojulja._Instance.m_Inputs.IsInGUIArea(position + m_Bottom.m_Center, m_InGUI) && JungangJojulja._Instance.m_CharSelectionR.m_Opened)
				{
					m_MovedToGame = false;
					JungangJojulja._Instance.m_CharSelectionR.MoveCharacterToGUI(this, mousePosition, false);
					JungangJojulja._Instance.m_CharSelectionR.FindPosition(this, position);
					position = JungangJojulja._Instance.m_CharSelectionR.m_Camera.ScreenToWorldPoint(mousePosition) - m_StartDragOffset;
				}
			}
			if (m_MovedToGame)
			{
				ProcessDragging();
			}
			// In the game with ordering allowed, the position goes through GetOrderedPosition for
			// the Selected layer and floor, and then z is forced to -17.
			if (m_CanOrderWhileDragging && !m_InGUI)
			{
				Vector3 orderedPosition = GetOrderedPosition(position, ZLayer.Selected, m_Floor);
				orderedPosition.z = -17f;
				base.transform.position = orderedPosition;
			}
			else
			{
				base.transform.position = position;
			}
		}
	}

	public override void ActionUp(Vector3 mousePosition)
	{
		if (!isLocked)
		{
			isDragging = false;
			JungangJojulja._Instance.m_Sounds.PlayOneShot(global::SoriJongryu.ActionUp);
			// There are three cases. Over water without Onthewater, the material swaps to water
			// and the component is added. Over water with Onthewater, only the material swaps.
			// Elsewhere, the default material is restored.
			if (GetGroundObject() != null && base.gameObject.GetComponent<Onthewater>() == null)
			{
				for (int i = 0; i < spList.Count; i++)
				{
					spList[i].material = Singleton<BGHelper>.Instance.waterSpriteMat;
				}
				base.gameObject.AddComponent<Onthewater>();
			}
			else if (GetGroundObject() != null && base.gameObject.GetComponent<Onthewater>() != null)
			{
				for (int j = 0; j < spList.Count; j++)
				{
					spList[j].material = Singleton<BGHelper>.Instance.waterSpriteMat;
				}
			}
			else if (GetGroundObject() == null)
			{
				for (int k = 0; k < spList.Count; k++)
				{
					spList[k].material = Singleton<BGHelper>.Instance.defaultMat;
				}
			}
			StartCoroutine(MoveToLayerWeight(0f));
			// Order matters: this turns the layer-21 hierarchy, mount objects included, to 14, and
			// the loop below then returns those objects to 22 before the list is cleared.
			SetLayerRecursively(base.gameObject, 14);
			JungangJojulja._Instance.m_CharSelectionR.m_curSelectedChar = null;
			if (m_InGUI)
			{
				JungangJojulja._Instance.m_CharSelectionR.ReleaseUpCharacter();
			}
			for (int l = 0; l < m_MountObjects.Count; l++)
			{
				m_MountObjects[l].layer = 22;
			}
			m_MountObjects.Clear();
			base.ActionUp(mousePosition);
		}
	}

	private bool CanSlide()
	{
		BaneungMulchae baneungMulchae = GetComponents<BaneungMulchae>()[0];
		return baneungMulchae.GetClosestEvent(ref baneungMulchae.m_ExtraUpEvent, false, false) == null;
	}

	public void SetAnimationCurState(string name)
	{
		switch (name)
		{
		case "SitDown":
			curStateTypes = StateTypes.SitDown;
			break;
		case "LieOnMat":
			curStateTypes = StateTypes.LieOnMat;
			break;
		case "LieOnParasol":
			curStateTypes = StateTypes.LieOnParasol;
			break;
		case "SitDownWood":
			curStateTypes = StateTypes.SitDownWood;
			break;
		case "Guitar":
			curStateTypes = StateTypes.Guitar;
			break;
		case "Dance":
			curStateTypes = StateTypes.Dance;
			break;
		case "Board":
			curStateTypes = StateTypes.Board;
			break;
		case "GuiChange":
			curStateTypes = StateTypes.GuiChange;
			break;
		case "Swimming":
			curStateTypes = StateTypes.Swimming;
			break;
		case "Idle":
			curStateTypes = StateTypes.Idle;
			break;
		}
	}

	/// <summary>
	/// Only these four names are mapped; any other name leaves curStateMotionTypes as it is.
	/// </summary>
	public void SetAnimationCurMotionState(string name)
	{
		switch (name)
		{
		case "Eat":
			curStateMotionTypes = ExpressionType.Eat;
			break;
		case "Sleep":
			curStateMotionTypes = ExpressionType.Sleep;
			break;
		case "Smile":
			curStateMotionTypes = ExpressionType.Smile;
			break;
		case "Neutral":
			curStateMotionTypes = ExpressionType.Neutral;
			break;
		}
	}

	public void SetAnimatorState(string name, bool value)
	{
		m_Animator.SetBool(name, value);
		m_AnimationStateName = name;
		m_AnimationStateValue = value;
		RecalculateAnimator();
	}

	private void ProcessDragging()
	{
		// Drag animation runs only while layer 1 is in its Idle state or in a transition.
		if (!m_Animator.GetCurrentAnimatorStateInfo(1).IsName("Idle") && !m_Animator.IsInTransition(1))
		{
			return;
		}
		if (m_DragLayerWeight != 1f)
		{
			// Ramps layer 3 toward full weight at 2 per second, reaching it 0.5 s after starting
			// from 0.
			m_DragLayerWeight = Mathf.MoveTowards(m_DragLayerWeight, 1f, Time.deltaTime * 2f);
			m_Animator.SetLayerWeight(3, m_DragLayerWeight);
		}
		Vector2 delta = JungangJojulja._Instance.m_Inputs.GetDelta(JungangJojulja._Instance.m_Inputs.GetDraggID(base.gameObject));
		// The input delta is scaled by 1.5 and clamped to ±50, so a delta.x of 40 gives 60, which
		// is clamped to 50.
		float horizontal = Mathf.Clamp(delta.x * 1.5f, -50f, 50f);
		float vertical = Mathf.Clamp(delta.y * 1.5f, -50f, 50f);
		AddDragSpeed(horizontal, ref m_HorizontalValues);
		AddDragSpeed(vertical, ref m_VertivalValues);
		m_AnimationDragPower.x = Mathf.MoveTowards(m_AnimationDragPower.x, GetAvarageDragPower(ref m_HorizontalValues), Time.deltaTime * 100f);
		m_AnimationDragPower.y = Mathf.MoveTowards(m_AnimationDragPower.y, GetAvarageDragPower(ref m_VertivalValues), Time.deltaTime * 100f);
		m_AnimationDragPower.x = horizontal;
		m_AnimationDragPower.y = vertical;
		m_Animator.SetFloat("DragPowerHorizontal", m_AnimationDragPower.x);
		m_Animator.SetFloat("DragPowerVertical", m_AnimationDragPower.y);
	}

	public void StopSound()
	{
		if (!(m_AudioSource == null))
		{
			Object.Destroy(m_AudioSource);
		}
	}

	public bool IsPlayingSound()
	{
		return m_AudioSource != null;
	}

	public void PlayFacialExpression(ExpressionType type, Color c = default(Color))
	{
		StartCoroutine(DelayedExpression(type, c));
	}

	public void PlayFacialMomentExpression(ExpressionType type)
	{
		StartCoroutine(MomentExpressionCo(type));
	}

	/// <summary>
	/// Applies an expression at once. Any sound is stopped and m_CurrentEmotion is set; anything
	/// but Neutral returns to Neutral 0.01 s later. Eat also runs mouth particles in color c for
	/// one second.
	/// </summary>
	public void PlayFacialExpressionFast(ExpressionType type, Color c = default(Color))
	{
		StopSound();
		m_CurrentEmotion = type;
		if (type != ExpressionType.Neutral)
		{
			StartCoroutine(ResetExpressionState(0.01f));
		}
		// The state is chosen by the enum member's name, so the head animator needs a state named
		// after each ExpressionType used.
		m_EmotionsPlayer.Play(type.ToString());
		if (type == ExpressionType.Eat)
		{
			StartCoroutine(EatParticles(c));
		}
	}

	public void CloseEyes()
	{
		base.transform.Find("Body1/Spine1/Spine2/Spine3/Head 1/Eyes").GetComponent<Animator>().SetBool("Close", true);
	}

	public void OpenEyes()
	{
		base.transform.Find("Body1/Spine1/Spine2/Spine3/Head 1/Eyes").GetComponent<Animator>().SetBool("Close", false);
	}

	private IEnumerator DelayedExpression(ExpressionType type, Color c = default(Color))
	{
		yield return new WaitForSeconds(0.3f);
		if (type == ExpressionType.Sleep)
		{
			m_SleepParticle.Play();
		}
		m_EmotionsPlayer.Play(type.ToString());
		yield return null;
	}

	/// <summary>
	/// Shows the expression for 0.6 s, with the laugh sound for Smile, then returns the face to
	/// Neutral.
	/// </summary>
	private IEnumerator MomentExpressionCo(ExpressionType type)
	{
		m_EmotionsPlayer.Play(type.ToString());
		if (type == ExpressionType.Smile)
		{
			JungangJojulja._Instance.m_Sounds.PlayOneShot(laughSound);
		}
		yield return new WaitForSeconds(0.6f);
		m_EmotionsPlayer.Play("Neutral");
	}

	private IEnumerator EatParticles(Color c)
	{
		m_MouthParticle.startColor = c;
		m_MouthParticle.Play();
		yield return new WaitForSeconds(1f);
		m_MouthParticle.Stop();
		yield return null;
	}

	private IEnumerator ResetExpressionState(float delay)
	{
		yield return new WaitForSeconds(delay);
		m_CurrentEmotion = ExpressionType.Neutral;
		yield return null;
	}

	/// <summary>
	/// Clears both drag histories, then each frame eases drag power toward zero at 3 per second and
	/// layer 3's weight toward the target at 5 per second until it lands there; from 0 to 1 that
	/// takes 0.2 s.
	/// </summary>
	private IEnumerator MoveToLayerWeight(float weight)
	{
		if (m_Animator != null)
		{
			FillDragSpeed(0f, ref m_HorizontalValues);
			FillDragSpeed(0f, ref m_VertivalValues);
			m_DragLayerWeight = m_Animator.GetLayerWeight(3);
		}
		else
		{
			yield return null;
		}
		while (m_DragLayerWeight != weight)
		{
			m_AnimationDragPower = Vector2.MoveTowards(m_AnimationDragPower, Vector2.zero, Time.deltaTime * 3f);
			m_Animator.SetFloat("DragPowerHorizontal", m_AnimationDragPower.x);
			m_Animator.SetFloat("DragPowerVertical", m_AnimationDragPower.y);
			m_DragLayerWeight = Mathf.MoveTowards(m_DragLayerWeight, weight, Time.deltaTime * 5f);
			m_Animator.SetLayerWeight(3, m_DragLayerWeight);
			yield return null;
		}
		RecalculateAnimator();
		yield return null;
	}
}
