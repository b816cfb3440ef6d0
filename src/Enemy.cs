/*
 * Drives one walking enemy. Its stats come from per-type data and scale with the unlocked level. A
 * chain of coroutines then alternates between probing just ahead of it for a defender and either
 * striking that defender or walking left: LineCastPlayer leads to createAtk or Move, and each of
 * those starts LineCastPlayer again, so the chain keeps itself going from Start on. Trigger
 * contacts apply bullet damage, start game over at the home line, and apply dragged items that
 * either damage or freeze. Reaching zero health removes the collider, spawns star and explosion
 * effects, reports the kill with its reward and destroys the object.
 */
using Spine.Unity;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Enemy : MonoBehaviour
{
    /// <summary>
    /// Each Awake overwrites this, so with several enemies it refers to the one awakened most
    /// recently.
    /// </summary>
    public static Enemy instance;
    private SkeletonAnimation SkeEnemy;
    private Rigidbody2D rigi2d;
    public float Speed;
    public float TimeScale;
    public int Mau;
    public int TanCong;
    public int IDEnemy;
    public float k;
    public LayerMask mask;
    /// <summary>
    /// Move indexes this with Random.Range(0, 5), so it needs at least five entries.
    /// </summary>
    public List<float> ListTimeScale = new List<float>(); 
    public GameObject effectNo;
    public GameObject effectSmoke;
    public GameObject effectVaCham;
    /// <summary>
    /// The renderer's sorting order, from 7 to 11, picks which Player1 to Player5 layer the probe
    /// looks for, keeping each enemy on its own lane.
    /// </summary>
    public int order;
    /// <summary>
    /// Static, so all enemies share it; each probe rewrites it just before building its layer mask.
    /// </summary>
    public static string namelayer;
    public GameObject effectQuaiAtk;
    public GameObject effectStar;
    /// <summary>
    /// Set by a probe hit and consumed by createAtk, which clears it again.
    /// </summary>
    private bool isAtk;
    /// <summary>
    /// The reward passed to AddQuai when this enemy dies.
    /// </summary>
    private int tienthuduoc;
    /// <summary>
    /// Freeze flag: set by the itembang item and cleared by delayItemBang 3 s later; while it is
    /// set, Move holds the enemy still.
    /// </summary>
    private bool isBang;

    void Awake()
    {
        instance = this;
        SkeEnemy = GetComponent<SkeletonAnimation>();
        rigi2d = GetComponent<Rigidbody2D>();
    }

    void Start()
    {
        // IDEnemy must be set before this runs, since it picks the stats row.
        FullInfor();   
        // Started before order is read on the next line, but the probe waits 0.5 s first, so order
        // is already set when its switch reads it.
        StartCoroutine(LineCastPlayer());
        order = GetComponent<MeshRenderer>().sortingOrder;
        isAtk = false;
        isBang = false;

    }

    // Update is called once per frame
    void Update()
    {
    }

    private void FullInfor()
    {
        // Acts as a lookup of IDEnemy. An ID outside 0 to 9 matches nothing and keeps the
        // inspector values.
        for (int i = 0; i < 10; i++)
        {
            if (i == IDEnemy)
            {
                // Integer math truncates before multiplying by the level: base 50 at level 3 gives
                // 50*15/100 = 7, times 3 = 21, so Mau is 71. A base below 7 gets no bonus at all.
                Mau = ManagerData.instance.ManagerGamePlay.inforEnemy[i].Mau + ManagerData.instance.ManagerGamePlay.inforEnemy[i].Mau * 15 / 100 * PlayerPrefs.GetInt("levelUnlock");
                TanCong = ManagerData.instance.ManagerGamePlay.inforEnemy[i].TanCong + ManagerData.instance.ManagerGamePlay.inforEnemy[i].TanCong * 15 / 100 * PlayerPrefs.GetInt("levelUnlock");
                tienthuduoc = ManagerData.instance.ManagerGamePlay.inforEnemy[i].TienThuDuocKhiDie;
                // Adds 0.01 per unlocked level to the inspector speed.
                Speed = Speed + (0.01f * PlayerPrefs.GetInt("levelUnlock"));
            }
        }
    }

    /// <summary>
    /// A frozen enemy stays still and retries every 0.1 s, so it walks on once the freeze ends.
    /// Otherwise it walks again after 0.2 s with a random animation speed and restarts the check.
    /// </summary>
    public IEnumerator Move()
    {
        if (!isBang)
        {           
            yield return new WaitForSeconds(0.2f);
            // This local k hides the field k; the upper bound is exclusive, so indexes run 0 to 4.
            int k = Random.Range(0, 5);
            SkeEnemy.timeScale = ListTimeScale[k];
            SkeEnemy.AnimationName = "move";
            rigi2d.velocity = Vector2.left * Speed;
            // A clear lane is probed again every 0.7 s: 0.2 s here plus the probe's own 0.5 s
            // wait.
            StartCoroutine(LineCastPlayer());
        }
        else if (isBang)
        {
            rigi2d.velocity = Vector2.zero;
            yield return new WaitForSeconds(0.1f);
            // Polls every 0.1 s until the freeze flag clears, then takes the walking branch.
            StartCoroutine(Move());
        }       
    }

    public IEnumerator LineCastPlayer()
    {          
        yield return new WaitForSeconds(0.5f);
        // The probe runs leftwards from 1 to 1.5 units ahead of the enemy, at half a unit above
        // its origin.
        Vector3 posOri = new Vector3(transform.position.x - 1, transform.position.y + 0.5f, transform.position.z);
        Vector3 posDirec = new Vector3(transform.position.x - 1.5f, transform.position.y + 0.5f, transform.position.z);
        switch (order)
        {
            case 7:
                namelayer = "Player1";
                break;
            case 8:
                namelayer = "Player2";
                break;
            case 9:
                namelayer = "Player3";
                break;
            case 10:
                namelayer = "Player4";
                break;
            case 11:
                namelayer = "Player5";
                break;
        }      
        // Only colliders on this lane's player layer can be hit.
        var hit = Physics2D.Linecast(posOri, posDirec, 1 << LayerMask.NameToLayer(namelayer));

        Debug.DrawLine(posOri, posDirec, Color.green);
        if (hit)
        {

            isAtk = true;
            // The tag decides which component takes the damage. A hit with any other tag still
            // plays the attack, but deals no damage here.
            if (hit.collider.tag == "Slasher")
            {
                hit.collider.gameObject.GetComponent<Slasher>().TruMauPlayer(TanCong);
                nhapnhay1(hit.collider.gameObject);
            }
            else if (hit.collider.tag == "Player1")
            {
                nhapnhay1(hit.collider.gameObject);
                hit.collider.gameObject.GetComponent<Player>().TruMauPlayer(TanCong);
            }
            // Damage is already applied above, so createAtk only stops the enemy and plays the
            // attack; with its 0.5 s wait plus the probe's 0.5 s, a defender in contact is struck
            // once per second.
            StartCoroutine(createAtk());
        }
        else
        {
            isAtk = false;
            StartCoroutine(Move());
        }
    }

    IEnumerator createAtk()
    {
        if (isAtk)
        {
            rigi2d.velocity = Vector2.zero;
            SkeEnemy.AnimationName = "atk";
            AudioManager.instance.PlaySound(AudioSound.ZombieAttack);
            isAtk = false;           
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(LineCastPlayer());
        }        
    }
    
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "bullet")
        {
            Vector3 pos = new Vector3(transform.position.x - 0.5f, transform.position.y + 0.5f, transform.position.z);
            GameObject effec = Instantiate(effectVaCham, pos, Quaternion.identity);
            // Damage comes from the bullet's DameHero, then the bullet is removed so it is used up
            // on this enemy.
            TruMau(collision.GetComponent<Bullet>().DameHero);
            Destroy(collision.GetComponent<Collider2D>());
            Destroy(collision.gameObject);
            Destroy(effec, 0.8f);
        }
        // Reaching the home line stops the enemy, shows smoke, and ends the game 1.5 s later.
        if (collision.tag == "Home")
        {
            rigi2d.velocity = Vector2.zero;
            SkeEnemy.AnimationName = "atk";
            Vector3 phanBo = new Vector3(transform.position.x - 1.5f, transform.position.y, transform.position.z);
            GameObject effectSmo = Instantiate(effectSmoke, phanBo, Quaternion.identity);
            Destroy(effectSmo, 1.5f);
            StartCoroutine(CallGameOver());
        }
    }
    /// <summary>
    /// Dragged items take effect when they leave this enemy's trigger. IDDragNow picks which item's
    /// effect prefab is spawned.
    /// </summary>
    public void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "itemset")
        {
            int IDdrag = ItemGameManager.instance.IDDragNow;
            Vector3 pos = transform.position;

            GameObject objEffect = Instantiate(ManagerData.instance.ItemGamePlay.ItemPlay[IDdrag].effect, pos, Quaternion.identity);
            // Deals a fixed ItemSet amount, through the same path that handles death.
            TruMau(ManagerData.instance.ManagerGamePlay.inforItem.ItemSet);
            ItemGameManager.instance.drag = false;
            // Disabling and hiding the item uses it up, and clearing drag ends the drag.
            collision.gameObject.GetComponent<Collider2D>().enabled = false;
            Destroy(objEffect, 1.5f);
            collision.gameObject.SetActive(false);
        }
        if (collision.tag == "itembang")
        {

            Debug.Log("item bang");
            isAtk = false;
            isBang = true;
            rigi2d.velocity = Vector2.zero;
            // Each item starts its own 3 s timer, and the first timer to finish clears the flag.
            // So a second freeze during the first one ends when the first timer does.
            StartCoroutine(delayItemBang());
            int IDdrag = ItemGameManager.instance.IDDragNow;
            Vector3 pos = transform.position;           
            GameObject objEffect = Instantiate(ManagerData.instance.ItemGamePlay.ItemPlay[IDdrag].effect, pos, Quaternion.identity);
            ItemGameManager.instance.drag = false;
            collision.gameObject.GetComponent<Collider2D>().enabled = false;
            Destroy(objEffect, 1.5f);
            collision.gameObject.SetActive(false);
        }
    }      

    IEnumerator CallGameOver()
    {
        // The delay lets the smoke and attack animation play before game over.
        yield return new WaitForSeconds(1.5f);
        GameSceneControl.instance.callOver();
        yield return new WaitForSeconds(0.5f);
    }

    IEnumerator delayItemBang()
    {
        rigi2d.velocity = new Vector2(0,0);
        yield return new WaitForSeconds(3);
        Debug.Log("item bang");        
        // The enemy's one check chain still runs (Move retries while frozen) and walks on.
        isBang = false;
    }
    /// <summary>
    /// Clamps health at zero and starts the death sequence: with Mau 30 and value 45 it reaches
    /// -15, is set to 0, and the enemy dies.
    /// </summary>
    public void TruMau(int value)
    {
        // A hit on an enemy already dying changes nothing, so its death counts once.
        if (Mau <= 0) return;
        if (Mau > 0)
        {
            Mau -= value;
        }
        if (Mau <= 0)
        {
            Mau = 0;
            // Removing the collider stops further bullets and items from reaching this enemy
            // during the death delay.
            Destroy(gameObject.GetComponent<Collider2D>());
            rigi2d.velocity = Vector2.zero;
            StartCoroutine(createStar(transform.position));
            StartCoroutine(DestroyEnemy());
        }

    }
    /// <summary>
    /// The explosion appears at 0.2 s and the object is destroyed at 0.9 s. The kill is reported at
    /// 0.7 s, while the object and this coroutine still exist.
    /// </summary>
    IEnumerator DestroyEnemy()
    {
        yield return new WaitForSeconds(0.2f);
        GameObject objNo = Instantiate(effectNo, transform.position, Quaternion.identity);
        Destroy(gameObject, 0.7f);
        Destroy(objNo,0.8f);
        yield return new WaitForSeconds(0.5f);
        GameSceneControl.instance.AddQuai(1,tienthuduoc);
    }

    /// <summary>
    /// Takes the position at the moment of death and spawns the star 0.1 s later.
    /// </summary>
    IEnumerator createStar(Vector3 target)
    {
        yield return new WaitForSeconds(0.1f);
        Instantiate(effectStar, target, Quaternion.identity);
    }
    /// <summary>
    /// Blinks the target's sprite four times, 0.05 s apart, from hidden to shown to hidden to
    /// shown. It ends opaque white, which replaces any earlier tint. The target needs a
    /// SpriteRenderer.
    /// </summary>
    public void nhapnhay1(GameObject target)
    {
        target.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        StartCoroutine(nhapnhay2(target));
    }
    public IEnumerator nhapnhay2(GameObject target)
    {
        yield return new WaitForSeconds(0.05f);
        target.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        StartCoroutine(nhapnhay3(target));
    }
    public IEnumerator nhapnhay3(GameObject target)
    {
        yield return new WaitForSeconds(0.05f);
        target.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        StartCoroutine(nhapnhay4(target));
    }
    public IEnumerator nhapnhay4(GameObject target)
    {
        yield return new WaitForSeconds(0.05f);
        target.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
    }
}
