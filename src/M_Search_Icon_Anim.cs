/*
 * An empty behaviour with no fields or methods, so attaching it adds no logic.
 */
using UnityEngine;

public class M_Search_Icon_Anim : MonoBehaviour {}
