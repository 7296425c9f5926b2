/*
 * Component with no members.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class BtnMap : MonoBehaviour
{
}
