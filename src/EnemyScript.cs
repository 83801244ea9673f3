using UnityEngine;

[System.Serializable]
public class EnemyScript : MonoBehaviour {
    /// <summary>
    /// Called each frame, so a new ping-pong MoveBy of 10 on x is requested every frame.
    /// </summary>
    public virtual void Update() {
        iTween.MoveBy(gameObject, iTween.Hash("x", 10, "easeType", "easeInOutExpo", "loopType", "pingPong", "delay", 0));
    }
}
