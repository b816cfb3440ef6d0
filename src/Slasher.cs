/*
 * Drives one placed defender. On start it takes its stats from the shared game data, then runs a
 * timed loop of coroutines that casts a short line to its right, hits the first enemy on the layer
 * matching its sorting order, and returns to standing. Triggers let a shovel remove it and let
 * dragged items raise its health, armour or attack. Incoming damage is reduced by armour until
 * death frees its slot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Slasher : MonoBehaviour
{
    /// <summary>
    /// Each Awake overwrites this, so it refers to the most recently created unit.
    /// </summary>
    public static Slasher instance;
    private Animator ani;
    public int Mau, Giap, TanCong;
    public int IDChar;
    public bool Davitri;
    bool isatk;
    public int order;
    /// <summary>
    /// Static, so every unit shares it; a unit whose order is outside 7 to 11 keeps whatever layer
    /// name was last set.
    /// </summary>
    public static string namelayer;
    public SlotLand slot;
    bool stateslot;
    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
        Davitri = false;
        isatk = false;
        // FullInfor runs before the loop starts, so the first hit uses the scaled attack. order is
        // read after StartCoroutine, which works because LineCastEnemy waits 0.2 seconds before
        // using it.
        FullInfor();
        ani = this.GetComponent<Animator>();
        ani.Play("Stand");
        StartCoroutine(LineCastEnemy());
        order = GetComponent<SpriteRenderer>().sortingOrder;
    }
    void Update()
    {
    }

    void FullInfor()
    {
            // Only an IDChar from 0 to 9 finds a match; any other value leaves the serialized
            // stats unchanged.
            for (int i = 0; i < 10; i++)
            {
                if (i == IDChar)
                {
                    // Each stat gains 5% of its base per unlocked level, rounded down. Example:
                    // Mau 100, level 2 gives 100 + 5*2 = 110.
                    Mau = ManagerData.instance.ManagerGamePlay.inforPlayer[i].Mau + ManagerData.instance.ManagerGamePlay.inforPlayer[i].Mau * 5 / 100 * PlayerPrefs.GetInt("levelUnlock");
                    Giap = ManagerData.instance.ManagerGamePlay.inforPlayer[i].Giap + ManagerData.instance.ManagerGamePlay.inforPlayer[i].Giap * 5 / 100 * PlayerPrefs.GetInt("levelUnlock");
                    TanCong = ManagerData.instance.ManagerGamePlay.inforPlayer[i].TanCong + ManagerData.instance.ManagerGamePlay.inforPlayer[i].TanCong * 5 / 100 * PlayerPrefs.GetInt("levelUnlock");
                }
            }

    }

    public IEnumerator LineCastEnemy()
    {
        // One loop takes about 0.5 seconds on a miss (0.2 here plus 0.3 in ToStand) and 0.8
        // seconds on a hit, which adds 0.3 in createAtk.
        yield return new WaitForSeconds(0.2f);
        // The line runs from half a unit to one and a half units right of the unit, half a unit
        // up, so only an enemy directly ahead in that band is hit.
        var posOri = new Vector3(this.transform.position.x + 0.5f, this.transform.position.y + 0.5f, this.transform.position.z);
        var posDirec = new Vector3(this.transform.position.x + 1.5f, this.transform.position.y + 0.5f, this.transform.position.z);
        // Sorting orders 7 to 11 select layers Enemy1 to Enemy5, so a unit only sees enemies on
        // its matching layer.
        switch (order)
        {
            case 7: namelayer = "Enemy1"; break;
            case 8: namelayer = "Enemy2"; break;
            case 9: namelayer = "Enemy3"; break;
            case 10: namelayer = "Enemy4"; break;
            case 11: namelayer = "Enemy5"; break;
           
        }
        RaycastHit2D hit = Physics2D.Linecast(posOri, posDirec, 1<<LayerMask.NameToLayer(namelayer));
        Debug.DrawLine(posOri, posDirec, Color.green);
        if (hit)
        {
            hit.collider.gameObject.GetComponent<Enemy>().TruMau(TanCong);
            isatk = true;
            StartCoroutine(createAtk());
        }
        else
        {
            StartCoroutine(ToStand());
        }
    }
    IEnumerator createAtk()
    {
        if (isatk == true)
        {
            ani.Play("Atk");
            AudioManager.instance.PlaySound(AudioSound.PlantStrike);
            // isatk is cleared before ToStand is called, because ToStand only continues the loop
            // while isatk is false.
            isatk = false;
            yield return new WaitForSeconds(0.3f);
            StartCoroutine(ToStand());
        }
    }
    public IEnumerator ToStand()
    {
        if (isatk == false)
        {
            ani.Play("Stand");
            yield return new WaitForSeconds(0.3f);
            StartCoroutine(LineCastEnemy());
        }
    }
    public void CreateSkill()
    {
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "slotland")
        {
            // Passes this unit's stateslot value to the SlotLand it enters.
            collision.gameObject.GetComponent<SlotLand>().State = stateslot;
        }
    }
    void OnTriggerExit2D(Collider2D collision)
    {
        // Leaving a shovel collider frees the slot and removes the unit.
        if (collision.tag == "xeng")
        {
            slot.State = false;
            Destroy(this.gameObject);
        }
        if (collision.tag == "itemmau")
        {
            Mau += ManagerData.instance.ManagerGamePlay.inforItem.ItemMau;
            int id = ItemGameManager.instance.IDDragNow;
            Vector3 pos = new Vector3(this.transform.position.x, this.transform.position.y + 0.5f, this.transform.position.z);
            GameObject effect = Instantiate(ManagerData.instance.ItemGamePlay.ItemPlay[id].effect, pos, Quaternion.identity);
            Destroy(effect,0.5f);
            ItemGameManager.instance.drag = false;
            // Disabling the item's collider means it raises no further triggers.
            collision.gameObject.GetComponent<Collider2D>().enabled = false;
        }
        if (collision.tag == "itembaove")
        {
            int id = ItemGameManager.instance.IDDragNow;
            Vector3 pos = new Vector3(this.transform.position.x, this.transform.position.y + 0.5f, this.transform.position.z);
            GameObject effect = Instantiate(ManagerData.instance.ItemGamePlay.ItemPlay[id].effect, pos, Quaternion.identity);
            Destroy(effect, 0.5f);
            Giap += ManagerData.instance.ManagerGamePlay.inforItem.ItemBaove;
            ItemGameManager.instance.drag = false;
            collision.gameObject.GetComponent<Collider2D>().enabled = false;
        }
        if (collision.tag == "itemtancong")
        {
            int id = ItemGameManager.instance.IDDragNow;
            Vector3 pos = new Vector3(this.transform.position.x, this.transform.position.y + 0.5f, this.transform.position.z);
            GameObject effect = Instantiate(ManagerData.instance.ItemGamePlay.ItemPlay[id].effect, pos, Quaternion.identity);
            Destroy(effect, 0.5f);
            ItemGameManager.instance.drag = false;
            TanCong += ManagerData.instance.ManagerGamePlay.inforItem.ItemTangCong;
            collision.gameObject.GetComponent<Collider2D>().enabled = false;
        }
    }
    public void TruMauPlayer(int value)
    {
        // Armour takes up to the whole hit: Mau 100, Giap 20, hit 50 leaves 70, hit 10 leaves 100.
        Mau = Mau+ Mathf.Min(Giap, value) -value;
        // At death the slot is freed and the collider removed so no further triggers reach the
        // unit. The object is destroyed 0.8 seconds later, which leaves time for the Die
        // animation.
        if (Mau <= 0)
        {
            slot.State = false;
            isatk = false;
            ani.Play("Die");
            AudioManager.instance.PlaySound(AudioSound.die);

            Destroy(this.gameObject.GetComponent<BoxCollider2D>());
            Destroy(this.gameObject, 0.8f);
            StartCoroutine(DestroyPlayer());
        }
    }
    IEnumerator DestroyPlayer()
    {
        slot.State = false;
        Destroy(this.gameObject.GetComponent<BoxCollider2D>());
        yield return new WaitForSeconds(1f);
        Destroy(this.gameObject);
        Destroy(this.gameObject.GetComponent<MonoBehaviour>());
    }
}
