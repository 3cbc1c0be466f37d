/*
 * When a player-layer collider enters this trigger, sets the global win flag and switches that
 * player into its win state.
 */
using UnityEngine;

public class WinPoint : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer == Data.self.playerLayer)
        {
            Player player = other.GetComponent<Player>();
            Data.self.isGameWin = true;
            player.SetWinState();
        }
    }
}
