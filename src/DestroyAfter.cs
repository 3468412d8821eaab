using UnityEngine;

/// <summary>
/// Destroys its GameObject once timeLeft has run out.
/// </summary>
public class DestroyAfter : MonoBehaviour
{
    /// <summary>
    /// Seconds until the GameObject is destroyed.
    /// </summary>
    public float timeLeft;

    void Update()
    {
        timeLeft -= Time.deltaTime;
        if (timeLeft <= 0f)
            Destroy(gameObject);
    }
}
