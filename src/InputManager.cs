/*
 * Declares an empty MonoBehaviour; attaching it adds no behaviour.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class InputManager : MonoBehaviour {
	
}
