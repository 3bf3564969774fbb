/*
 * Specialises RelatedController for components that work on behalf of an EnemyController.
 */
using UnityEngine;

public class RelatedEnemyController : RelatedController<EnemyController>
{

}
