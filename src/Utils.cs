/*
 * Formats integer amounts with dot thousands separators and animates a UI Text counting a currency
 * total up or down. Each public Recieve/Except method starts a coroutine on this component. The
 * coroutine moves the amount in equal portions, plays a click sound at each step, and redraws the
 * text through coin on the static instance. That instance is set in Awake, which must run before
 * any animation. The total is passed by value, so the caller's own count is left unchanged.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine.UI;
using GUIAnimator;
using System.IO.Compression;
using System.Linq;

/// <summary>
/// Cac ham su dung chung  cho game
/// </summary>
public class Utils : MonoBehaviour
{
    public static Utils instance;
    private void Awake()
    {
        // If several objects carry this component, the one whose Awake runs last becomes the
        // instance.
        instance = this;
    }
    /// <summary>
    /// xử lý giá tiền 
    /// </summary>
    public string coin(int value)
    {
        string kq = string.Empty;
        if (value <= 0)
        {
            // Zero and negative amounts both show as "0".
            return "0";
        }
        if (value > 0)
        {
            kq = value.ToString();
        }
        int val = kq.Length;
        // The loop inserts (length − 1) / 3 dots, working from the right so earlier positions stay
        // valid. For example, 1234567 has length 7, so it gets 2 dots: first at index 4, then at
        // index 1, giving "1.234.567".
        for (int i = (val - 1) / 3, j = 0; j < i; j++)
        {
            kq = kq.Insert(val - 3 - j * 3, ".");
        }
        return kq;
    }

    public void RecieveCoin(int value, Text txtcoin, int SoluongCoin)
    {
        StartCoroutine(IERecieveCoin(value, txtcoin, SoluongCoin));
    }

    IEnumerator IERecieveCoin(int coin, Text txtcoin, int SoluongCoin)
    {
        int counterCoin = 0;
        // The portion is at least 1. Below 10 coins, coin / 10 is 0, and the loop would never
        // advance. For 25 coins the portion is 2, so it takes twelve steps of 2 and a final
        // clipped step of 1.
        int portion = Mathf.Max(1, coin / 10);
        while (counterCoin < coin)
        {
            AudioManager.instance.PlaySound(AudioSound.Click);
            int step = Mathf.Min(portion, coin - counterCoin);
            counterCoin += step;
            SoluongCoin += step;
            txtcoin.text = Utils.instance.coin(SoluongCoin);
            yield return new WaitForSeconds(0.05f);
        }
    }

    public void ExceptCoin(int value, Text txtcoin, int SoluongCoin)
    {
        StartCoroutine(IEExceptCoin(value, txtcoin, SoluongCoin));
    }

    IEnumerator IEExceptCoin(int coin, Text txtcoin, int SoluongCoin)
    {
        int counterCoin = coin;
        int portion = Mathf.Max(1, coin / 10);
        // A value of zero or less skips the loop, so no sound plays and the text is not updated.
        while (counterCoin > 0)
        {
            AudioManager.instance.PlaySound(AudioSound.Click);
            int step = Mathf.Min(portion, counterCoin);
            counterCoin -= step;
            SoluongCoin -= step;
            txtcoin.text = Utils.instance.coin(SoluongCoin);
            yield return new WaitForSeconds(0.03f);
        }
    }

    public void RecieveDiamon(int value, Text txtdiamon, int SoluongDiamon)
    {
        StartCoroutine(IERecieveDiamon(value, txtdiamon, SoluongDiamon));
    }

    IEnumerator IERecieveDiamon(int diamon, Text txtdiamon, int SoluongDiamon)
    {
        int counterDiamon = 0;
        // Diamonds use a fifth instead of a tenth, so 12 diamonds move in steps of 2, 2, 2, 2, 2,
        // 2.
        int portion = Mathf.Max(1, diamon / 5);
        while (counterDiamon < diamon)
        {
            AudioManager.instance.PlaySound(AudioSound.Click);
            int step = Mathf.Min(portion, diamon - counterDiamon);
            counterDiamon += step;
            SoluongDiamon += step;
            txtdiamon.text = Utils.instance.coin(SoluongDiamon);
            yield return new WaitForSeconds(0.05f);
        }
        if (counterDiamon == diamon)
        {
            Debug.Log("@@");
        }
    }

    public void ExceptDiamon(int value, Text txtdiamon, int SoluongDiamon)
    {
        StartCoroutine(IEExceptDiamon(value, txtdiamon, SoluongDiamon));
    }

    IEnumerator IEExceptDiamon(int diamon, Text txtdiamon, int SoluongDiamon)
    {
        int counterDiamon = diamon;
        int portion = Mathf.Max(1, diamon / 5);
        while (counterDiamon > 0)
        {
            AudioManager.instance.PlaySound(AudioSound.Click);
            int step = Mathf.Min(portion, counterDiamon);
            counterDiamon -= step;
            SoluongDiamon -= step;
            txtdiamon.text = Utils.instance.coin(SoluongDiamon);
            yield return new WaitForSeconds(0.03f);
        }
    }
}
