/*
 * Specialises RelatedController for components that work on behalf of a PlayerController.
 */
using UnityEngine;

public class RelatedPlayerController : RelatedController<PlayerController>
{
    
}
