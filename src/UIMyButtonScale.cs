/*
 * Scales a Button for press feedback and raises C# events from pointer input, each gated by its
 * inspector flag. A down shrinks the button to 0.95 and sets isDown, and an enter grows it to 1.02
 * and clears isDown. Click, exit and up restore the scale to 1. isDown links the handlers: OnClick
 * and OnClickExit fire only while it is set, and a completed long press clears it, so the
 * following click raises no OnClick.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIMyButtonScale : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerExitHandler, IPointerUpHandler, IPointerEnterHandler
{
    private Button button;

    public bool isOnPointerClickEvent = true;

    public bool isOnPointerDownEvent;

    public bool isOnPointerExitEvent;

    public bool isOnPointerUpEvent;

    public bool isOnPointerEnterEvent;

    public bool isOnLongDownEvent;

    private bool isDown;

    private void Start()
    {
        // Every handler scales through this Button's transform, so the object needs a Button
        // component before any pointer input arrives.
        button = gameObject.GetComponent<Button>();
    }

    public event Action OnClick;

    public event Action OnLongDown;

    public event Action OnClickExit;

    public event Action OnPressDown;

    public void OnPointerClick(PointerEventData eventData)
    {
        // A click counts only if a down set isDown and nothing cleared it since; isDown is reset
        // afterwards either way.
        if (isDown && isOnPointerClickEvent && OnClick != null)
            OnClick();
        isDown = false;
        button.transform.localScale = Vector3.one;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        isDown = true;
        button.transform.localScale = new Vector3(0.95f, 0.95f, 1f);
        if (isDown && isOnPointerDownEvent && OnPressDown != null)
            OnPressDown();
        // The long press fires 1 second after this press only if isDown is still true at that
        // moment; an earlier press's timer is dropped.
        CancelInvoke("LongDownEvent");
        if (isOnLongDownEvent) Invoke("LongDownEvent", 1f);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (isDown && isOnPointerExitEvent && OnClickExit != null)
            OnClickExit();
        // Leaving while pressed clears isDown, which also cancels a pending long press because
        // LongDownEvent checks the flag.
        isDown = false;
        button.transform.localScale = Vector3.one;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        button.transform.localScale = Vector3.one;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // Entering resets isDown, so re-entering after a press means the later click raises no
        // OnClick.
        isDown = false;
        button.transform.localScale = new Vector3(1.02f, 1.02f, 1f);
    }

    private void LongDownEvent()
    {
        // Clearing isDown here prevents the release that follows from also raising OnClick.
        if (isDown)
        {
            if (OnLongDown != null)
                OnLongDown();
            isDown = false;
        }
    }
}
