/*
 * Empty base component for items the player can pick up, told apart by type in
 * PlayerController.Visit.
 */
using UnityEngine;

public class Visit : MonoBehaviour
{

}
