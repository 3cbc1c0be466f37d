using UnityEngine;

/// <summary>
/// Advances the particle system by real time each frame so effects keep playing when Time.timeScale
/// is slowed or 0.
/// </summary>
public class unscale : MonoBehaviour
{

    private ParticleSystem ThisParticleSystem;

    // Use this for initialization
    void Start()
    {
        ThisParticleSystem = GetComponent<ParticleSystem>();
    }

    // Update is called once per frame
    void Update()
    {
        // restart false continues from the current state instead of rewinding.
        ThisParticleSystem.Simulate(Time.unscaledDeltaTime, true, false);
    }
}
