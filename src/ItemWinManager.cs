/*
 * MonoBehaviour whose Start and Update bodies are both empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemWinManager : MonoBehaviour
{
    private void Start()
    {
        

       
    }

    private void Update()
    {

    }


}
