/*
 * Each frame it moves maskPointer to the mouse position, and releasing M toggles the Map object.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using RandomchaosLtd.SAUIM;

[AddComponentMenu("Scripts/SoftAlphaUIMask/UI/Demo/MapUIScript")]
public class MapUIScript : MonoBehaviour
{
    public RectTransform maskPointer;
    public GameObject Map;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        maskPointer.position = Input.mousePosition;
        // GetKeyUp is true only in the frame the key is released, so holding M toggles once.
        if (Input.GetKeyUp(KeyCode.M))
            Map.SetActive(!Map.gameObject.activeInHierarchy);
            
    }
}
