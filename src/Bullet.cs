/*
 * Takes the player's attack value once at start, then moves right at 8 units per second.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    public int DameHero;

    private void Start()
    {
        DameHero = Player.instance.TanCong;
    }

    private void Update()
    {
        transform.Translate(Vector3.right * 8f * Time.deltaTime);
    }
}
