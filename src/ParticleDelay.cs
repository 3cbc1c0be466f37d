using UnityEngine;

[ExecuteInEditMode()]
public class ParticleDelay : MonoBehaviour
{

    /// <summary>
    /// Only copied into m_preDelay at Start; Update does nothing with it.
    /// </summary>
    public float m_delayTime;
    private float m_preDelay = -1f;

    // Use this for initialization
    void Start()
    {
        m_preDelay = m_delayTime;
    }

    // Update is called once per frame
    void Update()
    {
    }
}
