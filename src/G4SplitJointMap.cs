/*
 * A repeating background strip. Each Loop call shifts it left by the manager's PlayerSpeed, and
 * once x passes -9.6 it jumps right by 9.6, so identical tiles scroll seamlessly.
 */
using UnityEngine;

/// <summary>
/// 拼接的图
/// </summary>
public class G4SplitJointMap : MonoBehaviour
{
    Transform m_Self;
    void Start()
    {
        m_Self = transform;
    }

    public void Loop(float deltatime)
    {
        updateScrollSpeed();
    }
    void updateScrollSpeed()
    {
        float playerSpeed = G4Manager.Single.PlayerSpeed;
        m_Self.position -= Vector3.right * playerSpeed;
        if (m_Self.position.x < -9.6f)
        {
            m_Self.position += Vector3.right * 9.6f;
        }
    }
}
