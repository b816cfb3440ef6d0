/*
 * Fills a loading bar in 50 steps of 0.1 s, about 5 s in all, and then loads the SelectMap scene.
 * Meanwhile, obj moves toward posEnd at 1.75 units per second.
 */
using UnityEngine; 
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;



public class LoadingMap : MonoBehaviour
{
    [SerializeField] private Image loading;
    private float dem;
    public GameObject obj;
    public Transform posEnd;
    private float time = 50f;
    void Start()
    {
        StartCoroutine(Loadingbar());  
        // Both the scaled waits and the Update movement stop when Time.timeScale is 0.
        Time.timeScale = 1;
    }
    void Update()
    {
        obj.transform.position = Vector3.MoveTowards(obj.transform.position, posEnd.position, Time.deltaTime * 1.75f);
    }
    IEnumerator Loadingbar()
    {
        while (dem < time)
        {
            dem++;
            // Step 1 gives a fill of 0.02, and step 50 gives a fill of 1.
            loading.fillAmount = dem / time;
            yield return new WaitForSeconds(0.1f);

        }
        if (dem>=time)
        {
            SceneManager.LoadScene("SelectMap");
        }

    }
}
