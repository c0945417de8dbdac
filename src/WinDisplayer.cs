/*
 * Once the PlayerMovement on this same object reports a win, shows a star object chosen by
 * comparing its count with _3Stars and _1Stars. This runs every frame while the win flag holds,
 * and it never hides a star it has shown.
 */
using UnityEngine;

public class WinDisplayer : MonoBehaviour {
    private PlayerMovement other;
    public int _3Stars;
    public int _2Stars;
    public int _1Stars;
    public GameObject[] _Stars;
	// Use this for initialization
	void Start () {
		other = GetComponent<PlayerMovement>();
        _Stars[0].SetActive(false);
        _Stars[1].SetActive(false);
        _Stars[2].SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		if(other.isPlayerWon){
            if(other.count >=_3Stars){
                _Stars[2].SetActive(true);
            }
            else if(other.count > _1Stars && other.count< _3Stars){
                _Stars[1].SetActive(true);
            }
            else if(other.count <=_1Stars){
                _Stars[0].SetActive(true);
            }
        }
	}
}
