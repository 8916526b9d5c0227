/*
 * Sets the assigned light's intensity to 1 every frame while that light is enabled.
 */
using UnityEngine;

public class deadEndLightManager : MonoBehaviour
{
    public Light deLight;

    void Update()
    {
        if (deLight.enabled)
        {
            deLight.intensity = 1.0f;
        }
    }
}
