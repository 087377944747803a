/*
 * Types a line of dialogue into a pair of TextMeshes, adding one character every 0.02 seconds and
 * playing the talk clip on every second character, then shows the bit marker. Set starts a line
 * and Click finishes it at once. isWriting is static, so it reflects typing in any instance.
 */
using System.Collections;
using UnityEngine;
public class MenuTalking : MonoBehaviour
{
	public static bool isWriting;
	public AudioClip talk;
	private string sentence;
	private Coroutine writer;
	public TextMesh[] txtTalkingText = new TextMesh[2];
	public GameObject bit;
	/// <summary>
	/// Starts typing s and hides the continue marker. A sentence still being typed here is stopped
	/// first, so the new one takes its place.
	/// </summary>
	private void Set(string s)
	{
		if (this.writer != null)
		{
			base.StopCoroutine(this.writer);
			MenuTalking.isWriting = false;
		}
		this.sentence = s;
		this.writer = base.StartCoroutine(this.WriteText(this.sentence));
		this.bit.SetActive(false);
	}
	private void OnDisable()
	{
		this.bit.SetActive(false);
		MenuTalking.isWriting = false;
	}
	/// <summary>
	/// Only acts mid-typing: it shows the full sentence and the marker at once.
	/// </summary>
	private void Click()
	{
		if (MenuTalking.isWriting)
		{
			base.StopCoroutine(this.writer);
			this.txtTalkingText[0].text = this.sentence;
			this.txtTalkingText[1].text = this.txtTalkingText[0].text;
			MenuTalking.isWriting = false;
			this.bit.SetActive(true);
		}
	}
	/// <summary>
	/// If isWriting is already set when this starts, nothing is typed and the flag is just cleared.
	/// A 5-character line plays the clip at characters 0, 2 and 4.
	/// </summary>
	private IEnumerator WriteText(string s)
	{
		if (!MenuTalking.isWriting)
		{
			MenuTalking.isWriting = true;
			this.txtTalkingText[0].text = string.Empty;
			this.txtTalkingText[1].text = string.Empty;
			int i = 0;
			while (i < s.Length)
			{
				if (i % 2 == 0)
				{
					base.GetComponent<AudioSource>().PlayOneShot(this.talk, Menuu.soundLevel / 10f);
				}
				this.txtTalkingText[0].text += s[i];
				this.txtTalkingText[1].text = this.txtTalkingText[0].text;
				yield return new WaitForSeconds(0.02f);
				i++;
			}
			MenuTalking.isWriting = false;
			this.bit.SetActive(true);
		}
		else
		{
			MenuTalking.isWriting = false;
			yield return null;
		}
	}
}
