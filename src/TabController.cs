/*
 * An empty MonoBehaviour: attaching it adds no fields, messages or behaviour.
 */
using UnityEngine;

public class TabController : MonoBehaviour
{
}
