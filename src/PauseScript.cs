using UnityEngine;

/// <summary>
/// Pause state of a level; both level managers move the player only while GameIsPaused is false.
/// </summary>
public class PauseScript : MonoBehaviour
{
    public bool GameIsPaused;
}
