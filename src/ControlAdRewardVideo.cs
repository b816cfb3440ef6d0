/*
 * Runs a rewarded-video offer. Watch plays MobileRewardAd's loaded video, or else shows LoiKetNoi
 * and hides it again after 0.5 s. Reward adds 15 diamonds through GamemanagerControll and swaps
 * PanelXemVideo for PanelSucssec.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ControlAdRewardVideo : MonoBehaviour
{
    public static ControlAdRewardVideo instance;
    public GameObject LoiKetNoi;
    public GameObject PanelSucssec;
    public GameObject PanelXemVideo;
    public void Awake()
    {
        instance = this;
    }
    //Nhiệm vụ xem QC
    public void Watch()
    {
        if (MobileRewardAd.instance.rewardBasedVideoAd.IsLoaded())
        {
            MobileRewardAd.instance.rewardBasedVideoAd.Show();
            Debug.Log("vao day");
        }
        else
        {
            LoiKetNoi.SetActive(true);
            StartCoroutine(CloseDialogLoiKN());
        }
    }
    public IEnumerator CloseDialogLoiKN()
    {
        yield return new WaitForSeconds(0.5f);
        LoiKetNoi.SetActive(false);
    }
    public void Reward()
    {
        // GetInt gives 0 for a key never set, so the first call pays out. Once xemQC is set to 1,
        // later calls do nothing.
        if (PlayerPrefs.GetInt("xemQC") == 0)
        {
            PlayerPrefs.SetInt("daxemQC", 1);
            PlayerPrefs.SetInt("xemQC", 1);
            int diamon = GamemanagerControll.instance.getDiamon() + 15;
            GamemanagerControll.instance.setDiamon(diamon);
            PanelSucssec.SetActive(true);
            PanelXemVideo.SetActive(false);
        }
    }
    public void ButtonConfirm()
    {
        PanelXemVideo.SetActive(false);

    }
    public void ButtoncheckInternet()
    {
    }
}
