using UnityEngine;

/// <summary>
/// Destroys its GameObject once timeLeft has run out.
/// </summary>
public class DestroyAfter : MonoBehaviour
{
    public float timeLeft;

    void Update()
    {
        timeLeft -= Time.deltaTime;
        if (timeLeft <= 0f)
            Destroy(gameObject);
    }
}
