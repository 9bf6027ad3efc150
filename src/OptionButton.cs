/*
 * On click, reports this object's sibling index to the IOptionReceiver on controller, so hierarchy
 * order decides the option number.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class OptionButton : MonoBehaviour, IPointerClickHandler
{

    public GameObject controller;

    void Start()
    {
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        int position = transform.GetSiblingIndex();

        var rec = controller.GetComponent<IOptionReceiver>();
        if (rec != null)
        {
            rec.ReceiveSelectedOption(position);
        }
    }
}
