/*
 * Moves this object onto the player's position every frame, so it follows the ball.
 */
using UnityEngine;

public class PlayerTracking : MonoBehaviour {
    
    public Player player;

	void Update () {
        this.gameObject.transform.position = player.gameObject.transform.position;
	}
}
