/*
 * Runs a planted defender. Its stats come from per-character data and scale 5% per unlocked level,
 * and its reach depends on its grid position. Every cycle it probes rightwards along its lane for
 * the matching enemy layer and plays its attack while an enemy is in reach. Enemies damage it
 * through TruMauPlayer, with armour absorbing part of each hit, and at zero health it frees its
 * slot and is destroyed. Dragged items leaving its trigger remove it with the shovel or raise its
 * health, armour or attack.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Player : MonoBehaviour
{
    /// <summary>
    /// Each Awake overwrites this, so it refers to the player awakened most recently.
    /// </summary>
    public static Player instance;
    private Animator ani;
    public GameObject skill;
    public Transform posSkill;
    public int Mau;
    public int Giap;
    public int TanCong;
    public int IDChar;
    public bool Davitri;
    /// <summary>
    /// A sorting order from 7 to 11 selects the Enemy1 to Enemy5 layer the probe targets.
    /// </summary>
    public int order;
    /// <summary>
    /// Static and shared by all players; each probe rewrites it before use.
    /// </summary>
    public static string namelayer;
    /// <summary>
    /// Divided by 5 to get the band that sets the reach, so PosMatrix 17 gives band 3 and distance
    /// 8.
    /// </summary>
    public int PosMatrix;
    /// <summary>
    /// For bands 2 to 9 this is 11 minus the band, from 9 down to 2.
    /// </summary>
    private float distance;
    public SlotLand slot;
    private bool stateslot;
    private bool isatk;

    private void Awake()
    {
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        Davitri = false;
        isatk = false;
        FullInfor();
        ani = GetComponent<Animator>();
        ani.Play("Stand");
        // The probe's first 0.2 s wait lets order be set on the next line before the probe reads
        // it.
        StartCoroutine(LineCastEnemy());
        order = GetComponent<SpriteRenderer>().sortingOrder;
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void FullInfor()
    {
        for (int i = 0; i < 10; i++)
        {
            if (i == IDChar)
            {
                // Integer math again: base 100 at level 4 gives 100*5/100 = 5, times 4 = 20, so
                // the stat is 120.
                Mau = ManagerData.instance.ManagerGamePlay.inforPlayer[i].Mau + ManagerData.instance.ManagerGamePlay.inforPlayer[i].Mau * 5 / 100 * PlayerPrefs.GetInt("levelUnlock");
                Giap = ManagerData.instance.ManagerGamePlay.inforPlayer[i].Giap + ManagerData.instance.ManagerGamePlay.inforPlayer[i].Giap * 5 / 100 * PlayerPrefs.GetInt("levelUnlock");
                TanCong = ManagerData.instance.ManagerGamePlay.inforPlayer[i].TanCong + ManagerData.instance.ManagerGamePlay.inforPlayer[i].TanCong * 5 / 100 * PlayerPrefs.GetInt("levelUnlock");
            }
        }
        int pos = PosMatrix / 5;
        if (pos == 2)
        {
            distance = 9f;

        }
        else if (pos == 3)
        {
            distance = 8f;
        }
        else if (pos == 4)
        {
            distance = 7f;
        }
        else if (pos == 5)
        {
            distance = 6f;
        }
        else if (pos == 6)
        {
            distance = 5f;
        }
        else if (pos == 7)
        {
            distance = 4f;
        }
        else if (pos == 8)
        {
            distance = 3f;
        }
        else if (pos == 9)
        {
            distance = 2f;
        }
    }

   

    public IEnumerator LineCastEnemy()
    {
        yield return new WaitForSeconds(0.2f);
        switch (order)
        {
            case 7:
                namelayer = "Enemy1";
                break;
            case 8:
                namelayer = "Enemy2";
                break;
            case 9:
                namelayer = "Enemy3";
                break;
            case 10:
                namelayer = "Enemy4";
                break;
            case 11:
                namelayer = "Enemy5";
                break;
        }
        // The probe runs rightwards from 1 unit to distance units ahead, so the reach depends on
        // where the player stands.
        Vector3 posOri = new Vector3(transform.position.x + 1, transform.position.y + 0.5f, transform.position.z);
        Vector3 posDirec = new Vector3(transform.position.x + distance, transform.position.y + 0.5f, transform.position.z);
        var hit = Physics2D.Linecast(posOri, posDirec, 1 << LayerMask.NameToLayer(namelayer));
        Debug.DrawLine(posOri, posDirec, Color.green);
        if (hit)
        {
            isatk = true;
                       
            // A hit plays the attack for 0.5 s, stands for 0.3 s, then probes again after 0.2 s,
            // so it strikes once per second. A miss probes again every 0.5 s.
            StartCoroutine(createAtk());
        }
        else
        {
            StartCoroutine(ToStand());
        }
    }

    /// <summary>
    /// Plays only the animation and sound; no damage to enemies is dealt in this coroutine.
    /// </summary>
    IEnumerator createAtk()
    {
        if (isatk)
        {
            ani.Play("Atk");
            AudioManager.instance.PlaySound(AudioSound.PlantStrike);
            isatk = false;
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(ToStand());
        }       
    }

    public IEnumerator ToStand()
    {
        // createAtk clears isatk before calling this, so the standing branch runs after an attack.
        if (!isatk)
        {
            ani.Play("Stand");
            yield return new WaitForSeconds(0.3f);
            StartCoroutine(LineCastEnemy());
        }
    }

    public void CreateSkill()
    {
        GameObject objSkill = Instantiate(skill, posSkill.position, Quaternion.identity);
        Destroy(objSkill, 1f);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "slotland")
        {
            // Copies stateslot into any slot this player's trigger enters.
            collision.gameObject.GetComponent<SlotLand>().State = stateslot;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {

        // A shovel leaving the trigger frees the slot, removes this player and uses up the shovel.
        if (collision.tag == "xeng")
        {
            slot.State = false;
            Destroy(gameObject);
            collision.gameObject.SetActive(false);
        }

        if (collision.tag == "itemmau")
        {
            // Health rises by the item amount with no upper limit.
            Mau = Mau + ManagerData.instance.ManagerGamePlay.inforItem.ItemMau;
            int IDdrag = ItemGameManager.instance.IDDragNow;
            Vector3 pos = new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z);
            GameObject objEffect = Instantiate(ManagerData.instance.ItemGamePlay.ItemPlay[IDdrag].effect, pos, Quaternion.identity);
            Destroy(objEffect, 0.5f);
            ItemGameManager.instance.drag = false;
            collision.gameObject.GetComponent<Collider2D>().enabled = false;
            collision.gameObject.SetActive(false);
        }
        if (collision.tag == "itembaove")
        {
            int IDdrag = ItemGameManager.instance.IDDragNow;
            Vector3 pos = new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z);
            GameObject objEffect = Instantiate(ManagerData.instance.ItemGamePlay.ItemPlay[IDdrag].effect, pos, Quaternion.identity);
            Destroy(objEffect, 0.5f);
            // Armour grows by ItemBaove, so later hits lose more to Giap.
            Giap = Giap + ManagerData.instance.ManagerGamePlay.inforItem.ItemBaove;
            ItemGameManager.instance.drag = false;
            collision.gameObject.GetComponent<Collider2D>().enabled = false;
            collision.gameObject.SetActive(false);
        }
        if (collision.tag == "itemtancong")
        {
            int IDdrag = ItemGameManager.instance.IDDragNow;
            Vector3 pos = new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z);
            GameObject objEffect = Instantiate(ManagerData.instance.ItemGamePlay.ItemPlay[IDdrag].effect, pos, Quaternion.identity);
            Destroy(objEffect, 0.5f);
            ItemGameManager.instance.drag = false;
            TanCong = TanCong + ManagerData.instance.ManagerGamePlay.inforItem.ItemTangCong;
            collision.gameObject.GetComponent<Collider2D>().enabled = false;
            collision.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Giap takes up to the whole hit, so Mau 100, Giap 5 and value 20 leave Mau at 85. A hit
    /// below Giap leaves Mau as it is.
    /// </summary>
    public void TruMauPlayer(int value)
    {
        Mau = Mau + Mathf.Min(Giap, value) -  value;
        // Freeing the slot lets another defender be planted there. Removing the box collider stops
        // enemy probes from hitting this player while Die plays, and the object is destroyed 0.8 s
        // later.
        if (Mau <= 0)
        {
            slot.State = false;
            isatk = false;
            ani.Play("Die");
            AudioManager.instance.PlaySound(AudioSound.die);
            Destroy(gameObject.GetComponent<BoxCollider2D>());
            Destroy(gameObject, 0.8f);
            StartCoroutine(DestroyPlayer());
        }
    }

    IEnumerator DestroyPlayer()
    {
        slot.State = false;
        Destroy(gameObject.GetComponent<MonoBehaviour>());
        isatk = false;
        yield return new WaitForSeconds(1f);
    }
}
