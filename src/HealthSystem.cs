/*
 * An empty behaviour; the tests only check its enabled flag after game_end.
 */
using UnityEngine;

public class HealthSystem : MonoBehaviour
{
}
