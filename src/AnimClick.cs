/*
 * Shrinks a UI element to scaleDown while the pointer is pressed on it and restores scaleUp on
 * release, as click feedback.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class AnimClick : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

    public Vector3 scaleDown = new Vector3(0.8f,0.8f,1);
    public Vector3 scaleUp = new Vector3(1, 1, 1);

    public void OnPointerDown(PointerEventData ped)
    {
        transform.localScale = scaleDown;
    }
    public void OnPointerUp(PointerEventData ped)
    {
        transform.localScale = scaleUp;
    }

}
