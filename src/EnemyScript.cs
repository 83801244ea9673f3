using UnityEngine;

[System.Serializable]
public class EnemyScript : MonoBehaviour {
    /// <summary>
    /// Called once at start: a ping-pong MoveBy of 10 on x that loops from then on.
    /// </summary>
    public virtual void Start() {
        iTween.MoveBy(gameObject, iTween.Hash("x", 10, "easeType", "easeInOutExpo", "loopType", "pingPong", "delay", 0));
    }
}
