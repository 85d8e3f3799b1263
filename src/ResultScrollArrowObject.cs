/*
 * Arrow button that plays a click sound and shifts Content sideways by one 300-unit skill slot,
 * then has Content update its arrows.
 */
using UnityEngine;

public class ResultScrollArrowObject : MonoBehaviour
{
	public int scroll_way;
	
	public GameObject Content;

	private void OnDown()
	{
	}
	
	private void OnUp()
	{
	}
	
	private void OnClick()
	{
		SoundManager s_soundManager = SoundManager.GetInstance ();
		s_soundManager.playSE(define.SE_BTN, 0);

		// scroll_way sets the direction, e.g. -1 moves the content 300 to the left, bringing the
		// next skill to the right into view.
		Content.transform.localPosition = new Vector3 
		(
			Content.transform.localPosition.x + (300 * scroll_way),
			Content.transform.localPosition.y,
			Content.transform.localPosition.z
			);

		Content.GetComponent<ResultLearnSkillObjectView> ().Onscroll ();
	}
}
