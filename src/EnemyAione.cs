using UnityEngine;

/// <summary>
/// Enemy script. GameController raises is_attack while an objective's kills are counted and lowers
/// it when the objective is done.
/// </summary>
public class EnemyAione : MonoBehaviour {
	public static bool is_attack = false;
}
