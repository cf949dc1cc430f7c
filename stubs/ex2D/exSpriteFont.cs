// Stand-in for the ex2D sprite plugin's sprite font: a component; no text is drawn here.
using UnityEngine;

public class exSpriteFont : MonoBehaviour
{
}
