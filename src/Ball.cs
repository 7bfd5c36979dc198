/*
 * Remembers the ball's spawn point. Reset puts the ball back there and holds it kinematic for one
 * second, then physics resumes from rest. While its x is outside -7..7, Update reports an
 * out-of-bounds state on every frame.
 */
using UnityEngine;

public class Ball : MonoBehaviour
{
    private const int LIMIT_LEFT = -7;
    private const int LIMIT_RIGHT = 7;

    private Rigidbody2D m_Rigidbody;
    private Vector3 m_StartPos;
    
    void Awake()
    {
        m_Rigidbody = GetComponent<Rigidbody2D>();
        m_StartPos = transform.position;
    }

    public void Reset()
    {
        transform.position = m_StartPos;
        m_Rigidbody.isKinematic = true;

        Invoke("Begin", 1f);
    }

    void Begin()
    {
        m_Rigidbody.isKinematic = false;
        m_Rigidbody.velocity = Vector2.zero;
    }

    void Update()
    {
        if (transform.position.x > LIMIT_RIGHT || transform.position.x < LIMIT_LEFT)
            Singleton<GameManager>.Instance.ChangeGameState(GameState.OutOfBound,GameMode.OnePlayer);
    }
}
