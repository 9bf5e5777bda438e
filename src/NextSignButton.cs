/*
 * Button that, when pressed, stops all sounds and shows an ad when the saved ads mode is 0 and an
 * ad controller exists. It then plays a click and hands the scene change to the scene controller
 * with sceneName and camStartPosition.
 */
using System.Collections;
using UnityEngine;

public class NextSignButton : BaneungMulchae
{
	public SceneData.StartCamPosition camStartPosition;

	public int nextLevel;

	public string sceneName;

	public Vector3 nextCamPosition;

	private Vector3 curCamPosition;

	protected override void Start()
	{
		curCamPosition = base.transform.localPosition;
		base.Start();
	}

	public override void ActionDown(Vector3 mousePosition)
	{
		base.ActionDown(mousePosition);
		curCamPosition = base.transform.localPosition;
		MoveNextLevel();
	}

	private void MoveNextLevel()
	{
		JungangJojulja._Instance.StopAllSounds();
		if (JungangJojulja._Instance.localData.GetAdsMode() == 0 && AdmobJojulja.Instance != null)
		{
			AdmobJojulja.Instance.ShowAdRoutine();
		}
		JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.ButtonClick);
		JungangJojulja._Instance.sceneJojulja.MoveNextLevelButton(sceneName, camStartPosition);
	}

	/// <summary>
	/// Fade-based level switch: fades to black, waits 0.5 s, records nextLevel as the current
	/// floor, destroys the floor objects, loads sceneName additively and fades back in.
	/// </summary>
	private IEnumerator MoveNextLevelCo()
	{
		JungangJojulja._Instance.m_Camera.transform.parent.Find("FadeFrontSprite").GetComponent<FaderInScene>().FadeToBlack(null);
		yield return new WaitForSeconds(0.5f);
		JungangJojulja._Instance.m_Camera.m_CurrentFloor = nextLevel;
		Object.Destroy(JungangJojulja._Instance.m_Camera.m_FloorObjects);
		Application.LoadLevelAdditive(sceneName);
		JungangJojulja._Instance.m_Camera.transform.parent.Find("FadeFrontSprite").GetComponent<FaderInScene>().FadeToAlpha(null);
		yield return new WaitForSeconds(0.5f);
		yield return null;
	}
}
