/*
 * Empty component, allowed at most once per GameObject.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace PrettyHierarchy
{
    /// <summary>
    /// The Unity editor refuses to add a second copy.
    /// </summary>
    [DisallowMultipleComponent]
    public class PrettyObject : MonoBehaviour
    {
    }
}
