/*
 * Shows a chalice that switches to the next of five gear slots every second. When a collider on
 * layer 8 touches it, the current slot is granted the value fixed in Awake. Awake reads
 * GameScript.cadetValue and then zeroes it, so one chalice consumes the pending amount. Setting
 * opened ends ChaliceShift's loop and freezes counter. The trigger then sends counter to the
 * spawned text's InitGear, and counter plus value to the main camera's EXPGEAR.
 */
using UnityEngine;
using System.Collections;

public class GearChalice : MonoBehaviour {
	public GameObject explode;
	public GameObject txtDood;
	public GameObject baseObj;
	public GameObject icon;
	bool opened;
	public TextMesh[] txtValue = new TextMesh[2];
	int value;
	int counter;
	Renderer iconRenderer;
	
	void Awake() {
		iconRenderer = icon.GetComponent<Renderer>();
		// For example, cadetValue 100, challengeLevel 2 and curBiome 10 give 100 + 900 + 150 =
		// 1150. A biome of 50 or more adds nothing.
		value = GameScript.cadetValue + GameScript.challengeLevel * 450;
		if (SpawnerScript.curBiome < 50) {
			value += (SpawnerScript.curBiome * 15);
		}
		GameScript.cadetValue = 0;
		txtValue[0].text = "+" + value;
		txtValue[1].text = txtValue[0].text;
		StartCoroutine(ChaliceShift());
	}
	string GetName(int slot) {
		string slotName = string.Empty;
		switch (slot) {
		case 0:
			slotName = "WEAPON";
			break;
		case 1:
			slotName = "SHIELD";
			break;
		case 2:
			slotName = "HELM";
			break;
		case 3:
			slotName = "ARMOR";
			break;
		case 4:
			slotName = "RING";
			break;
		}
		return slotName;
	}
	IEnumerator ChaliceShift() {
		iconRenderer.material = (Material)Resources.Load("expG/expG" + counter);
		txtValue[0].text = "+" + value + " " + GetName(counter) + " EXP";
		txtValue[1].text = txtValue[0].text;
		yield return new WaitForSeconds(1);
		while (!opened) {
			GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/chalice"),  Menuu.soundLevel / 10f);
			counter++;
			if (counter > 4) {
				counter = 0;
			}
			iconRenderer.material = (Material)Resources.Load("expG/expG" + counter);
			txtValue[0].text = "+" + value + " " + GetName(counter) + " EXP";
			txtValue[1].text = txtValue[0].text;
			icon.GetComponent<Animation>().Play();
			baseObj.GetComponent<Animation>().Play();
			yield return new WaitForSeconds(1);
		}
	}
	void OnTriggerEnter(Collider c) {
		if (c.gameObject.layer == 8 && !opened) {
			opened = true;
			icon.SetActive(false);
			Instantiate(explode, icon.transform.position,  Quaternion.identity);
			GameObject go = (GameObject)Instantiate(txtDood, icon.transform.position,  Quaternion.identity);
			go.SendMessage("InitGear", counter);
			GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter"),  Menuu.soundLevel / 10f);
			baseObj.GetComponent<Animation>().Play();
			txtValue[0].gameObject.SetActive(false);
			int[] payload = {
				counter,
				value
			};
			Camera.main.SendMessage("EXPGEAR", payload);
		}
	}
}
