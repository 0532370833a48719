/*
 * Unity component whose per-frame Update hook is empty, adding no behavior.
 */
using UnityEngine;

public class AdvertisementManager : MonoBehaviour {

	void Update () {

	}
}
