/*
 * Shows this lock only when the "incentive_ad" switch is on and greys its Image; it turns white
 * and sets canshowAd when ads are included and a "free" reward ad exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class LockCon : MonoBehaviour
{
	public bool canshowAd;

	private void Start()
	{
		base.gameObject.SetActive(IapManager.instance.SwitchState("incentive_ad"));
		GetComponent<Image>().color = new Color32(0x5C, 0x5C, 0x5C, 0xFF);
		if (ADManager.instance.IncludeAd() && IapManager.instance.SwitchState("incentive_ad") && ADManager.instance.HasRewardAd("free"))
		{
			GetComponent<Image>().color = new Color32(0xFF, 0xFF, 0xFF, 0xFF);
			canshowAd = true;
		}
	}
}
