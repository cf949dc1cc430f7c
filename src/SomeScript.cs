/*
 * Plain component that only holds inspector-set level, health and target values, with no behavior.
 */
using UnityEngine;

public class SomeScript : MonoBehaviour {
		public int level;
		public float health;
		public Vector3 target;
}
