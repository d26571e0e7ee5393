using UnityEngine.Events;

namespace CustomGrid
{
    /// <summary>
    /// Raised with the id of the sound to play.
    /// </summary>
    public class PlaySoundEvent : UnityEvent<int>
    {
    }
}
