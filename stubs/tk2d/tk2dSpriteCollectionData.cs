// Stand-in for 2D Toolkit's sprite collection, which the game names but does not use.
using UnityEngine;

public class tk2dSpriteCollectionData : MonoBehaviour {
}
