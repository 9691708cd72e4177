using UnityEngine;

/// <summary>
/// The player's object in a level round. GameManager creates it, sleeps and wakes its Rigidbody2D on
/// pause and resume, and destroys it when the round ends.
/// </summary>
public class PlayerManager : MonoBehaviour {
}
